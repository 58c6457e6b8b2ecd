/*
 * Adds a PassengerEmail string to the partial vw_Users class.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_Users
    {
        public string PassengerEmail { get; set; }
    }
}
