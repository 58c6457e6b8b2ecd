/*
 * Holds one expense category of a corporate; CorporateID is required, while CreatedBy is a
 * nullable integer and CreatedAt a nullable time.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ExpenseCategories
    {
        public string CategoryName { get; set; }
        public int CorporateID { get; set; }
        public DateTime? CreatedAt { get; set; }
        public int? CreatedBy { get; set; }
        public int ExpenseCategoryID { get; set; }
        public bool? IsActive { get; set; }
    }
}
