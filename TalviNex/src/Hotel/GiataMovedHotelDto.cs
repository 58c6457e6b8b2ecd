/*
 * Pairs a GiataId with a MovedTo id; both read as 0 until set.
 */
namespace TalviNex.Hotel
{
    public class GiataMovedHotelDto
    {
        public int GiataId { get; set; }
        public int MovedTo { get; set; }
    }
}
