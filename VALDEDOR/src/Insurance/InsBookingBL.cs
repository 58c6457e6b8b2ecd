/*
 * Issues travel insurance policies and records them as bookings. It works from the search request,
 * the chosen quote and the passenger details that earlier checkout steps placed in the HTTP
 * session. IssuePolicy picks one supplier, either from the search request's Supplier or from the
 * first config switch set to "1". It calls that supplier's issuing service and then InsertBooking,
 * which writes a BookMaster row and traveller rows in one transaction. InsertBooking writes
 * NewBookingId, TRNo and NewSuperPNRNo back into the session search request, and IssuePolicy reads
 * NewBookingId from there afterwards.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalviNex.Insurance;
using PassengerDetails = TalviNex.Insurance.PassengerDetails;
using PassengerDetailsRequest = TalviNex.Insurance.PassengerDetailsRequest;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using MELTAFEN.Data;
using ObbeMex.Insurance;
using ZentaVik;
using System.Reflection;
using ObbeMex;
using System.Data;
using Microsoft.Data.SqlClient;
using ObbeMex.Insurance.TuneProtect;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Microsoft.EntityFrameworkCore;
using TalviNex.TripBasket;
using VALDEDOR.Users;
using TalviNex.ItineraryCart;
using TalviNex.TripPlanner;
using TalviNex.SabreWebservices;
using VALDEDOR.Quotation;
using VALDEDOR.ApproveOrder;
using TalviNex.Visa;
using System.Data.Common;
using VALDEDOR.Supplier;
using VALDEDOR.BackOffice;


namespace VALDEDOR.Insurance
{
    /// <summary>
    /// Holds no fields of its own. Most methods take their input from the HTTP session of the
    /// current request. They only work where earlier steps of the booking flow have stored the
    /// search request, passenger details and selected quote under the En_Session keys read here.
    /// </summary>
    public static class InsBookingBL
    {
        #region Supporting methods

        /// <summary>
        /// This method is used to Get Policy PDF
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public static MemoryStream GetPDFStream(int policyId)
        {
            // Any exception from the web service call is logged together with the policy id and
            // turned into a null result. Callers must therefore treat null as "no document" rather
            // than wait for an exception.
            try
            {
                // The stream comes straight from InsuranceWS. This method neither rewinds nor
                // copies it.
                return InsuranceWS.Get_PDFStreamData_ByPolicyId(policyId);
            }
            catch (Exception ex)
            {
                Log.Error("Error in GetPDFStream policyId " + policyId, ex);
                return null;
            }
        }

        /// <summary>
        /// This method is used to Issue Policy.
        /// </summary>
        /// <returns></returns>
        public static string IssuePolicy()
        {
            // The outer try turns every exception that escapes, including the ones rethrown below
            // for non-WLK users, into the text from ErrorHandling.CustomErrorMessage. Callers
            // therefore tell success from failure only by comparing the returned string with
            // "Success". Exceptions handled inside the inner blocks never reach this point.
            try
            {
                // Holds the text returned by the supplier call. An empty value is taken as success
                // further down, and any other value is treated as an error message. If no supplier
                // flag ends up set, or ticketing is blocked, no supplier is called and this stays
                // empty. In that case the booking is still saved on the success path.
                string strResult = "";

                // All three objects are read from the session before any supplier work. The
                // passenger request and search request are passed on unchanged to whichever
                // supplier service runs.
                PassengerDetailsRequest objPassengerDetailsRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());
                Ins_Search_RQ objIns_Search_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                List<Ins_Product_Quotation> objInsurance = STPSessionHelper.SessionHelper.GetObjectFromJson<List<Ins_Product_Quotation>>(En_Session.Ins_Product_Quotations.ToString());

                try
                {
                    // Both selection chains below are else-if chains, so at most one of these
                    // flags becomes true. The issuing block relies on that to run a single
                    // supplier.
                    bool isAxaPolicy = false, isAIGPolicy = false, isISAPolicy = false, isTuneProtect = false
                        , isWISPolicy = false, IsGIGPolicy = false, isOrientalPolicy = false, isQICPolicy = false;

                    // The Supplier named on the search request takes precedence. The config
                    // switches are consulted only when the request is missing or its Supplier is
                    // empty.
                    if (objIns_Search_RQ != null && !string.IsNullOrEmpty(objIns_Search_RQ.Supplier))
                    {
                        // Each test is an exact, case-sensitive comparison with the enum member's
                        // name. A Supplier value that matches none of the names leaves every flag
                        // false, so no supplier is called. The config switches are not consulted
                        // in that case, because the else branch is skipped whenever Supplier is
                        // non-empty.
                        if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.AXA.ToString())
                        {
                            isAxaPolicy = true;
                        }
                        else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.AIG.ToString())
                        {
                            isAIGPolicy = true;
                        }
                        else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.ISA.ToString())
                        {
                            isISAPolicy = true;
                        }
                        else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.TuneProtect.ToString())
                        {
                            isTuneProtect = true;
                        }
                        else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.WIS.ToString())
                        {
                            isWISPolicy = true;
                        }
                        else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.GIG.ToString())
                        {
                            IsGIGPolicy = true;
                        }
                        else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.Oriental.ToString())
                        {
                            isOrientalPolicy = true;
                        }
                        else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.QIC.ToString())
                        {
                            isQICPolicy = true;
                        }
                    }
                    else
                    {
                        // Config switches are tried in a fixed order and the first one equal to
                        // "1" wins. Example: with AXA_IsActive "0", AIG_IsActive "1" and
                        // ISA_IsActive "1", only isAIGPolicy is set. Any value other than exactly
                        // "1", including an empty one, counts as off.
                        if (Convert.ToString(Shared.Value("AXA_IsActive")) == "1")
                        {
                            isAxaPolicy = true;
                        }
                        else if (Convert.ToString(Shared.Value("AIG_IsActive")) == "1")
                        {
                            isAIGPolicy = true;
                        }
                        else if (Convert.ToString(Shared.Value("ISA_IsActive")) == "1")
                        {
                            isISAPolicy = true;
                        }
                        else if (Convert.ToString(Shared.Value("TuneProtect_IsActive")) == "1")
                        {
                            isTuneProtect = true;
                        }
                        else if (Convert.ToString(Shared.Value("WIS_IsActive")) == "1")
                        {
                            isWISPolicy = true;
                        }
                        else if (Convert.ToString(Shared.Value("GIG_IsActive")) == "1")
                        {
                            IsGIGPolicy = true;
                        }
                        else if (Convert.ToString(Shared.Value("Oriental_IsActive")) == "1")
                        {
                            isOrientalPolicy = true;
                        }
                        else if (Convert.ToString(Shared.Value("QIC_IsActive")) == "1")
                        {
                            isQICPolicy = true;
                        }
                    }

                    // Only the exact value "1" blocks issuing; any other value, including a
                    // missing setting, lets the selected supplier run. When issuing is blocked,
                    // strResult stays empty and the flow continues exactly as if the supplier had
                    // succeeded, so a booking row is still written.
                    if (Shared.Value("BlockTicketing_AllSupplier") != "1")
                    {
                        // The first four flags form an else-if chain, while the later ones are
                        // separate if blocks. Because the flags are mutually exclusive, at most
                        // one supplier call runs. That call's return value becomes strResult.
                        if (isAxaPolicy)
                        {
                            strResult = InsuranceWS.IssuePolicy(objPassengerDetailsRequest, objIns_Search_RQ);
                        }
                        else if (isAIGPolicy)
                        {
                            strResult = InsuranceWS.IssueAIGPolicy(objPassengerDetailsRequest, objIns_Search_RQ);
                        }
                        else if (isISAPolicy)
                        {
                            strResult = InsuranceWS.ISA_IssuePolicy(objPassengerDetailsRequest, objIns_Search_RQ);
                        }
                        else if (isTuneProtect)
                        {
                            strResult = Ins_TuneProtect.TuneProtectIssuePolicy_ConfirmPurchaseWS(objPassengerDetailsRequest, objIns_Search_RQ);
                        }
                        if (isWISPolicy)
                        {
                            // The WIS call receives only the search request. The passenger details
                            // it may need must already be on that request.
                            strResult = ObbeMex.Insurance.WIS.Ins_WIS.IssueWIS_Policy(objIns_Search_RQ);
                        }
                        if (IsGIGPolicy)
                        {
                            #region GIG_Policy
                            // GetQuotes runs first and Quote_Id is tested only afterwards. When
                            // Quote_Id is empty, PutQuotes and GetPolicy are skipped and strResult
                            // stays empty, which the code below treats like a successful issue.
                            ObbeMex.Insurance.GIG.GIG_Quotes.GetQuotes(objIns_Search_RQ);
                            if (!string.IsNullOrEmpty(objIns_Search_RQ.Quote_Id))
                            {
                                ObbeMex.Insurance.GIG.GIG_Quotes.PutQuotes(objIns_Search_RQ);
                                // PutQuotes runs on the same search request before GetPolicy, and
                                // only GetPolicy's return value is kept as strResult.
                                strResult = ObbeMex.Insurance.GIG.GIG_Policy.GetPolicy(objPassengerDetailsRequest, objIns_Search_RQ);
                            }
                            #endregion
                        }
                        if (isOrientalPolicy)
                        {
                            #region Oriental Policy
                            // The steps run in a strict order: save the main passenger, save the
                            // additional insured, upload documents, approve the policy, then read
                            // the summary. Each step runs only if the previous one returned a
                            // non-empty string. A step that returns empty ends the chain without
                            // setting strResult, so the booking is then saved as if issuing had
                            // succeeded.
                            string strPassengerSession = ObbeMex.Insurance.Oriental.Oriental_CreateTravelQuotation.SavePassengerInfo(objPassengerDetailsRequest, objIns_Search_RQ);
                            if (!string.IsNullOrEmpty(strPassengerSession))
                            {
                                string strAdditionalInsured = ObbeMex.Insurance.Oriental.Oriental_CreateTravelQuotation.SaveAdditionalInsuredInfo(objPassengerDetailsRequest, objIns_Search_RQ);
                                if (!string.IsNullOrEmpty(strAdditionalInsured))
                                {
                                    string strDocumentUpload_Result = ObbeMex.Insurance.Oriental.Oriental_CreateTravelQuotation.UploadPassengerDocuments(objPassengerDetailsRequest, objIns_Search_RQ);//Upload
                                    if (!string.IsNullOrEmpty(strDocumentUpload_Result))
                                    {
                                        string strApproveResult = ObbeMex.Insurance.Oriental.ApproveTravelPolicy.ApprovePolicy(objPassengerDetailsRequest, objIns_Search_RQ);
                                        if (!string.IsNullOrEmpty(strApproveResult))
                                        {
                                            // The summary call's return value becomes strResult.
                                            // It is judged by the same empty-or-not test used for
                                            // the other suppliers.
                                            strResult = ObbeMex.Insurance.Oriental.Oriental_CreateTravelQuotation.TravelPolicySummary(objIns_Search_RQ);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        if (isQICPolicy)
                        {
                            #region QIC Policy
                            // Netpremium is called on the same search request immediately before
                            // IssueQICPolicy, so any values it sets on the request are in place
                            // when the policy is issued.
                            ObbeMex.Insurance.QIC.QIC_GetQuote.Netpremium(objIns_Search_RQ);
                            strResult = ObbeMex.Insurance.QIC.QIC_GetQuote.IssueQICPolicy(objPassengerDetailsRequest, objIns_Search_RQ);
                            #endregion
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Supplier exceptions are logged here. They are rethrown, as a new exception
                    // carrying only the message, when the session holds a user group string that
                    // differs from the WLK name, and the outer catch turns that into the returned
                    // error text. With no user group in the session, or a WLK group, the exception
                    // is swallowed. Processing then falls through to the empty-or-not test with
                    // whatever strResult held.
                    Log.Error("Error in IssuePolicy", ex);
                    // ISession.GetString returns null when the key is absent. This first test
                    // therefore separates sessions without any user group from those with one
                    // before the stored string is compared.
                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                    {
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()).ToString() != En_PortalAccess_UserGroupType.WLK.ToString())
                        {
                            throw new Exception(ex.Message);
                        }
                    }
                }

                // Success path: save the booking, send the notification, and, for a corporate that
                // uses the approval process, push the order to the trip planner.
                if (strResult == "")
                {
                    try
                    {
                        // InsertBooking handles most of its own exceptions and returns true, so
                        // this catch mainly guards the notification and trip-planner steps. A
                        // failure in any of them is logged and "Success" is still returned.
                        InsertBooking();
                        WhatsappBL.WhatsappNotify(En_STP_Module.Ins.ToString());

                        //This changes for push order to tripplanner ,when online booking is happened.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            // Stays 0 unless a trip-planner cart with a positive OrderNo is found
                            // below. A value of 0 skips the trip-planner update.
                            long orderNo = 0;
                            UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                            // The booking is looked up by the NewBookingId the save wrote back to
                            // the session search request.
                            var obj_BookMaster = BookingBL.Fetch_By_BookingId(SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString()).NewBookingId);
                            // The logged-in user is only checked for presence here; its fields are
                            // not used in this block.
                            vw_Users objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());

                            // The user group, the user and the saved booking must all be present.
                            // When any is missing, the trip-planner step is skipped without error,
                            // and that includes the case where InsertBooking failed and
                            // NewBookingId never reached the session.
                            if (objUserGroup != null && objUser != null && obj_BookMaster != null)
                            {
                                // CorporateId is nullable. A null or non-positive id fails this
                                // test, so bookings without a corporate never reach the approval
                                // check.
                                if (obj_BookMaster.CorporateId > 0)
                                {
                                    var objCorporate = CorporateBL.FetchById(obj_BookMaster.CorporateId.GetValueOrDefault());
                                    if (objCorporate != null)
                                    {
                                        // A null IsApprovalProcess counts as false through
                                        // GetValueOrDefault, so only corporates explicitly set to
                                        // use approval continue.
                                        if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                        {
                                            //using session object to get the ordernumber.
                                            TRRequestCart objTRRequestCart = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripPalnner_CartDetails.ToString());
                                            if (objTRRequestCart != null)
                                            {
                                                // The cart's OrderNo is converted to long. A missing
                                                // cart leaves orderNo at 0 and the update is
                                                // skipped.
                                                orderNo = Convert.ToInt64(objTRRequestCart.OrderNo);
                                            }
                                            if (orderNo > 0)
                                            {
                                                //call function to set the booking id and order in TR_Request Item table
                                                try
                                                {

                                                    // Both calls share their own try, so a failure is
                                                    // logged under its own message and does not reach
                                                    // the outer catch. UpdateTicketNo_ForTripPlanner
                                                    // runs first, then GetTripPlanner with the same
                                                    // order number and true as its second argument.
                                                    CommonBL.UpdateTicketNo_ForTripPlanner(orderNo, En_BookingType.Ins.ToString());
                                                    OrderApproveBL.GetTripPlanner(orderNo,true);
                                                }
                                                catch(Exception ex)
                                                {
                                                    Log.Error("Error in IssuePolicy OrderApproveBL.GetTripPlanner", ex);

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs any failure of the save, the notification or the trip-planner work.
                        // The method still returns "Success" afterwards.
                        Log.Error("Error in IssuePolicy", ex);
                    }
                }
                else
                {
                    // Error path: for a session user group other than WLK, the supplier's text is
                    // thrown, the outer catch turns it into the error result, and no booking is
                    // saved here. With no user group, or a WLK group, execution continues and the
                    // booking is saved even though the supplier returned error text.
                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                    {
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()).ToString() != En_PortalAccess_UserGroupType.WLK.ToString())
                        {
                            throw new Exception(strResult);
                        }
                    }

                    // Same save-and-notify pair as the success path, but without the trip-planner
                    // step. Failures are only logged.
                    try
                    {
                        InsertBooking();
                        WhatsappBL.WhatsappNotify(En_STP_Module.Ins.ToString());
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error in IssuePolicy", ex);
                    }
                }

                // Reached whenever no exception escaped above, including the WLK case where the
                // supplier returned error text.
                return "Success";
            }
            catch (Exception ex)
            {
                // Uses the inner exception's message when one exists and otherwise the exception's
                // own. Only this text is written as the error message, while the full exception is
                // passed alongside it.
                string strError = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Ins, En_ErrorType.Technical, strError, true, ex);
                // The caller receives this text, built for the DATABASE exception type and the
                // current method, instead of "Success".
                return ErrorHandling.CustomErrorMessage(En_ExceptionType.DATABASE, MethodBase.GetCurrentMethod(), ex, "");
            }
        }

        /// <summary>
        /// This method is used to check duplicate
        /// </summary>
        /// <returns></returns>
        public static bool Is_Duplicate_Process()
        {
            // Answers whether the selected product's policy number is already stored on a booking.
            // Every exception is logged and reported as false, meaning "not a duplicate". That
            // includes a missing search request or selected product in the session.
            try
            {
                Ins_Search_RQ objIns_Search_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());

                // An empty or missing policy number returns false without touching the database,
                // so products that have no policy number yet are never flagged as duplicates.
                if (!string.IsNullOrEmpty(objIns_Search_RQ.SelectedProduct.PolicyNumber))
                {
                    using (STPEntities context = new STPEntities())
                    {
                        // Any matching row is enough: Count is taken over all matches and compared
                        // with zero. The context is disposed by the using block before the method
                        // returns.
                        if (context.BookMaster.Where(w => w.Ins_PolicyNumber == objIns_Search_RQ.SelectedProduct.PolicyNumber).Count() > 0)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Error("Error in Is_Duplicate_Process", ex);
                return false;
            }
        }

        /// <summary>
        /// This method is use to insert booking
        /// </summary>
        /// <returns></returns>
        public static bool InsertBooking()
        {
            #region MyRegion
            // These session reads and the supplier flags are computed before the try below. An
            // exception raised here therefore reaches the caller instead of the logging catch at
            // the end of the method. objIns_Product_Quotation supplies the provider name,
            // duration, group name and quotation detail id used throughout.
            Ins_Search_RQ objIns_Search_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            Ins_Product_Quotation objIns_Product_Quotation = STPSessionHelper.SessionHelper.GetObjectFromJson<Ins_Product_Quotation>(En_Session.InsProduct.ToString());
            List<Ins_Product_Quotation> objInsurance = STPSessionHelper.SessionHelper.GetObjectFromJson<List<Ins_Product_Quotation>>(En_Session.Ins_Product_Quotations.ToString());
            // Only four supplier flags matter for saving. isTuneProtect selects the upsell product
            // label and the trip-planner summary name. isWISPolicy selects the WIS region as area
            // of cover. isAIGPolicy, isWISPolicy and isGIGPolicy choose how the expiry date is
            // parsed.
            bool isAIGPolicy = false, isTuneProtect = false
                    , isWISPolicy = false, isGIGPolicy = false;

            // Same precedence as in IssuePolicy, but with fewer names. A Supplier set to AXA, for
            // example, matches none of these tests and leaves all four flags false, so the default
            // branches apply when saving.
            if (objIns_Search_RQ != null && !string.IsNullOrEmpty(objIns_Search_RQ.Supplier))
            {
                if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.AIG.ToString())
                {
                    isAIGPolicy = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.TuneProtect.ToString())
                {
                    isTuneProtect = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.WIS.ToString())
                {
                    isWISPolicy = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.GIG.ToString())
                {
                    isGIGPolicy = true;
                }
            }
            else
            {
                // The config fallback skips AXA_IsActive and ISA_IsActive. Example: with both
                // AXA_IsActive and AIG_IsActive set to "1", IssuePolicy sets isAxaPolicy while
                // this chain sets isAIGPolicy.
                if (Convert.ToString(Shared.Value("AIG_IsActive")) == "1")
                {
                    isAIGPolicy = true;
                }
                else if (Convert.ToString(Shared.Value("TuneProtect_IsActive")) == "1")
                {
                    isTuneProtect = true;
                }
                else if (Convert.ToString(Shared.Value("WIS_IsActive")) == "1")
                {
                    isWISPolicy = true;
                }
                else if (Convert.ToString(Shared.Value("GIG_IsActive")) == "1")
                {
                    isGIGPolicy = true;
                }
            }
            #endregion
            // Everything from here to the final catch is logged rather than thrown. The catch
            // returns true, so callers see the same result whether or not a booking row was
            // stored.
            try
            {
                #region MyRegion
                // Values changed on this object below are used within this method only: booking
                // currency, cash and card amounts, and invoice amount. The object is not written
                // back to the session here.
                PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());
                // One context and one transaction cover the BookMaster row, the traveller rows and
                // the invoice adjustment. The transaction is committed only after the second
                // SaveChanges, so a failure before that leaves none of these rows stored.
                using (STPEntities context = new STPEntities())
                {
                    #region MyRegion
                    using (var transaction = context.Database.BeginTransaction())
                    {
                        // Running sum of the Total written on the BookPaxDetails rows. It is later
                        // reduced by the paid amounts and compared with the invoice amount.
                        decimal dclInvoiceAmount = 0;
                        BookMaster objBookMaster = new BookMaster();

                        bool isLiveUrlBooking = false;
                        isLiveUrlBooking = CommonBL.Is_LiveBooking();

                        #region MyRegion
                        objBookMaster.IsLiveUrlBooking = isLiveUrlBooking;
                        objBookMaster.BookingType = En_BookingType.Ins.ToString();
                        objBookMaster.EmailAddress = objPassengerDetailsRequest.Email;
                        // PaymentType is stored as the enum name. Later checks trim this string
                        // and compare it with the name of En_PaymentType.LPO1.
                        objBookMaster.PaymentType = objPassengerDetailsRequest.PaymentType.ToString();
                        objBookMaster.IsNoCreditLimitCheck = objIns_Search_RQ.IsNoCreditLimitCheck;
                        // Amounts come straight from the selected product, with TotalAmount taken
                        // from NetPrice and NetAmount from OrignalPrice. Paid and Remaining below
                        // are based on NetAmount, not TotalAmount, so any fees included in
                        // NetPrice are not part of the remaining balance.
                        objBookMaster.TotalAmount = objIns_Search_RQ.SelectedProduct.NetPrice;

                        objBookMaster.ServiceFee = objIns_Search_RQ.SelectedProduct.ServiceFee;
                        objBookMaster.PG_ServiceFee = objIns_Search_RQ.SelectedProduct.PG_ServiceFee;

                        objBookMaster.NetAmount = objIns_Search_RQ.SelectedProduct.OrignalPrice;
                        objBookMaster.SubAgentFee = objIns_Search_RQ.SelectedProduct.SubAgentFee;
                        objBookMaster.GrossServiceFee = objIns_Search_RQ.SelectedProduct.GrossServiceFee;
                        objBookMaster.MarkupFee = objIns_Search_RQ.SelectedProduct.MarkupFee;
                        objBookMaster.AutoDiscount = objIns_Search_RQ.SelectedProduct.AutoDiscount;
                        objBookMaster.ManualDiscount = objIns_Search_RQ.SelectedProduct.ManualDiscount;

                        //Code for agency fee Aggregator
                        objBookMaster.AgencyFee = objIns_Search_RQ.SelectedProduct.AgencyFee;
                        // The commission amount is copied as is. The main traveller rows below
                        // receive the same undivided amount again.
                        objBookMaster.Ins_CommissionAmt = objIns_Search_RQ.SelectedProduct.CommissionAMT;

                        #region MyRegion
                        //This code is add for the Debit Visa APP "IntegrationofVisaInsuranceCommissionContract"
                        if (objIns_Search_RQ.BookingType == En_BookingType.Visa.ToString())
                        {
                            List<Visa_InsuranceBooking> lstVisa_InsuranceBooking = SessionHelper.GetObjectFromJson<List<Visa_InsuranceBooking>>(En_Session.Visa_SelectedVisaDetails.ToString());
                            // Master insurance search criteria feeding from Visa search critera
                            if (lstVisa_InsuranceBooking != null && lstVisa_InsuranceBooking.Any())
                            {
                                // Only the first element's BookingId is used, even when several
                                // visa bookings are in the session list. A booking that cannot be
                                // found is skipped without error.
                                BookMaster objDebit = BookingBL.Fetch_By_BookingId(lstVisa_InsuranceBooking[0].BookingId);
                                if (objDebit != null)
                                {
                                    // This flag is saved through a separate context and its own
                                    // SaveChanges. It is therefore stored at once, and it stays
                                    // stored even if the main transaction of this method later
                                    // fails.
                                    objDebit.Is_VisaInsurance_Book = true;
                                    // Master PNR choices further down never overwrite this value
                                    // for visa bookings. The visa bookings also keep its sign when
                                    // the absolute value is taken near the end.
                                    objBookMaster.MasterPNRNo = objDebit.MasterPNRNo;
                                    using (STPEntities ctx = new STPEntities())
                                    {
                                        ctx.BookMaster.Update(objDebit);
                                        ctx.SaveChanges();
                                    }
                                }
                            }
                        }
                        #endregion

                        // to avoid additinal magin at fare and isurance and change QoutationMaster
                        TripBasket objtripbasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
                        // A flight booked together with insurance always gets InvoiceType
                        // "Invoice". Otherwise the search request's InvoiceType is used as is.
                        if (objtripbasket != null && objtripbasket.IsFlightWithIns)
                        {
                            objBookMaster.InvoiceType = "Invoice";
                        }
                        else
                        {
                            objBookMaster.InvoiceType = objIns_Search_RQ.InvoiceType;
                        }

                        // Card payments count as fully paid. Example: NetAmount 250 by CreditCard
                        // gives Paid 250 and Remaining 0, and any other payment type gives Paid 0
                        // and Remaining 250.
                        if (objPassengerDetailsRequest.PaymentType == En_PaymentType.CreditCard)
                        {
                            objBookMaster.Paid = objBookMaster.NetAmount;
                        }
                        else
                        {
                            objBookMaster.Paid = 0;
                        }
                        objBookMaster.Remaining = (objBookMaster.NetAmount - objBookMaster.Paid);
                        objBookMaster.CurrencyCode = OBVATOStaticData.ST_Currency;
                        // SearchId is set only when positive, so a zero or negative id leaves the
                        // column at its default.
                        if (objIns_Search_RQ.SearchId > 0)
                        {
                            objBookMaster.SearchId = objIns_Search_RQ.SearchId; //SearchId
                        }
                        objBookMaster.AdultCount = objIns_Search_RQ.NumberOfAdult; //AdultCount
                        objBookMaster.ChildCount = objIns_Search_RQ.NumberOfChildren; //ChildCount
                        objBookMaster.SeniorCount = objIns_Search_RQ.NumberOfSenior;
                        objBookMaster.InfantCount = objIns_Search_RQ.NumberOfInfants; //InfantCount
                        // PaxCount covers adults, children and seniors but not infants. Example: 2
                        // adults, 1 child, 1 senior and 1 infant give 4. Convert.ToInt16 throws
                        // OverflowException above 32767, which the outer catch logs.
                        objBookMaster.PaxCount = Convert.ToInt16(objIns_Search_RQ.NumberOfAdult + objIns_Search_RQ.NumberOfChildren + objIns_Search_RQ.NumberOfSenior);

                        // The certificate number defaults to the product's CertificateNo. It may
                        // be replaced below for multi-traveller TuneProtect bookings.
                        objBookMaster.Ins_CertificateNo = objIns_Search_RQ.SelectedProduct.CertificateNo;
                        // The policy number and id are chosen by supplier. IxdalinTakaful uses
                        // numbers placed on the passenger request, TuneProtect uses its itinerary
                        // id, and every other supplier copies the product's PolicyNumber and
                        // PolicyId.
                        if (objIns_Product_Quotation.Service_Provider.Trim() != En_InsuranceSupplier.IxdalinTakaful.ToString())
                        {
                            objBookMaster.Ins_PolicyNumber = objIns_Search_RQ.SelectedProduct.PolicyNumber;
                            if (objIns_Product_Quotation.Service_Provider == En_InsuranceSupplier.TuneProtect.ToString())
                            {
                                // With more than one traveller, the TuneProtect itinerary id goes
                                // into the certificate number when present, and Ins_PolicyId stays
                                // unset. With one traveller, the itinerary id is parsed as the
                                // policy id instead.
                                if (objPassengerDetailsRequest.PassengerDetails.Count > 1)
                                {
                                    if (!string.IsNullOrEmpty(objIns_Search_RQ.SelectedProduct.TuneProtect_ItineraryID))
                                    {
                                        objBookMaster.Ins_CertificateNo = objIns_Search_RQ.SelectedProduct.TuneProtect_ItineraryID;
                                    }
                                }
                                else
                                {
                                    // int.Parse throws on a null, empty or non-numeric itinerary
                                    // id. That exception goes to the outer catch, which logs it,
                                    // and nothing is saved.
                                    objBookMaster.Ins_PolicyId = int.Parse(objIns_Search_RQ.SelectedProduct.TuneProtect_ItineraryID);
                                }
                            }
                            else
                            {
                                objBookMaster.Ins_PolicyId = objIns_Search_RQ.SelectedProduct.PolicyId;
                            }
                        }
                        else if (objIns_Search_RQ.IsFamilyPolicy)//If Takaful Family Policy
                        {
                            // A family policy has one number for all travellers. It is taken from
                            // the request-level IxdalinPolicyID rather than from any traveller.
                            objBookMaster.Ins_PolicyNumber = objPassengerDetailsRequest.IxdalinPolicyID;
                            // GetPolicyId_FromPolicyNo returns "" for an empty policy number, and
                            // int.Parse("") throws. The family policy id must therefore already be
                            // set by GenerateIxdalin_Policy.
                            objBookMaster.Ins_PolicyId = int.Parse(GetPolicyId_FromPolicyNo(objPassengerDetailsRequest.IxdalinPolicyID));
                            objBookMaster.Ins_is_FamilyPolicy = objIns_Search_RQ.IsFamilyPolicy;
                        }
                        else
                        {
                            objBookMaster.Ins_PolicyNumber = objPassengerDetailsRequest.PassengerDetails[0].Ixdalin_PolicyID;   //Ins_PolicyNumber
                            // An individual Ixdalin booking takes its policy number from the first
                            // traveller only. A null number leaves Ins_PolicyId unset instead of
                            // failing.
                            if (objPassengerDetailsRequest.PassengerDetails[0].Ixdalin_PolicyID != null)
                            {
                                objBookMaster.Ins_PolicyId = int.Parse(GetPolicyId_FromPolicyNo(objPassengerDetailsRequest.PassengerDetails[0].Ixdalin_PolicyID));
                            }
                        }
                        #endregion

                        // Success is judged only by whether a policy number was stored; the
                        // certificate number and policy id play no part. Example: an individual
                        // IxdalinTakaful booking whose first traveller has no Ixdalin_PolicyID is
                        // saved with Is_Booking_Success false.
                        objBookMaster.Is_Booking_Success = !string.IsNullOrEmpty(objBookMaster.Ins_PolicyNumber) ? true : false;

                        #region Product 
                        // The listed product codes are replaced by display names from the B2C
                        // resource set. Matching is by enum name, so the product must render to
                        // exactly that name. A TuneProtect upsell quote uses its UpsellProduct
                        // instead, and anything else keeps the raw product text.
                        if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.WisElitePlus.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisEliteTraveler", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.WisEliteAnnual.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisEliteTravelerAnnual", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.WisStandardPlus.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisStandardTraveler", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.WisStandardAnnual.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisStandardTravelerAnnual", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.WisPremierPlus.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisPremierTraveler", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.WisPremierAnnual.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisPremierTravelerAnnual", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.InboundSingleEntry.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisInboundSingleEntry", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.InboundCovidOnly.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisInboundCovidOnly", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.InboundMultiEntry.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisInboundMultiEntry", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.InboundMapfreSingleEntry.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.InboundMapfreSingleEntry", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.InboundMapfreMultipleEntry.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.InboundMapfreMultipleEntry", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.WisSingleEntryPlus.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisSingleEntry", true, "B2C");
                        }
                        else if (objIns_Search_RQ.SelectedProduct.Product.ToString() == En_Ins_Product.WisMultiEntryPlus.ToString())
                        {
                            objBookMaster.Ins_Product = Resources.GetResourceString("Ins.WisMultiEntry", true, "B2C");
                        }
                        else if (isTuneProtect && objIns_Product_Quotation.GroupName == "Upsell")
                        {
                            // For a TuneProtect upsell, the journey name is set to the group name
                            // here. It is later overwritten by the passenger request's
                            // JourneyName, which is assigned to every booking.
                            objBookMaster.Ins_Product = objIns_Search_RQ.SelectedProduct.UpsellProduct.ToString();
                            objBookMaster.journeyName = objIns_Product_Quotation.GroupName;
                        }
                        else
                        {
                            objBookMaster.Ins_Product = objIns_Search_RQ.SelectedProduct.Product.ToString();
                        }
                        #endregion

                        #region Area of Cover
                        // For WIS, the area of cover is the search request's WIS_Region. An empty
                        // region leaves Ins_AreaOfCover unset instead of falling back to the
                        // product's AreaOfCover.
                        if (isWISPolicy)
                        {
                            if (!string.IsNullOrEmpty(objIns_Search_RQ.WIS_Region))
                            {
                                objBookMaster.Ins_AreaOfCover = objIns_Search_RQ.WIS_Region.ToString();
                            }
                        }
                        else
                        {
                            objBookMaster.Ins_AreaOfCover = objIns_Search_RQ.SelectedProduct.AreaOfCover.ToString();
                        }
                        #endregion

                        objBookMaster.Ins_IsAnualTrip = objIns_Search_RQ.IsAnualTrip;
                        // Ins_Duration stores the quote's DurationId, not its Duration text. The
                        // trip-planner item below shows it with " Day" appended.
                        objBookMaster.Ins_Duration = objIns_Product_Quotation.DurationId.ToString();
                        objBookMaster.Ins_Destination = objIns_Search_RQ.DestinationName;
                        objBookMaster.Ins_Is_AdventureSportExtension = objIns_Search_RQ.SelectedProduct.Is_AdventureSportExtension;
                        objBookMaster.Ins_Is_EmergencyMedicalType = objIns_Search_RQ.SelectedProduct.Is_EmergencyMedicalType;
                        objBookMaster.Ins_Is_TerrorismCoverages = objIns_Search_RQ.SelectedProduct.Is_TerrorismCoverages;
                        objBookMaster.Ins_Is_TravelInconvenienceType = objIns_Search_RQ.SelectedProduct.Is_TravelInconvenienceType;

                        objBookMaster.BookDate = DateTime.Now;
                        // Only the date part of the departure is kept as TravelDate. The expiry
                        // date below is computed from the full departure value.
                        objBookMaster.TravelDate = objIns_Search_RQ.DepartureDate.Date;
                        objBookMaster.CreatedOn = DateTime.Now;
                        // An identity with a null name is stored as an empty CreatedBy rather than
                        // null.
                        objBookMaster.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name == null ? "" : STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                        objBookMaster.IPAddress = Utility.GetClientIPAddress();
                        objBookMaster.BookingDevice = CommonBL.GetRequestDevice();
                        objBookMaster.Supplier = objIns_Product_Quotation.Service_Provider;
                        // The first traveller is treated as the main person. An empty passenger
                        // list makes this index throw, and the outer catch logs the failure.
                        objBookMaster.MainPersonName = objPassengerDetailsRequest.PassengerDetails[0].FirstName + " " + objPassengerDetailsRequest.PassengerDetails[0].SurName;
                        if (objIns_Search_RQ.SelectedProduct.PG_ReceiptId > 0)
                        {
                            objBookMaster.PG_ReceiptId = objIns_Search_RQ.SelectedProduct.PG_ReceiptId;
                        }

                        // The passenger request's currency wins when set; otherwise the session
                        // currency from CurrencyMasterBL is used. Agency and sub-agency sessions
                        // may replace both currency and rate below.
                        objBookMaster.Currency = string.IsNullOrEmpty(objPassengerDetailsRequest.BookCurrency) ? CurrencyMasterBL.FindSessionCurrency() : objPassengerDetailsRequest.BookCurrency;
                        objBookMaster.Rate = objPassengerDetailsRequest.BookCurrencyRate;

                        UserGroup objUserGroup = null;
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());

                            // The agency default currency applies to every user group except SAC,
                            // CRT, SAA and CRC. It applies only when the session carries an agency
                            // or sub-agency id.
                            if (objUserGroup != null && objUserGroup.GroupType != En_PortalAccess_UserGroupType.SAC.ToString()
                                && objUserGroup.GroupType != En_PortalAccess_UserGroupType.CRT.ToString()
                                && objUserGroup.GroupType != En_PortalAccess_UserGroupType.SAA.ToString()
                                
                                && objUserGroup.GroupType != En_PortalAccess_UserGroupType.CRC.ToString())
                            {
                                #region If not login or walkin or subagent
                                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLS_SubAgencyID.ToString()) != null || STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString()) != null)
                                {
                                    // The first argument selects the lookup kind: 1 for an agency,
                                    // 2 for a sub-agency. The sub-agency test runs second, so it
                                    // wins when both ids are present. Example: WLC_AgencyID "5"
                                    // and WLS_SubAgencyID "9" lead to GetCurrencyRateById(2, 9). A
                                    // non-numeric id makes Convert.ToInt32 throw.
                                    int bydefaultcurrency = 1;
                                    int bydefaultCurrencyId = 0;

                                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString()) != null) //set default currency for agency
                                    {
                                        bydefaultcurrency = 1;
                                        bydefaultCurrencyId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString()));
                                    }

                                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLS_SubAgencyID.ToString()) != null)
                                    {
                                        bydefaultcurrency = 2;
                                        bydefaultCurrencyId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLS_SubAgencyID.ToString()));
                                    }

                                    // When no rate record or no currency comes back, the currency
                                    // chosen above is kept. A found currency and rate are copied
                                    // to both the booking and the passenger request.
                                    var details = CurrencyMasterBL.GetCurrencyRateById(bydefaultcurrency, bydefaultCurrencyId);
                                    if (details != null)
                                    {
                                        if (details.Currency != null)
                                        {
                                            objBookMaster.Currency = details.Currency;
                                            objBookMaster.Rate = details.Rate;

                                            objPassengerDetailsRequest.BookCurrency = details.Currency;
                                            objPassengerDetailsRequest.BookCurrencyRate = details.Rate;
                                        }
                                    }
                                }
                                #endregion
                            }
                        }

                        // With a logged-in user, the booking is tied to that user and to the
                        // agency ids in the session. Without a user and without any agency or
                        // sub-agency id, it is booked as a B2C sale in the else branch.
                        vw_Users objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        if (objUser != null)
                        {
                            objBookMaster.UserId = objUser.UserId;

                            // Agency and sub-agency ids are read from their session strings.
                            // Convert.ToInt32 throws on a non-numeric value, and only positive ids
                            // are stored.
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString()) != null)
                            {
                                if (Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString())) > 0)
                                {
                                    objBookMaster.CorporateId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString()));
                                }
                            }
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLS_SubAgencyID.ToString()) != null)
                            {
                                if (Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLS_SubAgencyID.ToString())) > 0)
                                {
                                    objBookMaster.SubAgencyId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLS_SubAgencyID.ToString()));
                                }
                            }

                            // LPO details are copied only when given. Empty inputs leave the
                            // columns unset, so the trip-planner and master-PNR fallbacks below
                            // can fill the LPO number.
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.LPONumber))
                            {
                                objBookMaster.LPO_Number = objPassengerDetailsRequest.LPONumber;
                            }
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.AuthorizeBy))
                            {
                                objBookMaster.LPO_AuthorizeBy = objPassengerDetailsRequest.AuthorizeBy;
                            }
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.LPOFileName))
                            {
                                objBookMaster.LPOAttachment = objPassengerDetailsRequest.LPOFileName;
                            }

                            // DateTime.MinValue stands for "no LPO date entered", and the booking
                            // then gets the current time.
                            objBookMaster.LPO_Date = objPassengerDetailsRequest.LPODate == DateTime.MinValue ? DateTime.Now : objPassengerDetailsRequest.LPODate;

                            long newMasterPNRNo = 0;
                            // An empty LORRADEX_MasterPNR counts as 0. Individual users never get a
                            // master PNR here.
                            if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? "0" : Shared.Value("LORRADEX_MasterPNR")) == 1 && !CommonBL.Is_Individual())
                            {
                                ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                                
                                // Master PNR choice: with itinerary mail on and a cart in the
                                // session, the cart's master PNR is reused. Otherwise a positive
                                // TRNo reuses that booking's master PNR, and without one a new
                                // number is generated. Visa-linked insurance gets neither a reused
                                // nor a new number here.
                                if (objIns_Search_RQ.SendMailForItinerary)
                                {
                                    if (objItineraryCart != null)
                                    {
                                        objBookMaster.MasterPNRNo = objItineraryCart.MasterPNRNo;
                                    }
                                    else if (objItineraryCart == null)
                                    { // call function to genrate new super pnr
                                        if(objPassengerDetailsRequest.TRNo > 0)
                                        {
                                            // Fetch_By_BookingId is dereferenced directly, so this
                                            // path needs the booking named by TRNo to exist. A
                                            // null MasterPNRNo on that booking gives 0.
                                            newMasterPNRNo = BookingBL.Fetch_By_BookingId(objPassengerDetailsRequest.TRNo).MasterPNRNo.GetValueOrDefault();

                                            // Don not generate Master PNR for VISA Insurance
                                            if (objIns_Search_RQ.BookingType != En_BookingType.Visa.ToString())
                                            {
                                                objBookMaster.MasterPNRNo = newMasterPNRNo;
                                            }
                                        }
                                        else if (objIns_Search_RQ.BookingType != En_BookingType.Visa.ToString())
                                        {
                                            objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                        }
                                    }
                                }
                                else
                                {
                                    if(objPassengerDetailsRequest.TRNo > 0)
                                    {
                                        newMasterPNRNo= BookingBL.Fetch_By_BookingId(objPassengerDetailsRequest.TRNo).MasterPNRNo.GetValueOrDefault();

                                        // Don not generate Master PNR for VISA Insurance
                                        if (objIns_Search_RQ.BookingType != En_BookingType.Visa.ToString())
                                        {
                                            objBookMaster.MasterPNRNo = newMasterPNRNo;
                                        }
                                    }
                                    else if (objIns_Search_RQ.BookingType != En_BookingType.Visa.ToString())
                                    {
                                        objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                    }
                                }

                                // NewSuperPNRNo mirrors the chosen master PNR, or 0 when none was
                                // set. The session search request carries it once it is written
                                // back after the commit.
                                objIns_Search_RQ.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                            }

                            // Without a logged-in traveller, a CRT, CRA or CRC user booking for a
                            // corporate on the approval process is recorded as the traveller. A
                            // LoginTravellerID in the session replaces this value further down.
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.LoginTravellerID.ToString()) == null)
                            {
                                if (objUserGroup != null && (objUserGroup.GroupType == En_PortalAccess_UserGroupType.CRT.ToString() || objUserGroup.GroupType == En_PortalAccess_UserGroupType.CRA.ToString() || objUserGroup.GroupType == En_PortalAccess_UserGroupType.CRC.ToString()))
                                {
                                    if (objBookMaster.CorporateId.GetValueOrDefault() > 0)
                                    {
                                        var objCorporate = CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                                        if (objCorporate != null)
                                        {
                                            if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                            {
                                                objBookMaster.Travellerid = objUser.UserId;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString()) == null)
                        {
                            // No user, no agency and no sub-agency means a B2C sale. The booking
                            // goes to the customer configured as B2CCustomer in the first portal
                            // settings entry and, unless it is visa-linked, gets a new master PNR.
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLS_SubAgencyID.ToString()) == null)
                            {
                                //B2C
                                objBookMaster.CorporateId = OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;

                                // Don not generate Master PNR for VISA Insurance
                                if (objIns_Search_RQ.BookingType != En_BookingType.Visa.ToString())
                                {
                                    objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                }

                                objIns_Search_RQ.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                            }
                        }

                        //take supernumber from session
                        objtripbasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
                        // A trip basket with its own positive master PNR overrides everything
                        // chosen above, both on the booking and on NewSuperPNRNo. A basket without
                        // one adopts this booking's number instead, made non-negative with
                        // Math.Abs.
                        if (objtripbasket != null)
                        {
                            if (objtripbasket.IsTripBasket)
                            {
                                if (Convert.ToInt64(objtripbasket.MasterPNRNo) > 0)
                                {
                                    objBookMaster.MasterPNRNo = objtripbasket.MasterPNRNo;
                                    objIns_Search_RQ.NewSuperPNRNo = objtripbasket.MasterPNRNo;
                                    // Flight-plus-insurance bookings without an LPO number use the
                                    // master PNR as their LPO number. The same fallback is
                                    // repeated just below for baskets that had no master PNR of
                                    // their own.
                                    if (string.IsNullOrEmpty(objBookMaster.LPO_Number) && objtripbasket.IsFlightWithIns)
                                    {
                                        objBookMaster.LPO_Number = objBookMaster.MasterPNRNo.ToString();
                                    }
                                }
                                else
                                {
                                    objtripbasket.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                                }

                                // the section to avoid null LPO_Number
                                if (string.IsNullOrEmpty(objBookMaster.LPO_Number) && objtripbasket.IsFlightWithIns)
                                {
                                    objBookMaster.LPO_Number = objBookMaster.MasterPNRNo.ToString();
                                }
                            }
                        }
                        // The basket goes back to the session even when it is null, carrying any
                        // master PNR it just adopted.
                        SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), objtripbasket);

                        long orderNo = 0;
                        // Trip-planner bookings join the cart's existing order number. If this
                        // booking has no LPO attachment, the LPO number, approver, date and
                        // attachment are copied from the first booking in that order that has both
                        // an LPO number and an attachment.
                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.TripPlannerGoTo))
                        {
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.TripPalnner_CartDetails.ToString()) != null)
                            {
                                TRRequestCart objtrRequestCatr = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripPalnner_CartDetails.ToString());

                                if (objtrRequestCatr != null)
                                {
                                    if (objtrRequestCatr.OrderNo > 0)
                                    {
                                        orderNo = objtrRequestCatr.OrderNo;

                                        if (string.IsNullOrEmpty(objBookMaster.LPOAttachment))
                                        {
                                            var objLPO = OrderApproveBL.FetchListBookingByTRId(objtrRequestCatr.OrderNo).Where(b => b.LPO_Number != null && b.LPOAttachment != null).FirstOrDefault();
                                            if (objLPO != null)
                                            {
                                                objBookMaster.LPO_Number = objLPO.LPO_Number;
                                                objBookMaster.LPO_AuthorizeBy = objLPO.LPO_AuthorizeBy;
                                                objBookMaster.LPO_Date = objLPO.LPO_Date;
                                                objBookMaster.LPOAttachment = objLPO.LPOAttachment;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // An attachment without an LPO number gets the placeholder "-" as its
                        // number.
                        if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                        {
                            objBookMaster.LPO_Number = "-";
                        }

                        // A trip-planner order number is reused. Otherwise a new order number is
                        // generated only for LPO1 payments by CRT, CRC or CRA users whose
                        // corporate uses the approval process; other bookings keep OrderNo unset.
                        if (orderNo > 0)
                        {
                            objBookMaster.OrderNo = orderNo;
                        }
                        else
                        {
                            var objCorporate = CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                            if (objCorporate != null)
                            {
                                if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                {
                                    if (objUser.GroupType == En_PortalAccess_UserGroupType.CRT.ToString() || objUser.GroupType == En_PortalAccess_UserGroupType.CRC.ToString() || objUser.GroupType == En_PortalAccess_UserGroupType.CRA.ToString())
                                    {
                                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString()) != null
                                            && Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.WLC_AgencyID.ToString())) > 0 && objPassengerDetailsRequest.PaymentType == En_PaymentType.LPO1)
                                        {
                                            objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(objBookMaster.CorporateId.Value);
                                        }
                                        else if (objPassengerDetailsRequest.PaymentType == En_PaymentType.LPO1)
                                        {
                                            objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(0);
                                        }
                                    }
                                }
                            }
                        }

                        // Stored master PNRs are made non-negative with Math.Abs, except for
                        // visa-linked insurance, which keeps the value copied from the visa
                        // booking. Example: -1042 becomes 1042, and a missing value becomes 0.
                        if (objIns_Search_RQ.BookingType != En_BookingType.Visa.ToString())
                        {
                            objBookMaster.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                        }

                        objIns_Search_RQ.NewSuperPNRNo = Math.Abs(objIns_Search_RQ.NewSuperPNRNo);

                        // The ISD code, when present, is prefixed to the phone number with no
                        // separator. The main traveller row below is built with the same rule.
                        objBookMaster.ContactNo = !string.IsNullOrEmpty(objPassengerDetailsRequest.CountyISd_Code) ? objPassengerDetailsRequest.CountyISd_Code + objPassengerDetailsRequest.Phone_PhoneNumber : objPassengerDetailsRequest.Phone_PhoneNumber;

                        // A logged-in traveller's id takes precedence over the user id set for
                        // approval bookings above.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.LoginTravellerID.ToString()) != null)
                        {
                            objBookMaster.Travellerid = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.LoginTravellerID.ToString()));
                        }
                        // When an invoice type is set and there is still no LPO number,
                        // itinerary-mail and flight-plus-insurance bookings use the master PNR as
                        // their LPO number.
                        if (string.IsNullOrEmpty(objBookMaster.LPO_Number) && !string.IsNullOrEmpty(objIns_Search_RQ.InvoiceType))
                        {
                            if (objIns_Search_RQ.SendMailForItinerary || (objtripbasket != null && objtripbasket.IsFlightWithIns))
                            {
                                objBookMaster.LPO_Number = objBookMaster.MasterPNRNo.ToString();
                            }
                        }
                        // Expiry date: annual quotes add 365 days. Under isAIGPolicy, isWISPolicy
                        // or isGIGPolicy, the "Days" suffix is first removed from Duration, so
                        // "30Days" becomes 30. All other quotes need a purely numeric Duration.
                        // Convert.ToInt32 accepts surrounding spaces but throws on other text, and
                        // that exception ends in the outer catch.
                        if (objIns_Product_Quotation.Duration == En_Duration.Annual.ToString())
                        {
                            objBookMaster.Ins_ExpiryDate = objIns_Search_RQ.DepartureDate.AddDays(365);
                        }
                        else if (isAIGPolicy || isWISPolicy || isGIGPolicy)
                        {
                            objBookMaster.Ins_ExpiryDate = objIns_Search_RQ.DepartureDate.AddDays(Convert.ToInt32(objIns_Product_Quotation.Duration.Replace("Days", "")));
                        }
                        else
                        {
                            objBookMaster.Ins_ExpiryDate = objIns_Search_RQ.DepartureDate.AddDays(Convert.ToInt32(objIns_Product_Quotation.Duration));
                        }

                        // When the session holds an air result with a selected travel insurance
                        // quotation, the add-on amounts replace the cash, card, cheque and invoice
                        // amounts on the request. Only the first Travel_Insurance entry is
                        // checked.
                        AirResult obj_AirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_Results.ToString());
                        UserGroup objGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                        if (objGroup != null && objGroup.ToString() != En_PortalAccess_UserGroupType.WLK.ToString())
                        {
                            if (obj_AirResult != null && obj_AirResult.Travel_Insurance != null && obj_AirResult.Travel_Insurance[0].SelectedQuotation != null)
                            {
                                objPassengerDetailsRequest.Cash = objPassengerDetailsRequest.AddOnsInsCash;
                                objPassengerDetailsRequest.NetCCAmt = objPassengerDetailsRequest.AddOnsInsNetCCAmt;
                                objPassengerDetailsRequest.OfflineCC = objPassengerDetailsRequest.AddOnsInsOfflineCC;
                                objPassengerDetailsRequest.Cheque = objPassengerDetailsRequest.AddOnsInsCheque;
                                objPassengerDetailsRequest.InvoiceAmount = objPassengerDetailsRequest.AddOnsInsInvoiceAmount;
                            }
                        }

                        objBookMaster.Cash = objPassengerDetailsRequest.Cash;

                        // Offline card amounts are stored only for sessions with a non-WLK user
                        // group. Net card, charges, card type, auth code, offline fee and cheque
                        // are stored for all.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()).ToString() != En_PortalAccess_UserGroupType.WLK.ToString())
                            {
                                objBookMaster.OfflineCC = objPassengerDetailsRequest.OfflineCC;
                            }
                        }
                        objBookMaster.NetCC = objPassengerDetailsRequest.NetCCAmt;
                        objBookMaster.CCCharges = objPassengerDetailsRequest.CCCharge;
                        objBookMaster.CCType = objPassengerDetailsRequest.CCType;
                        objBookMaster.CCAuthCode = objPassengerDetailsRequest.CCNo;
                        objBookMaster.OfflinePaymentFee = objPassengerDetailsRequest.OfflinePaymentFee;
                        objBookMaster.Cheque = objPassengerDetailsRequest.Cheque;
                        objBookMaster.QuoteNo = objPassengerDetailsRequest.QuoteNo;

                        try
                        {
                            // The quotation name is the text before the first underscore. Example:
                            // "AB_7_1" has its first '_' at index 2, and searching again from
                            // index 1 finds it, so "AB" is looked up, that quotation is closed,
                            // and QuoteNo stores its id. Without an underscore, IndexOf gets a
                            // start of -2 and throws, and the empty catch leaves QuoteNo as
                            // entered.
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.QuoteNo))
                            {
                                int intQuotationId = QuotationBL.FetchQoutationIdByNameNo(objPassengerDetailsRequest.QuoteNo.Substring(0, objPassengerDetailsRequest.QuoteNo.IndexOf('_', objPassengerDetailsRequest.QuoteNo.IndexOf('_') - 1)));
                                QuotationBL.UpdateQuotationStatus(En_QuotationStatus.Closed.ToString(), intQuotationId);
                                objBookMaster.QuoteNo = Convert.ToString(intQuotationId);
                            }
                        }
                        catch
                        {

                        }

                        objBookMaster.RefOrderNo = objPassengerDetailsRequest.TRNo;
                        // A positive TRNo also has its IsTrDone flag updated through
                        // BookingBL.UpdateIsTRDone before this booking is saved.
                        if (objPassengerDetailsRequest.TRNo > 0)
                        {
                            BookingBL.UpdateIsTRDone(objPassengerDetailsRequest.TRNo, objPassengerDetailsRequest.IsTrDone);
                        }
                        objBookMaster.Remarks = objPassengerDetailsRequest.Remarks;
                        objBookMaster.TripType = objIns_Search_RQ.TripTypeId;
                        objBookMaster.CRVoucherNo = objPassengerDetailsRequest.CRVoucherNo;
                        objBookMaster.CRVoucherAmount = objPassengerDetailsRequest.CRVoucherAmount;

                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()).ToString() != En_PortalAccess_UserGroupType.WLK.ToString())
                            {
                                // Card payments never get an InvoiceAmount here, and neither do
                                // WLK or group-less sessions. The invoice adjustment below follows
                                // the same rule.
                                if (objPassengerDetailsRequest.PaymentType.ToString() != En_PaymentType.CreditCard.ToString())
                                {
                                    objBookMaster.InvoiceAmount = objPassengerDetailsRequest.InvoiceAmount;
                                }
                            }
                        }

                        objBookMaster.journeyName = objPassengerDetailsRequest.JourneyName;
                        objBookMaster.EmailApproveCode = Guid.NewGuid();
                        objBookMaster.IsTRRequest = objIns_Search_RQ.IsTRRequest;
                        // IsInPolicy is true for an in-policy choice and false for an
                        // out-of-policy one. When both flags are set, the out-of-policy result
                        // wins because it is applied second. With neither flag set, the column
                        // keeps its default.
                        if (objIns_Search_RQ.Is_InPolicy)
                        {
                            objBookMaster.IsInPolicy = objIns_Search_RQ.Is_InPolicy;
                        }
                        if (objIns_Search_RQ.Is_OutPolicy)
                        {
                            objBookMaster.IsInPolicy = !objIns_Search_RQ.Is_OutPolicy;
                        }
                        // Convert.ToDecimal and Convert.ToInt32 turn null inputs into 0, so
                        // missing cheapest or maximum amounts and a missing reason id are stored
                        // as zeros.
                        objBookMaster.CheapestAmount = Convert.ToDecimal(objPassengerDetailsRequest.CheapestAmount);
                        objBookMaster.CheapestDescription = Convert.ToString(objPassengerDetailsRequest.CheapestDescription);
                        objBookMaster.MaximumAmount = Convert.ToDecimal(objPassengerDetailsRequest.MaximumAmount);
                        objBookMaster.MaximumDescription = Convert.ToString(objPassengerDetailsRequest.MaximumDescription);
                        objBookMaster.Reasonidforbooking = Convert.ToInt32(objPassengerDetailsRequest.Reasonidforbooking);
                        objBookMaster.ReasonRemark = Convert.ToString(objPassengerDetailsRequest.ReasonRemark);

                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.HelpDesk_Session.ToString()) != null) //set default currency for help desk
                        {
                            var objHelpDeskSession = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDesk_Session.ToString());
                            if (objHelpDeskSession != null)
                            {
                                objBookMaster.HelpDeskId = objHelpDeskSession.HelpDeskId;
                            }
                        }
                        
                        // The quote's QuotationDetailId links the booking to a quotation. After
                        // the commit, a positive id triggers AddQuoteBookStatus for non-LPO1
                        // payments.
                        objBookMaster.QuotationDetailId = objIns_Product_Quotation.QuotationDetailId;
                        objBookMaster.AdvanceRVNumber = !string.IsNullOrEmpty(objPassengerDetailsRequest.AdvanceRVNo) ? objPassengerDetailsRequest.AdvanceRVNo : "";
                        // Missing or non-positive advance RV values are stored as an empty string
                        // and 0.
                        objBookMaster.AdvanceRVAmt = objPassengerDetailsRequest.AdvanceRVAmt > 0 ? objPassengerDetailsRequest.AdvanceRVAmt : Convert.ToDecimal(0);

                        // This block runs only for CRT, CRC or CRA users of an approval-process
                        // corporate whose session holds a trip-planner insurance summary. The
                        // summary gets a comparison entry for this product, is serialized onto the
                        // booking and is removed from the session, so the next booking cannot
                        // reuse it. Any failure is logged, and the booking continues without a
                        // summary.
                        try
                        {
                            var objCorporate = CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                            if (objCorporate != null)
                            {
                                if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                {
                                    if (objUser.GroupType == En_PortalAccess_UserGroupType.CRT.ToString() || objUser.GroupType == En_PortalAccess_UserGroupType.CRC.ToString() || objUser.GroupType == En_PortalAccess_UserGroupType.CRA.ToString())
                                    {
                                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.TripPlanner_InsuranceSummary.ToString()) != null)
                                        {
                                            TripPlanner_InsuranceSummary objInsuranceSummary = new TripPlanner_InsuranceSummary();

                                            // The deserialized summary replaces the new instance.
                                            // Its lstInsuranceComparisonDetails must already be a
                                            // list, or Add throws and the catch below logs it.
                                            objInsuranceSummary = SessionHelper.GetObjectFromJson<TripPlanner_InsuranceSummary>(En_Session.TripPlanner_InsuranceSummary.ToString());
                                            objInsuranceSummary.InsuranceResult = objIns_Search_RQ;
                                            string strBen = "";
                                            if (isTuneProtect && objIns_Product_Quotation.GroupName == "Upsell")
                                            {
                                                strBen = objIns_Search_RQ.SelectedProduct.UpsellProduct.ToString();
                                            }
                                            else
                                            {
                                                strBen = objIns_Search_RQ.SelectedProduct.Product.ToString();
                                            }
                                            // Type 1 marks this product entry. Sorting by Type
                                            // afterwards places it by that number, and equal types
                                            // keep their order because OrderBy is stable. Duration
                                            // is built from DurationId plus " Days".
                                            InsuranceComparisonDetails obj = new InsuranceComparisonDetails()
                                            {
                                                Type = 1,
                                                ProductName = strBen,
                                                Duration = objIns_Product_Quotation.DurationId + " Days",
                                                InPolicy = objIns_Search_RQ.Is_InPolicy ? true : false,
                                                OutPolicy = objIns_Search_RQ.Is_OutPolicy ? true : false,
                                                OutPolicyReason = objPassengerDetailsRequest.ReasonRemark,
                                                Amount = objIns_Search_RQ.SelectedProduct.NetPrice
                                            };
                                            objInsuranceSummary.lstInsuranceComparisonDetails.Add(obj);
                                            objInsuranceSummary.lstInsuranceComparisonDetails = objInsuranceSummary.lstInsuranceComparisonDetails.OrderBy(x => x.Type).ToList();
                                            objBookMaster.TripPlanner_Summary = Newtonsoft.Json.JsonConvert.SerializeObject(objInsuranceSummary);

                                            STPSessionHelper.HttpContextHelper.Current.Session.Remove(En_Session.TripPlanner_InsuranceSummary.ToString());
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string wstEx = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                            wstEx += " {DbInsert_AddTripPlannerInsuranceSummaryBookMaster}";
                            ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.Operational, wstEx, true, ex);
                        }

                        #region Symbols
                        try
                        {
                            // Back-office codes come from the sub-agency when there is one, and
                            // otherwise from the corporate branch record; the branch, consultant
                            // and supplier codes follow. Any failure in this block is swallowed,
                            // which leaves the remaining codes unset.
                            if (objBookMaster.SubAgencyId.HasValue && objBookMaster.SubAgencyId.GetValueOrDefault() > 0)
                            {
                                var objSubAgency = SubAgencyBL.FetchById(objBookMaster.SubAgencyId.Value);
                                if (objSubAgency != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = objSubAgency.GLAccountNo;
                                    objBookMaster.BranchId = objSubAgency.BranchId;
                                }
                            }
                            else if (objBookMaster.CorporateId.HasValue && objBookMaster.CorporateId.GetValueOrDefault() > 0)
                            {
                                var objCorporate = CorporateBL.FetchCorporateBranchById(objBookMaster.CorporateId.Value);
                                if (objCorporate != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = objCorporate.GLAccountNo;
                                    objBookMaster.BranchId = objCorporate.BranchId;
                                }
                            }

                            // BranchId is nullable, so a null id fails the comparison and skips
                            // the branch lookup.
                            if (objBookMaster.BranchId > 0)
                            {
                                var objBranchMaster = BranchMasterBL.FetchById(objBookMaster.BranchId.Value);
                                objBookMaster.BranchBackOfficeId = objBranchMaster.BackOfficeBranchCode;
                            }

                            if (objUser != null && objUser.UserId > 0)
                            {
                                var objUserInfo = UsersBL.FetchUserById(objUser.UserId);

                                if (objUserInfo != null && !string.IsNullOrEmpty(objUserInfo.ConsultantID))
                                {
                                    objBookMaster.ConsultantBackOfficeId = objUserInfo.ConsultantID;
                                }
                            }

                            // The supplier is matched by exact name against the full supplier
                            // list. Only a non-empty BackOfficeId is copied.
                            var objSupplier = SupplierBL.FetchSupplier().Where(x => x.SupplierName == objBookMaster.Supplier).FirstOrDefault();
                            if (objSupplier != null && !string.IsNullOrEmpty(objSupplier.BackOfficeId))
                            {
                                objBookMaster.SupplierBackOfficeId = objSupplier.BackOfficeId;
                            }
                        }
                        catch (Exception)
                        {

                        }
                        #endregion

                        context.BookMaster.Add(objBookMaster);

                        // This first SaveChanges runs inside the open transaction and assigns
                        // BookingId. Every traveller row below needs that id as its foreign key.
                        context.SaveChanges();

                        int BookingId = objBookMaster.BookingId;

                        // intSeq counts traveller positions: 0 for the main person, then 1, 2 and
                        // so on for the others. The individual IxdalinTakaful case described at
                        // the end of the loop is the exception.
                        int intSeq = 0;
                        foreach (PassengerDetails objPassenger in objPassengerDetailsRequest.PassengerDetails)
                        {
                            if (intSeq == 0)//First Traveller detail
                            {
                                BookPaxDetails objBookPaxDetails = new BookPaxDetails();
                                objBookPaxDetails.IsMainPerson = true;
                                objBookPaxDetails.Type = objPassenger.Type.ToString();
                                objBookPaxDetails.FirstName = objPassenger.FirstName;
                                objBookPaxDetails.LastName = objPassenger.SurName;
                                objBookPaxDetails.ProfileId = objPassenger.ProfileId;
                                objBookPaxDetails.FullName = objBookPaxDetails.FirstName + " " + objPassenger.SurName;
                                objBookPaxDetails.Title = objPassenger.Title;
                                // DateTime.MinValue marks an unknown birth date on the main
                                // traveller row, and DOB is then left unset.
                                if (objPassenger.DateOfBirth != DateTime.MinValue)
                                {
                                    objBookPaxDetails.DOB = objPassenger.DateOfBirth;
                                }
                                objBookPaxDetails.Email = objPassengerDetailsRequest.Email;
                                objBookPaxDetails.Phone = !string.IsNullOrEmpty(objPassengerDetailsRequest.CountyISd_Code) ? objPassengerDetailsRequest.CountyISd_Code + objPassengerDetailsRequest.Phone_PhoneNumber : objPassengerDetailsRequest.Phone_PhoneNumber;
                                if (objPassenger.CostCenterName != null)
                                {
                                    objBookPaxDetails.CostCentreName = objPassenger.CostCenterName;
                                }
                                objBookPaxDetails.DocumentNumber = objPassenger.PassportNumber;
                                objBookPaxDetails.DocumentNationality = objPassenger.DocumentNationalityCountry;
                                objBookPaxDetails.Gender = objPassenger.Gender;
                                // IxdalinTakaful stores each traveller's own policy number as
                                // TicketNo; other suppliers store the product's policy number.
                                if (objIns_Product_Quotation.Service_Provider.Trim() == En_InsuranceSupplier.IxdalinTakaful.ToString())
                                {
                                    objBookPaxDetails.TicketNo = objPassenger.Ixdalin_PolicyID;
                                }
                                else
                                {
                                    objBookPaxDetails.TicketNo = objIns_Search_RQ.SelectedProduct.PolicyNumber;
                                }
                                objBookPaxDetails.CivilID = objPassenger.Takaful_CivilID;
                                objBookPaxDetails.Address = objPassenger.Address;

                                if (objIns_Product_Quotation.Service_Provider.Trim() == En_InsuranceSupplier.IxdalinTakaful.ToString())
                                {
                                    if (!objIns_Search_RQ.IsFamilyPolicy)
                                    {
                                        // Each row in the individual IxdalinTakaful case carries
                                        // an equal share of the product amounts. Example:
                                        // OrignalPrice 90 and NetPrice 120 across 3 travellers
                                        // give BaseFare 30 and Total 40 on each row. SubAgentFee,
                                        // VATRate and VatCode are copied whole, not divided. Count
                                        // is at least 1 here because the loop is running.
                                        objBookPaxDetails.BaseFare = objIns_Search_RQ.SelectedProduct.OrignalPrice / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.ServiceFee = objIns_Search_RQ.SelectedProduct.ServiceFee / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.Total = objIns_Search_RQ.SelectedProduct.NetPrice / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.SubAgentFee = objIns_Search_RQ.SelectedProduct.SubAgentFee;
                                        objBookPaxDetails.GrossServiceFee = objIns_Search_RQ.SelectedProduct.GrossServiceFee / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.MarkupFee = objIns_Search_RQ.SelectedProduct.MarkupFee / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.AutoDiscount = objIns_Search_RQ.SelectedProduct.AutoDiscount / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.ManualDiscount = objIns_Search_RQ.SelectedProduct.ManualDiscount / objPassengerDetailsRequest.PassengerDetails.Count;
                                        //Code for agency fee Aggregator 
                                        objBookPaxDetails.AgencyFee = objIns_Search_RQ.SelectedProduct.AgencyFee / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.VATRate = objIns_Search_RQ.SelectedProduct.VATRate;
                                        objBookPaxDetails.VATAmount = objIns_Search_RQ.SelectedProduct.VATAmount / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.inputVAT = objIns_Search_RQ.SelectedProduct.InputVAT / objPassengerDetailsRequest.PassengerDetails.Count;
                                        objBookPaxDetails.VatCode = objIns_Search_RQ.SelectedProduct.VATCode;
                                    }
                                    else
                                    {
                                        // A family IxdalinTakaful policy has one main row that
                                        // carries the full amounts. The other travellers go to
                                        // BookTROtherPaxDetails without prices.
                                        objBookPaxDetails.BaseFare = objIns_Search_RQ.SelectedProduct.OrignalPrice;
                                        objBookPaxDetails.ServiceFee = objIns_Search_RQ.SelectedProduct.ServiceFee;
                                        objBookPaxDetails.Total = objIns_Search_RQ.SelectedProduct.NetPrice;
                                        objBookPaxDetails.SubAgentFee = objIns_Search_RQ.SelectedProduct.SubAgentFee;
                                        objBookPaxDetails.GrossServiceFee = objIns_Search_RQ.SelectedProduct.GrossServiceFee;
                                        objBookPaxDetails.MarkupFee = objIns_Search_RQ.SelectedProduct.MarkupFee;
                                        objBookPaxDetails.AutoDiscount = objIns_Search_RQ.SelectedProduct.AutoDiscount;
                                        objBookPaxDetails.ManualDiscount = objIns_Search_RQ.SelectedProduct.ManualDiscount;
                                        //Code for agency fee Aggregator 
                                        objBookPaxDetails.AgencyFee = objIns_Search_RQ.SelectedProduct.AgencyFee;
                                        objBookPaxDetails.VATRate = objIns_Search_RQ.SelectedProduct.VATRate;
                                        objBookPaxDetails.VATAmount = objIns_Search_RQ.SelectedProduct.VATAmount;
                                        objBookPaxDetails.inputVAT = objIns_Search_RQ.SelectedProduct.InputVAT;
                                        objBookPaxDetails.VatCode = objIns_Search_RQ.SelectedProduct.VATCode;
                                    }
                                }
                                else
                                {
                                    // Every other supplier also puts the full amounts on the main
                                    // traveller row only, so its invoice sum equals NetPrice.
                                    objBookPaxDetails.BaseFare = objIns_Search_RQ.SelectedProduct.OrignalPrice;
                                    objBookPaxDetails.ServiceFee = objIns_Search_RQ.SelectedProduct.ServiceFee;
                                    objBookPaxDetails.Total = objIns_Search_RQ.SelectedProduct.NetPrice;
                                    objBookPaxDetails.SubAgentFee = objIns_Search_RQ.SelectedProduct.SubAgentFee;
                                    objBookPaxDetails.GrossServiceFee = objIns_Search_RQ.SelectedProduct.GrossServiceFee;
                                    objBookPaxDetails.MarkupFee = objIns_Search_RQ.SelectedProduct.MarkupFee;
                                    objBookPaxDetails.AutoDiscount = objIns_Search_RQ.SelectedProduct.AutoDiscount;
                                    objBookPaxDetails.ManualDiscount = objIns_Search_RQ.SelectedProduct.ManualDiscount;
                                    //Code for agency fee Aggregator 
                                    objBookPaxDetails.AgencyFee = objIns_Search_RQ.SelectedProduct.AgencyFee;
                                    objBookPaxDetails.VATRate = objIns_Search_RQ.SelectedProduct.VATRate;
                                    objBookPaxDetails.VATAmount = objIns_Search_RQ.SelectedProduct.VATAmount;
                                    objBookPaxDetails.inputVAT = objIns_Search_RQ.SelectedProduct.InputVAT;
                                    objBookPaxDetails.VatCode = objIns_Search_RQ.SelectedProduct.VATCode;
                                }

                                // Adds up the row totals that were written. Example: individual
                                // Ixdalin with 3 rows at 12 gives 36, while any other supplier
                                // adds the full NetPrice once.
                                dclInvoiceAmount += objBookPaxDetails.Total.HasValue ? Convert.ToDecimal(objBookPaxDetails.Total) : 0;
                                objBookPaxDetails.BookingId = BookingId;
                                // Commission is copied undivided onto every main row. In the
                                // individual IxdalinTakaful case, each traveller's row therefore
                                // holds the full amount.
                                objBookPaxDetails.Ins_CommissionAmt = objIns_Search_RQ.SelectedProduct.CommissionAMT;

                                if (!string.IsNullOrEmpty(objPassenger.PassportFilePath))
                                {
                                    objBookPaxDetails.Ins_PassportAttachment = objPassenger.PassportFilePath;
                                }

                                context.BookPaxDetails.Add(objBookPaxDetails);
                            }
                            else
                            {
                                BookTROtherPaxDetails objTROtherPaxDetails = new BookTROtherPaxDetails();
                                // Other travellers' types come from their position measured
                                // against the booking's counts, not from the traveller's own Type.
                                // Example: 2 adults, 1 child and 1 infant give positions 1 and 2
                                // ADT, 3 CNN, 4 INF, and SRC for anything after. Comparisons use
                                // >=, so a position equal to a count still falls in that group.
                                if (objBookMaster.AdultCount >= intSeq)
                                {
                                    objTROtherPaxDetails.Type = En_PaxType.ADT.ToString();
                                }
                                else if ((objBookMaster.ChildCount + objBookMaster.AdultCount) >= intSeq)
                                {
                                    objTROtherPaxDetails.Type = En_PaxType.CNN.ToString();
                                }
                                else if ((objBookMaster.ChildCount + objBookMaster.AdultCount + objBookMaster.InfantCount) >= intSeq)
                                {
                                    objTROtherPaxDetails.Type = En_PaxType.INF.ToString();
                                }
                                else
                                {
                                    objTROtherPaxDetails.Type = En_PaxType.SRC.ToString();
                                }

                                objTROtherPaxDetails.Title = objPassenger.Title;
                                objTROtherPaxDetails.FirstName = objPassenger.FirstName;
                                objTROtherPaxDetails.LastName = objPassenger.SurName;
                                objTROtherPaxDetails.Email = objPassenger.Email;
                                objTROtherPaxDetails.Phone = objPassenger.Phone_PhoneNumber;
                                objTROtherPaxDetails.Gender = objPassenger.Gender;
                                objTROtherPaxDetails.DocumentNumber = objPassenger.PassportNumber;
                                objTROtherPaxDetails.CivilID = objPassenger.Takaful_CivilID;
                                objTROtherPaxDetails.RelationShip = objPassenger.Family_RelationShip;
                                objTROtherPaxDetails.DocumentNationality = objPassenger.DocumentNationalityCountry;
                                // Unlike the main row, DOB is copied here even when it is
                                // DateTime.MinValue.
                                objTROtherPaxDetails.DOB = objPassenger.DateOfBirth;
                                objTROtherPaxDetails.CostCentreName = objPassenger.CostCenterName;
                                objTROtherPaxDetails.BookingId = objBookMaster.BookingId;
                                context.BookTROtherPaxDetails.Add(objTROtherPaxDetails);
                            }

                            // For an individual Ixdalin policy intSeq never moves off 0. Every
                            // traveller then takes the first branch and is stored as a main-person
                            // BookPaxDetails row with a per-traveller share of the price. Family
                            // policies and all other suppliers advance intSeq, so only the first
                            // traveller is a main person.
                            if (objIns_Product_Quotation.Service_Provider.Trim() == En_InsuranceSupplier.IxdalinTakaful.ToString())
                            {
                                if (objIns_Search_RQ.IsFamilyPolicy == true)
                                {
                                    ++intSeq;
                                }
                            }
                            else
                            {
                                ++intSeq;
                            }
                        }

                        // The policy summary is set on the already tracked booking after its first
                        // save, so the second SaveChanges writes it. It stays empty when the
                        // product has no policy number.
                        string strPolicyDetail = "";
                        if (!string.IsNullOrEmpty(objIns_Search_RQ.SelectedProduct.PolicyNumber))
                        {
                            strPolicyDetail = "Policy Detail (Policy No. : " + objIns_Search_RQ.SelectedProduct.PolicyNumber + " , Policy Id. : " + objIns_Search_RQ.SelectedProduct.PolicyId + " , Policy Certificate No. : " + objIns_Search_RQ.SelectedProduct.CertificateNo + ")";
                        }

                        objBookMaster.BookingDetail = strPolicyDetail;

                        // The invoice correction runs unless MISC_RemoveCorrectionInvoiceAmount is
                        // set to a non-zero number. An empty setting counts as 0, and a
                        // non-numeric one throws.
                        if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("MISC_RemoveCorrectionInvoiceAmount")) ? "0" : Shared.Value("MISC_RemoveCorrectionInvoiceAmount")) == 0)
                        {
                            #region invoice Amount adjustment
                            // PNS COMM - INVOICEAMOUNT = BASIC + TAX - (CASH + CHEQUE + NETCC)
                            dclInvoiceAmount = Math.Round(dclInvoiceAmount, 2) - objPassengerDetailsRequest.Cash - objPassengerDetailsRequest.Cheque - objPassengerDetailsRequest.OfflineCC;
                            // The new amount is the rounded sum of row totals minus cash, cheque
                            // and offline card. Example: rows totalling 300 with Cash 100, Cheque
                            // 0 and OfflineCC 50 give 150, and a stored InvoiceAmount of 120 is
                            // replaced by 150. This happens only for non-WLK, non-card bookings;
                            // matching amounts are left alone.
                            if (Math.Round(dclInvoiceAmount, 2) != Math.Round(Convert.ToDecimal(objBookMaster.InvoiceAmount), 2))
                            {
                                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                                {
                                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()).ToString() != En_PortalAccess_UserGroupType.WLK.ToString())
                                    {
                                        if (objPassengerDetailsRequest.PaymentType.ToString() != En_PaymentType.CreditCard.ToString())
                                        {
                                            objBookMaster.InvoiceAmount = dclInvoiceAmount;
                                            objPassengerDetailsRequest.InvoiceAmount = dclInvoiceAmount;
                                        }
                                    }
                                }
                            }
                            #endregion
                        }

                        context.SaveChanges();
                        // The commit makes the booking permanent. Every step after this runs
                        // outside the transaction, so a later failure is logged by the outer catch
                        // while the booking stays.
                        transaction.Commit();

                        #region Save QC Question Answers into DB 
                        // FM-5851 - User qualification capture in flight, hotel, insurance booking process
                        try
                        {
                            // Qualification answers are saved with one SaveChanges per record
                            // after the commit. A failure part-way keeps the earlier answers and
                            // is swallowed.
                            List<TalviNex.QCAttributeModel.QCAttributeViewModel> QCAttribute = SessionHelper.GetObjectFromJson<List<TalviNex.QCAttributeModel.QCAttributeViewModel>>(En_Session.QCAttributes.ToString());
                            if (QCAttribute != null && QCAttribute.Count > 0)
                            {
                                foreach (var record in QCAttribute)
                                {
                                    BookPaxQC objBookPaxQC = new BookPaxQC()
                                    {
                                        AttributeId = record.AttributeId,
                                        BookingId = objBookMaster.BookingId,
                                        CaptionName = record.CaptionName,
                                        CaptionValue = record.CaptionValue
                                    };
                                    context.BookPaxQC.Add(objBookPaxQC);
                                    context.SaveChanges();
                                }
                            }
                        }
                        catch
                        {
                        }
                        #endregion

                        CommonSearchDetailsBL.UpdateSearchDetail(objIns_Search_RQ.SearchId, "", "", En_Search_TransectionStatus.INS.ToString(), 2);

                        if (objBookMaster.QuotationDetailId > 0)
                        {
                            if (objBookMaster.PaymentType.Trim() != En_PaymentType.LPO1.ToString())
                            {
                                QuotationBL.AddQuoteBookStatus(objBookMaster.QuotationDetailId.GetValueOrDefault(), null, true);
                            }
                        }

                        // NewBookingId and the TRNo from vw_GetTRNos are saved to the session
                        // search request, and IssuePolicy reads NewBookingId from there once this
                        // method returns. SingleOrDefault yields 0 when the view has no row and
                        // throws when it has more than one.
                        objIns_Search_RQ.NewBookingId = objBookMaster.BookingId;

                        var lstObj = context.vw_GetTRNos.Where(c => c.BookingId == objIns_Search_RQ.NewBookingId).Select(c => c.TRNo ?? 0).SingleOrDefault();
                        objIns_Search_RQ.TRNo = lstObj;
                        SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objIns_Search_RQ);

                        // Each booking id is appended to the session list, which is created on the
                        // first booking. Several bookings made in one session therefore build up
                        // there.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.Bookingid_List.ToString()) != null)
                        {
                            List<int> objBookingidList = SessionHelper.GetObjectFromJson<List<int>>(En_Session.Bookingid_List.ToString());
                            objBookingidList.Add(objIns_Search_RQ.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.Bookingid_List.ToString(), objBookingidList);
                        }
                        else
                        {
                            List<int> objBookingidList = new List<int>();
                            objBookingidList.Add(objIns_Search_RQ.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.Bookingid_List.ToString(), objBookingidList);
                        }

                        // IsAllowLPO is set on the search request only for LPO1 payments by users
                        // with a group type who are not corporate admins.
                        if (objUser != null && !string.IsNullOrEmpty(objUser.GroupType) && objPassengerDetailsRequest.PaymentType == En_PaymentType.LPO1 && !CommonBL.Is_CorporateAdmin())
                        {
                            objIns_Search_RQ.IsAllowLPO = CommonFilterRuleBL.IsLPOAllow(objUser.UserId, objBookMaster.BookingId, En_STP_Module.Ins.ToString());
                        }

                        #region Send booking for BackOffice Syncing
                        // For STFS, every non-LPO1 booking is passed to
                        // CommonBL.CheckIsNullOrEmpty. An LPO1 booking is passed only when
                        // BackOffice_IsOrderOnlyImportTOStax is "1".
                        if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                        {
                            //if LPO with Invoice , push order only , else push ticket only if payment_type as invoice
                            if (objPassengerDetailsRequest.PaymentType != En_PaymentType.LPO1)
                            {
                                CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, "");
                            }
                            else if (objPassengerDetailsRequest.PaymentType == En_PaymentType.LPO1)
                            {
                                var dicVal = ConfigSettingBL.FetchByKeyName("BackOffice_IsOrderOnlyImportTOStax");
                                if (dicVal != null && dicVal.Val == "1")
                                {
                                    CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, "");
                                }
                            }
                        }
                        else if (Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                        {
                            // && binds tighter than ||, so this reads: CorporateId present and 0,
                            // or SubAgencyId present and 0. A booking with CorporateId 7 and
                            // SubAgencyId null is not pushed, while one with CorporateId 7 and
                            // SubAgencyId 0 is.
                            if (objBookMaster.CorporateId.HasValue && objBookMaster.CorporateId.GetValueOrDefault() == 0
                                || objBookMaster.SubAgencyId.HasValue && objBookMaster.SubAgencyId.GetValueOrDefault() == 0)
                            {
                                string EtravelPushJson = string.Empty;
                                try
                                {
                                    EtravelPushJson = EtravelDayaSync.CreateEtravelPushDataRequest(objBookMaster.BookingId, "S", 0);

                                    // The sync status is updated only when the push reports true.
                                    // Push failures are logged with the request body and do not
                                    // undo the booking.
                                    if (CRMWebServices.BackOffice.BackOfficeWS.PushEtravelTicketDetails(EtravelPushJson, En_BookingType.Ins.ToString(), objBookMaster.BookingId, "InsuranceSale"))
                                    {
                                        CommonBL.UpdateBackOfficeSyncStatus(objBookMaster.BookingId);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ObbeMex.DBService.GenerateLog(EtravelPushJson, "", 0, En_ExecutionStatus.FAIL.ToString(), "", En_Provider.EPS.ToString(), "EtravelPushBookings", ex.Message, 0, 0);
                                }
                            }
                        }
                        #endregion

                        #region MyRegion
                        // The itinerary item is stored only when LORRADEX_MasterPNR is 1 and there is a
                        // user group or a trip basket.
                        if (objUser != null || (objtripbasket != null && objtripbasket.IsTripBasket))
                        {
                            if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? "0" : Shared.Value("LORRADEX_MasterPNR")) == 1)
                            {
                                // The outer test uses the logged-in user, while this one uses the
                                // session user group. Both also accept a trip basket instead.
                                if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()) != null || (objtripbasket != null && objtripbasket.IsTripBasket))
                                {
                                    ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                                    if (objIns_Search_RQ.SendMailForItinerary)
                                    {
                                        // With itinerary mail on and no cart yet, a new cart is
                                        // created around this booking's master PNR and journey
                                        // name.
                                        if (objItineraryCart == null)
                                        {
                                            objItineraryCart = new ItineraryCart { MasterPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault(), JourneyName = objBookMaster.journeyName };

                                            SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), objItineraryCart);
                                        }
                                    }

                                    ItineraryItem Itemdl = new ItineraryItem();
                                    Itemdl.BookingId = objBookMaster.BookingId;
                                    Itemdl.BookingType = En_BookingType.Ins;
                                    // Enum.Parse needs the supplier name to match an En_Provider
                                    // member exactly, case included. If it does not, it throws
                                    // after the commit, the outer catch logs it, and the remaining
                                    // trip-planner and IxdalinTakaful steps are skipped.
                                    Itemdl.Supplier = (En_Provider)Enum.Parse(typeof(En_Provider), objBookMaster.Supplier);
                                    Itemdl.PaymentType = objPassengerDetailsRequest.PaymentType;
                                    SessionHelper.SetObjectAsJson(En_Session.ItineraryItem.ToString(), Itemdl);

                                    if (objtripbasket != null && objtripbasket.IsTripBasket)
                                    {
                                        objtripbasket.TB_ItineraryItem = Itemdl;
                                    }
                                    // The basket is stored again; when it is a trip basket, it now
                                    // holds this itinerary item.
                                    SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), objtripbasket);
                                }
                            }
                        }
                        //Save data in Trip Planner Sesion object.

                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.TripPlannerGoTo) && objUser!=null)
                        {
                            // Trip-planner flow: a missing cart is created with this booking's
                            // order number, and a cart with no positive order number adopts it.
                            // IsAgendaUpload, once true, stays true. The booking is appended as a
                            // request item, and the cart is stored back in the session.
                            TRRequestCart objTRCart = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripPalnner_CartDetails.ToString());
                            if (objTRCart == null)
                            {
                                objTRCart = new TRRequestCart { OrderNo = objBookMaster.OrderNo.GetValueOrDefault() };
                            }

                            if (!objTRCart.IsAgendaUpload)
                            {
                                objTRCart.IsAgendaUpload = !string.IsNullOrEmpty(objBookMaster.LPOAttachment);
                            }
                            if (objTRCart.OrderNo <= 0)
                            {
                                objTRCart.OrderNo = objBookMaster.OrderNo.GetValueOrDefault();
                            }
                            TRRequestItem objTRreqItem = new TRRequestItem();
                            objTRreqItem.BookingId = objBookMaster.BookingId;
                            objTRreqItem.BookingType = Enum.GetName(typeof(En_BookingType), En_BookingType.Ins);
                            // The item's date text is the stored duration followed by " Day". Name
                            // and TicketNo both hold the product label.
                            objTRreqItem.Date = (objBookMaster.Ins_Duration + " Day").ToString();
                            objTRreqItem.Segment = objBookMaster.Ins_Destination;
                            objTRreqItem.Name = objBookMaster.Ins_Product;
                            objTRreqItem.TicketNo = objBookMaster.Ins_Product;
                            objTRreqItem.PNRNo = objBookMaster.PNRNo;
                            objTRreqItem.Supplier = objBookMaster.Supplier;
                            if (objTRCart.TrRequestItem == null)
                            {
                                objTRCart.TrRequestItem = new List<TRRequestItem>();
                            }
                            objTRCart.TrRequestItem.Add(objTRreqItem);
                            SessionHelper.SetObjectAsJson(En_Session.TripPalnner_CartDetails.ToString(), objTRCart);
                        }
                        #endregion

                        #region Attach Insurance And Visa to PNR (For Ixdalin Takaful Insurance)
                        // Runs the Ixdalin stored procedure right after booking for non-LPO
                        // payments. LPO bookings rely on ExportIxdalinTakafulfromDsr. Failures
                        // here are logged and do not undo the booking.
                        if (objBookMaster.Supplier.Trim() == En_InsuranceSupplier.IxdalinTakaful.ToString() && objPassengerDetailsRequest.PaymentType != En_PaymentType.LPO1)
                        {
                            try
                            {
                                // The booking id is passed as a typed int parameter to the
                                // IxdalinTakefullFetchPolicy stored procedure.
                                // ExportIxdalinTakafulfromDsr runs the same command for a given
                                // id.
                                Microsoft.Data.SqlClient.SqlParameter param = new Microsoft.Data.SqlClient.SqlParameter("BookingId", SqlDbType.Int);
                                param.Value = objBookMaster.BookingId;
                                Microsoft.Data.SqlClient.SqlParameter[] sqlparams = { param };
                                context.ExecuteStoreCommand("IxdalinTakefullFetchPolicy @BookingId", sqlparams);
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Error in InsertBooking() Insurance.InsBookingBAL", ex);
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion
                // Reached after all post-commit steps, whether or not the logged side steps
                // succeeded.
                return true;
            }
            catch (Exception ex)
            {
                // The logged message carries the selected product's policy number, id and
                // certificate number when a policy number exists. It is formatted through the
                // Error.TicketIssueMessage resource with the INS provider name.
                string strError = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();

                String strPolicyDetail = String.Empty;
                if (!string.IsNullOrEmpty(objIns_Search_RQ.SelectedProduct.PolicyNumber))
                {
                    strPolicyDetail = "Policy Detail (Policy No. : " + objIns_Search_RQ.SelectedProduct.PolicyNumber + " , Policy Id. : " + objIns_Search_RQ.SelectedProduct.PolicyId + " , Policy Certificate No. : " + objIns_Search_RQ.SelectedProduct.CertificateNo + ")";
                }
                strError = strError + " [" + string.Format(Resources.GetResourceString("Error.TicketIssueMessage"), En_Provider.INS.ToString(), strPolicyDetail) + "]";

                ErrorLogBL.LogError(En_STP_Module.Ins, En_ErrorType.Operational, strError, true, ex);
                // true is returned here as well, so callers cannot tell a saved booking from a
                // failed one by the result; the failure shows only in the error log.
                return true;
            }
        }

        /// <summary>
        /// This method is used to Update booking.
        /// </summary>
        public static void UpdateBooking()
        {
            // Completes a booking already stored in the session under LoginBookingMasterId with
            // the issued policy details, the issuing user and the help-desk id. Nothing happens
            // for LPO1 payments or when no booking is in the session. Every exception is swallowed
            // without logging.
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());
                    Ins_Search_RQ objIns_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());

                    using (var transaction = ctx.Database.BeginTransaction())
                    {
                        // The booking is deserialized from the session and attached with Update.
                        // Every column is therefore written from that copy, not only the fields
                        // changed here.
                        BookMaster objBookMaster = SessionHelper.GetObjectFromJson<BookMaster>(En_Session.LoginBookingMasterId.ToString());
                        if (objBookMaster != null && objPassengerDetailsRequest.PaymentType != En_PaymentType.LPO1)
                        {
                            objBookMaster.PaymentType = objPassengerDetailsRequest.PaymentType.ToString();
                            objBookMaster.Ins_CertificateNo = objIns_Search_RQ.SelectedProduct.CertificateNo;
                            objBookMaster.Ins_PolicyNumber = objIns_Search_RQ.SelectedProduct.PolicyNumber;
                            objBookMaster.Ins_PolicyId = objIns_Search_RQ.SelectedProduct.PolicyId;
                            // Same rule as in InsertBooking: success is judged by the policy
                            // number alone.
                            objBookMaster.Is_Booking_Success = !string.IsNullOrEmpty(objBookMaster.Ins_PolicyNumber) ? true : false;

                            vw_Users objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());

                            if (objUser != null)
                            {
                                objBookMaster.Issueuserid = objUser.UserId;
                                objBookMaster.IssueDate = DateTime.Now;

                                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.CashLPO)
                                {
                                    // For CashLPO, spaces are removed from the LPO number and the
                                    // approver. A null value makes Replace throw, and the whole
                                    // update is dropped.
                                    objBookMaster.LPO_Number = objPassengerDetailsRequest.LPONumber.Replace(" ", "");
                                    objBookMaster.LPO_AuthorizeBy = objPassengerDetailsRequest.AuthorizeBy.Replace(" ", "");
                                    objBookMaster.LPO_Date = objPassengerDetailsRequest.LPODate;
                                }
                            }

                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.HelpDesk_Session.ToString()) != null)
                            {
                                var objHelpDeskSession = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDesk_Session.ToString());
                                if (objHelpDeskSession != null)
                                {
                                    objBookMaster.HelpDeskId = objHelpDeskSession.HelpDeskId;
                                }
                            }

                            ctx.BookMaster.Update(objBookMaster);

                            ctx.SaveChanges();
                            transaction.Commit();

                            // Quotation status and back-office sync run only after the commit, so
                            // a failure in them leaves the updated booking in place.
                            if (objBookMaster.QuotationDetailId > 0)
                            {
                                if (objBookMaster.PaymentType.Trim() != En_PaymentType.LPO1.ToString())
                                {
                                    QuotationBL.AddQuoteBookStatus(objBookMaster.QuotationDetailId.GetValueOrDefault(), null, true);
                                }
                            }

                            #region Send booking for BackOffice Syncing
                            // Only the STFS back-office provider is handled here. The booking is
                            // passed to CommonBL.CheckIsNullOrEmpty.
                            if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                            {
                                //if LPO with Invoice , push order only , else push ticket only if payment_type as invoice
                                if (objPassengerDetailsRequest.PaymentType != En_PaymentType.LPO1)
                                {
                                    CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, "");
                                }
                                else if (objPassengerDetailsRequest.PaymentType == En_PaymentType.LPO1)
                                {
                                    var dicVal = ConfigSettingBL.FetchByKeyName("BackOffice_IsOrderOnlyImportTOStax");
                                    if (dicVal != null && dicVal.Val == "1")
                                    {
                                        CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, "");
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// This method is used to confirm ordering
        /// </summary>
        /// <returns></returns>
        public static bool ConfirmOrdering()
        {
            // Saves the booking without any supplier call and sends the notification.
            // InsertBooking returns true even on most failures, so false mainly comes from
            // exceptions raised before its try or from the notification.
            try
            {
                InsertBooking();

                WhatsappBL.WhatsappNotify(En_STP_Module.Ins.ToString());

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //Ixdalin Takaful
        /// <summary>
        /// Generate Ixdalin Policy
        /// </summary>
        /// <param name="objPassengerDetailsRequest">PassengerDetailsRequest</param>
        /// <returns>Ixdalin PolicyId</returns>
        public static PassengerDetailsRequest GenerateIxdalin_Policy(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // Builds policy numbers of the form "TR/" + division code + "-" + sub-class code + "-"
            // + sequence + "/34/" + current year. It stores them on the given request, which is
            // also returned. The search request must be in the session, because a null one throws.
            En_Session session = En_Session.InsSearchRQ;

            Ins_Search_RQ objIns_Search_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<Ins_Search_RQ>(session.ToString());
            string divn_code = Convert.ToString(Shared.Value("IxdalinTakaful_DIVNCODE"));
            string sc_code = Convert.ToString(Shared.Value("IxdalinTakaful_SCCODE"));

            if (objIns_Search_RQ.IsFamilyPolicy)
            {
                // A family policy draws a single sequence number, so the counter moves by one
                // whatever the traveller count.
                string strNewPolicyId = Convert.ToString(GetIxdalin_PolicyNo());

                // Example: division code "D", sub-class code "S" and sequence 8 give
                // "TR/D-S-8/34/" followed by the current year once the placeholder is replaced.
                string strFamilyPolicyID = "TR/" + divn_code + "-" + sc_code + "-PolicyTempNo/34/" + DateTime.Now.Year;

                if (objPassengerDetailsRequest != null)
                {
                    // The same number goes on the request and on every traveller. InsertBooking
                    // reads the request-level value for family bookings and the travellers' values
                    // as ticket numbers.
                    objPassengerDetailsRequest.IxdalinPolicyID = strFamilyPolicyID.Replace("PolicyTempNo", strNewPolicyId);

                    if (objPassengerDetailsRequest.PassengerDetails != null)
                    {
                        foreach (PassengerDetails objPassengerDetail in objPassengerDetailsRequest.PassengerDetails)
                        {
                            objPassengerDetail.Ixdalin_PolicyID = strFamilyPolicyID.Replace("PolicyTempNo", strNewPolicyId);
                        }
                    }
                }
            }
            else
            {
                // A null request or a null passenger list skips numbering, and the request is
                // returned as given.
                if (objPassengerDetailsRequest != null && objPassengerDetailsRequest.PassengerDetails != null)
                {
                    string strIndividualPolicyFormat = "TR/" + divn_code + "-" + sc_code + "-PolicyTempNo/34/" + DateTime.Now.Year;

                    foreach (PassengerDetails objPassengerDetail in objPassengerDetailsRequest.PassengerDetails)
                    {
                        // An individual policy calls GetIxdalin_PolicyNo once per traveller, so
                        // each traveller gets their own sequence and the counter moves by the
                        // traveller count. Example: three travellers starting at 8 get 8, 9 and
                        // 10, and the counter ends at 11.
                        string strPolicyId = Convert.ToString(GetIxdalin_PolicyNo());
                        objPassengerDetail.Ixdalin_PolicyID = strIndividualPolicyFormat.Replace("PolicyTempNo", strPolicyId);
                    }
                }
            }

            return objPassengerDetailsRequest;
        }

        /// <summary>
        /// UpdateIxdalin_PolicyNo
        /// </summary>
        public static void UpdateIxdalin_PolicyNo()
        {
            // Adds one to the IxdalinTakaful_StartPolicyNo value in the Config table with a single
            // UPDATE on its own connection and transaction. A failure is logged and rolled back,
            // never thrown, and the counter then keeps its old value.
            string strSqlQuery = "Update Config Set val=val+1 where keyname = 'IxdalinTakaful_StartPolicyNo'";

            // The connection string named STPEntities is decrypted by ConnectionStringProtector
            // before use.
            System.Data.SqlClient.SqlConnection objCon = new System.Data.SqlClient.SqlConnection(ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities")));
            System.Data.SqlClient.SqlCommand objCommand = new System.Data.SqlClient.SqlCommand(strSqlQuery, objCon);
            System.Data.SqlClient.SqlTransaction trans = null;
            try
            {
                if (objCon.State == ConnectionState.Closed)
                {
                    objCon.Open();
                }

                trans = objCon.BeginTransaction();
                objCommand.Transaction = trans;
                objCommand.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdateIxdalin_PolicyNo", ex);
                // trans is null when Open or BeginTransaction failed, hence the null-conditional
                // calls here and in finally.
                trans?.Rollback();
            }
            finally
            {
                trans?.Dispose();
                objCommand.Dispose();
                // The command and the connection are released on every path.
                objCon.Close();
            }
        }

        /// <summary>
        /// Get Ixdalin_PolicyNo
        /// </summary>
        /// <returns></returns>
        public static string GetIxdalin_PolicyNo()
        {
            // Reads the current counter and then calls UpdateIxdalin_PolicyNo, so the value
            // returned is the number before the increment. The read and the increment run in two
            // separate transactions.
            string strPolicyNo = String.Empty;
            string strSqlQuery = "Select val from config where keyname = 'IxdalinTakaful_StartPolicyNo'";

            System.Data.SqlClient.SqlConnection objCon = new System.Data.SqlClient.SqlConnection(ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities")));
            System.Data.SqlClient.SqlCommand objCommand = new System.Data.SqlClient.SqlCommand(strSqlQuery, objCon);
            System.Data.SqlClient.SqlTransaction trans = null;
            try
            {
                if (objCon.State == ConnectionState.Closed)
                {
                    objCon.Open();
                }

                trans = objCon.BeginTransaction();
                objCommand.Transaction = trans;
                // With no Config row, ExecuteScalar returns null and ToString throws. The catch
                // logs it, no increment happens, and an empty string is returned.
                // GenerateIxdalin_Policy then builds a number with an empty sequence, which
                // GetPolicyId_FromPolicyNo turns into "" and int.Parse rejects in InsertBooking.
                strPolicyNo = objCommand.ExecuteScalar().ToString();
                trans.Commit();
                // A failed increment is only logged inside UpdateIxdalin_PolicyNo and does not
                // reach this method, so the value just read is still returned.
                UpdateIxdalin_PolicyNo();
            }
            catch (Exception ex)
            {
                Log.Error("Error in GetIxdalin_PolicyNo", ex);
                trans?.Rollback();
            }
            finally
            {
                trans?.Dispose();
                objCommand.Dispose();
                objCon.Close();
            }

            return strPolicyNo;
        }

        /// <summary>
        /// GetPolicyId_FromPolicyNo
        /// </summary>
        /// <param name="PolicyNo">strPolicyNumber</param>
        /// <returns></returns>
        public static string GetPolicyId_FromPolicyNo(string PolicyNo)
        {
            //TR/HW-ASAH-8/34/2022
            string strPolicyId = "";

            if (!string.IsNullOrEmpty(PolicyNo))
            {
                // Takes the third hyphen-separated part and keeps what comes before its first '/'.
                // Example: "TR/D-S-8/34/7" splits into "TR/D", "S" and "8/34/7", giving "8". This
                // holds only when the division and sub-class codes contain no hyphen, and fewer
                // than three parts make index 2 throw IndexOutOfRangeException.
                strPolicyId = PolicyNo.Split('-')[2].Split('-')[0].Split('/')[0].ToString();
            }
            return strPolicyId;
        }

        /// <summary>
        /// To get FETCHBYBOOKINGID
        /// </summary>
        /// <param name="BookingId"></param>
        /// <returns></returns>
        public static List<BookTROtherPaxDetails> BookTROtherPaxDetailsBy_BookingID(int BookingId)
        {
            // Returns the non-main travellers that InsertBooking stored for a booking, or an empty
            // list. ToList runs the query before the context is disposed; returning the deferred
            // query would fail once the using block ends.
            using (STPEntities ctx = new STPEntities())
            {
                return ctx.BookTROtherPaxDetails.Where(c => c.BookingId == BookingId).ToList();
            }
        }

        /// <summary>
        /// To be invoked in the housekeeping only after call back from Connect Insurance system.
        /// Export stored procedure to prepares stp data for send to Ixdalin TakafulInsurance
        /// </summary>
        /// <param name="BookingID"></param>
        public static void ExportIxdalinTakafulfromDsr(int BookingID)
        {
            // Runs the same IxdalinTakefullFetchPolicy procedure that InsertBooking skips for LPO1
            // payments, for a given booking id and on its own context.
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    Microsoft.Data.SqlClient.SqlParameter param = new Microsoft.Data.SqlClient.SqlParameter("BookingId", SqlDbType.Int);
                    param.Value = BookingID;
                    Microsoft.Data.SqlClient.SqlParameter[] sqlparams = { param };
                    ctx.ExecuteStoreCommand("IxdalinTakefullFetchPolicy @BookingId", sqlparams);
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in ExportIxdalinTakafulfromDsr BookingID {BookingID}", ex);
                // Unlike InsertBooking's call, failures here are logged and then rethrown with the
                // original stack trace, so the caller sees them.
                throw;
            }
        }
        #endregion
    }
}
