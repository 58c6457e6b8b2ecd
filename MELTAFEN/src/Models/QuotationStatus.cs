/*
 * Holds one quotation status entry: its id, name, value and an optional display order.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class QuotationStatus
    {
        public int? DisplayOrder { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
