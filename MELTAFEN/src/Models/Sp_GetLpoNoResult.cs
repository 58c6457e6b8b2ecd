/*
 * Carries one text value in a property named OUTPUT.
 */
namespace MELTAFEN.Models
{
    public class Sp_GetLpoNoResult
    {
        public string OUTPUT { get; set; }
    }
}
