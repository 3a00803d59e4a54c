/*
 * Records transfers through a page method. The posted Transfer gets its date parsed from
 * dd/MM/yyyy (blank gives null) and is stamped with the session UserID and server time. It is then
 * passed to TransferBL with the operation code, and the result returns as indented JSON text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BLL;
using BOL;
using ClosedXML.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using System.Web.Services;

namespace MeldeVel
{
    public partial class Transfers : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [System.Web.Services.WebMethod(EnableSession = true)]
        public static string TransferOperations(BOL.Transfer transfer, string TransferDate, string Op)
        {
            DateParser dateParser = new DateParser();
            TransferBL transferBL = new TransferBL();

            // Trim runs first, so a date made only of spaces is stored as null.
            transfer.TransferDate = !string.IsNullOrEmpty(TransferDate.Trim()) ? dateParser.ParseThisDate(TransferDate) : (DateTime?)null;
            transfer.CreatedBy = HttpContext.Current.Session["UserID"].ToString();
            transfer.CreatedDate = DateTime.Now;

            var result = transferBL.TransferOperations(transfer, Op);
            return JsonConvert.SerializeObject(result, Formatting.Indented);
        }
    }
}
