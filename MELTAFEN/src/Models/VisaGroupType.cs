/*
 * Named visa group for a destination country code. It has active and soft-delete flags and
 * Created/Modified audit columns, including IP addresses.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaGroupType
    {
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string DestinationCountryCode { get; set; }
        public string GroupName { get; set; }
        public int Id { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
