/*
 * Records one expense: its amount and currency, date and payment method, linked to
 * ExpenseCategories through ExpenseCategoryID.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Expenses
    {
        public decimal? Amount { get; set; }
        public string Currency { get; set; }
        public int? ExpenseCategoryID { get; set; }
        public DateTime? ExpenseDate { get; set; }
        public string PaymentMethod { get; set; }
    }
}
