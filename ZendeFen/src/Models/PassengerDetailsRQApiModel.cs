namespace ZendeFen.Models
{
    /// <summary>
    /// Passenger details of a travel request as exchanged with the corporate API.
    /// </summary>
    public class PassengerDetailsRQApiModel
    {
    }
}
