/*
 * Holds one service category setup for a supplier, sector, city and country, with its service and
 * other types, an optional VAT rate and created/modified audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ServiceCategoryMaster
    {
        public string City { get; set; }
        public string Country { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string EntryType { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string OtherServiceType { get; set; }
        public string OtherType { get; set; }
        public string Sector { get; set; }
        public string ServiceCategory { get; set; }
        public int ServiceCategoryId { get; set; }
        public string ServiceType { get; set; }
        public string Supplier { get; set; }
        /// <summary>
        /// A nullable decimal, so a missing rate is null rather than 0 and must be handled before
        /// any VAT arithmetic.
        /// </summary>
        public decimal? VATRate { get; set; }
    }
}
