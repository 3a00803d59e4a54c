/*
 * Records deposits through a page method. The posted Deposit gets its date parsed from dd/MM/yyyy
 * (blank gives null), is marked as a deposit action and is stamped with the session UserID and
 * server time. It is then passed to DepositBL with the operation code, and the result returns as
 * indented JSON text.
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
    public partial class Deposits : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [System.Web.Services.WebMethod(EnableSession = true)]
        public static string DepositOperations(BOL.Deposit deposit, string DepositDate, string Op)
        {
            DateParser dateParser = new DateParser();
            DepositBL depositBL = new DepositBL();

            deposit.DepositDate = !string.IsNullOrEmpty(DepositDate.Trim()) ? dateParser.ParseThisDate(DepositDate) : (DateTime?)null;
            // The action type is set on the server, so the client cannot post a deposit as another
            // kind.
            deposit.ActionType = ActionType.Deposit;
            deposit.CreatedBy = HttpContext.Current.Session["UserID"].ToString();
            deposit.CreatedDate = DateTime.Now;

            var result = depositBL.DepositOperations(deposit, Op);
            return JsonConvert.SerializeObject(result, Formatting.Indented);
        }
    }
}
