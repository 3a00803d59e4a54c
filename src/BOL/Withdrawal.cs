/*
 * Withdrawal from one customer's account; unlike the other movements its date is not nullable, so
 * Save always receives a value.
 */
using System;

namespace BOL
{
    public class Withdrawal
    {
        public long WithdrawalID { get; set; }
        public long CustomerID { get; set; }
        public string CurrencyCode { get; set; }
        public decimal Amount { get; set; }
        public DateTime WithDrawalDate { get; set; }
        public ActionType ActionType { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
