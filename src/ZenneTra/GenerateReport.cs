/*
 * Builds the deposit or withdrawal statement files for the statement pages. Each export creates a
 * GenerateReport with the report kind, title and date line, plus a footer for Excel. The company
 * name comes from the session user. PreparePDFReport or PrepareExcelReport turns the rows from
 * StatementRows into a PDF table or a worksheet inside a MemoryStream. For any other report kind,
 * both return an empty stream.
 */
using BLL;
using BOL;
using ClosedXML.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace ZenneTra
{
    public class GenerateReport
    {
        /// <summary>
        /// This initializer runs before every constructor body, so a session User must exist
        /// whenever a GenerateReport is created; the constructors then read its company.
        /// </summary>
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

        /// <summary>
        /// Runs the three-argument constructor first, then sets the footer, which only
        /// PrepareExcelReport writes.
        /// </summary>
        public GenerateReport(SupportedReports ReportToGenerate, string ReportTitle, string ReportDate, string FooterDateText) : this(ReportToGenerate, ReportTitle, ReportDate)
        {
            this._footerDateText = FooterDateText;
        }

        public MemoryStream PreparePDFReport(ReportParams reportParams)
        {
            MemoryStream reportStream = new MemoryStream();
            switch (ReportToGenerate)
            {
                case SupportedReports.DepositStatementReport:
                case SupportedReports.WithdrawalStatementReport:
                    var rows = StatementRows(reportParams);
                    Document document = new Document(PageSize.A4);
                    PdfWriter.GetInstance(document, reportStream);
                    document.Open();
                    document.Add(new Paragraph(CompanyName));
                    document.Add(new Paragraph(ReportTitle));
                    document.Add(new Paragraph(ReportDate + "\n\n"));
                    // StatementRows always starts with the header, so rows[0] exists and sets six
                    // columns even when there are no entries.
                    PdfPTable table = new PdfPTable(rows[0].Length) { WidthPercentage = 100 };
                    // Cells fill the table left to right, six per row, so each string array
                    // becomes one table row.
                    rows.ForEach(row => Array.ForEach(row, table.AddCell));
                    document.Add(table);
                    // Closing the document also closes reportStream; callers use ToArray, which
                    // still works on a closed MemoryStream.
                    document.Close();
                    break;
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
                case SupportedReports.DepositStatementReport:
                case SupportedReports.WithdrawalStatementReport:
                    var rows = StatementRows(reportParams);
                    using (XLWorkbook workbook = new XLWorkbook())
                    {
                        // The sheet is named after the title, such as "Deposit Statement"; Excel
                        // rejects sheet names longer than 31 characters.
                        IXLWorksheet sheet = workbook.Worksheets.Add(ReportTitle);
                        sheet.Cell(1, 1).Value = CompanyName;
                        sheet.Cell(2, 1).Value = ReportTitle;
                        sheet.Cell(3, 1).Value = ReportDate;
                        sheet.Cell(5, 1).InsertData(rows);
                        // Data starts at row 5, so the footer goes at 6 plus the count. For
                        // example, a header and two entries give a count of 3, fill rows 5 to 7,
                        // leave row 8 blank and put the footer in row 9.
                        sheet.Cell(6 + rows.Count, 1).Value = FooterDateText;
                        // Saving inside the using block writes the workbook before it is disposed,
                        // and reportStream stays open.
                        workbook.SaveAs(reportStream);
                    }
                    break;
                default:
                    break;
            }
            return reportStream;
        }

        // A header row, then one row per deposit or withdrawal of the statement.
        private List<string[]> StatementRows(ReportParams reportParams)
        {
            var rows = new List<string[]> { new[] { "ID", "Account", "Name", "Currency", "Amount", "Date" } };
            // Any kind other than DepositStatementReport takes the withdrawal query; the two
            // callers pass only the two statement kinds.
            if (ReportToGenerate == SupportedReports.DepositStatementReport)
                rows.AddRange(new DepositBL().GetDepositStatement(reportParams.StartDate, reportParams.EndDate, reportParams.AccountNo)
                    .Select(r => new[] { r.DepositID.ToString(), r.AccountNo.ToString(), r.AccountName, r.CurrencyCode, r.Amount.ToString("F2"), r.DepositDate }));
            else
                rows.AddRange(new WithdrawalBL().GetWithdrawalStatement(reportParams.StartDate, reportParams.EndDate, reportParams.AccountNo)
                    .Select(r => new[] { r.WithdrawalID.ToString(), r.AccountNo.ToString(), r.AccountName, r.CurrencyCode, r.Amount.ToString("F2"), r.WithdrawalDate }));
            return rows;
        }
    }
}
