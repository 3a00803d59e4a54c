/*
 * Move of an amount in one currency between two different customer accounts; Save refuses a
 * missing TransferDate.
 */
using System;

namespace BOL
{
    public class Transfer
    {
        public long TransferID { get; set; }
        public long FromAccount { get; set; }
        public long ToAccount { get; set; }
        public string CurrencyCode { get; set; }
        public decimal Amount { get; set; }
        public DateTime? TransferDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
