/*
 * Two extra services, PriortySupport as 0 and Ticket as 1.
 */
namespace TalviNex
{
    public enum En_ExtraServices
    {
        PriortySupport,
        Ticket
    }
}
