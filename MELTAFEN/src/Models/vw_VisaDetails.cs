/*
 * Pairs a passport number with a nullable visa service id.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_VisaDetails
    {
        public string PassportNumber { get; set; }
        public int? VisaServiceId { get; set; }
    }
}
