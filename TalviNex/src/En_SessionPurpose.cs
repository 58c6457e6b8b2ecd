/*
 * Session purposes with implicit values, from Ticketing 0 up to New 8, so Ticketing is the
 * default.
 */
namespace TalviNex
{
    public enum En_SessionPurpose
    {
        Ticketing,
        Other,
        Token,
        HotelCancel,
        ReadBooking,
        BOOKING_TICKETING,
        booking,
        ReadPNR,
        New
    }
}
