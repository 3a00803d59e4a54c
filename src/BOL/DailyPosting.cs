/*
 * Request to close one day's journal; a null JournalDate is refused.
 */
using System;

namespace BOL
{
    public class DailyPosting
    {
        public DateTime? JournalDate { get; set; }
        public string PostedBy { get; set; }
        public DateTime PostedDate { get; set; }
    }
}
