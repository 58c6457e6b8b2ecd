/*
 * Names a meal with its supplier text, an active flag and optional create and modify times.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class HotelMeal
    {

        public int MealID { get; set; }

        [Required]
        public string MealName { get; set; }
        /// <summary>
        /// This [Required] applies to SupplierText below; the blank line does not detach it.
        /// </summary>
        [Required]

        public string SupplierText { get; set; }
        public bool IsActive { get; set; }
        public DateTime? Createdate { get; set; }
        public DateTime? Modifydate { get; set; }
    }
}
