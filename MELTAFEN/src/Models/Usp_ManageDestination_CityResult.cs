/*
 * Carries a single string Result property and has no logic.
 */
namespace MELTAFEN.Models
{
    public class Usp_ManageDestination_CityResult
    {
        public string Result { get; set; }
    }
}
