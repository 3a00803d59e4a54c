/*
 * Signs the user out on every load. It logs a Logout event with the session UserID (null if there
 * is none) and the client IP, empties and abandons the session, removes the forms cookie and
 * redirects to Login.aspx.
 */
using BLL;
using BOL;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace MeldeVel
{
    public partial class Logout : System.Web.UI.Page
    {
        UserBL auth;
        User entity;
        protected void Page_Load(object sender, EventArgs e)
        {
            auth = new UserBL();

            var userIPAddress = HttpContext.Current.Request.UserHostAddress;

            string userId = null;

            if (Session["UserID"] != null)
            {
                userId = Session["UserID"].ToString();
            }

            auth.SaveLoginLogoutEvents(userId, userIPAddress, "Logout");

            Session.Clear();
            Session.RemoveAll();
            Session.Abandon();
            System.Web.Security.FormsAuthentication.SignOut();
            Response.Redirect("Login.aspx");
        }
    }
}
