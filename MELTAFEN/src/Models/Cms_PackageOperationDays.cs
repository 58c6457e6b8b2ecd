/*
 * Ties a package, by PackageID, to a Days string and an optional date window; FromDate, ToDate and
 * IsActive are all nullable.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Cms_PackageOperationDays
    {
        public string Days { get; set; }
        public DateTime? FromDate { get; set; }
        public bool? IsActive { get; set; }
        public int PackageID { get; set; }
        public int PackageOperationDaysId { get; set; }
        public DateTime? ToDate { get; set; }
    }
}
