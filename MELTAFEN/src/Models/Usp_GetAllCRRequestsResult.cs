/*
 * Carries one row of a request with approval: who asked whom, the amount, remarks, status strings,
 * dates, viewed and used flags, and company and proxy details. Display names and numeric ids sit
 * side by side as separate columns.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class Usp_GetAllCRRequestsResult
{
    /// <summary>
    /// This string is a different property from the int Request_By further down. Each one is
    /// matched to its own column by its exact name, so the underscore matters.
    /// </summary>
    public string RequestBy { get; set; }

    public string RequestTo { get; set; }

    public string ApprovalBy { get; set; }

    public int RequestId { get; set; }

    /// <summary>
    /// decimal(13, 5) keeps 8 digits before the point and 5 after, for example 12345678.12345.
    /// </summary>
    [Column(TypeName = "decimal(13, 5)")]
    public decimal Requested_Amount { get; set; }

    public string Request_Remarks { get; set; }

    public string ApprovalStatus { get; set; }

    public DateTime Request_On { get; set; }

    public int Request_By { get; set; }

    public string VoucherCode { get; set; }

    /// <summary>
    /// Approval_Required_Before, Approval_On and Approval_By are nullable, so a request that has
    /// not been approved yet can leave them empty.
    /// </summary>
    public DateTime? Approval_Required_Before { get; set; }

    public DateTime? Approval_On { get; set; }

    public int? Approval_By { get; set; }

    public string Approval_Remarks { get; set; }

    public string Status { get; set; }

    public bool IsUsed { get; set; }

    public int Request_To { get; set; }

    public string Request_To_Email { get; set; }

    public bool IsViewed_Request_By { get; set; }

    public bool IsViewed_Request_To { get; set; }

    public bool IsDeactive { get; set; }

    public string Request_By_Email { get; set; }

    /// <summary>
    /// UsedAmount has no Column attribute, so its store type comes from the context's mapping
    /// rather than from this class.
    /// </summary>
    public decimal? UsedAmount { get; set; }

    public string CompanyName { get; set; }

    public int? CompanyId { get; set; }

    public string Type { get; set; }

    public string RequestStatus { get; set; }

    public int? ReportedToId { get; set; }

    public string CreatedBy { get; set; }

    public DateTime? CreatedOn { get; set; }

    public int? ProxyUserId { get; set; }
}
