/*
 * Carries one approval rule row covering several services: amount limits, class, refundable-only
 * and direct flags, passenger counts, places, travel-time bounds, margins from the lowest fare,
 * priority, and per-service allow flags. Almost every field is nullable, so any criterion may be
 * left unset in a row.
 */
using System;

namespace MELTAFEN.Models;

public class Usp_getApprovalruleListhotelResult
{
    public int ApprovalRuleId { get; set; }

    public string Name { get; set; }

    public bool? StrictFilter { get; set; }

    public bool? AllowLPO { get; set; }

    public bool? DirectBooking { get; set; }

    /// <summary>
    /// Air_Amount and the other decimal fields here have no Column attribute, so their store
    /// precision comes from the context's mapping rather than from this class.
    /// </summary>
    public decimal? Air_Amount { get; set; }

    public string Air_Class { get; set; }

    public bool? Air_RefundableOnly { get; set; }

    public int? Air_Adult { get; set; }

    public int? Air_Child { get; set; }

    public string Air_Country { get; set; }

    public string Air_City { get; set; }

    public string Air_AirlineCode { get; set; }

    /// <summary>
    /// Hotel_days is a nullable whole number, with no range enforced by this class.
    /// </summary>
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

    public int? CorporateId { get; set; }

    public string TypeOfRules { get; set; }

    public int? TripTypeId { get; set; }

    public int? Preference { get; set; }

    public string AirLine { get; set; }

    /// <summary>
    /// The margin fields sit beside their Consider... flags, but nothing in this class links the
    /// two.
    /// </summary>
    public decimal? Air_PerMarginfromlowestfare { get; set; }

    /// <summary>
    /// Air_MinTravelTime and Air_MaxTravelTime are separate nullable ints, and nothing here checks
    /// that the minimum is not above the maximum.
    /// </summary>
    public int? Air_MinTravelTime { get; set; }

    public bool? Air_DirectFlight { get; set; }

    public bool? Air_Considerinpolicylowestfare { get; set; }

    public decimal? Hotel_PerMarginfromlowestfare { get; set; }

    public bool? Hotel_Considerinpolicylowestfare { get; set; }

    public int? Air_MaxTravelTime { get; set; }

    public int? Approvallevelid { get; set; }

    /// <summary>
    /// Priority is a nullable short, so its values fit within 32,767.
    /// </summary>
    public short? Priority { get; set; }

    public decimal? Hotel_PerMarginforRoom { get; set; }

    /// <summary>
    /// The four isAllow flags are nullable per-service switches. Null is distinct from false in
    /// this data.
    /// </summary>
    public bool? Hotel_isAllow { get; set; }

    public bool? Flight_isAllow { get; set; }

    public bool? Insurance_isAllow { get; set; }

    public bool? MnG_isAllow { get; set; }
}
