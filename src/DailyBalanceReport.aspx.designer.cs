namespace MeldeVel
{
    public partial class DailyBalanceReport
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnExportToPDF;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnExportToExcel;
    }
}
