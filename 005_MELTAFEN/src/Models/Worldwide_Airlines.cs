#nullable disable

using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    /// <summary>An airline by its code.</summary>
    public partial class Worldwide_Airlines
    {
        [Key]
        public string AirlineCode { get; set; }
    }
}
