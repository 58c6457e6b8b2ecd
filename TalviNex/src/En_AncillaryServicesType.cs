/*
 * Four extra service kinds, Baggage 0, Lounge 1, Meal 2 and Other 3.
 */
namespace TalviNex
{
    public enum En_AncillaryServicesType
    {
        Baggage, Lounge, Meal, Other
    }
}
