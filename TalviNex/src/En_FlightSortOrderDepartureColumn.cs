/*
 * A single member, Depature, valued 0.
 */
namespace TalviNex
{
    public enum En_FlightSortOrderDepartureColumn
    {
        Depature
    }
}
