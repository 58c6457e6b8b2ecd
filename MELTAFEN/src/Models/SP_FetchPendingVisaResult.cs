/*
 * Plain holder of five settable values with no behavior. SuperPNRNo and TravelDate may be null,
 * while PaxId and Bookingid read zero when unset.
 */
using System;

namespace MELTAFEN.Models;

public class SP_FetchPendingVisaResult
{
    public int PaxId { get; set; }

    public long? SuperPNRNo { get; set; }

    public string PaxName { get; set; }

    public int Bookingid { get; set; }

    public DateTime? TravelDate { get; set; }
}
