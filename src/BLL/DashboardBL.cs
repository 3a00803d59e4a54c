/*
 * Builds the sidebar totals: for Deposit and Withdrawal it sums Amount per currency in the table
 * named by the type plus s, giving 0 when no rows match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BOL;

namespace BLL
{
    public class DashboardBL
    {
        // Always the two rows "Deposit" and "Withdrawal", each with its USD and ZAR totals.
        public List<Dashboard> GetSidebarBalanceInfo()
        {
            using (var conn = Db.Open())
                return new[] { "Deposit", "Withdrawal" }.Select(type =>
                {
                    // Only USD and ZAR are summed; other currencies are left out.
                    Func<string, decimal> total = currency => Convert.ToDecimal(Db.Scalar(conn,
                        "SELECT IFNULL(SUM(Amount), 0) FROM " + type + "s WHERE CurrencyCode = @currency", "@currency", currency));
                    return new Dashboard { ActionType = type, USD = total("USD"), ZAR = total("ZAR") };
                }).ToList();
        }
    }
}
