/*
 * Closes a day's journal through a page method. The posted DailyPosting gets its journal date
 * parsed from dd/MM/yyyy (blank gives null), the session UserID as poster and the server time as
 * posting time. It then goes to DailyPostingBL, and the result returns as indented JSON text. The
 * load handler keeps the session user for the markup.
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

namespace MeldeVel
{
    public partial class DailyPosting : System.Web.UI.Page
    {
        protected BOL.User user;

        protected void Page_Load(object sender, EventArgs e)
        {
            user = (BOL.User)Session["User"];
        }

        [System.Web.Services.WebMethod(EnableSession = true)]
        public static string CloseDailyJournal(BOL.DailyPosting dailyPosting, string JournalDate)
        {
            DateParser dateParser = new DateParser();
            DailyPostingBL dailyPostingBL = new DailyPostingBL();

            dailyPosting.JournalDate = !string.IsNullOrEmpty(JournalDate.Trim()) ? dateParser.ParseThisDate(JournalDate) : (DateTime?)null;
            dailyPosting.PostedBy = HttpContext.Current.Session["UserID"].ToString();
            dailyPosting.PostedDate = DateTime.Now;

            object result = dailyPostingBL.CloseDailyJournal(dailyPosting);
            return JsonConvert.SerializeObject(result, Formatting.Indented);
        }
    }
}
