/*
 * Airport record with its city and country ids, codes and names, and a zone id. Only AirportId is
 * non-nullable: CityId and CountryId may be null, and ZoneId is a string, not a number.
 */
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class usp_GetCountryCityZoneId_ByAirportCodeResult
    {

        public int AirportId { get; set; }

        public string AirportCode { get; set; }

        public string AirportName { get; set; }

        public int? CityId { get; set; }

        public string CityCode { get; set; }

        public string CityName { get; set; }

        public int? CountryId { get; set; }

        public string CountryCode { get; set; }

        public string CountryName { get; set; }

        public string ZoneId { get; set; }
    }
}
