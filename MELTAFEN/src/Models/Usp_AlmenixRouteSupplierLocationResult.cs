/*
 * Carries a single string Status property and has no logic.
 */
namespace MELTAFEN.Models
{
    public class Usp_AlmenixRouteSupplierLocationResult
    {
        public string Status { get; set; }
    }
}
