/*
 * UploadDocumentRQ wraps one DocumentUploadRequest. That request carries the doc and passport
 * numbers, a LoginRequest and a list of DocumentList entries. Each entry gives an id, a name, a
 * file path, a file name and an extension.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class UploadDocumentRQ
    {
        public DocumentUploadRequest documentUploadRequest { get; set; }
    }

    public class DocumentUploadRequest
    {
        public string VMSDocNumber { get; set; }
        public string PassportNumber { get; set; }
        /// <summary>
        /// The list is null until it is assigned.
        /// </summary>
        public List<DocumentList> DocumentList { get; set; }  
        public LoginRequest LoginRequest { get; set; }
    }

    public class DocumentList
    {
        public int DocId { get; set; } 
        public string DocName { get; set; } 
        public string FilePath { get; set; } 
        public string FileName { get; set; } 
        public string FileExtension { get; set; } 
    }
}
