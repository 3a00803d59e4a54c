/*
 * Runs the withdrawal statement page. A page method returns statement rows for an account and date
 * range. Two export buttons post back and produce a PDF or an Excel file. RaisePostBackEvent reads
 * the posted form into ReportParams and gets a MemoryStream from ZenneTra.GenerateReport.
 * DownloadAsPDF or DownloadAsExcel then replace the response with the file and end the request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BLL;
using BOL;
using ClosedXML.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Microsoft.Reporting.WebForms;
using System.Globalization;
using System.Web.UI.WebControls;

namespace MeldeVel
{
    public partial class WithdrawalStatement : System.Web.UI.Page, IPostBackEventHandler
    {
        protected BOL.User user;
        protected void Page_Load(object sender, EventArgs e)
        {
            user = (BOL.User)Session["User"];

            // These argument strings must match the ones RaisePostBackEvent compares, or a click
            // posts back and nothing is exported.
            btnExportToPDF.Attributes["onClick"] = ClientScript.GetPostBackEventReference(this, "callExport2PDFMethod");
            btnExportToExcel.Attributes["onClick"] = ClientScript.GetPostBackEventReference(this, "callExport2ExcelMethod");
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (!string.IsNullOrEmpty(eventArgument))
            {
                ReportParams dateParams = new ReportParams();
                // Only the start and end dates go into ReportParams, so AccountNo stays 0 when
                // GenerateReport queries the statement.
                dateParams.StartDate = new DateParser().ParseThisDate(Convert.ToString(Request.Form["txtStartDate"]));
                dateParams.EndDate = new DateParser().ParseThisDate(Convert.ToString(Request.Form["txtEndDate"]));

                string reportTitle = "Withdrawal Statement";
                // hdnDateParams becomes the report's date line; hdnReportFooter goes only to the
                // Excel export, which writes it below the rows.
                string reportDate = Convert.ToString(Request.Form["hdnDateParams"]);
                string hdnReportFooter = Convert.ToString(Request.Form["hdnReportFooter"]);

                if (eventArgument == "callExport2PDFMethod")
                    this.DownloadAsPDF(new ZenneTra.GenerateReport(SupportedReports.WithdrawalStatementReport, reportTitle, reportDate).PreparePDFReport(dateParams));

                if (eventArgument == "callExport2ExcelMethod")
                    this.DownloadAsExcel(new ZenneTra.GenerateReport(SupportedReports.WithdrawalStatementReport, reportTitle, reportDate, hdnReportFooter).PrepareExcelReport(dateParams));
            }
        }

        public void DownloadAsExcel(MemoryStream excelMemoryStreamData)
        {
            // The name is the prefix, then day, month and year, then hh, mm, ss. hh is a 12-hour
            // clock, so 3:15:00 pm and 3:15:00 am both write 031500.
            string strFileName = "WithdrawalStatement-" + DateTime.Now.ToString("ddMMyyyyhhmmss", CultureInfo.InvariantCulture) + Convert.ToString(".xls");
            // Clearing first drops any page output already buffered, so the download holds only
            // the workbook bytes.
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            Response.ContentType = "application/vnd.ms-excel";
            Response.Charset = string.Empty;
            Response.Cache.SetCacheability(HttpCacheability.Public);
            Response.AddHeader("Content-Disposition", "attachment; filename=" + strFileName);
            Response.BinaryWrite(excelMemoryStreamData.ToArray());
            // Response.End raises ThreadAbortException to stop the page, so no page markup follows
            // the file.
            Response.End();
        }

        public void DownloadAsPDF(MemoryStream PDFData)
        {
            string strFileName = "WithdrawalStatement-" + DateTime.Now.ToString("ddMMyyyyhhmmss", CultureInfo.InvariantCulture) + Convert.ToString(".pdf");
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            Response.ContentType = "application/pdf";
            Response.Charset = string.Empty;
            Response.Cache.SetCacheability(HttpCacheability.Public);
            Response.AddHeader("Content-Disposition", "attachment; filename=" + strFileName);
            byte[] pdfBytes = PDFData.ToArray();
            // The bytes go straight to the output stream, which is flushed and closed before
            // Response.End finishes the request.
            Response.OutputStream.Write(pdfBytes, 0, pdfBytes.Length);
            Response.OutputStream.Flush();
            Response.OutputStream.Close();
            Response.End();
        }

        [System.Web.Services.WebMethod(EnableSession = true)]
        public static object GetWithdrawalStatementReportData(string AccountNo, string StartDate, string EndDate)
        {
            List<WithdrawalStatementViewModel> withdrawalStatement = new List<WithdrawalStatementViewModel>();
            var user = (BOL.User)HttpContext.Current.Session["User"];
            try
            {
                var dateParser = new DateParser();
                DateTime statementStartDate = dateParser.ParseThisDate(StartDate);
                DateTime statementEndDate = dateParser.ParseThisDate(EndDate);
                withdrawalStatement = new WithdrawalBL().GetWithdrawalStatement(statementStartDate, statementEndDate, Convert.ToInt64(AccountNo));
            }
            catch (Exception Ex)
            {
                // Any exception, such as a bad date, a non-numeric account number or a query
                // failure, becomes a null result. Client script gets null rather than an error and
                // must expect it as well as an empty list.
                withdrawalStatement = null;
            }
            return withdrawalStatement;
        }
    }
}
