/*
 * A customer's identity document; DocumentTypeID 0 means no type and is saved as NULL.
 */
using System;

namespace BOL
{
    public class CustomerDocument
    {
        public long DocumentTypeID { get; set; }
        public string DocumentNumber { get; set; }
        public string IssuedBy { get; set; }
        public DateTime? IssuedDate { get; set; }
        public DateTime? ExpireDate { get; set; }
    }
}
