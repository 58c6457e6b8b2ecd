/*
 * Holds one row of a resale hotel result. There are no Column attributes, so every property binds
 * to a column with exactly its own name.
 */
using System;

namespace MELTAFEN.Models;

public partial class RPT_ReSaleHotelDetailsResult
{
    public string SellerEmail { get; set; }

    public string SellerPhone { get; set; }

    public string CountryName { get; set; }

    public string Cityname { get; set; }

    public string Hotelname { get; set; }

    public string RoomName { get; set; }

    /// <summary>
    /// ChekinDate, CheckOutdate and Approvedate are not nullable, so each row must supply all
    /// three. Bookdate may be NULL.
    /// </summary>
    public DateTime ChekinDate { get; set; }

    public DateTime CheckOutdate { get; set; }

    public decimal? Amount { get; set; }

    /// <summary>
    /// A non-nullable int, so the column must never be NULL, while BookingId and PaxId below may
    /// be.
    /// </summary>
    public int Adult { get; set; }

    public string Status { get; set; }

    public int? BookingId { get; set; }

    public int? PaxId { get; set; }

    public string PaxName { get; set; }

    public string Paxemail { get; set; }

    public string PaxPhone { get; set; }

    public DateTime? Bookdate { get; set; }

    public DateTime Approvedate { get; set; }
}
