namespace TalviNex.MeetGreet
{
    /// <summary>
    /// A meet-and-greet passenger with the product codes and service remarks booked for them.
    /// </summary>
    public partial class PassengerDetails
    {
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string SurName { get; set; }
        public En_PaxType Type { get; set; }
        public string Gender { get; set; }
        public string Nationality { get; set; }
        public string Email { get; set; }
        public string Phone_PhoneNumber { get; set; }
        public int ProfileId { get; set; }
        public string ProductCode { get; set; }
        public string ServiceRemarks { get; set; }
    }
}
