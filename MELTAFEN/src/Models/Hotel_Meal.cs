/*
 * Describes one meal option with SupplierText and a Modifydate; IsActive is bool?, so test it with
 * == true.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_Meal
    {
        public bool? IsActive { get; set; }
        public int MealID { get; set; }
        public string MealName { get; set; }
        public DateTime? Modifydate { get; set; }
        public string SupplierText { get; set; }
    }
}
