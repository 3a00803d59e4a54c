using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BOL;
using Mono.Data.Sqlite;

namespace BLL
{
    // The rules that deposits, withdrawals and transfers share: one Add, Update or Delete runs in a transaction
    // and is refused when it is incomplete, when a day it touches has a closed journal, or when it leaves an
    // account's balance below zero in a currency.
    internal static class Ledger
    {
        // dateSql selects the stored row's date by @id; sql makes the change with @id, @from, @to, @currency, @amount,
        // @date and the extra args.
        public static ResponseMessage Save(string kind, string op, long id, long from, long to, string currency, decimal amount, DateTime? date,
            string dateSql, string sql, params object[] extra)
        {
            string error = op != "Add" && op != "Update" && op != "Delete" ? "Unknown operation: " + op
                : op != "Add" && id <= 0 ? "Please choose the " + kind.ToLower() + " to " + op.ToLower()
                : op == "Delete" ? null
                : from <= 0 || to <= 0 ? "Please choose the account"
                : string.IsNullOrWhiteSpace(currency) ? "Please choose the currency"
                : date == null ? "Please provide the date"
                : amount <= 0 ? "The amount must be above zero"
                : null;
            if (error != null)
                return new ResponseMessage { Message = error };
            try
            {
                using (var conn = Db.Open())
                using (var tx = conn.BeginTransaction())
                {
                    var days = op == "Add" ? new List<DateTime>() : Db.Query(conn, dateSql, r => Db.Date(r[0]).Value, "@id", id);
                    if (op != "Add" && days.Count == 0)
                        return new ResponseMessage { Message = kind + " " + id + " was not found" };
                    if (op != "Delete")
                        days.Add(date.Value);
                    var closedDay = days.FirstOrDefault(day =>
                        Convert.ToInt64(Db.Scalar(conn, "SELECT COUNT(*) FROM Journals WHERE JournalDate = date(@day) AND IsClosed = 1", "@day", day)) > 0);
                    if (closedDay != default(DateTime))
                        return new ResponseMessage { Message = "The journal of " + closedDay.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " is closed" };

                    Db.Execute(conn, sql, new object[] { "@id", id, "@from", from, "@to", to, "@currency", currency, "@amount", amount, "@date", date }.Concat(extra).ToArray());
                    if (op == "Add")
                        id = Convert.ToInt64(Db.Scalar(conn, "SELECT last_insert_rowid()"));

                    // No balance was below zero before this change, so one that is now came from it.
                    var overdrawn = Db.Query(conn, "SELECT AccountNo, CurrencyCode FROM AccountMovements GROUP BY AccountNo, CurrencyCode HAVING ROUND(SUM(Amount), 4) < 0",
                        r => "account " + r.GetInt64(0) + " would fall below zero in " + r.GetString(1)).FirstOrDefault();
                    if (overdrawn != null)
                        return new ResponseMessage { Message = "Insufficient balance: " + overdrawn };
                    tx.Commit();
                }
            }
            catch (SqliteException ex)
            {
                return new ResponseMessage { Message = kind + " not saved: " + ex.Message };
            }
            return new ResponseMessage { Success = true, Message = kind + " " + id + (op == "Add" ? " added" : op == "Update" ? " updated" : " deleted") };
        }

        // Rows of one table (Deposits or Withdrawals) dated from start to end inclusive, of one account or of every
        // account where accountNo is 0: id, account number, account name, currency, amount, date as dd/MM/yyyy.
        public static List<T> Statement<T>(string table, string idColumn, string dateColumn, DateTime start, DateTime end, long accountNo,
            Func<long, long, string, string, decimal, string, T> row)
        {
            using (var conn = Db.Open())
                return Db.Query(conn,
                    "SELECT t." + idColumn + ", t.CustomerID, c.FirstName || ' ' || c.LastName, t.CurrencyCode, t.Amount, t." + dateColumn + " FROM " + table + " t " +
                    "JOIN Customers c ON c.CustomerID = t.CustomerID WHERE date(t." + dateColumn + ") BETWEEN date(@start) AND date(@end) " +
                    "AND (@account = 0 OR t.CustomerID = @account) ORDER BY t." + dateColumn + ", t." + idColumn,
                    r => row(r.GetInt64(0), r.GetInt64(1), r.GetString(2), r.GetString(3), Convert.ToDecimal(r[4]),
                        Db.Date(r[5]).Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)),
                    "@start", start, "@end", end, "@account", accountNo);
        }
    }
}
