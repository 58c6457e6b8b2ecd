/*
 * Carries a VCC request through its life. It checks purchase ids for duplicates, saves requests,
 * attachments and approval steps, updates step and request status, and assembles a request with
 * its names, supplier, attachments and steps for display and mail. It also decrypts the issued
 * card, lists the user's requests for a grid, and cancels a card. Every method opens and disposes
 * its own STPEntities context, so the only state they share is the database and the session user.
 * Cancellation keeps a fixed order: local checks, then the remote delete, then the local status
 * change, then the mail.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.VCC;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.VCC
{
    public static partial class VCCRequestBL
    {
        /// <summary>True when a VCC request already carries this purchase request id.</summary>
        public static bool CheckDuplicatePurchaseRequestId(string PurchaseRequestId)
        {
            using (STPEntities context = new STPEntities())
            {
                // Any stops at the first match, so the answer is the same however many requests
                // share the id.
                return context.VCCRequestMaster.Any(t => t.PurchaseRequestId == PurchaseRequestId);
            }
        }

        /// <summary>Stores a new VCC request (AutoInsertVCCRequestMaster); its VCCRequestId is set on the given object.</summary>
        public static void InsertVCCRequestMaster(VCCRequestMaster objVCCRequestMaster)
        {
            // The returned id is ignored because AutoInsertVCCRequestMaster has already left it on
            // the object the caller passed.
            AutoInsertVCCRequestMaster(objVCCRequestMaster);
        }

        /// <summary>
        /// Adds one attachment row in its own save. The row is tied to a request only by whatever
        /// VCCRequestId the caller set on it.
        /// </summary>
        public static void InsertVCCRequestDocuments(VCCRequestDocuments objVCCRequestDocuments)
        {
            using (STPEntities context = new STPEntities())
            {
                context.VCCRequestDocuments.Add(objVCCRequestDocuments);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Steps are read back ordered by ApprovalId, and the last one in that order is treated as
        /// the current step by GetVCCRequestDetailsById and the mail.
        /// </summary>
        public static void InsertVCCRequestApprovalDetails(VCCRequestApprovalDetails objVCCRequestApprovalDetails)
        {
            using (STPEntities context = new STPEntities())
            {
                context.VCCRequestApprovalDetails.Add(objVCCRequestApprovalDetails);
                context.SaveChanges();
            }
        }

        /// <summary>The approval steps of a request, oldest first.</summary>
        public static List<VCCRequestApprovalDetails> FetchVCCRequestApprovalDetailListById(int VCCRequestId)
        {
            using (STPEntities context = new STPEntities())
            {
                // ToList runs the query while the context is still open, so the caller gets a
                // loaded list rather than a query bound to a disposed context.
                return context.VCCRequestApprovalDetails.Where(t => t.VCCRequestId == VCCRequestId).OrderBy(t => t.ApprovalId).ToList();
            }
        }

        /// <summary>Writes the approver's status and remark onto the approval step ApprovalId.</summary>
        public static void UpdateVCCRequestApprovalStatus(VCCRequestApprovalDetails objApproval)
        {
            using (STPEntities context = new STPEntities())
            {
                // Both ids must match, so a step id that belongs to another request throws in
                // Single instead of updating a row. Only the status, the remark and the
                // modification stamp change.
                VCCRequestApprovalDetails stored = context.VCCRequestApprovalDetails.Single(t => t.ApprovalId == objApproval.ApprovalId && t.VCCRequestId == objApproval.VCCRequestId);
                stored.RequestStatus = objApproval.RequestStatus;
                stored.Remark = objApproval.Remark;
                stored.ModifiedBy = objApproval.ModifiedBy;
                stored.ModifiedOn = objApproval.ModifiedOn;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Status is stored as a plain string, and only the exact En_VCCRequestStatus.Approved name
        /// triggers the balance reset below.
        /// </summary>
        public static void UpdateVCCRequestMasterStatusById(int VCCRequestId, string Status)
        {
            using (STPEntities context = new STPEntities())
            {
                VCCRequestMaster stored = context.VCCRequestMaster.Single(t => t.VCCRequestId == VCCRequestId);
                stored.RequestStatus = Status;
                // Approval resets the spendable balance to the full amount whatever was left
                // before. For example, Amount 500 gives RemainingVCCAmount 500. Any other status
                // leaves the balance as it was.
                if (Status == En_VCCRequestStatus.Approved.ToString())
                    stored.RemainingVCCAmount = stored.Amount;
                context.SaveChanges();
            }
        }

        /// <summary>The request with its supplier, attachments and approval steps; null when there is none.</summary>
        public static VCCRequestModel GetVCCRequestDetailsById(int VCCRequestId)
        {
            using (STPEntities context = new STPEntities())
            {
                // SingleOrDefault gives null for an unknown id, but it still throws if two rows
                // share the id.
                VCCRequestMaster m = context.VCCRequestMaster.Where(t => t.VCCRequestId == VCCRequestId).SingleOrDefault();
                if (m == null)
                    return null;
                var approvals = context.VCCRequestApprovalDetails.Where(t => t.VCCRequestId == VCCRequestId).OrderBy(t => t.ApprovalId).ToList();
                // Gathers requester and approver ids from every step, without nulls or repeats, so
                // that one vw_Users query can supply all the names.
                var userIds = approvals.Select(a => a.ReportedToId).Concat(approvals.Select(a => a.UserRequestId)).Where(i => i != null).Distinct().ToList();
                // Keys are cast to int? to match the nullable ids on the steps, so ContainsKey and
                // the indexer take them directly. ToDictionary throws if the same UserId comes
                // back twice.
                var names = context.vw_Users.Where(u => userIds.Contains(u.UserId)).ToDictionary(u => (int?)u.UserId, u => u.DisplayName);
                // A user with no name found gets an empty string, and a step with no CreatedOn
                // gets DateTime.MinValue, so neither field is null in the model.
                var approvalList = approvals.Select(a => new VCCRequestApprovalDetailsModel
                {
                    ApprovalId = a.ApprovalId,
                    VCCRequestId = a.VCCRequestId,
                    UserRequestId = a.UserRequestId,
                    ReportedToId = a.ReportedToId,
                    ReportedToName = a.ReportedToId != null && names.ContainsKey(a.ReportedToId) ? names[a.ReportedToId] : "",
                    UserRequestName = a.UserRequestId != null && names.ContainsKey(a.UserRequestId) ? names[a.UserRequestId] : "",
                    RequestStatus = a.RequestStatus,
                    Remark = a.Remark,
                    CreatedBy = a.CreatedBy,
                    CreatedOn = a.CreatedOn ?? DateTime.MinValue,
                    ModifiedBy = a.ModifiedBy,
                    ModifiedOn = a.ModifiedOn
                }).ToList();
                // A missing UserRequestId or SupplierId becomes 0, and SupplierName comes from a
                // separate query that gives null when no supplier matches. Attachments are loaded
                // untracked and then mapped in memory, where Path.GetExtension can run on
                // DocumentName. ApprovalDetails is the last step in ApprovalId order, or null when
                // there are no steps.
                return new VCCRequestModel
                {
                    VCCRequestId = m.VCCRequestId,
                    UserRequestId = m.UserRequestId ?? 0,
                    SupplierID = m.SupplierId ?? 0,
                    SupplierName = context.Supplier.Where(s => s.SupplierId == m.SupplierId).Select(s => s.SupplierName).FirstOrDefault(),
                    Remark = m.Remark,
                    Amount = m.Amount,
                    RequestStatus = m.RequestStatus,
                    CurrencyCode = m.CurrencyCode,
                    CreatedBy = m.CreatedBy,
                    CreatedOn = m.CreatedOn,
                    RemainingVCCAmount = m.RemainingVCCAmount,
                    CorporateId = m.CorporateId,
                    SubAgencyId = m.SubAgencyId,
                    BranchId = m.BranchId,
                    PurchaseRequestId = m.PurchaseRequestId,
                    VCCType = m.VCCType,
                    VCCProvider = m.CardProvider,
                    VCCCancelledBy = m.VCCCancelledBy,
                    VCCCancellationDate = m.VCCCancellationDate,
                    UploadAttachments = context.VCCRequestDocuments.AsNoTracking().Where(d => d.VCCRequestId == VCCRequestId).ToList()
                        .Select(d => new UploadAttachmentModel { VCCRequestId = d.VCCRequestId, DocumentName = d.DocumentName, OriginalDocumentName = d.OriginalDocumentName, Extension = System.IO.Path.GetExtension(d.DocumentName), Source = "VCC Request" }).ToList(),
                    ApprovalDetails = approvalList.LastOrDefault(),
                    approvalDetailsList = approvalList
                };
            }
        }

        /// <summary>
        /// The card issued for the request, its number and security code decrypted with
        /// VCC_ClientSecretID as the card service encrypted them; null when no card was issued.
        /// </summary>
        public static VCCDetails GetGeneratedCardDetails(int VCCRequestId)
        {
            VCCRequestMaster m = FetchVCCRequestMasterById(VCCRequestId);
            // A request with no stored card number returns null before any decryption is tried.
            if (m == null || string.IsNullOrEmpty(m.CardNo))
                return null;
            // The one value read under VCC_ClientSecretID decrypts both the card number and the
            // security code.
            string clientSecretId = ObbeMex.Shared.Value("VCC_ClientSecretID");
            // An empty stored security code becomes an empty string instead of a decrypt call.
            // Amount is turned into text by Convert.ToString using the current culture. Expiry is
            // formatted as a two-digit month and a four-digit year, joined by the current
            // culture's date separator, and stays null when it is not set.
            return new VCCDetails
            {
                purchaseRequestId = m.PurchaseRequestId,
                cardNo = Encryptions.DecryptUsingGCM(m.CardNo, clientSecretId),
                cardSecurityKey = string.IsNullOrEmpty(m.CardSecurityCode) ? "" : Encryptions.DecryptUsingGCM(m.CardSecurityCode, clientSecretId),
                cardAmount = Convert.ToString(m.Amount),
                cardExpiryDate = m.CardExpiryDate?.ToString("MM/yyyy"),
                cardVendor = m.CardVendor,
                cardProvider = m.CardProvider,
                CorporateId = m.CorporateId,
                SubAgencyId = m.SubAgencyId,
                BranchId = m.BranchId
            };
        }

        /// <summary>
        /// The signed-in user's VCC requests (Usp_GetAllVCCRequests) for the grid; the page is under "rows".
        /// </summary>
        public static JsonResult FetchGriddata(GridSettings grid)
        {
            // Without a session user, null is passed to the procedure as the user id.
            var user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            using (STPEntities context = new STPEntities())
            {
                int total;
                // total is filled by GridCommonSettings and is used below as the record count that
                // the page count comes from.
                var data = context.Procedures.Usp_GetAllVCCRequestsAsync(user?.UserId).Result.AsQueryable().GridCommonSettings(grid, out total);
                var corporateIds = data.Select(d => d.CorporateId).Distinct().ToList();
                var branchIds = data.Select(d => d.BranchId).Distinct().ToList();
                // Corporate_Lang can hold several rows for one corporate. Grouping in memory and
                // keeping the first name lets ToDictionary build without duplicate keys. Names are
                // looked up only for the ids present in data.
                var corporates = context.Corporate_Lang.Where(c => corporateIds.Contains(c.CorporateId)).ToList().GroupBy(c => c.CorporateId).ToDictionary(g => g.Key, g => g.First().CompanyName);
                // One query loads the names of all branch ids in data. A row whose corporate or
                // branch is not found shows an empty name.
                var branches = context.BranchMaster.Where(b => branchIds.Contains(b.BranchId)).ToDictionary(b => b.BranchId, b => b.BranchName);
                // total becomes the page count, rounded up, while records keeps the raw count. For
                // example, 23 records at PageSize 10 give total 3.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = data.Select(d => new
                    {
                        d.VCCRequestId,
                        d.GUID,
                        d.SupplierName,
                        CorporateName = corporates.ContainsKey(d.CorporateId) ? corporates[d.CorporateId] : "",
                        BranchName = branches.ContainsKey(d.BranchId) ? branches[d.BranchId] : "",
                        d.Amount,
                        d.RequestType,
                        RequestName = d.RequesterName,
                        d.AprrovalName,
                        d.Status,
                        d.ApprovalStatus,
                        d.RemainingAmount,
                        d.IsCardUsed,
                        d.IsGeneratedCard,
                        d.Remark,
                        d.PurchaseRequestId,
                        d.VCCType,
                        d.VCCProvider,
                        d.VCCCancelledBy,
                        d.VCCCancellationDate,
                        d.CreatedBy,
                        d.CreatedOn
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Cancels the card issued for the request at the card service and marks the request
        /// Cancelled; the answer is "Success" or the reason it could not be cancelled.
        /// </summary>
        public static string VCCCancellation(int VCCRequestId)
        {
            // Checks run in this order: the request exists, a card was issued, the request is not
            // already Cancelled. Each failure returns its message without calling the card
            // service.
            VCCRequestMaster m = FetchVCCRequestMasterById(VCCRequestId);
            if (m == null)
                return "VCC request not found.";
            if (string.IsNullOrEmpty(m.CardNo))
                return "No card has been generated for this request.";
            if (m.RequestStatus == En_VCCRequestStatus.Cancelled.ToString())
                return "VCC is already cancelled.";
            // The card service is asked first, and the stored row becomes Cancelled only after it
            // reports success. A failed call leaves the request unchanged and returns the
            // service's message, or a general one when there is none.
            VccDeleteResponse response = VCCServiceBL.DeleteVCCRequestPost(m);
            if (response == null || !response.success)
                return response?.message ?? "Unable to cancel the VCC.";
            var user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            using (STPEntities context = new STPEntities())
            {
                // The row is read again with Single, so it throws if the row is gone.
                // VCCCancelledBy gets the session user's name, or null when there is no session.
                VCCRequestMaster stored = context.VCCRequestMaster.Single(t => t.VCCRequestId == VCCRequestId);
                stored.RequestStatus = En_VCCRequestStatus.Cancelled.ToString();
                stored.VCCCancelledBy = user?.UserName;
                stored.VCCCancellationDate = DateTime.Now;
                context.SaveChanges();
            }
            // The mail is sent after the save and catches its own errors, so a mail failure never
            // changes the Success result.
            SendEmailVCCRequest(VCCRequestId, true);
            return "Success";
        }

        /// <summary>
        /// Mails the request's state (template "VCCRequest") to the requester, the approver of the
        /// latest approval step and the template's recipients; IsCancellation marks the mail for a
        /// cancelled card. Failures are logged, not thrown.
        /// </summary>
        public static void SendEmailVCCRequest(int VCCRequestId, bool IsCancellation)
        {
            // The lookups run inside the try as well, so a failure anywhere, such as a null
            // template subject or body, is logged and never reaches the caller.
            try
            {
                VCCRequestModel request = GetVCCRequestDetailsById(VCCRequestId);
                EmailTemplates em = EmailTemplatesBL.FetchByEmailType("VCCRequest");
                // No mail is sent when either the request or the VCCRequest template cannot be
                // found.
                if (request == null || em == null)
                    return;
                // A cancellation mail always shows the Cancelled status name. Any other mail shows
                // the request's stored status.
                string status = IsCancellation ? En_VCCRequestStatus.Cancelled.ToString() : request.RequestStatus;
                var step = request.ApprovalDetails;
                List<string> emailAddress = new List<string>();
                // The requester and the approver of the last step are mailed. A missing id, or a
                // requester id of 0 from the model's fallback, fails the lifted > 0 test and is
                // skipped.
                foreach (int? userId in new[] { (int?)request.UserRequestId, step?.ReportedToId })
                {
                    if (userId > 0)
                    {
                        string email = VALDEDOR.Users.UsersBL.FetchUserByUserId(userId.Value)?.Email;
                        if (!string.IsNullOrEmpty(email))
                            emailAddress.Add(email);
                    }
                }
                // Template recipients are split on commas, with blank entries dropped and spaces
                // trimmed. For example, three entries where one is blank give two recipients.
                if (!string.IsNullOrEmpty(em.ReceipientMail))
                    emailAddress.AddRange(em.ReceipientMail.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
                if (emailAddress.Count == 0)
                    return;
                // Placeholders are replaced as exact, case-sensitive text. RequestedBy falls back
                // to CreatedBy only when there is no step, because a step whose user is unknown
                // carries an empty name rather than null.
                string Subject = em.Subject.Replace("#Status#", status).Replace("#RequestId#", request.VCCRequestId.ToString());
                string Body = em.Body.Replace("#RequestId#", request.VCCRequestId.ToString())
                                     .Replace("#Status#", status)
                                     .Replace("#Amount#", Convert.ToString(request.Amount))
                                     .Replace("#SupplierName#", request.SupplierName ?? "")
                                     .Replace("#Remark#", request.Remark ?? "")
                                     .Replace("#RequestedBy#", step?.UserRequestName ?? request.CreatedBy ?? "")
                                     .Replace("#ApproverName#", step?.ReportedToName ?? "")
                                     .Replace("#ApprovalRemarks#", step?.Remark ?? "");
                // Distinct drops exact repeats, so a person listed both as a user and among the
                // template recipients gets one mail.
                Utility.SendMail(Body, emailAddress.Distinct().ToArray(), Subject);
            }
            catch (Exception ex)
            {
                // The inner exception's message is used when there is one, and the whole exception
                // still goes to the log.
                var exceptionMessage = ex.InnerException?.Message ?? ex.Message;
                ErrorLogBL.LogError(En_STP_Module.VCC, En_ErrorType.Critical, exceptionMessage, true, ex);
            }
        }
    }
}
