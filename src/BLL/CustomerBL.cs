using System;
using System.Collections.Generic;
using System.Linq;
using BOL;
using Mono.Data.Sqlite;

namespace BLL
{
    public class CustomerBL
    {
        public List<Customer> GetAll()
        {
            return GetAllCustomersWithDocument();
        }

        public List<Customer> GetAllCustomersWithDocument()
        {
            using (var conn = Db.Open())
                return Db.Query(conn,
                    "SELECT c.CustomerID, c.FirstName, c.MiddleName, c.LastName, c.CustomerPhone, c.DateOfBirth, c.CreatedBy, " +
                    "d.DocumentTypeID, d.DocumentNumber, d.IssuedBy, d.IssuedDate, d.ExpireDate " +
                    "FROM Customers c LEFT JOIN CustomerDocuments d ON d.CustomerID = c.CustomerID ORDER BY c.CustomerID",
                    r => new Customer
                    {
                        CustomerID = r.GetInt64(0), FirstName = r.GetString(1), MiddleName = r[2] as string, LastName = r.GetString(3),
                        CustomerPhone = r[4] as string, DateOfBirth = Db.Date(r[5]), CreatedBy = r[6] as string,
                        DocumentDetails = new CustomerDocument
                        {
                            DocumentTypeID = r.IsDBNull(7) ? 0 : r.GetInt64(7), DocumentNumber = r[8] as string, IssuedBy = r[9] as string,
                            IssuedDate = Db.Date(r[10]), ExpireDate = Db.Date(r[11])
                        }
                    });
        }

        public ResponseMessage CustomerOperations(Customer customer, string op)
        {
            if (op != "Add" && op != "Update" && op != "Delete")
                return new ResponseMessage { Message = "Unknown operation: " + op };
            if (op != "Delete" && (string.IsNullOrWhiteSpace(customer.FirstName) || string.IsNullOrWhiteSpace(customer.LastName)))
                return new ResponseMessage { Message = "Please provide the customer's first and last name" };
            var document = customer.DocumentDetails ?? new CustomerDocument();
            var args = new object[] { "@id", customer.CustomerID, "@first", customer.FirstName, "@middle", customer.MiddleName, "@last", customer.LastName,
                "@phone", customer.CustomerPhone, "@birth", customer.DateOfBirth, "@by", customer.CreatedBy, "@on", DateTime.Now,
                "@type", document.DocumentTypeID, "@number", document.DocumentNumber, "@issuer", document.IssuedBy,
                "@issued", document.IssuedDate, "@expires", document.ExpireDate };
            try
            {
                using (var conn = Db.Open())
                using (var tx = conn.BeginTransaction())
                {
                    if (op == "Add")
                    {
                        Db.Execute(conn, "INSERT INTO Customers (FirstName, MiddleName, LastName, CustomerPhone, DateOfBirth, CreatedBy, CreatedDate) " +
                            "VALUES (@first, @middle, @last, @phone, @birth, @by, @on)", args);
                        customer.CustomerID = Convert.ToInt64(Db.Scalar(conn, "SELECT last_insert_rowid()"));
                        args[1] = customer.CustomerID;
                    }
                    else if (Db.Execute(conn, op == "Update"
                        ? "UPDATE Customers SET FirstName = @first, MiddleName = @middle, LastName = @last, CustomerPhone = @phone, DateOfBirth = @birth WHERE CustomerID = @id"
                        : "DELETE FROM Customers WHERE CustomerID = @id", args) == 0)
                        return new ResponseMessage { Message = "Customer " + customer.CustomerID + " was not found" };
                    if (op != "Delete")
                        Db.Execute(conn, "INSERT OR REPLACE INTO CustomerDocuments (CustomerID, DocumentTypeID, DocumentNumber, IssuedBy, IssuedDate, ExpireDate) " +
                            "VALUES (@id, NULLIF(@type, 0), @number, @issuer, @issued, @expires)", args);
                    tx.Commit();
                }
            }
            catch (SqliteException ex)
            {
                return new ResponseMessage { Message = "Customer not saved: " + ex.Message };
            }
            return new ResponseMessage { Success = true, Message = "Customer " + customer.CustomerID + (op == "Add" ? " added" : op == "Update" ? " updated" : " deleted") };
        }

        internal const string BalanceSql =
            "SELECT m.AccountNo, c.FirstName || ' ' || c.LastName, m.CurrencyCode, SUM(m.Amount) FROM AccountMovements m " +
            "JOIN Customers c ON c.CustomerID = m.AccountNo WHERE @account = 0 OR m.AccountNo = @account " +
            "GROUP BY m.AccountNo, m.CurrencyCode ORDER BY m.AccountNo, m.CurrencyCode";

        // One row per account and currency: deposits - withdrawals + transfers in - transfers out.
        public List<object> GetAllAccountsWithBalance()
        {
            return GetAccountBalanceByAccountNo(0);
        }

        public List<object> GetAccountBalanceByAccountNo(long accountNo)
        {
            using (var conn = Db.Open())
                return Db.Query(conn, BalanceSql,
                    r => (object)new { AccountNo = r.GetInt64(0), AccountName = r.GetString(1), CurrencyCode = r.GetString(2), Balance = Convert.ToDecimal(r[3]) },
                    "@account", accountNo);
        }
    }
}
