/*
 * Carries a single string Result property and has no logic.
 */
namespace MELTAFEN.Models
{
    public class Usp_Hotel_CheckSearchRulesResult
    {
        public string Result { get; set; }
    }
}
