/*
 * Links a UserId to a ProxyUserId over a FromDate to ToDate span, with an active flag and audit
 * fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ProxyUserMaster
    {
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? FromDate { get; set; }
        public int Id { get; set; }
        public bool? IsActive { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int? ProxyUserId { get; set; }
        public DateTime? ToDate { get; set; }
        public int? UserId { get; set; }
        /// <summary>
        /// This is a second pair beside ModifiedBy and ModifiedOn, and the class keeps the two
        /// pairs apart.
        /// </summary>
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedOn { get; set; }
    }
}
