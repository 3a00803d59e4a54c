/*
 * Lists every document type as ID and name, ordered by ID, on a connection opened and closed per
 * call.
 */
using System.Collections.Generic;
using BOL;

namespace BLL
{
    public class DocumentTypeBL
    {
        public List<DocumentType> GetAll()
        {
            using (var conn = Db.Open())
                return Db.Query(conn, "SELECT DocumentTypeID, DocumentTypeName FROM DocumentTypes ORDER BY DocumentTypeID",
                    r => new DocumentType { DocumentTypeID = r.GetInt64(0), DocumentTypeName = r.GetString(1) });
        }
    }
}
