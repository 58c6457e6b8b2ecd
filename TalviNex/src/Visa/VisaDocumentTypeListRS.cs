/*
 * Document type list response. VisaDocumentTypeRS wraps a result holding a message, a session id
 * and id-name pairs.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class DocumentType
    {
        public int DocumentId { get; set; }
        public string DocumentName { get; set; }
    }
    public class GetVisaDocumentTypeListResult
    {
        public string Message { get; set; }
        public string SessionID { get; set; }
        /// <summary>
        /// Starts as an empty list, so reading it unset gives no entries rather than null.
        /// </summary>
        public List<DocumentType> DocumentTypeList { get; set; } = new List<DocumentType>();
    }
    public class VisaDocumentTypeRS
    {
        public GetVisaDocumentTypeListResult GetVisaDocumentTypeListResult { get; set; }
    }
}
