/*
 * Rule row linking a RuleId to an optional UDID number with its caption and value, an optional
 * UDID set with its caption and value, and a company name.
 */
namespace MELTAFEN.Models;

public partial class Usp_FetchDynamicUDIDMasterListResult
{
    public int RuleId { get; set; }

    public int? UDID { get; set; }

    public string? UDIDCaption { get; set; }

    public string? UDIDValue { get; set; }

    public int? UDIDSET { get; set; }

    public string? UDIDSetCaption { get; set; }

    public string? UDIDSETValue { get; set; }

    public string? CompanyName { get; set; }
}
