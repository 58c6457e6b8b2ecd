/*
 * Include as 0, the default, and Exclude as 1.
 */
namespace TalviNex
{
    public enum En_FlightPrefer
    {
        Include, Exclude
    }
}
