/*
 * A document attached to a card request, keeping both the stored DocumentName and the
 * OriginalDocumentName.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VCCRequestDocuments
    {
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string DocumentName { get; set; }
        public string OriginalDocumentName { get; set; }
        public int VCCRequestId { get; set; }
    }
}
