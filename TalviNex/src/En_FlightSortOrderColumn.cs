/*
 * Flight result sort columns; the appended members run from FlightNo at 5 to ArrivalTime at 8.
 */
namespace TalviNex
{
    public enum En_FlightSortOrderColumn
    {
        /// <summary>
        /// Recommended is 0.
        /// </summary>
        Recommended, Price, Duration, Departure, Arrival,
        FlightNo,
        FlightTime,
        DepartureTime,
        ArrivalTime
    }
}
