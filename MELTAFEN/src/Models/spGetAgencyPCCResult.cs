/*
 * Wraps one PCC string, which is null when unset.
 */
namespace MELTAFEN.Models
{
    public class spGetAgencyPCCResult
    {
        public string PCC { get; set; }
    }
}
