/*
 * Describes one cross-sale entry: its type, its ad type, content and placement, a link, a
 * confirmation page, the supplier and destination it targets, and an active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CrossSale
    {
        public string AdsAfter { get; set; }
        public string AdsContent { get; set; }
        public string AdsType { get; set; }
        public string ConfirmationPage { get; set; }
        public int CrossSaleId { get; set; }
        public string CrossSaleType { get; set; }
        public string Destination { get; set; }
        public bool? IsActive { get; set; }
        public string LinkUrl { get; set; }
        public string Location { get; set; }
        public string Supplier { get; set; }
    }
}
