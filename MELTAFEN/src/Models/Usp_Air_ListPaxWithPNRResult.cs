/*
 * Holds a single nullable Result string, which may legitimately be null.
 */
namespace MELTAFEN.Models;

public partial class Usp_Air_ListPaxWithPNRResult
{
    public string? Result { get; set; }
}
