/*
 * Carries one row of a card request: supplier, type, amount, remaining balance, approval and
 * status strings, corporate and branch ids, and cancellation details.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class Usp_GetAllVCCRequestsResult
{
    public int VCCRequestId { get; set; }

    public string SupplierName { get; set; }

    public string GUID { get; set; }

    public string RequestType { get; set; }

    /// <summary>
    /// decimal(18, 4) allows 14 digits before the point and 4 after. RemainingAmount below uses
    /// scale 2, so the two amounts are stored at different precision.
    /// </summary>
    [Column(TypeName = "decimal(18, 4)")]
    public decimal Amount { get; set; }

    public bool IsCardUsed { get; set; }

    public string Remark { get; set; }

    public string CreatedBy { get; set; }

    public DateTime? CreatedOn { get; set; }

    public string Status { get; set; }

    public string ApprovalStatus { get; set; }

    public string RequesterName { get; set; }

    /// <summary>
    /// The spelling AprrovalName must stay as it is, because the column is matched by name unless a
    /// mapping is added elsewhere.
    /// </summary>
    public string AprrovalName { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal RemainingAmount { get; set; }

    public bool IsGeneratedCard { get; set; }

    public int CorporateId { get; set; }

    public int BranchId { get; set; }

    public string PurchaseRequestId { get; set; }

    public string VCCType { get; set; }

    public string VCCCancelledBy { get; set; }

    /// <summary>
    /// VCCCancellationDate is nullable and is empty while nothing has been cancelled.
    /// </summary>
    public DateTime? VCCCancellationDate { get; set; }

    public string VCCProvider { get; set; }
}
