/*
 * Hotel filter rule kinds, numbered implicitly; the numbers differ from En_Air_FilterRuleTypes
 * after Airport, so MandatoryCity is 3 here and 4 there.
 */
namespace TalviNex
{
    public enum En_Hotel_FilterRuleTypes
    {
        /// <summary>
        /// Country is 0.
        /// </summary>
        Country, City, Airport, MandatoryCity, MandatoryAirport,
        ROOM_WISE,
        CITY_WISE,
        COUNTRY_WISE,
        HOTEL_WISE,
        AGENT_WISE,
        DisplayCity,
        DisplayAirport,
        AirportOriginDestination,
        CityOriginDestination
    }
}
