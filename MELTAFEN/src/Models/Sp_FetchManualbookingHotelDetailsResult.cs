/*
 * Plain data holder with no logic that puts hotel fields together with one room's pricing fields.
 * Every value-type member is nullable, so nothing defaults to zero or false.
 */
namespace MELTAFEN.Models;

public class Sp_FetchManualbookingHotelDetailsResult
{
    public int? HotelId { get; set; }

    public string HotelName { get; set; }

    public string RoomDisplayName { get; set; }

    public string CountryCode { get; set; }

    public string CityCodeList { get; set; }

    public int? StarRating { get; set; }

    public string FullAddress { get; set; }

    public string Location { get; set; }

    public string Phone { get; set; }

    public string Description { get; set; }

    public string PropertyType { get; set; }

    public int? RoomPricingId { get; set; }

    public bool? IsRefundable { get; set; }

    public string MealPlan { get; set; }

    public decimal? Amount { get; set; }

    public string Amenities { get; set; }

    /// <summary>
    /// Longitude and Lattitude are doubles, not decimals, so stored coordinates may pick up binary
    /// rounding.
    /// </summary>
    public double? Longitude { get; set; }

    public double? Lattitude { get; set; }
}
