/*
 * Holds a supplier string and a nullable exclusivity flag.
 */
namespace MELTAFEN.Models;

public class Usp_GetAppliedMultiCredentialsResult
{
    public string MultiSupplier { get; set; }

    public bool? IsExclusive { get; set; }
}
