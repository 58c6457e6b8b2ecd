/*
 * Holds one rule row: a customer group, Source and Destination, separate sale-date and travel-date
 * windows, trip type rule ids in one string, and active and exclusive flags.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CredentialsRuleMaster
    {
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? CustomerGroupID { get; set; }
        public string Destination { get; set; }
        public int Id { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsExclusive { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string MultiSupplier { get; set; }
        public DateTime? SaleDateFrom { get; set; }
        public DateTime? SaleDateTo { get; set; }
        public string Source { get; set; }
        public DateTime? TravelDateFrom { get; set; }
        public DateTime? TravelDateTo { get; set; }
        /// <summary>
        /// This is a single string, not a collection, so callers must split it themselves.
        /// </summary>
        public string TripTypeRuleId_List { get; set; }
    }
}
