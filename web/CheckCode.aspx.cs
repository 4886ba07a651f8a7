/*
 * Returns a PNG image showing a random four-character code and stores the same code in Session
 * "CheckCode" for later comparison. The code is written to the session before the image is sent,
 * so any request that sees the image can check it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

//登录页的验证码图片，验证码存入 Session "CheckCode"
public class CheckCode : System.Web.UI.Page
{
    /// <summary>
    /// One shared Random serves all requests, and the lock below is there because Random is not
    /// thread-safe.
    /// </summary>
    private static readonly Random random = new Random();

    protected void Page_Load(object sender, EventArgs e)
    {
        // This set has 32 characters, so four draws give 32^4 = 1,048,576 possible codes.
        const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        string code = "";
        lock (random)
        {
            for (int i = 0; i < 4; i++)
            {
                code += chars[random.Next(chars.Length)];
            }
        }
        Session["CheckCode"] = code;
        using (Bitmap image = new Bitmap(60, 22))
        using (Graphics g = Graphics.FromImage(image))
        using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
        using (MemoryStream ms = new MemoryStream())
        {
            g.Clear(Color.White);
            g.DrawString(code, font, Brushes.DarkBlue, 4, 2);
            image.Save(ms, ImageFormat.Png);
            // ClearContent discards any page output written earlier, so the response holds only
            // the image bytes.
            Response.ClearContent();
            Response.ContentType = "image/png";
            Response.BinaryWrite(ms.ToArray());
        }
    }
}
