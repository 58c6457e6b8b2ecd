/*
 * Pairs a non-nullable CityId with an optional CountryId, so a city can be present without a
 * country.
 */
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class usp_GetCityCountryIdResult
    {
        public int CityId { get; set; }

        public int? CountryId { get; set; }
    }
}
