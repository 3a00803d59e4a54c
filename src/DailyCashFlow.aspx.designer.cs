namespace MeldeVel
{
    public partial class DailyCashFlow
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnExportToPDF;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnExportToExcel;
    }
}
