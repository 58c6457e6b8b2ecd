/*
 * Logs one report run under a nullable GUID: its start and end dates, status text and code, a
 * message, and who created and updated it and when.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class DocumentTypeReportLog
    {
        public DateTime? Created { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? EndDate { get; set; }
        public Guid? GUID { get; set; }
        public DateTime? StartDate { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// ID is nullable here, unlike most integer keys in these models.
        /// </summary>
        public int? ID { get; set; }
        public string Message { get; set; }
        public int? StatusCode { get; set; }
        public DateTime? Updated { get; set; }
        public string UpdatedBy { get; set; }
    }
}
