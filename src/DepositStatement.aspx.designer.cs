namespace MeldeVel
{
    public partial class DepositStatement
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnExportToPDF;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnExportToExcel;
    }
}
