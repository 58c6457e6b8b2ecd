/*
 * Holds one required string per supplier-named property for a single hotel. Each string starts as
 * null through null! and stays null until assigned.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchGiataHotelByGiataHotelIdResult
{
    public string DOTW { get; set; } = null!;

    public string GTA { get; set; } = null!;

    public string HotelBeds { get; set; } = null!;

    public string LOH { get; set; } = null!;

    public string GTE { get; set; } = null!;

    public string VaiCom { get; set; } = null!;

    public string Booking { get; set; } = null!;

    public string Yalago { get; set; } = null!;

    public string Sabre { get; set; } = null!;

    /// <summary>
    /// The leading underscore is needed because a C# identifier cannot begin with a digit.
    /// </summary>
    public string _24x7 { get; set; } = null!;

    public string RateHawk { get; set; } = null!;

    public string TBO { get; set; } = null!;

    public string Rezlive { get; set; } = null!;

    public string TeamAmerica { get; set; } = null!;

    public string HotelRack { get; set; } = null!;

    public string TravelPortHotel { get; set; } = null!;

    public string Ibyta { get; set; } = null!;
}
