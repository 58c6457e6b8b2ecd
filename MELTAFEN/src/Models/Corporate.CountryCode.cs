/*
 * Adds a CountryCode string to the partial Corporate class, whose other members are declared in
 * the other Corporate files.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Corporate
    {
        public string CountryCode { get; set; }
    }
}
