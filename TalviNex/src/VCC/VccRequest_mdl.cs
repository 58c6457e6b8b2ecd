/*
 * Holds models for deleting a card and for a full card request. The delete request sends a card
 * number and request id. The reply wraps a code, success flag and message around a data part that
 * echoes the response id and card number. VCCRequestModel holds one request's supplier, status,
 * amounts and cancellation fields. It carries attachments as a list, and approval details both as
 * a single entry and as a list.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.VCC
{
    public class VCCDeleteRQModel
    {
        public string CardNo { get; set; }
        public string RequestId { get; set; }
    }

    /// <summary>
    /// This has the same envelope shape as VccRoot, but its data is a VccDeleteData.
    /// </summary>
    public class VccDeleteResponse
    {
        public string code { get; set; }
        public bool success { get; set; }
        public string message { get; set; }
        public VccDeleteData data { get; set; }
    }
    public class VccDeleteData
    {
        public string ResponseId { get; set; }
        public string CardNo { get; set; }
    }

    public class VCCRequestModel
    {
        public int VCCRequestId { get; set; }
        public int UserRequestId { get; set; }
        public string GUID { get; set; }
        public int SupplierID { get; set; }
        public string SupplierName { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Amount, UsedVCCAmount and RemainingVCCAmount are each set on their own. For example, an
        /// Amount of 500 and a Used amount of 200 does not fill Remaining with 300 here. Null means
        /// not set, which is different from zero.
        /// </summary>
        public decimal? Amount { get; set; }
        /// <summary>
        /// RequestStatus is free text, so any allowed values are not enforced by this class.
        /// </summary>
        public string RequestStatus { get; set; }
        public string CurrencyCode { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public decimal? UsedVCCAmount { get; set; }
        public decimal? RemainingVCCAmount { get; set; }
        public int? CorporateId { get; set; }
        public int? SubAgencyId { get; set; }
        public int? BranchId { get; set; }
        public DateTime? UsedVCCDate { get; set; }
        public string PurchaseRequestId { get; set; }
        public string VCCType { get; set; }
        public string VCCProvider { get; set; }
        public string VCCCancelledBy { get; set; }
        public DateTime? VCCCancellationDate { get; set; }
        /// <summary>
        /// There is no initializer, so the list is null until it is assigned, not empty.
        /// </summary>
        public List<UploadAttachmentModel> UploadAttachments { get; set; }
        /// <summary>
        /// The single ApprovalDetails entry and approvalDetailsList are independent properties.
        /// Setting one does not fill the other.
        /// </summary>
        public VCCRequestApprovalDetailsModel ApprovalDetails { get; set; }
        public List<VCCRequestApprovalDetailsModel> approvalDetailsList { get; set; }
    }
    /// <summary>
    /// Each attachment points back to its request through VCCRequestId. It keeps both a
    /// DocumentName and an OriginalDocumentName.
    /// </summary>
    public class UploadAttachmentModel
    {
        public int Id { get; set; }
        public int VCCRequestId { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
        public string Extension { get; set; }
        public string DocumentName { get; set; }
        public string OriginalDocumentName { get; set; }
    }
    public class VCCRequestApprovalDetailsModel
    {
        public int ApprovalId { get; set; }
        public int VCCRequestId { get; set; }
        /// <summary>
        /// UserRequestId is nullable here, but it is a plain int on VCCRequestModel.
        /// </summary>
        public int? UserRequestId { get; set; }
        public int? ReportedToId { get; set; }
        public string ReportedToName { get; set; }
        public string UserRequestName { get; set; }
        public string RequestStatus { get; set; }
        public string Remark { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// CreatedOn is not nullable, so an unset value reads as DateTime.MinValue. ModifiedOn can
        /// be null.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
