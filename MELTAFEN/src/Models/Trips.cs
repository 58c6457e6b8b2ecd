/*
 * Holds one trip: destination, department, supplier, start and end dates, status, type,
 * description, total expense and an optional active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Trips
    {
        /// <summary>
        /// A decimal?, not a string, so the cost center is held as a number.
        /// </summary>
        public decimal? CostCenter { get; set; }
        public string Department { get; set; }
        public string Destination { get; set; }
        public DateTime? EndDate { get; set; }
        public bool? IsActive { get; set; }
        public DateTime? StartDate { get; set; }
        public string SupplierName { get; set; }
        public decimal? TotalExpense { get; set; }
        public string TripDescription { get; set; }
        public int TripID { get; set; }
        public string TripStatus { get; set; }
        public string TripType { get; set; }
    }
}
