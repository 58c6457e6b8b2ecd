/*
 * Carries three string properties, Destination, CityName and AirportCode.
 */
namespace MELTAFEN.Models
{
    public class Usp_GetTopDestination_ListResult
    {
        public string Destination { get; set; }
        public string CityName { get; set; }
        public string AirportCode { get; set; }
    }
}
