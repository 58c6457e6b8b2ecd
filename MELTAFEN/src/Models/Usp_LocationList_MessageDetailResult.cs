/*
 * Carries a single string Result property and has no logic.
 */
namespace MELTAFEN.Models
{
    public class Usp_LocationList_MessageDetailResult
    {
        public string Result { get; set; }
    }
}
