/*
 * Seven sort keys, Price through FlightRanking, valued 0 to 6 in order.
 */
namespace TalviNex
{
    public enum En_AirResultSorting
    {
        Price, Departure, Return, Airline, Prefered,
        Amount,
        FlightRanking
    }  
}
