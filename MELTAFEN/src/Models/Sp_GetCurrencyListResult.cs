/*
 * Carries a single currency string and has no logic.
 */
namespace MELTAFEN.Models
{
    public class Sp_GetCurrencyListResult
    {
        public string Currency { get; set; }
    }
}
