namespace TalviNex
{
    /// <summary>Ticket pricing method codes of a priced fare, compared by name.</summary>
    public enum En_Sabre_TicketPricingMethodCode
    {
        GuaranteedUsingAirlinePrivateFare
    }
}
