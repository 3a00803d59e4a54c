namespace MeldeVel
{
    public partial class Login
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmLogin;
        protected System.Web.UI.HtmlControls.HtmlInputText txtUsername;
        protected System.Web.UI.HtmlControls.HtmlInputPassword txtPassword;
        protected System.Web.UI.WebControls.Button btnLogin;
    }
}
