/*
 * One booking segment row: airline and flight number, departure and arrival codes and times, class
 * code and name, and whether this segment is flagged as the final destination.
 */
using System;

namespace MELTAFEN.Models;

public class spSetIsFinalDestinationinBookingSegmentResult
{
    public int BookingSegmentID
    {
        get;
        set;
    }

    public int BookingId
    {
        get;
        set;
    }

    public string Airline
    {
        get;
        set;
    }

    public string FlightNo
    {
        get;
        set;
    }

    public string DeptCode
    {
        get;
        set;
    }

    public string ArrivalCode
    {
        get;
        set;
    }

    public string Classcode
    {
        get;
        set;
    }

    /// <summary>
    /// Departure and arrival times are nullable, so a segment without a schedule yields null rather
    /// than a default date.
    /// </summary>
    public DateTime? DeptDateTime
    {
        get;
        set;
    }

    public DateTime? ArrivalDatetime
    {
        get;
        set;
    }

    public string ClassName
    {
        get;
        set;
    }

    /// <summary>
    /// Null means the flag was not supplied. Only an explicit true marks the final destination.
    /// </summary>
    public bool? IsFinalDestination
    {
        get;
        set;
    }
}
