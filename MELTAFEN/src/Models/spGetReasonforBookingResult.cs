/*
 * Booking reason for a corporate, with the company name, type id and active flag. Reasonid is
 * never null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetReasonforBookingResult
    {
        public int? Corporateid { get; set; }
        public int Reasonid { get; set; }
        public string Reason { get; set; }
        public string CompanyName { get; set; }
        public bool? IsActive { get; set; }
        public int? Typeid { get; set; }
    }
}
