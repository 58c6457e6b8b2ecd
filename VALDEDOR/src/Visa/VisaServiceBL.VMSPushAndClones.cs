/*
 * Sends a booking's visa application to the external VMS service, writes the returned file number
 * onto the booking and its passengers, and pulls the resulting status back from VMS. It also
 * clones one passenger into a new single-passenger booking, either as a revocation copy or as a
 * reissue, and calls VMS to upload documents or update dispatch status for an existing
 * application. The VMS_FileNO that PushVisaInVMS stores on the booking is the key that the upload,
 * dispatch and status methods later read, so those calls only make sense after a successful push.
 * PushVisaInVMS calls FetchCurrentVisaStatus for each passenger once the post succeeds. The
 * session department code is set to the booking's SearchId around some VMS and back-office calls
 * and reset to an empty string afterwards.
 */
using MELTAFEN.Data;
using ObbeMex;
using System;
using System.Linq;
using System.Net.Mail;
using System.Web;
using TalviNex;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.Visa;
using System.Linq.Expressions;
using VALDEDOR.BackOffice;
using TalviNex.Visa;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Returns a message rather than throwing: an error text, the VMS result message, or an
        /// exception message from the catch. UpdateBookingRefNo also pushes each new reference to
        /// the back office, and IsPostFromVisaDSR enables the not-all-verified warning.
        /// </summary>
        public static string PushVisaInVMS(int BookingID, bool UpdateBookingRefNo = false, bool IsPostFromVisaDSR = false)
        {
            // An empty setting counts as 0; only the value 1 sends the booking down the
            // parent-country path further on.
            int IsSTBEVisaActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("STBEVisa_IsActive")) ? "0" : ObbeMex.Shared.Value("STBEVisa_IsActive"));
            var response = string.Empty;
            string Message = "";
            var book = BookingBL.BookMastersByID(BookingID);
            // Voided passengers are left out; only rows whose VoidedRefNo is null or 0 take part
            // in the checks and updates below.
            var paxDetail = BookingBL.Fetch_By_BookingID(BookingID)?.Where(x => x.VoidedRefNo == null || x.VoidedRefNo == 0);
            // Empty when there is no booking or no positive MasterPNRNo; it is only used to fill
            // the #SuperPNR# placeholder of the warning message.
            string masterPNRNo = (book == null || book.MasterPNRNo == null || book.MasterPNRNo <= 0)
           ? ""
           : book.MasterPNRNo.ToString();
            // All() is true for an empty sequence, so a booking with no unvoided passengers counts
            // as fully verified; a null list counts as not verified.
            bool isVisaVerifiedForAllPaxWithinSuperPnr = paxDetail != null && paxDetail.All(x => x.IsVisaVerified == true);
            bool isVMSPostPaxWithinSuperPnr = paxDetail.Any(x => x.IsVMSPost == true);
            try
            {
                // If any passenger is already marked as posted, the method stops here and changes
                // nothing, so a booking is not pushed to VMS twice.
                if (isVMSPostPaxWithinSuperPnr)
                {
                    Message = Resources.GetResourceString("Visa.Error.PushToVMS.ApplicationExisted");
                    return Message;
                }
                // Starts as an empty response so the DocumentNo checks below find nothing when no
                // push takes place.
                TalviNex.Visa.SaveVisaDetailsRS visaResponse = new TalviNex.Visa.SaveVisaDetailsRS();
                using (var contextDB = new STPEntities())
                {
                    SessionHelper.SetObjectAsJson(En_Session.sSessionDeptCode.ToString(), "");
                    if (book != null)
                    {
                        // A push is attempted when the verification type is empty or "Direct", or
                        // when every passenger is verified and a supplier is set. Otherwise the
                        // passengers are still processed below with no VMS file number.
                        if (String.IsNullOrEmpty(book.VisaVerificationType) || book.VisaVerificationType == "Direct" || (isVisaVerifiedForAllPaxWithinSuperPnr && !string.IsNullOrEmpty(book.Supplier)))
                        {
                            if (IsSTBEVisaActive == 1)
                            {
                                // Hands the whole push to the parent-country route and returns
                                // that result directly, so no ticket numbers, flags or file number
                                // are written here.
                                Message = PushVisaOnPerentCountry(BookingID, Convert.ToInt32(book.SearchId));
                                return Message;
                            }
                            // The department code is set to the booking's SearchId only for
                            // building and sending the request, and is cleared again after the
                            // save.
                            SessionHelper.SetObjectAsJson(En_Session.sSessionDeptCode.ToString(), book.SearchId);
                            string visaSaveRQ = VisaSaveInVMSBL.SaveVisaDetailsRQ(BookingID);
                            if (string.IsNullOrEmpty(visaSaveRQ))
                            {

                                // An empty request string is read as a missing supplier, and the
                                // method returns before anything is saved.
                                Message = "Visa Supplier can not be Null or Empty";
                                return Message;
                            }
                            visaResponse = ObbeMex.Visa.VisaVMSWS.SaveVisaDetails(visaSaveRQ, BookingID);
                            Message = visaResponse?.saveVisaDetailsResult?.Message;
                            if (!String.IsNullOrEmpty(visaResponse?.saveVisaDetailsResult?.DocumentNo))
                            {
                                Message = visaResponse?.saveVisaDetailsResult?.Message;
                            }
                        }
                    }
                    // This warning replaces whatever message VMS returned. It can apply even after
                    // a push, because the "Direct" or empty-type route does not require all
                    // passengers to be verified.
                    if (!isVisaVerifiedForAllPaxWithinSuperPnr && IsPostFromVisaDSR)
                    {
                        Message = Resources.GetResourceString("Visa.Error.PushToVMS.ForthisSuperPNRNONotallpaxVaerified").Replace("#SuperPNR#", masterPNRNo);
                    }
                    // A DocumentNo from VMS becomes the booking's file number and the posted flag.
                    // Because a posted booking already returned above, the flag can only be true
                    // from here on if this call got a DocumentNo.
                    if (visaResponse != null && visaResponse.saveVisaDetailsResult != null && !String.IsNullOrEmpty(visaResponse.saveVisaDetailsResult.DocumentNo))
                    {
                        response = visaResponse.saveVisaDetailsResult.DocumentNo;
                        isVMSPostPaxWithinSuperPnr = true;

                    }
                    // Each passenger with a document number gets a ticket number of the form
                    // file-number_document. For example, file "VMS123" and document "P1234 " give
                    // "VMS123_P1234". Without a file number, PaxId 57 gives "57_P1234".
                    foreach (var Obpd in paxDetail)
                    {
                        string VMSTicketNumber = string.Empty;
                        if (!string.IsNullOrEmpty(Obpd.DocumentNumber))
                        {
                            if (!string.IsNullOrEmpty(response))
                            {
                                VMSTicketNumber = response + "_" + Obpd.DocumentNumber.Trim();
                            }
                            else
                            {
                                VMSTicketNumber = Obpd.PaxId.ToString() + "_" + Obpd.DocumentNumber.Trim();
                            }

                        }
                        // Find loads the row as a tracked entity of this context, so the
                        // assignments below are written by the SaveChanges further down.
                        var BPD = contextDB.BookPaxDetails.Find(Obpd.PaxId);
                        // The old ticket number is kept before it is overwritten, because the
                        // back-office update needs both the previous and the new reference.
                        string _PrevBookingRefference = BPD.TicketNo;

                        // Passengers without a document number keep their ticket number and posted
                        // flag unchanged.
                        if (BPD != null && !string.IsNullOrEmpty(VMSTicketNumber))
                        {
                            BPD.TicketNo = VMSTicketNumber;
                            BPD.IsVMSPost = isVMSPostPaxWithinSuperPnr;
                        }
                        // Once posted, this runs for every passenger when requested, including
                        // those without a document number, which send an empty new reference.
                        if (isVMSPostPaxWithinSuperPnr && UpdateBookingRefNo == true)
                        {
                            BackOfficeBL.UpdateVisaSupplierDetails(VisaServiceBL.GetVisaBookingRefUpdateRQ(!string.IsNullOrEmpty(book.Supplier) ? book.Supplier : "", _PrevBookingRefference, false, VMSTicketNumber), Obpd.PaxId, "UpdateBookingRefNO");
                        }
                    }
                    // When VMS returned no DocumentNo, the file number is stored as an empty
                    // string.
                    book.VMS_FileNO = response;
                    contextDB.Update(book);
                    contextDB.SaveChanges();
                    // The status refresh runs only after the save, since FetchCurrentVisaStatus
                    // looks the booking up again to read VMS_FileNO.
                    if (isVMSPostPaxWithinSuperPnr)
                    {
                        foreach (BookPaxDetails paxDetails in paxDetail)
                        {
                            FetchCurrentVisaStatus(paxDetails.PaxId);
                        }
                    }
                }
                SessionHelper.SetObjectAsJson(En_Session.sSessionDeptCode.ToString(), "");
            }

            catch (Exception ex)
            {
                // Any exception ends up as the returned message. The department-code reset that
                // follows the try body is skipped on this path.
                Message = ex.Message;
            }
            return Message;
        }
        /// <summary>
        /// Returns the first visa type row for the supplier, or null when there is none; with
        /// several matches, which one comes first is not fixed by any ordering.
        /// </summary>
        public static VisaTypeMaster FatchVisaTypeMasterbySupplier(string Supplier)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.VisaTypeMaster.FirstOrDefault(x => x.Supplier == Supplier);
            }
        }
        /// <summary>
        /// Copies the passenger identified by cloneVisa.PaxID, and that passenger's booking, into a
        /// new booking with one passenger. A Reissue operation creates an OPEN priced copy and
        /// marks the original REISSUED. Any other operation creates a REVOK copy and links the
        /// original to it. Returns the STFS back-office result, or an empty string for other
        /// providers; a missing visa type setup returns an error text.
        /// </summary>
        public static string VisaApplicationClones(CloneVisaBooking cloneVisa)
        {
            try
            {
                BookMaster book = new BookMaster();
                BookPaxDetails pax = new BookPaxDetails();
                string Input = "";
                int action = 0;
                pax = BookingBL.FetchPaxDetailsByPaxId(cloneVisa.PaxID);
                // The booking is looked up through the passenger's own BookingId, not through
                // cloneVisa.BookingID.
                book = BookingBL.FethBy_bookingId(pax.BookingId);
                var objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.sSessionUserInfo.ToString());
                // The non-reissue branch reuses the fetched booking and passenger objects as
                // templates. Their keys are zeroed and they are added as new rows.
                if (cloneVisa.OperationType != En_VisaAction.Reissue.ToString())
                {
                    int userID = objUser.UserId;
                    if (book != null && pax != null)
                    {
                        using (var contextDB = new STPEntities())
                        {
                            decimal total = 0;
                            // For TAC and TAM users the total is the service charge plus the
                            // passenger's deposit, and fees and cash are zeroed. For example, a
                            // charge of 50 and a deposit of 200 give 250. Other user groups keep
                            // the amounts copied from the original booking.
                            if (objUser.GroupType == "TAC" || objUser.GroupType == "TAM")
                            {
                                total = Convert.ToDecimal((cloneVisa.ServiceCharge + (pax.DepositAmt ?? 0)));
                                book.TotalAmount = total;
                                book.NetAmount = total;
                                book.ServiceFee = 0;
                                book.GrossServiceFee = 0;
                                book.Cash = 0;
                            }
                            // The copy holds a single passenger, so exactly one of the four counts
                            // becomes 1, matching the passenger type. All four stay 0 if the type
                            // matches none of them.
                            book.PaxCount = 1;
                            book.DepositAmount = pax.DepositAmt ?? 0;
                            book.Supplier_Deposit = pax.Supplier_Deposit ?? 0;
                            book.AdultCount = (short)(pax.Type == En_PaxType.Adult.ToString() ? 1 : 0);
                            book.ChildCount = (short)(pax.Type == En_PaxType.Child.ToString() ? 1 : 0);
                            book.InfantCount = (short)(pax.Type == En_PaxType.Infant.ToString() ? 1 : 0);
                            book.SeniorCount = (short)(pax.Type == En_PaxType.Senior.ToString() ? 1 : 0);
                            book.PaymentRequestType = cloneVisa.PaymentRequestType;
                            book.InvoiceAmount = 0;
                            book.BookDate = DateTime.Now;
                            book.CreatedOn = System.DateTime.Now;
                            book.CreatedBy = HttpContextHelper.Current.User.Identity.Name ?? "";
                            book.UserId = userID;
                            // Zeroing the key and adding the object inserts it as a new booking.
                            // The first SaveChanges fills in the new BookingId that the passenger
                            // row needs below.
                            book.BookingId = 0;
                            contextDB.BookMaster.Add(book);
                            contextDB.SaveChanges();

                            pax.PaxId = 0;
                            pax.BookingId = book.BookingId;
                            if (objUser.GroupType == "TAC" || objUser.GroupType == "TAM")
                            {
                                pax.Total = (cloneVisa.ServiceCharge + (pax.DepositAmt ?? 0));
                                pax.ServiceFee = 0;
                                pax.GrossServiceFee = 0;
                            }
                            pax.Booking = book;
                            // The clone is stamped as voided and refunded by the current user with
                            // status REVOK. Its parent reference is the original ticket number,
                            // which is still on the copied object.
                            pax.VoidedBy = userID;
                            pax.RefundById = userID;
                            pax.VoidDate = DateTime.Now;
                            pax.VisaParentRefNo = pax.TicketNo;
                            pax.VisaCancelRemark = cloneVisa.Remark;
                            pax.gdrfad_status = En_VisaStatusCode.REVOK.ToString();
                            contextDB.BookPaxDetails.Add(pax);

                            // Question-and-answer rows are copied from the booking given in
                            // cloneVisa.BookingID and attached to the new booking's id.
                            var qcDetails = BookingBL.FetchBookPaxQCBy_BookingID(cloneVisa.BookingID);
                            if (qcDetails != null && qcDetails.Any())
                            {
                                foreach (var qc in qcDetails)
                                {
                                    if (qc != null)
                                    {
                                        BookPaxQC qcNew = new BookPaxQC
                                        {
                                            AttributeId = qc.AttributeId,
                                            BookingId = book.BookingId,
                                            CaptionName = qc.CaptionName,
                                            CaptionValue = qc.CaptionValue
                                        };
                                        contextDB.BookPaxQC.Add(qcNew);
                                    }
                                }
                                contextDB.SaveChanges();
                            }

                            // This save stores the new passenger when there were no
                            // question-and-answer rows to save above, and it fills in pax.PaxId
                            // with the clone's new id.
                            contextDB.SaveChanges();
                            using (var reissueVisaPax = new STPEntities())
                            {
                                // Placeholders map in array order: {0} is REVOK, {1} is the
                                // clone's new PaxId and {2} is the original PaxID. The original
                                // row is revoked and its VoidedRefNo points to its clone.
                                reissueVisaPax.ExecuteStoreCommand("Update BookPaxDetails SET gdrfad_status={0},VoidedRefNo = {1} Where Paxid = {2}", new object[] { En_VisaStatusCode.REVOK.ToString(), pax.PaxId, cloneVisa.PaxID });
                                reissueVisaPax.SaveChanges();
                            }
                            // Only the STFS back office gets this step. Its result is what the
                            // method returns, and the department code is set to the SearchId just
                            // for this call.
                            if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                            {
                                SessionHelper.SetObjectAsJson(En_Session.sSessionDeptCode.ToString(), book.SearchId);
                                Input = CommonBL.CheckIsNullOrEmpty(book.BookingId);
                                SessionHelper.SetObjectAsJson(En_Session.sSessionDeptCode.ToString(), "");
                            }
                        }
                    }
                }
                else
                {

                    if (pax != null && book != null)
                    {
                        // Looks up the Reissue action for the booking's visa type. The id it
                        // returns is then stored as the new booking's VisaTypeMasterID and used to
                        // read the visa type name.
                        action = VisaActionBL.FetchVisaActionID(book.VisaTypeMasterID.Value, En_VisaAction.Reissue.ToString());

                        if (action == 0)
                        {
                            // The #Action# placeholder is filled with the action name, and
                            // underscores in the text become spaces.
                            return Resources.GetResourceString("VisaDSR.Error.VisaTypeSetupNotFound").Replace("#Action#", En_VisaAction.Reissue.ToString()).Replace("_", " ");
                        }

                        using (var contextDB = new STPEntities())
                        {
                            book.PaxCount = 1;
                            book.AdultCount = (short)(pax.Type == En_PaxType.Adult.ToString() ? 1 : 0);
                            book.ChildCount = (short)(pax.Type == En_PaxType.Child.ToString() ? 1 : 0);
                            book.InfantCount = (short)(pax.Type == En_PaxType.Infant.ToString() ? 1 : 0);
                            book.SeniorCount = (short)(pax.Type == En_PaxType.Senior.ToString() ? 1 : 0);
                            // Cost becomes the total, Price the net amount, and the service fee is
                            // the margin between them. For example, Price 600 and Cost 450 give a
                            // fee of 150. Deposits and agency fees are zeroed.
                            book.TotalAmount = Convert.ToDecimal(cloneVisa.Cost);
                            book.NetAmount = Convert.ToDecimal(cloneVisa.Price);
                            book.ServiceFee = (Convert.ToDecimal(cloneVisa.Price)) - Convert.ToDecimal(cloneVisa.Cost);
                            book.GrossServiceFee = book.ServiceFee;
                            book.Cash = 0;
                            book.DepositAmount = 0;
                            book.Supplier_Deposit = 0;
                            book.InvoiceAmount = 0;
                            book.AgencyFee = 0;
                            book.SubAgentFee = 0;
                            book.AgentGrossFee = 0;
                            book.BookDate = DateTime.Now;
                            book.CreatedOn = System.DateTime.Now;
                            book.CreatedBy = HttpContextHelper.Current.User.Identity.Name ?? "";
                            book.UserId = objUser.UserId;
                            book.VisaTypeMasterID = action;
                            book.BookingDetail = VisaTypeMasterBL.FetchById(action)?.VisaType;
                            book.Visa_VisaType = VisaTypeMasterBL.FetchById(action)?.VisaType;
                            book.BookingId = 0;
                            contextDB.BookMaster.Add(book);
                            contextDB.SaveChanges();

                            if (pax != null)
                            {
                                pax.PaxId = 0;
                                pax.BookingId = book.BookingId;
                                pax.Total = cloneVisa.Price;
                                pax.BaseFare = cloneVisa.Cost;
                                pax.Tax = 0;
                                pax.ServiceFee = Convert.ToDecimal(cloneVisa.Price) - Convert.ToDecimal(cloneVisa.Cost);
                                pax.GrossServiceFee = pax.ServiceFee;
                                pax.Supplier_Deposit = 0;
                                pax.Visa_InsuranceAmt = 0;
                                pax.DepositAmt = 0;
                                pax.SubAgentFee = 0;
                                pax.AgencyFee = 0;
                                pax.AgentGrossFee = 0;
                                pax.Booking = book;
                                // The reissued copy starts as OPEN and keeps the original ticket
                                // number as its parent reference.
                                pax.VisaParentRefNo = pax.TicketNo;
                                pax.gdrfad_status = En_VisaStatusCode.OPEN.ToString();
                                contextDB.BookPaxDetails.Add(pax);

                            }
                            contextDB.SaveChanges();

                            if (cloneVisa.OperationType == En_VisaAction.Reissue.ToString())
                            {
                                using (var reissueVisaPax = new STPEntities())
                                {
                                    // Unlike the revocation branch, the original passenger is only
                                    // marked REISSUED; its VoidedRefNo is not changed.
                                    reissueVisaPax.ExecuteStoreCommand("Update BookPaxDetails SET gdrfad_status={0} Where PaxID = {1}", new object[] { En_VisaStatusCode.REISSUED.ToString(), cloneVisa.PaxID });
                                    reissueVisaPax.SaveChanges();
                                }
                            }
                            if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                            {
                                // In this branch the STFS call is made without setting the session
                                // department code.
                                Input = CommonBL.CheckIsNullOrEmpty(book.BookingId);
                            }
                        }
                    }
                }
                return Input;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Asks VMS to attach documents to the existing application, identified by the booking's
        /// VMS_FileNO and the passenger's document number. It then turns the per-document results
        /// into one overall outcome. Errors are returned inside the response instead of being
        /// thrown.
        /// </summary>
        public static TalviNex.Visa.UploadDocumentResponse UploadDocumentsOnExistingVisa(int PaxID)
        {
            try
            {
                BookPaxDetails paxDetail = BookingBL.FetchPaxDetailsByPaxId(PaxID);

                if (paxDetail == null)
                {
                    return new TalviNex.Visa.UploadDocumentResponse
                    {
                        Success = false,
                        Message = "Record not found"
                    };
                }

                var response = VisaVMSWS.UploadDocumentsOnVisaApplicationRS(
                    VisaVMSRequestBL.UploadDocumentsOnVisaApplicationRQ(
                        BookingBL.BookMastersByID(paxDetail.BookingId).VMS_FileNO,
                        paxDetail.DocumentNumber,
                        paxDetail.BookingId,
                        PaxID
                    ),
                    PaxID
                );

                if (response?.UploadDocumentsResult == null)
                {
                    return new TalviNex.Visa.UploadDocumentResponse
                    {
                        Success = false,
                        Message = "No response from VMS service"
                    };
                }

                string responseMessage = response.UploadDocumentsResult.Message;
                var documentList = response.UploadDocumentsResult.DocumentList;

                var uploadedDocs = documentList?.Select(d => new TalviNex.Visa.DocumentUploadResult
                {
                    DocId = d.DocId,
                    DocName = d.DocName,
                    FileName = d.FileName,
                    IsUploadSuccess = d.IsUploadSuccess,
                    Status = d.Status
                }).ToList();

                // Overall success requires every document to succeed. An empty list counts as full
                // success with no documents, while a null list gives "All document uploads
                // failed."
                bool isBatchSuccess = uploadedDocs != null && uploadedDocs.All(d => d.IsUploadSuccess);
                bool hasAnySuccess = uploadedDocs != null && uploadedDocs.Any(d => d.IsUploadSuccess);

                string finalStatusMessage = isBatchSuccess
                    ? "All visa documents uploaded successfully."
                    : hasAnySuccess
                        ? "Some visa documents uploaded successfully, some failed."
                        : "All document uploads failed.";

                return new TalviNex.Visa.UploadDocumentResponse
                {
                    Success = isBatchSuccess,
                    Message = finalStatusMessage,
                    Documents = uploadedDocs
                };
            }
            catch (Exception ex)
            {
                return new TalviNex.Visa.UploadDocumentResponse
                {
                    Success = false,
                    Message = "Exception: " + ex.Message
                };
            }
        }
        /// <summary>
        /// Sends a new dispatch status code, together with the passenger's current visa remark, to
        /// VMS for the existing application. All outcomes come back as an UpdateDispatchStatusRS
        /// carrying a message.
        /// </summary>
        public static UpdateDispatchStatusRS UpdateDispatchStatusOnExistingVisa(int PaxID, string DispatchStatusCode)
        {
            try
            {
                BookPaxDetails paxDetail = BookingBL.FetchPaxDetailsByPaxId(PaxID);

                if (paxDetail == null)
                {
                    return new UpdateDispatchStatusRS
                    {
                        UpdateDispatchStatusResult = new UpdateDispatchStatus
                        {
                            Message = "Record not found"
                        }
                    };
                }

                var response = VisaVMSWS.UpdateDispatchStatusResultOnVisaApplicationRS(
                    VisaVMSRequestBL.UpdateDispatchStatusOnVisaApplicationRQ(
                        BookingBL.BookMastersByID(paxDetail.BookingId).VMS_FileNO,
                        paxDetail.DocumentNumber,
                        paxDetail.PaxId,
                        DispatchStatusCode,
                        paxDetail.VisaRemark
                    ),
                    PaxID
                );

                if (response?.UpdateDispatchStatusResult == null)
                {
                    return new UpdateDispatchStatusRS
                    {
                        UpdateDispatchStatusResult = new UpdateDispatchStatus
                        {
                            Message = "No response from VMS service"
                        }
                    };
                }

                string responseMessage = response.UpdateDispatchStatusResult.Message;

                // An empty VMS message is replaced, so callers always receive some text in the VMS
                // response itself.
                if (string.IsNullOrEmpty(responseMessage))
                    responseMessage = "Unknown response from VMS.";

                response.UpdateDispatchStatusResult.Message = responseMessage;

                return response;
            }
            catch (Exception ex)
            {
                return new UpdateDispatchStatusRS
                {
                    UpdateDispatchStatusResult = new UpdateDispatchStatus
                    {
                        Message = "Exception: " + ex.Message
                    }
                };
            }
        }
        /// <summary>
        /// Reads the application status from VMS and stores it on the passenger. It records a
        /// history entry, notifies the back office, emails on a status change and, for other parent
        /// countries, forwards the status to the outstation booking. Returns a text describing the
        /// outcome.
        /// </summary>
        public static string FetchCurrentVisaStatus(int PaxID)
        {
            // With no configured value, the home parent country is taken as "AE". Bookings whose
            // parent country differs from it are forwarded at the end.
            string ParentVisaBookingCountry = string.IsNullOrEmpty(Shared.Value("Zaldarel_ParentVisaBookingCountry")) ? "AE" : Shared.Value("Zaldarel_ParentVisaBookingCountry");
            BookPaxDetails paxDetail = BookingBL.FetchPaxDetailsByPaxId(PaxID);
            // The status is captured before any refresh so it can be compared with the reloaded
            // row to detect a change.
            string prevStatus = paxDetail?.gdrfad_status;
            if (paxDetail == null)
            {
                return "Record not Found";
            }
            var MasterBooking = BookingBL.BookMastersByID(paxDetail.BookingId);
            string VMS_FileNO = MasterBooking.VMS_FileNO;
            var VMSResponse = VisaVMSWS.GetVisaApplicationStatusFromVMS(
                 VisaVMSRequestBL.FetchVisaApplicationStatusRQ(
                     VMS_FileNO,
                     paxDetail.DocumentNumber
                 ),
                 PaxID);

            // Only a message containing "Success", ignoring case, counts as success. Otherwise the
            // VMS message is returned as is, or null if there was no response.
            if (VMSResponse?.GetVisaApplicationStatusResult?.Message?.Contains("Success", StringComparison.OrdinalIgnoreCase) != true)
            {
                return VMSResponse?.GetVisaApplicationStatusResult?.Message;
            }

            var objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.sSessionUserInfo.ToString());
            var statusList = VMSResponse.GetVisaApplicationStatusResult.StatusList;

            if (statusList != null && statusList.Count > 0)
            {

                // Only the first entry of the status list is parsed; any further entries are
                // ignored.
                var visaStatus = ParseLine(statusList[0]);

                if (visaStatus != null)
                {
                    // The history entry names "VMS API" as its source and records the previous
                    // status next to the new one, under the session user's name.
                    InsertVisaHistoryEntry(PaxID, visaStatus.Status, visaStatus.StatusRemark, "", "VMS API", objUser.UserName, "", prevStatus);

                    object[] parameters = new object[]
                    {
                        visaStatus.EnterDate,
                        visaStatus.ExitDate,
                        PaxID,
                        visaStatus.StatusRemark
                    };

                    using (var context = new STPEntities())
                    {
                        // Placeholders are matched by index, not position: {0} entry date, {1}
                        // exit date, {2} PaxID and {3} remark. Changing the array order would
                        // write values into the wrong columns.
                        context.ExecuteStoreCommand("UPDATE BookpaxDetails SET VisaEnteredDate = {0}, VisaExitedDate = {1}, VisaRemark={3} WHERE PaxID = {2}", parameters);
                    }

                    // The passenger is read again so the back-office update and the status
                    // comparison use the row as it is after the writes above.
                    paxDetail = BookingBL.FetchPaxDetailsByPaxId(PaxID);
                    BackOfficeBL.UpdateVisaDetails(VisaServiceBL.GetVisaDetailsUpdateRQ(paxDetail));
                    try
                    {
                        // No email is sent when there was no previous status; any email failure is
                        // ignored so it cannot stop the forwarding or the return.
                        if (!string.IsNullOrEmpty(prevStatus) && prevStatus != paxDetail.gdrfad_status)
                            BookingBL.SendEmailVisaStatusChange(paxDetail.PaxId, prevStatus);
                    }
                    catch (Exception)
                    {

                    }
                    if (!string.IsNullOrEmpty(MasterBooking.ParentVisaBookingCountry) && MasterBooking.ParentVisaBookingCountry != ParentVisaBookingCountry)
                    {
                        PushStatusDetailsOutStation(visaStatus, VMS_FileNO, MasterBooking.ParentVisaBookingCountry, Convert.ToInt32(MasterBooking.OutStationBookingid), MasterBooking.BookingId);
                    }
                    return "Visa Status saved for: " + visaStatus.PassportNo;
                }
            }

            // Reached when the status list is empty or the first entry could not be parsed.
            return "No status data found.";
        }
    }
}
