/*
 * Holds one customer limit record; every value field here is non-nullable.
 */
namespace MELTAFEN.Models
{
    public class Sp_GetCustomerLimitExceededResult
    {
        public int CustomerLimitExceededId { get; set; }
        public int CustomerwiseSearchId { get; set; }
        public string AppliedToType { get; set; }
        /// <summary>
        /// Limits and totals sit side by side, but nothing here compares them: SearchLimit 100 with
        /// TotalSearch 120 is just two stored numbers.
        /// </summary>
        public int SearchLimit { get; set; }
        public int TotalSearch { get; set; }
        public int BookingLimit { get; set; }
        public int TotalBooking { get; set; }
        public string ServiceType { get; set; }
        public string Message { get; set; }
        public System.DateTime BookOn { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public bool IsActive { get; set; }
        public string Customer { get; set; }
    }
}
