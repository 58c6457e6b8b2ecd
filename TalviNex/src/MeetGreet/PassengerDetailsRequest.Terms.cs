namespace TalviNex.MeetGreet
{
    public partial class PassengerDetailsRequest
    {
        /// <summary>The terms-and-conditions box of the traveller form.</summary>
        public bool Terms { get; set; }
    }
}
