namespace MeldeVel
{
    public partial class Logout
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
