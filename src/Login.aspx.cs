/*
 * Signs users in from the login form. btnLogin_Click checks both fields and authenticates through
 * UserBL. On success it fills the session keys other pages read, logs the login, issues a forms
 * authentication cookie and redirects. Failures store an array of feedback messages in
 * Session["errors"], and success stores a welcome text in Session["success"].
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BLL;
using BOL;
using Microsoft.Reporting.WebForms;
using System.Web.Security;

namespace MeldeVel
{
    public partial class Login : System.Web.UI.Page
    {
        private UserBL auth;
        private User entity;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Session["UserID"] != null)
                {
                    // Opening this page while signed in goes through Logout, which logs the
                    // logout, clears the session and returns here.
                    Response.Redirect("Logout.aspx");
                }
            }
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            auth = new UserBL();
            try
            {
                // A blank field stops here before UserBL is asked to authenticate; only the errors
                // key is set.
                if (string.IsNullOrEmpty(txtUsername.Value) || string.IsNullOrEmpty(txtPassword.Value))
                {
                    auth.feedback.Add(FeedbackMessage.LoginFailed + " Please provide username and password");
                    Session["errors"] = auth.feedback.ToArray();
                    return;
                }
                else
                {
                    entity = auth.AuthenticateUser(txtUsername.Value, txtPassword.Value);
                    if (entity == null)
                    {
                        auth.feedback.Add(FeedbackMessage.LoginFailed + auth.msg);
                        Session["errors"] = auth.feedback.ToArray();
                        return;
                    }
                    else
                    {
                        Session["success"] = "Login Success, Welcome Mr. " + entity.FullName;
                        #region Get Client Details
                        string computerName = HttpContext.Current.Request.UserHostName;
                        string ipAddress = HttpContext.Current.Request.UserHostAddress;
                        entity.IPAddress = ipAddress;
                        entity.ComputerName = computerName;
                        #endregion
                        // ASP.NET session keys ignore case, so pages reading Session["User"] get
                        // this same object.
                        Session["user"] = entity;
                        auth.SaveLoginLogoutEvents(entity.UserID, entity.IPAddress, "Login");

                        // UserID is the key the page methods read for CreatedBy and PostedBy, and
                        // the one Login and Logout test.
                        Session["UserID"] = entity.UserID;
                        Session["IPAddress"] = ipAddress;
                        Session["ComputerName"] = computerName;
                        Session["UserName"] = entity.Username;
                        Session["FullName"] = entity.FullName;
                        Session["GreetingUserName"] = entity.FullName;

                        string serverName = HttpUtility.UrlEncode(Request.ServerVariables["SERVER_NAME"]);
                        string applicationPath = Request.ApplicationPath;

                        // Ticket version 1 names the user by UserID, lasts 30 minutes from now, is
                        // not persistent and carries no user data.
                        var ticket = new FormsAuthenticationTicket(
                                1,
                                Convert.ToString(Session["UserID"]),
                                DateTime.Now,
                                DateTime.Now.AddMinutes(30),
                                false,
                                "");
                        String hashCookies = FormsAuthentication.Encrypt(ticket);
                        HttpCookie cookies = new HttpCookie(FormsAuthentication.FormsCookieName, hashCookies);
                        // Giving the cookie the ticket's expiry keeps it in the browser until that
                        // time, even if the browser closes.
                        cookies.Expires = ticket.Expiration;
                        cookies.Path = FormsAuthentication.FormsCookiePath;
                        Response.Cookies.Add(cookies);

                        auth.feedback.Add(entity.FullName);
                        FormsAuthentication.RedirectFromLoginPage(Convert.ToString(Session["UserID"]), false);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception shows only the generic error message; the exception text is not
                // put in the session.
                auth.feedback.Add(FeedbackMessage.ErrorMsg);
                Session["errors"] = auth.feedback.ToArray();
            }
        }
    }
}
