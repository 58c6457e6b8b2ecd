/*
 * Twenty-two rule attribute names valued 0 to 21. The grouping comments and leading commas do not
 * reset the numbering, so AnyAirline is 3 and NumberOfStop is 15.
 */
namespace TalviNex
{
    public enum En_FlightAttributes
    {
        //----------------Rule condation
        AuthorizeZone, AuthorizeCountry, AuthorizeCity

        //----------------air criteria
        , AnyAirline, AllAirline, AnyClass, AllClass, AnyAirlineOutward, AllAirlineOutward, AnyClassOutward, AllClassOutward, AnyAirlineInward, AllAirlineInward, AnyClassInward, AllClassInward

        //---------for note
        , NumberOfStop, TravelTime, InFlightTime, OvernightTravel, MaximumBaggage
        ,PrefDeptTime,PrefArrivalTime
    }
}
