/*
 * Holds a single nullable 64-bit number, null when no value comes back.
 */
namespace MELTAFEN.Models;

public class Usp_GenerateNextMasterPNRNoResult
{
    public long? NEXTMasterPNRNo { get; set; }
}
