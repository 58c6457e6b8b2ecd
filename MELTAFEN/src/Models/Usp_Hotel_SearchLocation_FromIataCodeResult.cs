/*
 * Carries a single string Location property and has no logic.
 */
namespace MELTAFEN.Models
{
    public class Usp_Hotel_SearchLocation_FromIataCodeResult
    {
        public string Location { get; set; }
    }
}
