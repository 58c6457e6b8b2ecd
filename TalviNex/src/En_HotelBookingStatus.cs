/*
 * Confirm 0, NotConfirm 1 and Cancel 2 are set explicitly; Failed, OnRequest and OnhHold follow as
 * 3, 4 and 5.
 */
namespace TalviNex
{
    public enum En_HotelBookingStatus
    {
        Confirm=0,NotConfirm=1,Cancel=2,
        Failed,
        OnRequest,
        OnhHold
    }
}
