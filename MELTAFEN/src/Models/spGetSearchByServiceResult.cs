/*
 * Pairs a booking type with its search count, both kept as text.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetSearchByServiceResult
    {
        public string BookingType { get; set; }
        public string SearchCount { get; set; }
    }
}
