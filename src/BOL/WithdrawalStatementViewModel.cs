/*
 * One withdrawal statement row; WithdrawalDate is text formatted dd/MM/yyyy by Ledger.Statement.
 */
namespace BOL
{
    public class WithdrawalStatementViewModel
    {
        public long WithdrawalID { get; set; }
        public long AccountNo { get; set; }
        public string AccountName { get; set; }
        public string CurrencyCode { get; set; }
        public decimal Amount { get; set; }
        public string WithdrawalDate { get; set; }
    }
}
