/*
 * Describes one IP address rule: a from/to range kept as text, remarks, and nullable IsGeneral,
 * IsActive, IsInclude, IsCorporate, IsSubAdmin and IsTC flags.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_IpAddress
    {
        public int IPAddressRuleId { get; set; }
        public bool? IsGeneral { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsInclude { get; set; }
        public string FromRange { get; set; }
        public string ToRange { get; set; }
        public string Remarks { get; set; }
        public bool? IsCorporate { get; set; }
        public bool? IsSubAdmin { get; set; }
        public bool? IsTC { get; set; }
    }
}
