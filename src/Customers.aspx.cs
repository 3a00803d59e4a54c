/*
 * Serves two page methods that client script calls. One returns the customer list shaped for
 * display. The other builds a customer and its document from posted fields and passes them to
 * CustomerBL with an operation code. Dates arrive as dd/MM/yyyy strings and go through DateParser,
 * with blank ones becoming null. The acting user is read from session key UserID, so
 * CustomerOperations needs a signed-in session.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BLL;
using BOL;
using ClosedXML.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using Newtonsoft.Json;
using Microsoft.Reporting.WebForms;
using System.Web.Services;

namespace MeldeVel
{
    public partial class Customers : System.Web.UI.Page
    {
        private WebHelperBL webHelperBL = new WebHelperBL();

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static object GetAllCustomers()
        {
            // The name joins first, middle and last with single spaces, so an empty middle name
            // leaves two spaces between the others. Both totals are sent as zero.
            return new CustomerBL().GetAllCustomersWithDocument().Select(c => new { c.CustomerID, CustomerName = c.FirstName + " " + c.MiddleName + " " + c.LastName, c.CustomerPhone, DocDetails = c.DocumentDetails, TotalDepositsUSD = 0M, TotalWithdrawalUSD = 0M });
        }

        [WebMethod(EnableSession = true)]
        public static string CustomerOperations(BOL.Customer customer, BOL.CustomerDocument customerDocument, string DateOfBirth, string IssuedDate, string ExpireDate, string Op)
        {
            DateParser dateParser = new DateParser();
            CustomerBL customerBL = new CustomerBL();
            ResponseMessage results = new ResponseMessage();

            // A new document object is built, so only these five fields of the posted document are
            // kept.
            customerDocument = new BOL.CustomerDocument()
            {
                DocumentTypeID = customerDocument.DocumentTypeID,
                DocumentNumber = customerDocument.DocumentNumber,
                IssuedBy = customerDocument.IssuedBy,
                IssuedDate = !string.IsNullOrEmpty(IssuedDate.Trim()) ? dateParser.ParseThisDate(IssuedDate) : (DateTime?)null,
                ExpireDate = !string.IsNullOrEmpty(ExpireDate.Trim()) ? dateParser.ParseThisDate(ExpireDate) : (DateTime?)null,
            };
            // Trim runs before the empty test, so a date made only of spaces is stored as null
            // instead of being parsed.
            customer.DateOfBirth = !string.IsNullOrEmpty(DateOfBirth.Trim()) ? dateParser.ParseThisDate(DateOfBirth) : (DateTime?)null;
            customer.DocumentDetails = customerDocument;
            customer.CreatedBy = HttpContext.Current.Session["UserID"].ToString();

            // The Op string goes through unchanged, so CustomerBL alone decides which operation it
            // means.
            var result = customerBL.CustomerOperations(customer, Op);
            return JsonConvert.SerializeObject(result, Formatting.Indented);
        }
    }
}
