/*
 * One sidebar row of an action type with totals; GetSidebarBalanceInfo fills only ActionType, USD
 * and ZAR.
 */
namespace BOL
{
    public class Dashboard
    {
        public string ActionType { get; set; }
        public decimal USD { get; set; }
        public decimal ZAR { get; set; }
        public decimal DepositsInUSD { get; set; }
        public decimal DepositsInZAR { get; set; }
        public decimal WithdrawalsInUSD { get; set; }
        public decimal WithdrawalsInZAR { get; set; }
    }
}
