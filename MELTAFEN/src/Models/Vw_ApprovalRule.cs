/*
 * A flat record of one approval rule with no behaviour. It holds air, hotel, insurance and
 * per-category status fields next to joined names such as CompanyName, TripType and
 * ApprovalLevelName. Every value-typed property except ApprovalRuleId is nullable, so an unset
 * limit or flag reads as null rather than 0 or false.
 */
using System;

namespace MELTAFEN.Models;

public class Vw_ApprovalRule
{
    public int ApprovalRuleId { get; set; }

    public string Name { get; set; }

    public bool? StrictFilter { get; set; }

    public bool? DirectBooking { get; set; }

    /// <summary>
    /// A null amount means no amount was supplied, which is not the same as a limit of 0.
    /// </summary>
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

    /// <summary>
    /// No range is enforced on this margin here, and the class neither clamps nor validates it.
    /// </summary>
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
    /// C# property names are case-sensitive, so code that refers to this member by name must use
    /// the exact casing Approvallevelid.
    /// </summary>
    public int? Approvallevelid { get; set; }

    public string ApprovalLevelName { get; set; }

    /// <summary>
    /// A short? holds -32768 to 32767, and null leaves the priority unset.
    /// </summary>
    public short? Priority { get; set; }
}
