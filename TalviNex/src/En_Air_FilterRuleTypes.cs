/*
 * Names the kinds of air filter rule, numbered implicitly from Country at 0 to Supplier at 26.
 */
namespace TalviNex
{
    public enum En_Air_FilterRuleTypes
    {
        /// <summary>
        /// Appending new rule types keeps the existing numbers unchanged.
        /// </summary>
        Country, City, Airport, Airlines, MandatoryCity, MandatoryAirport,MandatoryFromCity,FareBasis,
        /// <summary>
        /// Airports is 8, directly after FareBasis at 7.
        /// </summary>
        Airports,
        Cities,
        MandateAirports,
        MandateCities,
        MandateFromCities,
        DisplayCity,
        Flight_Exclude_Airline_Group,
        Exclude_Airport,
        Airport_Total_Exclusion,
        /// <summary>
        /// Mandatory_City (17) and MandatoryCity (4) are distinct members with different values.
        /// </summary>
        Mandatory_City,
        Mandatory_From_City,
        Include_Country,
        Exclude_Airline,
        Airline,
        FromAirport,
        MandatoryFromAirport,
        FromCity,
        Air_MandatoryFromCityList,
        Supplier
    }  
}
