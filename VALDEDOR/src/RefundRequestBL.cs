/*
 * Stores and reads refund requests keyed by passenger booking id (BookPaxId), and each method uses
 * its own short-lived STPEntities context. Reads return either raw RefundRequest entities or
 * RefundRequestVM rows that hold blank strings in place of null text and a formatted creation
 * time. SaveRefundRequest inserts or updates from a view model depending on RefundRequestId and
 * stamps the audit user, time and client IP. InsertRefundRequestViaAPI adds a ready entity and
 * reports success as a bool. Failures are handled per method: swallowed as null or false, wrapped
 * and rethrown, or left to propagate.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public class RefundRequestBL
    {
        public static List<MELTAFEN.Models.RefundRequest> RefundRequestHistoryByPaxid(int paxid)
        {
            List<MELTAFEN.Models.RefundRequest> objlist = null;
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    objlist = DB.RefundRequest.Where(x => x.BookPaxId == paxid).ToList();
                }
            }
            catch (Exception ex)
            {
                // Any failure returns null instead of throwing, so callers must tell null (error)
                // apart from an empty list (no requests).
                return null;
            }
            return objlist;
        }
        public static MELTAFEN.Models.RefundRequest FetchRefundRequestByPaxId(int PaxId)
        {
            using (STPEntities ent = new STPEntities())
            {
                // The request with the highest RefundRequestId counts as the latest; the result is
                // null when the passenger has none.
                MELTAFEN.Models.RefundRequest objRef = ent.RefundRequest.Where(c => c.BookPaxId == PaxId).OrderByDescending(c => c.RefundRequestId).FirstOrDefault();
                return objRef;
            }
        }
        //get the refund request list of a passenger using the BookPaxId 
        //getLastRows when true returns the last row only
        public static List<RefundRequestVM> GetRefundRequestList(int BookPaxId, bool getLastRows = false)
        {
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    var refundRequestQuery = DB.RefundRequest
                                            .Where(r => r.BookPaxId == BookPaxId)
                                            .OrderByDescending(r => r.CreatedOn);
                    // With getLastRows, Take(1) keeps only the newest request by CreatedOn;
                    // otherwise every request comes back newest first.
                    var filteredRefundRequestQuery = !getLastRows ? refundRequestQuery : refundRequestQuery.Take(1);

                    // Null or empty text becomes "", and CreatedOn is shown as day/month/year with
                    // a 12-hour time and an AM/PM marker.
                    return filteredRefundRequestQuery.Select(r => new RefundRequestVM
                    {
                        RefundRequestId = r.RefundRequestId,
                        BookingId = r.BookingId,
                        BookPaxId = r.BookPaxId,
                        Action = string.IsNullOrEmpty(r.Action) ? "" : r.Action,
                        PaymentMethod = string.IsNullOrEmpty(r.PaymentMethod) ? "" : r.PaymentMethod,
                        Remarks = (string.IsNullOrEmpty(r.Remarks) ? "" : r.Remarks),
                        AttachmentURL = (string.IsNullOrEmpty(r.AttachmentURL) ? "" : r.AttachmentURL),
                        CreatedBy = (string.IsNullOrEmpty(r.CreatedBy) ? "" : r.CreatedBy),
                        CreatedOnDateTime = (Convert.ToDateTime(r.CreatedOn).ToString("dd/MM/yyyy hh:mm tt"))
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                // The original exception stays as InnerException, and its message is also copied
                // into the new one.
                throw new ApplicationException("Error fetching refund requests: " + ex.Message, ex);
            }
        }
        //It saves the refund request
        public static void SaveRefundRequest(RefundRequestVM refundRequestVM)
        {
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    MELTAFEN.Models.RefundRequest refRequest;
                    // An id of zero or less means a new request; a positive id must already exist
                    // and is then updated in place.
                    if (refundRequestVM.RefundRequestId <= 0)
                    {
                        // CreatedBy comes from the current user's identity name and
                        // CreatedIPAddress from the client address; CreatedOn uses server local
                        // time.
                        refRequest = new MELTAFEN.Models.RefundRequest
                        {
                            BookingId = refundRequestVM.BookingId,
                            BookPaxId = refundRequestVM.BookPaxId,
                            Action = refundRequestVM.Action,
                            PaymentMethod = refundRequestVM.PaymentMethod,
                            Remarks = refundRequestVM.Remarks,
                            AttachmentURL = refundRequestVM.AttachmentURL,
                            CreatedBy = HttpContextHelper.Current.User.Identity.Name,
                            CreatedOn = DateTime.Now,
                            CreatedIPAddress =  Utility.GetClientIPAddress()
                        };
                        DB.RefundRequest.Add(refRequest);
                    }
                    else
                    {
                        refRequest = DB.RefundRequest.FirstOrDefault(c => c.RefundRequestId == refundRequestVM.RefundRequestId);
                        if(refRequest == null)
                        {
                            // The catch below rewraps this throw, so callers see an "Error saving
                            // RefundRequest" message with this one inside it.
                            throw new Exception("RefundRequest record not found for update.");
                        }

                       
                            // Each editable field is overwritten from the view model, nulls
                            // included; the Created audit fields stay as they were and the
                            // Modified ones are set.
                            refRequest.BookingId = refundRequestVM.BookingId;
                            refRequest.BookPaxId = refundRequestVM.BookPaxId;
                            refRequest.Action = refundRequestVM.Action;
                            refRequest.PaymentMethod = refundRequestVM.PaymentMethod;
                            refRequest.Remarks = refundRequestVM.Remarks;
                            refRequest.AttachmentURL = refundRequestVM.AttachmentURL;
                            refRequest.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                            refRequest.ModifiedOn = DateTime.Now;
                            refRequest.ModifiedIPAddress =  Utility.GetClientIPAddress();
                    }

                    // One SaveChanges covers both branches: it inserts the newly added entity or
                    // updates the loaded one.
                    DB.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error saving RefundRequest: " + ex.Message, ex);
            }
        }
        public static bool InsertRefundRequestViaAPI(MELTAFEN.Models.RefundRequest refundRequest)
        {
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    // CreatedOn is replaced with the server's current time whatever the caller
                    // set.
                    refundRequest.CreatedOn = DateTime.Now;
                    DB.RefundRequest.Add(refundRequest);
                    DB.SaveChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure, including a failed save, comes back only as false, with no
                // exception details.
                return false;
            }
        }

    }
}
