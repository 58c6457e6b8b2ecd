/*
 * Holds a single nullable decimal Balance, and null stays distinct from zero.
 */
namespace MELTAFEN.Models;

public partial class UspGetBalanceResult
{
    public decimal? Balance { get; set; }
}
