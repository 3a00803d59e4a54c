/*
 * Master page for the site's pages. On init it sends the request to Login.aspx when the session is
 * new but the browser still sent a session cookie. It also offers a static sidebar summary built
 * from DashboardBL rows.
 */
using BLL;
using BOL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace MeldeVel
{
    public partial class SiteMasterPage : MasterPage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Context.Session != null)
            {
                if (Session.IsNewSession)
                {
                    HttpCookie sessionCookie = Request.Cookies["ASP.NET_SessionId"];
                    // A new session with a non-empty cookie means the browser's earlier session is
                    // gone; a first visit has no cookie and passes.
                    if ((null != sessionCookie) && (sessionCookie.Value != string.Empty))
                    {
                        Response.Redirect("Login.aspx");//Session has timed out
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public static Dashboard GetSidebarBalanceInfo()
        {
            List<Dashboard> balanceInfo = new DashboardBL().GetSidebarBalanceInfo();

            // Each total comes from the first row whose ActionType is exactly "Deposit" or
            // "Withdrawal", with case-sensitive matching.
            return new Dashboard()
            {
                DepositsInUSD = balanceInfo.FirstOrDefault(d => d.ActionType == "Deposit").USD,
                DepositsInZAR = balanceInfo.FirstOrDefault(d => d.ActionType == "Deposit").ZAR,
                WithdrawalsInUSD = balanceInfo.FirstOrDefault(w => w.ActionType == "Withdrawal").USD,
                WithdrawalsInZAR = balanceInfo.FirstOrDefault(w => w.ActionType == "Withdrawal").ZAR
            };
        }
    }
}
