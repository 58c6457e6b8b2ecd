/*
 * Describes one flight leg of a booking: airline, flight number, departure and arrival codes and
 * times, class and emissions. BookingId holds the key and Booking the linked object, and nothing
 * here keeps the two in step.
 */
using System;

namespace MELTAFEN.Models;

public partial class BookingSegment
{
    public int BookingSegmentID { get; set; }

    public int BookingId { get; set; }

    public string? Airline { get; set; }

    public string? FlightNo { get; set; }

    public string? DeptCode { get; set; }

    public string? ArrivalCode { get; set; }

    public string? Classcode { get; set; }

    public DateTime? DeptDateTime { get; set; }

    public DateTime? ArrivalDatetime { get; set; }

    public string? ClassName { get; set; }

    public bool? IsFinalDestination { get; set; }

    public string? DeptAirportCode { get; set; }

    public string? ArrivalAirportCode { get; set; }

    public string? CarbonEmission { get; set; }

    /// <summary>
    /// Initialised with null!, so it reads null until it is assigned or loaded.
    /// </summary>
    public virtual BookMaster Booking { get; set; } = null!;
}
