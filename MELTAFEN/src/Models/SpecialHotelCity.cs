/*
 * Pairs a numeric city id with its city code and has no logic.
 */
namespace MELTAFEN.Models
{
    public class SpecialHotelCity
    {

        public int CityId { get; set; }
        public string CityCode { get; set; }
    }
}
