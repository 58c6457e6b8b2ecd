namespace TalviNex.SabreWebservices
{
    public partial class AirResult
    {
        /// <summary>The ticket number the supplier issued for the booking; null until ticketed.</summary>
        public string TicketNo { get; set; }
    }
}
