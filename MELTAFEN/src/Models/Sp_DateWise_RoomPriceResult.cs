/*
 * Holds one price and an optional date span; every field is nullable.
 */
using System;

namespace MELTAFEN.Models;

public class Sp_DateWise_RoomPriceResult
{
    public int? hotelroomid { get; set; }

    public DateTime? fromdate { get; set; }

    public DateTime? todate { get; set; }

    public decimal? Price { get; set; }
}
