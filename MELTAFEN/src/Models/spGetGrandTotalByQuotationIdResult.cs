/*
 * A single nullable grand total returned for a quotation.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetGrandTotalByQuotationIdResult
    {
        public decimal? GrandTotal { get; set; }
    }
}
