/*
 * Has the same property names and types as Vw_ApprovalRule, with no behaviour. In C# the two are
 * unrelated types, so moving data from one to the other means copying each property, and a change
 * made to one class is not reflected in the other.
 */
using System;

namespace MELTAFEN.Models;

public class Vw_ApprovalRuleNew
{
    public int ApprovalRuleId { get; set; }

    public string Name { get; set; }

    /// <summary>
    /// A bool? has three states: null, false and true. A check such as `StrictFilter == true`
    /// treats null like false.
    /// </summary>
    public bool? StrictFilter { get; set; }

    public bool? DirectBooking { get; set; }

    public decimal? Air_Amount { get; set; }

    public bool? AllowLPO { get; set; }

    public string Air_Class { get; set; }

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

    /// <summary>
    /// CreatedOn is nullable, so it can be null when no creation time was recorded.
    /// </summary>
    public DateTime? CreatedOn { get; set; }

    public string CreatedBy { get; set; }

    public string Air_Status { get; set; }

    public string Hotel_Status { get; set; }

    public string Ins_Status { get; set; }

    public string MNG_Status { get; set; }

    public int? CorporateId { get; set; }

    public string TypeOfRules { get; set; }

    public int? TripTypeId { get; set; }

    public int? Preference { get; set; }

    public string AirLine { get; set; }

    public decimal? Air_PerMarginfromlowestfare { get; set; }

    public int? Air_MinTravelTime { get; set; }

    public bool? Air_DirectFlight { get; set; }

    public bool? Air_Considerinpolicylowestfare { get; set; }

    public decimal? Hotel_PerMarginfromlowestfare { get; set; }

    public bool? Hotel_Considerinpolicylowestfare { get; set; }

    public string CompanyName { get; set; }

    public string TripType { get; set; }

    public int? LanguageId { get; set; }

    /// <summary>
    /// Spelled with a lower-case "l" and "id", unlike ApprovalLevelName below. Name-based lookups
    /// must match this exact casing.
    /// </summary>
    public int? Approvallevelid { get; set; }

    public string ApprovalLevelName { get; set; }

    /// <summary>
    /// A short? limits the priority to 32767; a larger value cannot be stored.
    /// </summary>
    public short? Priority { get; set; }
}
