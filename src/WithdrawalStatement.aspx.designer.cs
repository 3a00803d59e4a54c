namespace MeldeVel
{
    public partial class WithdrawalStatement
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnExportToPDF;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnExportToExcel;
    }
}
