/*
 * Carries page settings as an optional raw byte array, null when absent.
 */
namespace MELTAFEN.Models;

public partial class aspnet_PersonalizationAllUsers_GetPageSettingsResult
{
    public byte[]? PageSettings { get; set; }
}
