/*
 * Nomad is 3 in En_FlightType but 2 in En_FlightType1, so the same number names different members.
 */
namespace TalviNex
{
    public enum En_FlightType
    {
        OneWay, RoundTrip, MultiCity ,Nomad,
        Return,
        MultiStops,
        Normal,
        One_Way,
        OpenJaw
    }
    public enum En_FlightType1
    {
        OneWay, RoundTrip,  Nomad
    }
}
