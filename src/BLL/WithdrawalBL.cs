/*
 * Sends withdrawal changes through Ledger.Save with the customer as both accounts, and reads
 * withdrawal statements through Ledger.Statement.
 */
using System;
using System.Collections.Generic;
using BOL;

namespace BLL
{
    public class WithdrawalBL
    {
        public ResponseMessage WithdrawalOperations(Withdrawal withdrawal, string Op)
        {
            // WithDrawalDate is not nullable, so Save's missing-date check never applies here and
            // an unset date arrives as DateTime.MinValue. Any Op besides Add or Update gets the
            // DELETE text, but Save refuses unknown ops first. ActionType is stored as its enum
            // name.
            return Ledger.Save("Withdrawal", Op, withdrawal.WithdrawalID, withdrawal.CustomerID, withdrawal.CustomerID, withdrawal.CurrencyCode, withdrawal.Amount, withdrawal.WithDrawalDate,
                "SELECT WithDrawalDate FROM Withdrawals WHERE WithdrawalID = @id",
                Op == "Add" ? "INSERT INTO Withdrawals (CustomerID, CurrencyCode, Amount, WithDrawalDate, ActionType, CreatedBy, CreatedDate) VALUES (@from, @currency, @amount, @date, @type, @by, @on)"
                : Op == "Update" ? "UPDATE Withdrawals SET CustomerID = @from, CurrencyCode = @currency, Amount = @amount, WithDrawalDate = @date WHERE WithdrawalID = @id"
                : "DELETE FROM Withdrawals WHERE WithdrawalID = @id",
                "@type", withdrawal.ActionType.ToString(), "@by", withdrawal.CreatedBy, "@on", withdrawal.CreatedDate);
        }

        /// <summary>
        /// Same rows and filters as the deposit statement, read from the Withdrawals table.
        /// </summary>
        public List<WithdrawalStatementViewModel> GetWithdrawalStatement(DateTime start, DateTime end, long accountNo)
        {
            return Ledger.Statement("Withdrawals", "WithdrawalID", "WithDrawalDate", start, end, accountNo, (id, account, name, currency, amount, date) =>
                new WithdrawalStatementViewModel { WithdrawalID = id, AccountNo = account, AccountName = name, CurrencyCode = currency, Amount = amount, WithdrawalDate = date });
        }
    }
}
