/*
 * Holds one help-desk access record as plain settable properties, with no logic or checks.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class HelpDeskDetail
    {
        public string AccessGivenTo { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        /// <summary>
        /// Nullable, and the class never compares it with CreatedOn or the clock.
        /// </summary>
        public DateTime? ExpieryAccess { get; set; }
        public int HelpDeskId { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsMarketAdminAccess { get; set; }
        public string Password { get; set; }
        public int? UserId { get; set; }
    }
}
