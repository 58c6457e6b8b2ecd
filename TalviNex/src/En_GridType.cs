/*
 * Grid kinds Passenger 0, Segment 1, Ticket 2 and PQ 3.
 */
namespace TalviNex
{
    public enum En_GridType
    {
        Passenger,
        Segment,
        Ticket,
        PQ
    }
}
