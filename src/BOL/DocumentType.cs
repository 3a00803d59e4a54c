/*
 * Document type ID and name, read from the DocumentTypes table.
 */
namespace BOL
{
    public class DocumentType
    {
        public long DocumentTypeID { get; set; }
        public string DocumentTypeName { get; set; }
    }
}
