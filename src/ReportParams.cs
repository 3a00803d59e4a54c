/*
 * Carries report filters from a page to ZenneTra.GenerateReport. The statement exports fill only
 * StartDate and EndDate. AccountNo is passed to the statement queries, so when a page leaves it
 * unset the query gets 0. The other properties are not read by the report code.
 */
using BLL;
using BOL;
using ClosedXML.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Reporting.WebForms;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class ReportParams
{
    public string FromDate { get; set; }
    public string ToDate { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public string CustomerID { get; set; }
    public string CustomerText { get; set; }
    public long AccountNo { get; set; }
    public string AccountNoText { get; set; }
    public long FromAccount { get; set; }
    public string FromAccountText { get; set; }
    public long ToAccount { get; set; }
    public string ToAccountText { get; set; }
    public string TransferID { get; set; }
    public string TransferText { get; set; }
    public string JourID { get; set; }
}
