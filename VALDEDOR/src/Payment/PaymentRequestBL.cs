/*
 * Reads, inserts and updates payment request records and their related search-detail and
 * gateway-redirect rows, opening a new database context for every call. InsertToSearchDetails
 * copies a request's user, contact, amount and dates into a new payment-gateway SearchDetails row
 * and returns that row's id. UpdateToPaymentRequest finds the request whose GUID is held in
 * session, marks it as received now with status "Success", and saves it. FetchGriddata limits a
 * stored-procedure listing to the agent, corporate and branch ids found in session, then pages it
 * and shapes it as grid JSON. Several of the read methods swallow errors and return default values
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using MELTAFEN.Data;
using Microsoft.EntityFrameworkCore;
using TalviNex;
using ZentaVik;
using STPSessionHelper;
using TalviNex.Model;

namespace VALDEDOR.Payment
{
    public class PaymentRequestBL
    {
        /// <summary>
        /// Returns null when no row has this GUID, because FirstOrDefault replaces the placeholder
        /// object. The entity comes from a context that is disposed before returning, so that
        /// context no longer tracks it.
        /// </summary>
        public static PaymentRequest PaymentRequestByGUID(string ServiceID)
        {
            var objrq = new PaymentRequest();
            using (var db = new STPEntities())
            {
                objrq = db.PaymentRequest.Where(x => x.RequestGUID == ServiceID).FirstOrDefault();
            }
            return objrq;
        }

        public static void AddPaymentRequestEntity(PaymentRequest paymentRequest)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.PaymentRequest.Add(paymentRequest);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown, so callers learn that the insert failed.
                Log.Error("Error in AddPaymentRequestEntity", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns 0 if building or saving the row throws, so callers can't tell a failure apart
        /// from a missing id.
        /// </summary>
        public static int InsertToSearchDetails(PaymentRequest paymentRequest)
        {
            int SearchId = 0;
            try
            {
                SearchDetails objSearch = new SearchDetails();

                objSearch.BookingType = En_BookingType.Payment_Gateway.ToString();
                objSearch.UserId = paymentRequest.UserID;
                objSearch.CorporateId = paymentRequest.CorporateID;
                objSearch.PG_PaxEmailAddress = paymentRequest.Email;
                objSearch.PG_PaxContactNo = paymentRequest.Phone;
                objSearch.Amount = paymentRequest.PaymentAmount;
                // The request date becomes SearchDate and the expiry date becomes TravelDate, so
                // searches over travel dates match on expiry.
                objSearch.SearchDate = paymentRequest.PaymentRequestDate;
                objSearch.TravelDate = paymentRequest.PaymentExpiryDate;

                using (STPEntities db = new STPEntities())
                {
                    db.SearchDetails.Add(objSearch);
                    db.SaveChanges();
                    // Read after SaveChanges so that the id assigned by the save is the one
                    // returned.
                    SearchId = objSearch.SearchId;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in InsertToSearchDetails", ex);
                return SearchId;
            }
            return SearchId;
        }

        /// <summary>
        /// Returns false on every call.
        /// </summary>
        public static bool IsDupliCateProcess()
        {
            bool IsDupliCate = false;
            return IsDupliCate;
        }

        public static PaymentRequest UpdateToPaymentRequest()
        {
            PaymentRequest paymentRequest = new PaymentRequest();
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // Needs the PaymentRequest JSON to be in session first. The entity is loaded
                    // in another context, and Update starts tracking it here as Modified, so
                    // SaveChanges writes every column and not just the two changed below.
                    paymentRequest = PaymentRequestByGUID(SessionHelper.GetObjectFromJson<PaymentRequestModel>(En_Session.PaymentRequest.ToString()).RequestGUID);
                    paymentRequest.PaymentRecivedate = DateTime.Now;
                    paymentRequest.PaymentStatus = "Success";
                    db.PaymentRequest.Update(paymentRequest);
                    db.SaveChanges();
                    return paymentRequest;
                }
            }
            catch (Exception ex)
            {
                // Returns whatever paymentRequest holds at the failure point. If the save failed
                // after loading, that is the entity with the unsaved date and status already
                // applied.
                Log.Error("Error in UpdateToPaymentRequest", ex);
                return paymentRequest;
            }
        }

        public static JsonResult FetchGriddata(GridSettings grid, DateTime? FromDate = null, DateTime? ToDate = null, string PaymentStatus = "")
        {
            using (var db = new STPEntities())
            {
                int AgentId = 0;
                int CorporateId = 0;
                int BranchId = 0;
                // The dropdown placeholder "Select Status" is sent to the procedure as an empty
                // string.
                PaymentStatus = PaymentStatus == "Select Status" ? "" : PaymentStatus;
                // Each session id left unset stays 0. A stored value that is not numeric makes
                // Convert.ToInt32 throw, and nothing here catches that.
                if (HttpContextHelper.Current.Session.GetString(En_Session.AgentId.ToString()) != null)
                {
                    AgentId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgentId.ToString()));
                }
                if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateID.ToString()) != null)
                {
                    CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateID.ToString()));
                }
                if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateBranchId.ToString()) != null)
                {
                    BranchId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateBranchId.ToString()));
                }
                int totalRecords;
                // .Result blocks until the async procedure finishes. GridCommonSettings then
                // applies the grid's paging and sorting and reports the unpaged count through
                // totalRecords.
                var PaymentList = db.Procedures.sp_PaymetRequestGridAsync(AgentId, CorporateId, BranchId, FromDate, ToDate, PaymentStatus, null).Result.AsQueryable().GridCommonSettings(grid, out totalRecords);
                // The page total is rounded up. For example, 45 records with PageSize 20 gives
                // 45/20 = 2.25, which becomes 3 pages.
                var jsonData = new
                {
                    total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = PaymentList.Select(Paymentrequest => new
                    {
                        Paymentrequest.PaymentRequestID,
                        Paymentrequest.Username,
                        Paymentrequest.CompanyName,
                        Paymentrequest.PGReceiptNo,
                        Paymentrequest.PaxName,
                        Paymentrequest.Email,
                        Paymentrequest.Phone,
                        Paymentrequest.PaymentRequestDate,
                        Paymentrequest.PaymentRequestDateOnly,
                        Paymentrequest.PaymentExpiryDate,
                        Paymentrequest.PaymentRecivedate,
                        Paymentrequest.PaymentRecivedateOnly,
                        Paymentrequest.PaymentStatus,
                        Paymentrequest.Description,
                        Paymentrequest.DocumentNos,
                        Paymentrequest.PaymentAmount,
                        Paymentrequest.RequestGUID,
                        Paymentrequest.SearchID,
                        Paymentrequest.StaxSeriesNumber,
                        Paymentrequest.PG_ReferenceID,
                    }).ToArray()
                };
                return new JsonResult(jsonData);
            }
        }

        /// <summary>
        /// Gives null when no row has this id.
        /// </summary>
        public static PaymentRequest PaymentRequestByPaymetRequestid(int PaymetRequestid)
        {
            var objrq = new PaymentRequest();
            using (var db = new STPEntities())
            {
                objrq = db.PaymentRequest.Where(x => x.PaymentRequestID == PaymetRequestid).FirstOrDefault();
            }
            return objrq;
        }


        /// <summary>
        /// Returns 0 when no row matches, because reading SearchID from null throws and the empty
        /// catch swallows it. It also returns 0 on any other error, and a null SearchID converts to
        /// 0 as well.
        /// </summary>
        public static int GetSearchIdByPaymetRequestid(int PaymetRequestid)
        {

            var SearchId = 0;
            try
            {
                using (var db = new STPEntities())
                {
                    var objrq = db.PaymentRequest.Where(x => x.PaymentRequestID == PaymetRequestid).FirstOrDefault();
                    SearchId = Convert.ToInt32(objrq.SearchID);
                }
            }
            catch
            {
            }
            return SearchId;
        }

        /// <summary>
        /// Returns an empty list both when nothing matches and when the query throws.
        /// </summary>
        public static List<PG_RedirectRecord> FetchPG_RedirectRecordBySearchid(int searchid)
        {
            List<PG_RedirectRecord> list = new List<PG_RedirectRecord>();
            try
            {
                using (var db = new STPEntities())
                {
                    list = db.PG_RedirectRecord.Where(c => c.SearchId == searchid).ToList();
                }
            }
            catch
            {
            }
            return list;
        }
    }
}
