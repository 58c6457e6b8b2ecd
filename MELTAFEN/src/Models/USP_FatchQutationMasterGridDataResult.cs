/*
 * Flat row for a quotation grid, holding identifiers, lead passenger contact details, a total
 * price, audit stamps, the follow-up consultant and department fields. The properties are plain
 * auto-properties with no logic. QutationNo, ContactNo and CompanyName are non-nullable strings
 * initialised with null!, so they stay null until assigned.
 */
using System;

namespace MELTAFEN.Models;

public partial class USP_FatchQutationMasterGridDataResult
{
    public int QutationId { get; set; }

    public string QutationNo { get; set; } = null!;

    public int? CorporateId { get; set; }

    public int? SubAgencyId { get; set; }

    public string? LeadSource { get; set; }

    public string? LeadPaxEmail { get; set; }

    public string? LeadPaxName { get; set; }

    public string? LeadPaxPhone { get; set; }

    public string? CCEmails { get; set; }

    public string ContactNo { get; set; } = null!;

    public string? ContactEmail { get; set; }

    public decimal? TotalPrice { get; set; }

    public string? CreatedBy { get; set; }

    public DateTime? CreatedOn { get; set; }

    public string? ModifyBy { get; set; }

    public DateTime? ModifyOn { get; set; }

    public int UserId { get; set; }

    public int? LeadPaxUserId { get; set; }

    public string CompanyName { get; set; } = null!;

    public string? Status { get; set; }

    public int? FollowupConsultantId { get; set; }

    public string? FollowupConsultant { get; set; }

    /// <summary>
    /// SegmentList and TravelDateList are each a single string, and this type does not split them
    /// into items.
    /// </summary>
    public string? SegmentList { get; set; }

    public string? TravelDateList { get; set; }

    public int? Department { get; set; }

    public string? DepartmentName { get; set; }

    public string? LPONo { get; set; }

    public string? QuoteCreateUserType { get; set; }
}
