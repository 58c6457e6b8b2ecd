/*
 * Ten names valued 0 to 9; ToString yields each name exactly as declared, such as AIR_FARE_RULES,
 * keeping its case.
 */
namespace TalviNex
{
    public enum En_CacheKEY
    {
        AIRLINES,
        AIR_FARE_RULES,
        AIR_SERVICE_RULES,
        LOCAL_STRING_RESOURCE,
        Usp_GetAppliedAirserviceRule,
        Air_CustomerWiseQueue,
        CorporatesQueueTaken,
        FareRules,
        Air_Airline_Code,
        ST_AirLine
    }
}
