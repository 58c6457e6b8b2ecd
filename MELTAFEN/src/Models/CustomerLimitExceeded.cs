/*
 * Logs a limit message for a service type against a corporate or a sub agency; IsActive is
 * non-nullable, so it defaults to false.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CustomerLimitExceeded
    {
        public int? CorporateId { get; set; }
        public string ServiceType { get; set; }
        public int? SubAgencyId { get; set; }
        public DateTime? CreatedOn { get; set; }
        public bool IsActive { get; set; }
        public string Message { get; set; }
    }
}
