/*
 * One deposit statement row; DepositDate is text formatted dd/MM/yyyy by Ledger.Statement.
 */
namespace BOL
{
    public class DepositStatementViewModel
    {
        public long DepositID { get; set; }
        public long AccountNo { get; set; }
        public string AccountName { get; set; }
        public string CurrencyCode { get; set; }
        public decimal Amount { get; set; }
        public string DepositDate { get; set; }
    }
}
