/*
 * Holds a PDF name and an optional send date recorded against a quotation id.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class QuotationHistory
    {
        public string PDFName { get; set; }
        public int QuotationId { get; set; }
        public DateTime? SendDate { get; set; }
    }
}
