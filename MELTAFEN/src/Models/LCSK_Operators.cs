/*
 * Declares the display name, Guid Id and username of the partial LCSK_Operators class.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class LCSK_Operators
    {
        public string DisplayName { get; set; }
        public Guid Id { get; set; }
        public string Username { get; set; }
    }
}
