#nullable disable

namespace MELTAFEN.Models
{
    /// <summary>An airline by its code.</summary>
    public partial class Worldwide_Airlines
    {
        public string AirlineCode { get; set; }
    }
}
