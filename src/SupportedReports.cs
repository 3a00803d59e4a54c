/*
 * Names seven report kinds: deposit, withdrawal, transfer, customer statements, daily balances,
 * customer lists.
 */
using System.Web;

public enum SupportedReports
{
    DepositStatementReport,
    WithdrawalStatementReport,
    TransferStatementReport,
    CustomerStatementReport,
    DailyBalanceReport,
    DailyBalanceCashReport,
    CustomerListReport
};
