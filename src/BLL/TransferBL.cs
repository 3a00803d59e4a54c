/*
 * Checks that a transfer joins two different accounts, then hands it to Ledger.Save with its own
 * SQL for the Transfers table.
 */
using BOL;

namespace BLL
{
    public class TransferBL
    {
        public ResponseMessage TransferOperations(Transfer transfer, string Op)
        {
            // Delete skips this check because Save ignores the accounts for Delete; FromAccount 5
            // and ToAccount 5 on Add are refused here without opening a connection.
            if ((Op == "Add" || Op == "Update") && transfer.FromAccount == transfer.ToAccount)
                return new ResponseMessage { Message = "A transfer needs two different accounts" };
            return Ledger.Save("Transfer", Op, transfer.TransferID, transfer.FromAccount, transfer.ToAccount, transfer.CurrencyCode, transfer.Amount, transfer.TransferDate,
                "SELECT TransferDate FROM Transfers WHERE TransferID = @id",
                Op == "Add" ? "INSERT INTO Transfers (FromAccount, ToAccount, CurrencyCode, Amount, TransferDate, CreatedBy, CreatedDate) VALUES (@from, @to, @currency, @amount, @date, @by, @on)"
                : Op == "Update" ? "UPDATE Transfers SET FromAccount = @from, ToAccount = @to, CurrencyCode = @currency, Amount = @amount, TransferDate = @date WHERE TransferID = @id"
                : "DELETE FROM Transfers WHERE TransferID = @id",
                "@by", transfer.CreatedBy, "@on", transfer.CreatedDate);
        }
    }
}
