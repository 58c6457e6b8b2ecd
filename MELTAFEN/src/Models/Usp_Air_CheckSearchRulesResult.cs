/*
 * Wraps one required Result string, which null! leaves null until assigned.
 */
namespace MELTAFEN.Models;

public partial class Usp_Air_CheckSearchRulesResult
{
    public string Result { get; set; } = null!;
}
