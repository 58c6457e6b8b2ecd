/*
 * Wraps a single Status string with no logic and no fixed set of values.
 */
namespace MELTAFEN.Models
{
    public class spCheckEmailResult
    {
        public string Status { get; set; }
    }
}
