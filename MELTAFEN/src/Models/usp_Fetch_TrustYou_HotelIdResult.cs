/*
 * Links a hotel code, city code and supplier string to an external review id.
 */
namespace MELTAFEN.Models;

public class usp_Fetch_TrustYou_HotelIdResult
{
    public string HotelCode { get; set; }

    public string CityCode { get; set; }

    public string Supplier { get; set; }

    public string TrustYouId { get; set; }
}
