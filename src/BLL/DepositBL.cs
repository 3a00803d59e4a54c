/*
 * Sends deposit changes through Ledger.Save with the customer as both the from and the to account,
 * and reads deposit statements through Ledger.Statement.
 */
using System;
using System.Collections.Generic;
using BOL;

namespace BLL
{
    public class DepositBL
    {
        public ResponseMessage DepositOperations(Deposit deposit, string Op)
        {
            // dateSql gives Save the stored date for its closed-journal check. Any Op other than
            // Add or Update gets the DELETE text, but Save refuses unknown ops before running it.
            // ActionType is stored as its enum name, such as Deposit.
            return Ledger.Save("Deposit", Op, deposit.DepositID, deposit.CustomerID, deposit.CustomerID, deposit.CurrencyCode, deposit.Amount, deposit.DepositDate,
                "SELECT DepositDate FROM Deposits WHERE DepositID = @id",
                Op == "Add" ? "INSERT INTO Deposits (CustomerID, CurrencyCode, Amount, DepositDate, ActionType, CreatedBy, CreatedDate) VALUES (@from, @currency, @amount, @date, @type, @by, @on)"
                : Op == "Update" ? "UPDATE Deposits SET CustomerID = @from, CurrencyCode = @currency, Amount = @amount, DepositDate = @date WHERE DepositID = @id"
                : "DELETE FROM Deposits WHERE DepositID = @id",
                "@type", deposit.ActionType.ToString(), "@by", deposit.CreatedBy, "@on", deposit.CreatedDate);
        }

        public List<DepositStatementViewModel> GetDepositStatement(DateTime start, DateTime end, long accountNo)
        {
            return Ledger.Statement("Deposits", "DepositID", "DepositDate", start, end, accountNo, (id, account, name, currency, amount, date) =>
                new DepositStatementViewModel { DepositID = id, AccountNo = account, AccountName = name, CurrencyCode = currency, Amount = amount, DepositDate = date });
        }
    }
}
