namespace MeldeVel
{
    public partial class Customers
    {
        protected System.Web.UI.HtmlControls.HtmlForm basicForm;
    }
}
