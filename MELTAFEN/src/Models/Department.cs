/*
 * Holds one department of a corporate: its name, prefix and active flag, and ApproveBy,
 * ReportingTo and CRCUser kept as strings rather than integer ids.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Department
    {
        public string ApproveBy { get; set; }
        public string CRCUser { get; set; }
        public int? CorporateId { get; set; }
        public int DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public bool? IsActive { get; set; }
        public string ReportingTo { get; set; }
        public string prefix { get; set; }
    }
}
