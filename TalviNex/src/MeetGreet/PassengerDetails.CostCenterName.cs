/*
 * Adds a cost centre name to the meet-and-greet PassengerDetails partial class.
 */
namespace TalviNex.MeetGreet
{
    public partial class PassengerDetails
    {
        public string CostCenterName { get; set; }
    }
}
