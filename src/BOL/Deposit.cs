/*
 * Deposit into one customer's account; the nullable DepositDate lets Save refuse a missing date,
 * and DepositID is ignored on Add.
 */
using System;

namespace BOL
{
    public class Deposit
    {
        public long DepositID { get; set; }
        public long CustomerID { get; set; }
        public string CurrencyCode { get; set; }
        public decimal Amount { get; set; }
        public DateTime? DepositDate { get; set; }
        public ActionType ActionType { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
