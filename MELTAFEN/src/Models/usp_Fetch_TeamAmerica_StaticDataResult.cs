/*
 * Carries one row of static hotel and product data: vendor, product, location, rating, occupancy,
 * room, meal and contact details. Only id is numeric; every other field, including coordinates,
 * rating, child age and occupancy, arrives as text.
 */
namespace MELTAFEN.Models;

public class usp_Fetch_TeamAmerica_StaticDataResult
{
    /// <summary>
    /// The property is named id in lower case and matches its column by that name.
    /// </summary>
    public int id { get; set; }

    public string TeamVendorID { get; set; }

    public string VendorName { get; set; }

    public string ProductCode { get; set; }

    public string ProductType { get; set; }

    public string ProductName { get; set; }

    /// <summary>
    /// Latitude and Longitude are strings, so callers must parse them before doing any numeric or
    /// distance work.
    /// </summary>
    public string Latitude { get; set; }

    public string Longitude { get; set; }

    public string HotelRating { get; set; }

    public string ChildAge { get; set; }

    public string MaximumOccupancy { get; set; }

    public string FamilyPlan { get; set; }

    public string VendorImage { get; set; }

    public string VendorDescription { get; set; }

    public string VendorAddress1 { get; set; }

    public string VendorAddress2 { get; set; }

    public string VendorState { get; set; }

    public string CityName { get; set; }

    public string WebPriority { get; set; }

    public string MealPlan { get; set; }

    public string RoomType { get; set; }

    public string PermRoomCode { get; set; }

    /// <summary>
    /// NonRefundable is text, not a bool, so its values must be compared as strings.
    /// </summary>
    public string NonRefundable { get; set; }

    public string VendorCountryISO { get; set; }

    public string VendorZip { get; set; }

    public string Phone { get; set; }

    public string Fax { get; set; }

    public string CityCode { get; set; }
}
