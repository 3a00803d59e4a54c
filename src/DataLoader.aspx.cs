/*
 * Lookup page methods that client script calls to fill dropdowns and balance views. Each creates
 * its business object per call and returns the rows as indented JSON text, so callers must parse
 * the string again. None of them reads the session. Account numbers and journal dates arrive as
 * strings and are converted here, so bad input throws before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BLL;
using BOL;
using ClosedXML.Excel;
using System.Data;
using Newtonsoft.Json;
using Microsoft.Reporting.WebForms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Web.Services;
using System.Globalization;

namespace MeldeVel
{
    public partial class DataLoader : System.Web.UI.Page
    {
        private WebHelperBL webHelperBL = new WebHelperBL();

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static string GetActiveNotificationPlugin()
        {
            WebHelperBL webHelperBL = new WebHelperBL();
            return webHelperBL.GetActiveNotificationPlugin();
        }

        [WebMethod]
        public static string FillDocumentTypesWithDropdown()
        {
            // The id is cast to int so the client receives DocTypeId as a plain number.
            var doctypes = new DocumentTypeBL().GetAll().Select(t => new { DocTypeId = (int)t.DocumentTypeID, t.DocumentTypeName }).ToList();

            return JsonConvert.SerializeObject(doctypes, Formatting.Indented);
        }

        [WebMethod]
        public static string FillCurrenciesWithDropdown()
        {
            // The label is code, dash, name; for example, code USD with name Dollar shows as "USD
            // - Dollar".
            var currencies = new CurrencyBL().GetAll().Select(c => new { c.CurrencyCode, CurrencyName = c.CurrencyCode + " - " + c.CurrencyName }).ToList();

            return JsonConvert.SerializeObject(currencies, Formatting.Indented);
        }

        [WebMethod]
        public static string FillAccountsWithDropdown()
        {
            // Customers serve as accounts here: CustomerID is the account value, and the label
            // puts it before the full name.
            return JsonConvert.SerializeObject(new CustomerBL()
                .GetAll().Select(c => new { c.CustomerID, AccountName = c.CustomerID + " - " + c.FirstName + " " + c.MiddleName + " " + c.LastName }).ToList(),
                Formatting.Indented);
        }

        [WebMethod]
        public static string GetAllAccountsWithBalance()
        {
            return JsonConvert.SerializeObject(new CustomerBL().GetAllAccountsWithBalance(), Formatting.Indented);
        }

        [WebMethod]
        public static string GetAccountBalanceByAccountNo(string AccountNo)
        {
            // Convert.ToInt64 throws on text that is not a whole number; a null AccountNo becomes
            // 0.
            return JsonConvert.SerializeObject(new CustomerBL().GetAccountBalanceByAccountNo(Convert.ToInt64(AccountNo)), Formatting.Indented);
        }

        [WebMethod]
        public static string GetJournalIDAndJournalDate(string JourDate)
        {
            // Parsing is strict and day-first: day and month need two digits each, and any other
            // layout throws FormatException.
            DateTime jourDate = DateTime.ParseExact(JourDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            return JsonConvert.SerializeObject(new JournalBL().GetJournalIDAndJournalDate(jourDate), Formatting.Indented);
        }
    }
}
