/*
 * Reads customers together with their identity document, and adds, updates or deletes a customer
 * and that document inside one SQLite transaction. Every method opens its own connection through
 * Db.Open and closes it on return. Balances come from AccountMovements rows joined to Customers,
 * so a customer's CustomerID doubles as its account number.
 */
using System;
using System.Collections.Generic;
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

        /// <summary>
        /// The LEFT JOIN keeps customers with no document; their document columns come back as
        /// DBNull, so the as-casts yield null, DocumentTypeID falls back to 0 and DocumentDetails
        /// is never null.
        /// </summary>
        public List<Customer> GetAllCustomersWithDocument()
        {
            using (var conn = Db.Open())
                return Db.Query(conn, "SELECT * FROM Customers LEFT JOIN CustomerDocuments USING (CustomerID) ORDER BY CustomerID", r => new Customer
                {
                    CustomerID = (long)r["CustomerID"], FirstName = (string)r["FirstName"], MiddleName = r["MiddleName"] as string, LastName = (string)r["LastName"],
                    CustomerPhone = r["CustomerPhone"] as string, DateOfBirth = Db.Date(r["DateOfBirth"]), CreatedBy = r["CreatedBy"] as string,
                    DocumentDetails = new CustomerDocument
                    {
                        DocumentTypeID = r["DocumentTypeID"] as long? ?? 0, DocumentNumber = r["DocumentNumber"] as string, IssuedBy = r["IssuedBy"] as string,
                        IssuedDate = Db.Date(r["IssuedDate"]), ExpireDate = Db.Date(r["ExpireDate"])
                    }
                });
        }

        /// <summary>
        /// op must be exactly Add, Update or Delete, and names are required except for Delete;
        /// every refusal returns before a connection is opened.
        /// </summary>
        public ResponseMessage CustomerOperations(Customer customer, string op)
        {
            if (op != "Add" && op != "Update" && op != "Delete")
                return new ResponseMessage { Message = "Unknown operation: " + op };
            if (op != "Delete" && (string.IsNullOrWhiteSpace(customer.FirstName) || string.IsNullOrWhiteSpace(customer.LastName)))
                return new ResponseMessage { Message = "Please provide the customer's first and last name" };
            // A missing document becomes an empty one so the args below can be built; its
            // DocumentTypeID of 0 is stored as NULL through NULLIF.
            var document = customer.DocumentDetails ?? new CustomerDocument();
            // Name and value pairs for Db; index 1 holds @id, so an Add can overwrite it with the
            // new row id before the document row is written.
            var args = new object[] { "@id", customer.CustomerID, "@first", customer.FirstName, "@middle", customer.MiddleName, "@last", customer.LastName,
                "@phone", customer.CustomerPhone, "@birth", customer.DateOfBirth, "@by", customer.CreatedBy, "@on", DateTime.Now,
                "@type", document.DocumentTypeID, "@number", document.DocumentNumber, "@issuer", document.IssuedBy, "@issued", document.IssuedDate, "@expires", document.ExpireDate };
            try
            {
                using (var conn = Db.Open())
                using (var tx = conn.BeginTransaction())
                {
                    if (op == "Add")
                        args[1] = customer.CustomerID = Convert.ToInt64(Db.Scalar(conn, "INSERT INTO Customers (FirstName, MiddleName, LastName, CustomerPhone, DateOfBirth, " +
                            "CreatedBy, CreatedDate) VALUES (@first, @middle, @last, @phone, @birth, @by, @on); SELECT last_insert_rowid()", args));
                    else if (Db.Execute(conn, op == "Delete" ? "DELETE FROM Customers WHERE CustomerID = @id" : "UPDATE Customers SET FirstName = @first, " +
                        "MiddleName = @middle, LastName = @last, CustomerPhone = @phone, DateOfBirth = @birth WHERE CustomerID = @id", args) == 0)
                        return new ResponseMessage { Message = "Customer " + customer.CustomerID + " was not found" };
                    // VALUES has no column list, so the values must follow the table's column
                    // order; INSERT OR REPLACE lets an Update overwrite a clashing document row.
                    if (op != "Delete")
                        Db.Execute(conn, "INSERT OR REPLACE INTO CustomerDocuments VALUES (@id, NULLIF(@type, 0), @number, @issuer, @issued, @expires)", args);
                    tx.Commit();
                }
            }
            catch (SqliteException ex)
            {
                // Only SqliteException is caught; the transaction is disposed uncommitted, so
                // nothing from this call is kept.
                return new ResponseMessage { Message = "Customer not saved: " + ex.Message };
            }
            return new ResponseMessage { Success = true, Message = "Customer " + customer.CustomerID + (op == "Add" ? " added" : op == "Update" ? " updated" : " deleted") };
        }

        // One row per account and currency: deposits - withdrawals + transfers in - transfers out; every account where accountNo is 0.
        public List<object> GetAllAccountsWithBalance()
        {
            return GetAccountBalanceByAccountNo(0);
        }

        public List<object> GetAccountBalanceByAccountNo(long accountNo)
        {
            // @account IN (0, AccountNo) matches every account for 0 and one account otherwise; a
            // deposit of 100 USD, a withdrawal of 30, a transfer out of 20 and a ZAR deposit of 50
            // give USD 50 and ZAR 50.
            using (var conn = Db.Open())
                return Db.Query(conn, "SELECT AccountNo, FirstName || ' ' || LastName, CurrencyCode, SUM(Amount) FROM AccountMovements " +
                    "JOIN Customers ON CustomerID = AccountNo WHERE @account IN (0, AccountNo) GROUP BY AccountNo, CurrencyCode ORDER BY AccountNo, CurrencyCode",
                    r => (object)new { AccountNo = r.GetInt64(0), AccountName = r.GetString(1), CurrencyCode = r.GetString(2), Balance = Convert.ToDecimal(r[3]) },
                    "@account", accountNo);
        }
    }
}
