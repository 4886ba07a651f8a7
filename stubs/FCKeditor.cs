// Stand-in for the FCKeditor.Net rich-text control (FredCK.FCKeditorV2.FCKeditor), which no package
// registry serves: it shows Value in a plain textarea and takes it back from the post.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace FredCK.FCKeditorV2
{
    public class FCKeditor : Control, IPostBackDataHandler
    {
        public string Value
        {
            get { return (string)(ViewState["Value"] ?? ""); }
            set { ViewState["Value"] = value; }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Value = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            Page.RegisterRequiresPostBack(this);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<textarea name=\"" + UniqueID + "\" id=\"" + ClientID + "\" rows=\"12\" cols=\"80\">"
                + HttpUtility.HtmlEncode(Value) + "</textarea>");
        }
    }
}
