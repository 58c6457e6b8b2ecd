namespace ZendeFen.Models
{
    /// <summary>What the booking page checks the agent's credit against: the offered price and whether seats are rechecked.</summary>
    public class FlightCreditAvailableCheck
    {
        public bool CheckSeatAvailability { get; set; }
        public decimal Offeredprice { get; set; }
    }
}
