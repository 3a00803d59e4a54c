using BLL;
using BOL;
using ClosedXML.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Web;
using System.Web.UI;

namespace ZenneTra
{
    public class GenerateReport
    {
        protected BOL.User user = (BOL.User)HttpContext.Current.Session["User"];

        private SupportedReports _reportToGenerate;
        public SupportedReports ReportToGenerate
        {
            get { return _reportToGenerate; }
            set { _reportToGenerate = value; }
        }

        private string _companyName;
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        private string _reportTitle;
        public string ReportTitle
        {
            get { return _reportTitle; }
            set { _reportTitle = value; }
        }

        private string _reportDate;
        public string ReportDate
        {
            get { return _reportDate; }
            set { _reportDate = value; }
        }

        private string _footerDateText;
        public string FooterDateText
        {
            get { return _footerDateText; }
            set { _footerDateText = value; }
        }

        public GenerateReport()
        {
            _companyName = user.Company.CompanyName;
            _reportTitle = "Report title goes here...";
            _reportDate = "Report date goes here...";
        }

        public GenerateReport(SupportedReports ReportToGenerate, string ReportTitle, string ReportDate)
        {
            this._reportToGenerate = ReportToGenerate;
            this._companyName = user.Company.CompanyName;
            this._reportTitle = ReportTitle;
            this._reportDate = ReportDate;
        }

        public GenerateReport(SupportedReports ReportToGenerate, string ReportTitle, string ReportDate, string FooterDateText) : this(ReportToGenerate, ReportTitle, ReportDate)
        {
            this._footerDateText = FooterDateText;
        }

        public MemoryStream PreparePDFReport(ReportParams reportParams)
        {
            MemoryStream reportStream = new MemoryStream();
            switch (ReportToGenerate)
            {
                default:
                    break;
            }
            return reportStream;
        }

        public MemoryStream PrepareExcelReport(ReportParams reportParams)
        {
            MemoryStream reportStream = new MemoryStream();
            switch (ReportToGenerate)
            {
                default:
                    break;
            }
            return reportStream;
        }
    }
}
