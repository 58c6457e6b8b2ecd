/*
 * Summarises one manual template for B2B listing: booked passengers, unsold tickets and seats
 * left, active state, template and booking types, PNR numbers, search and departure dates,
 * capacity, supplier, segment, inbound link, arrival date, airline or hotel and client.
 */
using System;

namespace MELTAFEN.Models;

public class sp_B2B_GetManualTemplateResult
{
    public int bookpax
    {
        get;
        set;
    }

    public int UnsoldTickets
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, unlike UnsoldTickets and bookpax, so a template may report no seat count at all.
    /// </summary>
    public int? SeatsLeft
    {
        get;
        set;
    }

    public bool IsTemplateActive
    {
        get;
        set;
    }

    public string TemplateType
    {
        get;
        set;
    }

    public string BookingType
    {
        get;
        set;
    }

    public string PNRNo
    {
        get;
        set;
    }

    /// <summary>
    /// A string here, while the visa bookings row holds MasterPNRNo as a long, so values cannot be
    /// compared across the two types without conversion.
    /// </summary>
    public string MasterPNRNo
    {
        get;
        set;
    }

    public DateTime? SearchDate
    {
        get;
        set;
    }

    public int ManualSearchId
    {
        get;
        set;
    }

    /// <summary>
    /// Non-nullable capacity, so it reads 0 when unset.
    /// </summary>
    public int MaxPax
    {
        get;
        set;
    }

    public string TemplateName
    {
        get;
        set;
    }

    public string Supplier
    {
        get;
        set;
    }

    public DateTime? DepartureDate1
    {
        get;
        set;
    }

    public string displayname
    {
        get;
        set;
    }

    public string Segment
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable link to an inbound item; null when the template has no return part.
    /// </summary>
    public int? InBoundId
    {
        get;
        set;
    }

    public DateTime? ArrivalDate
    {
        get;
        set;
    }

    public string AirLine_Hotel
    {
        get;
        set;
    }

    public string Client
    {
        get;
        set;
    }
}
