/*
 * The traveller is a flat set of settable properties: booking and user ids, name, birth date,
 * travel document, contact details and cost centre. DOB and DocExpireDate are non-nullable
 * DateTime values. An instance whose dates were never set therefore holds DateTime.MinValue, not
 * null, so callers must test for that value to spot a missing date.
 */
using System;

namespace TalviNex
{
    /// <summary>
    /// A traveller of a trip request as the booking pages pre-fill it.
    /// </summary>
    public class TRUserData
    {
        public int BookingId { get; set; }
        public int UserId { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime DOB { get; set; }
        public string DocumentNo { get; set; }
        public string DocumentCountry { get; set; }
        public string Nationalty { get; set; }
        public DateTime DocExpireDate { get; set; }
        public string Gender { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string CostCentreName { get; set; }
    }
}
