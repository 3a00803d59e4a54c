/*
 * Lists every row of the Currencies table as code and name, ordered by code, on a connection
 * opened and closed per call.
 */
using System.Collections.Generic;
using BOL;

namespace BLL
{
    public class CurrencyBL
    {
        public List<Currency> GetAll()
        {
            using (var conn = Db.Open())
                return Db.Query(conn, "SELECT CurrencyCode, CurrencyName FROM Currencies ORDER BY CurrencyCode",
                    r => new Currency { CurrencyCode = r.GetString(0), CurrencyName = r.GetString(1) });
        }
    }
}
