namespace TalviNex.Hotel
{
    public partial class Room_BookingDetail
    {
        /// <summary>The selected rate basis's price as the supplier answered it, before fees.</summary>
        public decimal Selected_RateBasis_ResponsePrice { get; set; }
    }
}
