/*
 * Adds the password and the IsActive and IsOnline flags to the partial LCSK_Operators class.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class LCSK_Operators
    {
        public string Password { get; set; }
        public bool IsActive { get; set; }
        public bool IsOnline { get; set; }
    }
}
