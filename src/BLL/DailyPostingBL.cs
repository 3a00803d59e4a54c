/*
 * Closes one day's journal, after which Ledger refuses changes dated that day, and previews every
 * account's balance before closing.
 */
using System.Collections.Generic;
using BOL;

namespace BLL
{
    public class DailyPostingBL
    {
        public ResponseMessage CloseDailyJournal(DailyPosting dailyPosting)
        {
            if (dailyPosting.JournalDate == null)
                return new ResponseMessage { Message = "Please provide the journal date" };
            // Called only to open the day's journal row, so the update below has a row to close;
            // its result is discarded.
            new JournalBL().GetJournalIDAndJournalDate(dailyPosting.JournalDate.Value);
            // IsClosed = 0 makes a second close change no row, which is reported as already
            // closed.
            using (var conn = Db.Open())
                return Db.Execute(conn, "UPDATE Journals SET IsClosed = 1, PostedBy = @by, PostedDate = @on WHERE JournalDate = date(@day) AND IsClosed = 0",
                    "@by", dailyPosting.PostedBy, "@on", dailyPosting.PostedDate, "@day", dailyPosting.JournalDate) == 1
                    ? new ResponseMessage { Success = true, Message = "The journal is closed" }
                    : new ResponseMessage { Message = "The journal of that day is already closed" };
        }

        public List<object> PreviewBalancesBeforeJournalClosing()
        {
            return new CustomerBL().GetAllAccountsWithBalance();
        }
    }
}
