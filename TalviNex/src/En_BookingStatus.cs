/*
 * Booking outcomes Approved 0, Rejected 1 and Booked 2; Approved is the default.
 */
namespace TalviNex
{
    public enum En_BookingStatus
    {
        Approved, Rejected, Booked
    }  
}
