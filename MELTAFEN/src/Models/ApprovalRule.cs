/*
 * Holds one approval rule as a flat set of values: general switches, then limits grouped by prefix
 * (Air_, Hotel_, Insurance_, MNG_) and an allow flag for each service. Every member except the id
 * is nullable, so an unset limit stays null and is distinct from false or zero. Whoever reads the
 * rule must decide what null means, since the class has no logic of its own.
 */
using System;

namespace MELTAFEN.Models;

public partial class ApprovalRule
{
    /// <summary>
    /// The only non-nullable member, so it reads 0 until assigned.
    /// </summary>
    public int ApprovalRuleId { get; set; }

    public string? Name { get; set; }

    public bool? StrictFilter { get; set; }

    public bool? AllowLPO { get; set; }

    public bool? DirectBooking { get; set; }

    public decimal? Air_Amount { get; set; }

    public string? Air_Class { get; set; }

    public bool? Air_RefundableOnly { get; set; }

    public int? Air_Adult { get; set; }

    public int? Air_Child { get; set; }

    public string? Air_Country { get; set; }

    public string? Air_City { get; set; }

    public string? Air_AirlineCode { get; set; }

    public int? Hotel_days { get; set; }

    public decimal? Hotel_Amount { get; set; }

    public int? Hotel_Rating { get; set; }

    public bool? Hotel_RefundableOnly { get; set; }

    public string? Hotel_Country { get; set; }

    public string? Hotel_City { get; set; }

    public decimal? Insurance_Amount { get; set; }

    public string? Insurance_Country { get; set; }

    public decimal? MNG_Amount { get; set; }

    public DateTime? CreatedOn { get; set; }

    public string? CreatedBy { get; set; }

    public int? CorporateId { get; set; }

    public string? TypeOfRules { get; set; }

    public int? TripTypeId { get; set; }

    public int? Preference { get; set; }

    public string? AirLine { get; set; }

    public decimal? Air_PerMarginfromlowestfare { get; set; }

    public int? Air_MinTravelTime { get; set; }

    public bool? Air_DirectFlight { get; set; }

    public bool? Air_Considerinpolicylowestfare { get; set; }

    public decimal? Hotel_PerMarginfromlowestfare { get; set; }

    public bool? Hotel_Considerinpolicylowestfare { get; set; }

    /// <summary>
    /// Nothing here requires Air_MinTravelTime to be at most Air_MaxTravelTime, and either may be
    /// null.
    /// </summary>
    public int? Air_MaxTravelTime { get; set; }

    public int? Approvallevelid { get; set; }

    /// <summary>
    /// Declared as short, so a priority must fit between -32768 and 32767.
    /// </summary>
    public short? Priority { get; set; }

    public decimal? Hotel_PerMarginforRoom { get; set; }

    public bool? Hotel_isAllow { get; set; }

    public bool? Flight_isAllow { get; set; }

    public bool? Insurance_isAllow { get; set; }

    public bool? MnG_isAllow { get; set; }
}
