/*
 * Holds an amendment type name and service type along with its created and modified audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class AmendmentTypeMaster
    {
        public int AmendmentId { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        /// <summary>
        /// IsActive and IsDeleted are separate nullable flags, and nothing here stops both from
        /// being true.
        /// </summary>
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Name { get; set; }
        public string ServiceType { get; set; }
    }
}
