namespace MeldeVel
{
    public partial class SiteMasterPage
    {
        protected System.Web.UI.WebControls.ContentPlaceHolder cphHead;
        protected System.Web.UI.WebControls.ContentPlaceHolder cphMainContent;
        protected System.Web.UI.WebControls.ContentPlaceHolder cphFooter;
    }
}
