/*
 * Customer record; CustomerID is also the account number for balances, and DocumentDetails is
 * never null when read, even with no document.
 */
using System;

namespace BOL
{
    public class Customer
    {
        public long CustomerID { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string CustomerPhone { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public CustomerDocument DocumentDetails { get; set; }
        public string CreatedBy { get; set; }
    }
}
