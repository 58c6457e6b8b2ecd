/*
 * Holds two shapes of upload result. UploadDocumentsOnVisaApplicationRS wraps an
 * UploadDocumentsResult, which has a message, passport, session and doc numbers, and one
 * UploadedDocument per file. UploadDocumentResponse is a flatter form with an overall Success flag
 * and DocumentUploadResult entries.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class UploadDocumentsOnVisaApplicationRS
    {
        public UploadDocumentsResult UploadDocumentsResult { get; set; }
    }

    public class UploadDocumentsResult
    {
        public List<UploadedDocument> DocumentList { get; set; }
        public string Message { get; set; }
        public string PassportNumber { get; set; }
        public string SessionID { get; set; }
        public string VMSDocNumber { get; set; }
    }

    public class UploadedDocument
    {
        public int DocId { get; set; }
        public string DocName { get; set; }
        public string FileExtension { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        /// <summary>
        /// Each file reports its own IsUploadSuccess and Status.
        /// </summary>
        public bool IsUploadSuccess { get; set; }
        public string Status { get; set; }
    }

    public class UploadDocumentResponse
    {
        /// <summary>
        /// Success is a separate value. Nothing here derives it from the per-document
        /// IsUploadSuccess flags.
        /// </summary>
        public bool Success { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// IEnumerable accepts any sequence, including a lazily evaluated one. It is null when it
        /// is not set.
        /// </summary>
        public IEnumerable<DocumentUploadResult> Documents { get; set; }
    }

    public class DocumentUploadResult
    {
        public int DocId { get; set; }
        public string DocName { get; set; }
        public string FileName { get; set; }
        public bool IsUploadSuccess { get; set; }
        public string Status { get; set; }
    }
}
