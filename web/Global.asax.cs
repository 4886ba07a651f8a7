/*
 * Runs on every request and turns a forms login into a principal that carries roles, so IsInRole
 * checks can see the roles that DB.User_Roles wrote into the ticket.
 */
using System;
using System.Security.Principal;
using System.Web;
using System.Web.Security;

public class Global : HttpApplication
{
    //把登录票据中的角色放到当前请求的用户上
    protected void Application_AuthenticateRequest(object sender, EventArgs e)
    {
        if (Context.User != null && Context.User.Identity.IsAuthenticated && Context.User.Identity is FormsIdentity)
        {
            FormsIdentity id = (FormsIdentity)Context.User.Identity;
            // UserData is split on commas, so "admin,editor" gives two roles and an empty UserData
            // gives a single empty role.
            Context.User = new GenericPrincipal(id, id.Ticket.UserData.Split(','));
        }
    }
}
