/*
 * Puts approval-level fields (LevelNo, AllowHigherApproval, AllowSamelevelApproval) next to
 * approval-rule limits in one flat object, so both can be read from one instance. It has no logic,
 * and every value-typed property is nullable.
 */
namespace MELTAFEN.Models;

public class vw_ApprovalRuleDetails
{
    public bool? AllowHigherApproval { get; set; }

    public bool? AllowSamelevelApproval { get; set; }

    public int? CorporateId { get; set; }

    public string ApprovalLevelName { get; set; }

    public int? LevelNo { get; set; }

    public int? ApprovalRuleId { get; set; }

    public int? ApprovalLevelId { get; set; }

    public string Name { get; set; }

    public bool? StrictFilter { get; set; }

    /// <summary>
    /// Rule_AllowLPO and Level_AllowLPO are kept as two separate flags. The class does not merge
    /// them, so callers decide how to combine them.
    /// </summary>
    public bool? Rule_AllowLPO { get; set; }

    public bool? Level_AllowLPO { get; set; }

    public bool? DirectBooking { get; set; }

    public decimal? Air_Amount { get; set; }

    public bool? Air_RefundableOnly { get; set; }

    public int? Air_Adult { get; set; }

    public int? Air_Child { get; set; }

    public string Air_Country { get; set; }

    public string Air_City { get; set; }

    public string Air_AirlineCode { get; set; }

    public int? Hotel_days { get; set; }

    public decimal? Hotel_Amount { get; set; }

    public int? Hotel_Rating { get; set; }

    public bool? Hotel_RefundableOnly { get; set; }

    public string Hotel_Country { get; set; }

    public string Hotel_City { get; set; }

    public decimal? Insurance_Amount { get; set; }

    public string Insurance_Country { get; set; }

    public decimal? MNG_Amount { get; set; }
}
