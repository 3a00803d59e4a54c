/*
 * Returns the day's journal ID, closed flag and date as dd/MM/yyyy text, first inserting a row for
 * the day; INSERT OR IGNORE skips that insert when it would break a table constraint.
 */
using System;
using System.Globalization;
using System.Linq;

namespace BLL
{
    public class JournalBL
    {
        // The journal of that day, opened if there is none yet.
        public object GetJournalIDAndJournalDate(DateTime journalDate)
        {
            using (var conn = Db.Open())
            {
                Db.Execute(conn, "INSERT OR IGNORE INTO Journals (JournalDate) VALUES (date(@day))", "@day", journalDate);
                return Db.Query(conn, "SELECT JournalID, IsClosed FROM Journals WHERE JournalDate = date(@day)",
                    r => new { JournalID = r.GetInt64(0), JournalDate = journalDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), IsClosed = r.GetInt64(1) == 1 },
                    "@day", journalDate).First();
            }
        }
    }
}
