/*
 * Pairs a Location string with a non-nullable long pr.
 */
namespace MELTAFEN.Models
{
    public class Usp_Hotel_SearchLocation_ListResult
    {
        public string Location { get; set; }
        public long pr { get; set; }
    }
}
