/*
 * One booking row found under a super PNR: booking id, type and booking type, booking and travel
 * dates, location, document number and passenger text.
 */
using System;

namespace MELTAFEN.Models;

public class spSuperPNRWiseBookingDetailResult
{
    public int BookingID
    {
        get;
        set;
    }

    public string Type
    {
        get;
        set;
    }

    public string BookingType
    {
        get;
        set;
    }

    /// <summary>
    /// Non-nullable, so it always holds a value and defaults to DateTime.MinValue when unset.
    /// TravelDate below, by contrast, may be null.
    /// </summary>
    public DateTime Date
    {
        get;
        set;
    }

    public DateTime? TravelDate
    {
        get;
        set;
    }

    public string Location
    {
        get;
        set;
    }

    public string DocumentNo
    {
        get;
        set;
    }

    public string Pax
    {
        get;
        set;
    }
}
