/*
 * Holds one department of a corporate, with its reporting and approver links each kept as an int
 * id beside a display-name string. A new department starts active.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Users
{
    public class DepartmentModel
    {
        public int DepartmentId { get; set; }
        [Required]
        public int CorporateId { get; set; }
        [Required]
        public string DepartmentName { get; set; } = default!;
        public string? Prefix { get; set; } = default!;
        public int ReportingTo { get; set; }
        public string? ReportingToName { get; set; }
        public string? ApproveBy { get; set; }
        public int ApproveByID { get; set; }
        public bool IsActive { get; set; } = true;
        public string? CRCUser { get; set; }
        public int CRCUserID { get; set; }
        
    }
}
