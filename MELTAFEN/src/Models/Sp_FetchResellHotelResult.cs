/*
 * Plain data holder with no logic for one hotel room offer.
 */
using System;

namespace MELTAFEN.Models;

public class Sp_FetchResellHotelResult
{
    public int Hotelid { get; set; }

    public int? RoomPricingId { get; set; }

    public int? HotelRoomId { get; set; }

    public string Hotelname { get; set; }

    public string HotelLocation { get; set; }

    public string RoomName { get; set; }

    public string Mealtype { get; set; }

    /// <summary>
    /// Both stay dates are non-nullable DateTime, so an unset one reads as DateTime.MinValue rather
    /// than null.
    /// </summary>
    public DateTime ChekinDate { get; set; }

    public DateTime CheckOutdate { get; set; }

    public decimal? Amount { get; set; }

    public decimal? Strikethrough_Amount { get; set; }

    public bool? DisableSF { get; set; }

    public int Adult { get; set; }
}
