/*
 * Plain data holder for an approval level with no logic; its nullable bools keep "not set"
 * separate from false.
 */
namespace MELTAFEN.Models;

public class Vw_ApprovalLevel
{
    public int LevelId { get; set; }

    public bool? AllowLPO { get; set; }

    public int? CorporateId { get; set; }

    public bool? AllowHigherApproval { get; set; }

    public bool? AllowSamelevelApproval { get; set; }

    public string ApprovalLevelName { get; set; }

    public int? LevelNo { get; set; }

    public string Corporate { get; set; }
}
