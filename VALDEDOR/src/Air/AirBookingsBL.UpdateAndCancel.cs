/*
 * Records the outcome of air bookings in the database and drives voids and cancellations at the
 * supplier. The two post-payment updaters read the priced result, the passenger details and the
 * signed-in user from the HTTP session, set the booking's payment, ticket and audit fields, and
 * save them in one transaction before notifying quotation and back-office code. UpdateTicketNumber
 * posts a booking id to this site's own ticket-number endpoint. VoidTicket and CancelPNRNo look up
 * the stored booking, make sure the session's AirSearch has a search id, load credentials for the
 * supplier and call it. They treat a reply containing "Success" as done, and on a successful
 * cancel CancelPNRNo stamps the local rows through UpdateAirBookingOnPNRCancel and reports the
 * void to the merchant-fee service.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.Air.TravelPort;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using ObbeMex;
using ObbeMex.Air.SelvoroAPISO;

namespace VALDEDOR.Air
{
    public static partial class AirBookingsBL
    {
        #region Update On After Payment_Booking
        /// <summary>
        /// Runs after payment and needs the AirResult, PassengerDetailsRequest and user session
        /// values to be set first. Any exception, including one thrown after the commit, is logged
        /// and turns into false. Before the commit, disposing the uncommitted transaction discards
        /// the changes.
        /// </summary>
        public static bool UpdateAirBooking(bool PaymentSuccess)
        {
            try
            {
                AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
                using (STPEntities db = new STPEntities())
                {
                    PassengerDetailsRequest objPassengerDetailsRequest = new PassengerDetailsRequest();
                    objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());

                    using (var contextTransaction = db.Database.BeginTransaction())
                    {
                        decimal paid = 0;
                        vw_Users user;
                        #region Booking Master
                        // A PNR with no booking leaves book null, and the next line's
                        // NullReferenceException ends in the catch with false.
                        BookMaster book = Fetch_LatestBooking_ByPNR(objAirResult.PNRNo);
                        book.BookPaxDetails = Fetch_BookPax_ByBookingId(book.BookingId);
                        // Counts calls for this booking: null becomes 1 and 3 becomes 4.
                        // Convert.ToByte throws OverflowException past 255, which also ends in
                        // false.
                        book.AttemptCount = Convert.ToByte(book.AttemptCount.HasValue ? book.AttemptCount + 1 : 1);

                        // Skips the payment block when the booking is already Cash and the filed
                        // PNR info reports a successful payment, so a repeat call keeps the
                        // earlier Paid and Remaining figures.
                        if (!(book.PaymentType == En_PaymentType.Cash.ToString() && objAirResult.Air_PNR_FiledInfo != null && objAirResult.Air_PNR_FiledInfo.Is_Payment_Successed))
                        {
                            book.PaymentType = objPassengerDetailsRequest.PaymentType.ToString();
                            // The fee and net amount are copied only while the stored fee is zero,
                            // so the first non-zero fee and its net amount are kept on later
                            // attempts.
                            if (book.PG_ServiceFee == 0)
                            {
                                book.PG_ServiceFee = objAirResult.PG_ServiceFee;
                                book.NetAmount = objAirResult.NetPrice;
                            }
                            // Only a successful cash payment counts as paid. With NetPrice 500,
                            // cash with PaymentSuccess gives Paid 500 and Remaining 0, while any
                            // other type gives Paid 0 and Remaining 500.
                            if (objPassengerDetailsRequest.PaymentType == En_PaymentType.Cash)
                            {
                                if (PaymentSuccess)
                                {
                                    paid = objAirResult.NetPrice;
                                }
                            }
                            if (objPassengerDetailsRequest.PaymentType == En_PaymentType.LPONumber)
                            {
                                book.LPO_Number = objPassengerDetailsRequest.LPONumber;
                                book.LPO_AuthorizeBy = objPassengerDetailsRequest.AuthorizeBy;
                                book.LPO_Date = objPassengerDetailsRequest.LPODate;
                            }
                            book.Paid = paid;
                            book.Remaining = objAirResult.NetPrice - book.Paid;
                        }

                        // Both flags depend only on the first passenger's e-ticket number. An
                        // empty passenger list throws ArgumentOutOfRangeException and the method
                        // returns false.
                        book.Air_IsTicketIssued = !string.IsNullOrEmpty(objPassengerDetailsRequest.PassengerDetails[0].eTicketNumber) ? true : false;
                        book.Is_Booking_Success = !string.IsNullOrEmpty(objPassengerDetailsRequest.PassengerDetails[0].eTicketNumber) ? true : false;

                        // A zero or negative receipt id leaves the stored one in place.
                        if (objAirResult.PG_ReceiptId > 0)
                        {
                            book.PG_ReceiptId = objAirResult.PG_ReceiptId;
                        }

                        // BookDate and IPAddress are refreshed only once a ticket exists, so a
                        // held booking keeps its first values.
                        if (book.Air_IsTicketIssued == true)
                        {
                            book.BookDate = DateTime.Now;
                            //Get User IP Address
                            book.IPAddress = Utility.GetClientIPAddress();
                        }

                        user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());

                        // UserId changes only with both a signed-in user and an issued ticket.
                        // Otherwise the stored owner stays.
                        if (user != null)
                        {
                            if (book.Air_IsTicketIssued == true)
                            {
                                book.UserId = user.UserId;
                            }
                        }

                        if (book.Air_IsTicketIssued == true)
                        {
                            // Copies ticket numbers to stored passengers by matching first names.
                            // When several request entries match one passenger, the last one wins.
                            // ToArray builds a new array each time, but its elements are the
                            // tracked passenger objects, so TicketNo lands on them.
                            for (int i = 0; i < book.BookPaxDetails.Count; i++)
                            {
                                for (int j = 0; j < objPassengerDetailsRequest.PassengerDetails.Count; j++)
                                {
                                    if (book.BookPaxDetails.ToArray()[i].FirstName == objPassengerDetailsRequest.PassengerDetails[j].FirstName && book.BookPaxDetails.ToArray()[i].FirstName == objPassengerDetailsRequest.PassengerDetails[j].FirstName)
                                    {
                                        book.BookPaxDetails.ToArray()[i].TicketNo = objPassengerDetailsRequest.PassengerDetails[j].eTicketNumber;
                                    }
                                }
                            }
                        }
                        #region Set Help Desk Code
                        // HelpDeskId is set only when the help-desk session string exists and
                        // deserializes to an object.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskLoginDetail.ToString()) != null)
                        {
                            spCheckHelpDeskLoginDetail_Result objHelpDesk = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskLoginDetail.ToString());
                            if (objHelpDesk != null)
                            {
                                book.HelpDeskId = objHelpDesk.HelpDeskId;
                            }
                        }
                        #endregion

                        #region Insert In Quotation_BookStatus
                        // Copied without a check, so a null from the result clears any stored
                        // quotation link.
                        book.QuotationDetailId = objAirResult.QuotationDetailId;


                        #endregion
                        #endregion
                        // Update marks every column of the loaded booking and of its passengers as
                        // modified.
                        db.BookMaster.Update(book);
                        // SaveChanges writes the booking and its passengers within the open
                        // transaction. Nothing is durable until Commit.
                        db.SaveChanges();
                        // The quotation status and back-office calls come after the commit, so
                        // they see the saved booking. If one of them throws, the booking stays
                        // saved but the method still returns false.
                        contextTransaction.Commit();

                        if (book.QuotationDetailId > 0)
                        {
                            // The last argument is true for every payment type except Hold. Trim
                            // lets a padded stored value still compare equal.
                            Quotation.QuotationBL.AddQuoteBookStatus(book.QuotationDetailId.GetValueOrDefault(), book.PNRNo, book.PaymentType.Trim() != En_PaymentType.Hold.ToString());

                        }

                        // ToUpper makes the setting match "STFS" in any letter case.
                        if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                        {
                            CommonBL.CheckIsNullOrEmpty(book.BookingId, "");
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string strError = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.Booking_Update, strError, true, ex);
                return false;
            }
        }
        #endregion
        #region Update On Cancellaion

        /// <summary>
        /// Stamps the voiding user and the current time on every BookMaster row carrying PNRNO, not
        /// just one booking. A PNR with no rows saves nothing and still returns true. Errors are
        /// logged as PNR_Cancel and return false.
        /// </summary>
        public static bool UpdateAirBookingOnPNRCancel(int BookingId, BookMaster bookMaster, int VoidedByUserId, string VoidedBy, string PNRNO)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    using (var contextTransaction = db.Database.BeginTransaction())
                    {

                        // The PNR filter is part of the LINQ query, so the database selects the
                        // rows and only the matches are loaded and tracked.
                        List<BookMaster> Book = db.BookMaster.Where(B => B.PNRNo == PNRNO).ToList();
                        Book.ForEach(b =>
                        {
                            b.VoidedByUserId = VoidedByUserId;
                            b.VoidedOn = DateTime.Now;
                        });
                        // SaveChanges writes only the changed void columns of the tracked rows,
                        // and Commit makes them durable together.
                        db.SaveChanges();
                        contextTransaction.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string strError = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.PNR_Cancel, strError, true, ex);
                return false;
            }
        }
        #endregion
        #region Update Ticket Number
        //This method executes once ticket is issued and ticket number is updated
        public static void UpdateTicketNumber(object BookingId)
        {
            string api = string.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");
            string apiUrl = HttpContextHelper.Current.Request.Scheme + Uri.SchemeDelimiter + HttpContextHelper.Current.Request.Host.ToString() + "/";
            if (!string.IsNullOrEmpty(api))
            {
                apiUrl = api;
            }
            try
            {
                Stopwatch stopWatch = new Stopwatch();
                // The booking id travels both as the JSON body and as the BookingId header.
                var json = JsonConvert.SerializeObject(BookingId);
                HttpWebRequest request = null;
                byte[] byteArray = Encoding.UTF8.GetBytes(json);
                request = (HttpWebRequest)WebRequest.Create(apiUrl + "Api/TravelApi/TicketNumberUpdate");
                request.Method = "POST";
                request.ContentType = "application/json";
                request.Headers.Add("BookingId", BookingId.ToString());
                // Failures are only logged. The method returns nothing, so callers never learn
                // whether the endpoint ran.
                try
                {
                    Stream dataStream = request.GetRequestStream();
                    dataStream.Write(byteArray, 0, byteArray.Length);
                    dataStream.Close();
                    stopWatch.Start();
                    // GetResponse blocks until the endpoint answers. A non-success HTTP status
                    // raises WebException, which the inner catch logs. The response body is not
                    // read.
                    request.GetResponse();
                    stopWatch.Stop();
                    Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                }
                catch(Exception ex)
                {
                    ZentaVik.Log.Error($"Error in UpdateTicketNumber BookingId {BookingId}", ex as Exception);
                }
            }
            catch(Exception ex)
            {
                ZentaVik.Log.Error($"Error in UpdateTicketNumber BookingId {BookingId}", ex as Exception);
            }
           
        }
        #endregion
        #region Update On After Payment_Order

        /// <summary>
        /// Order-flow version of the post-payment update. It reads the AirRepriceResponse,
        /// AirPassengerDetails and AirBooking session keys and takes the booking object itself from
        /// the session, not the database. Update then marks all its columns modified, so every
        /// value serialized into the session overwrites the stored row.
        /// </summary>
        public static bool UpdateAirBookingUseingOrder()
        {
            try
            {
                AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirRepriceResponse.ToString());
                using (STPEntities db = new STPEntities())
                {
                    PassengerDetailsRequest objPassengerDetailsRequest = new PassengerDetailsRequest();
                    objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.AirPassengerDetails.ToString());

                    using (var contextTransaction = db.Database.BeginTransaction())
                    {
                        #region Booking Master
                        BookMaster book = SessionHelper.GetObjectFromJson<BookMaster>(En_Session.AirBooking.ToString());
                        List<BookPaxDetails> lstDetails = BookingBL.FetchBooking_PaxDetails(book.BookingId);

                        // The payment type is always overwritten here. Unlike the booking flow,
                        // this path leaves Paid, Remaining and the fees alone.
                        book.PaymentType = objPassengerDetailsRequest.PaymentType.ToString();

                        if (objPassengerDetailsRequest.PaymentType == En_PaymentType.LPONumber)
                        {
                            book.LPO_Number = objPassengerDetailsRequest.LPONumber;
                            book.LPO_AuthorizeBy = objPassengerDetailsRequest.AuthorizeBy;
                            book.LPO_Date = objPassengerDetailsRequest.LPODate;
                        }

                        // As in the booking flow, a ticket is assumed only when the first
                        // passenger has an e-ticket number. An empty list throws and the method
                        // returns false.
                        book.Air_IsTicketIssued = !string.IsNullOrEmpty(objPassengerDetailsRequest.PassengerDetails[0].eTicketNumber) ? true : false;
                        book.Is_Booking_Success = !string.IsNullOrEmpty(objPassengerDetailsRequest.PassengerDetails[0].eTicketNumber) ? true : false;

                        if (objAirResult.PG_ReceiptId > 0)
                        {
                            book.PG_ReceiptId = objAirResult.PG_ReceiptId;
                        }

                        if (book.Air_IsTicketIssued == true)
                        {
                            // This flow stamps BookDate_Air_PNR_Booking rather than BookDate.
                            book.BookDate_Air_PNR_Booking = DateTime.Now;
                            //For Capturing the IPAddress
                            book.IPAddress = Utility.GetClientIPAddress();
                        }

                        vw_Users user;
                        user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        // Issueuserid and IssueDate are set whenever a user is signed in, even if
                        // no ticket was issued.
                        if (user != null)
                        {
                            book.Issueuserid = user.UserId;
                            book.IssueDate = DateTime.Now;
                        }

                        // Ticket numbers are assigned by position: request passenger i goes to
                        // stored passenger i. With 3 request entries and 2 stored rows, the first
                        // two get numbers and the third is ignored.
                        int PaxTicketCnt = 0;
                        if (book.Air_IsTicketIssued == true)
                        {
                            for (int i = 0; i < objPassengerDetailsRequest.PassengerDetails.Count; i++)
                            {
                                if (PaxTicketCnt < lstDetails.Count)
                                {
                                    // Each passenger row is reloaded by PaxId and saved through
                                    // BookingBL rather than through this method's db context.
                                    BookPaxDetails _PaxDetails = BookingBL.FetchPaxDetailsByPaxId(lstDetails[PaxTicketCnt].PaxId);
                                    _PaxDetails.TicketNo = objPassengerDetailsRequest.PassengerDetails[i].eTicketNumber;
                                    BookingBL.UpdatePaxDetails(_PaxDetails);
                                    PaxTicketCnt++;
                                }
                            }
                        }

                        #endregion
                        db.BookMaster.Update(book);
                        db.SaveChanges();
                        contextTransaction.Commit();

                        // Same back-office hook as the booking flow, and it also runs only after
                        // the commit.
                        if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                        {
                            CommonBL.CheckIsNullOrEmpty(book.BookingId, "");
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string strError = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.Order_Update, strError, true, ex);
                return false;
            }
        }
        #endregion Update On After Payment_Order

        #region Void Ticket

        /// <summary>
        /// Voids the booking's ticket at its supplier. Callers that fail the dev-admin check get an
        /// error string and nothing else happens.
        /// </summary>
        public static string VoidTicket(int bookingId)
        {
            string Supplier = string.Empty;
            string PCC = string.Empty;
            string PVC = string.Empty;
            string GM_BookingReferenceID = string.Empty;
           
            int MultiSupplierId = 0;
            string ProviderCode = string.Empty;
            string strResult = string.Empty;

            try
            {
                if (!CommonBL.Is_DevAdmin())
                {
                    return "Error: Authentication is failed !";
                }

                // If no booking is found, every supplier value stays empty and the supplier void
                // below is still attempted with those empty values.
                BookMaster objBookMaster = BookingBL.Get_PNR_BY_bookingId(bookingId);
                if (objBookMaster != null)
                {
                    //It will store the searchId by Air PNR No in current session.
                    AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                    // Keeps an existing non-zero session search id. Otherwise it uses the
                    // booking's, and a null SearchId throws InvalidOperationException, which the
                    // catch turns into an error message.
                    if (objAirSearch == null)
                    {
                        objAirSearch = new AirSearch();
                        objAirSearch.SearchId = objBookMaster.SearchId.Value;
                    }
                    else if (objAirSearch.SearchId == 0)
                    {
                        objAirSearch.SearchId = objBookMaster.SearchId.Value;
                    }
                    SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), objAirSearch);

                    if (!string.IsNullOrEmpty(objBookMaster.TP_ProviderCode))
                    {
                        ProviderCode = objBookMaster.TP_ProviderCode;
                    }

                    if (!string.IsNullOrEmpty(objBookMaster.Supplier)) { Supplier = objBookMaster.Supplier; }

                    PCC = (!string.IsNullOrEmpty(objBookMaster.TP_PCC)) ? objBookMaster.TP_PCC : "";
                    GM_BookingReferenceID = (!string.IsNullOrEmpty(objBookMaster.GM_BookingReferenceID)) ? objBookMaster.GM_BookingReferenceID : "";
                    PVC = (!string.IsNullOrEmpty(objBookMaster.TP_PVCCode)) ? objBookMaster.TP_PVCCode : "";

                    MultiSupplierId = (objBookMaster.MultiSupplierId.GetValueOrDefault());

                }
                // Credential loading is chosen by the stored supplier name. Suppliers outside
                // these three reach voidTicket with no credentials loaded here.
                if (Supplier == Convert.ToString(En_FlightSupplier.TravelPort))
                {
                    TP_Utility.GetTPCredentialsForRnt(PCC, GM_BookingReferenceID, PVC, MultiSupplierId);
                }
                else if (Supplier == Convert.ToString(En_FlightSupplier.Kplus))
                {
                    ObbeMex.Air.Kplus.KplusUtility.GetKplusCredentialsForVoidTicket(PCC,  MultiSupplierId);

                }
                else if (Supplier == Convert.ToString(En_FlightSupplier.Bookingagora))
                {
                    ObbeMex.Air.Bookingagora.BookingagoraUtility.GetBookingagoraCredentialsForVoidTicket(PCC, MultiSupplierId);

                }
                // Only the provider code and the supplier name are passed, and the remaining
                // arguments are fixed empty or false.
                strResult = AirServiceWS.voidTicket(ProviderCode, "", Supplier, "", false,"","");
                
                // The check is a case-sensitive substring test, so a reply such as "Success:
                // voided" passes and "success" fails. The supplier's text is returned either way.
                if (!strResult.Contains("Success"))
                {
                    ErrorLogBL.LogError(En_STP_Module.Payment, En_ErrorType.Issue_Ticket, "Error in Voiding PNR no. : " + ProviderCode, true, null);
                }
                return strResult;
            }
            catch (Exception ex)
            {
                // The PNR and the exception text are joined with no separator, e.g. "PNR no. :
                // AB12CDTimeout".
                string strError = "PNR no. : " + ProviderCode;
                strError += ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Payment, En_ErrorType.Issue_Ticket, strError, true, ex);
                // Errors come back as a formatted message string rather than an exception, so
                // callers have to inspect the text.
                return ErrorHandling.CustomErrorMessage(En_ExceptionType.Message, System.Reflection.MethodBase.GetCurrentMethod(), new Exception(strError), "");
            }
        }

        #endregion

        #region Cancel PNR No
        /// <summary>
        /// Cancel PNR on Supplier System.
        /// </summary>
        public static string CancelPNRNo(string PNRNo, string Supplier = "")
        {
            string op = string.Empty;
            try
            {
                bool IsBookingInitiated = false;
                string PCC = "";

                string GM_BookingReferenceID = string.Empty;
                string GM_CreationDate = string.Empty;

                // This default survives only when no booking is found, because a found booking
                // overwrites PCC and PVC with its stored values.
                string PVC = "1G";
                string FareType = string.Empty;

                string ServiceHandler = string.Empty;
                int MultiSupplierId = 0;

                // A PNR with no booking falls back to search details, and IsBookingInitiated
                // records which case applied.
                BookMaster objBookMaster = BookingBL.Fetch_By_ProviderPNR(PNRNo);
                int SearchID = 0;
                if (objBookMaster != null)
                {
                    //It will store the searchId by Air PNR No in current session.
                    AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                    if (objAirSearch == null)
                    {
                        objAirSearch = new AirSearch();
                        objAirSearch.SearchId = objBookMaster.SearchId.Value;
                    }
                    else if (objAirSearch.SearchId == 0)
                    {
                        objAirSearch.SearchId = objBookMaster.SearchId.Value;
                    }
                    SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), objAirSearch);

                    // A found booking overrides the Supplier argument. A found search record
                    // overrides it too, so the caller's value matters only when neither exists.
                    Supplier = objBookMaster.Supplier;



                    IsBookingInitiated = true;

                    GM_BookingReferenceID = objBookMaster.GM_BookingReferenceID;

                    GM_CreationDate = objBookMaster.GM_CreationDate;

                    PCC = objBookMaster.TP_PCC;
                    PVC = objBookMaster.TP_PVCCode;
                    FareType = objBookMaster.FareType;
                    ServiceHandler = objBookMaster.TP_ProviderCode;
                    MultiSupplierId = objBookMaster.MultiSupplierId.GetValueOrDefault();

                }
                else
                {
                    SearchDetails objSearchDetails = CommonSearchDetailsBL.FetchSearchDetailsByPNRNo(PNRNo);
                    if (objSearchDetails != null)
                    {
                        Supplier = (objSearchDetails.Supplier);
                        SearchID = objSearchDetails.SearchId;
                    }

                }

                // Only TravelPort gets credentials loaded here. The check uses En_Provider names,
                // while VoidTicket uses En_FlightSupplier.
                if (Supplier == Convert.ToString(En_Provider.TravelPort))
                {
                    TP_Utility.GetTPCredentialsForRnt(PCC, GM_BookingReferenceID, PVC, MultiSupplierId);
                    
                }


                // Goldmedal has its own cancel call using the stored reference id and creation
                // date. Every other supplier goes through AirServiceWS, which is skipped for an
                // empty PNR.
                if (Supplier == Convert.ToString(En_Provider.Goldmedal))
                {

                    op = ObbeMex.Air.GoldMedal.AirCancelWS.CancelPNR(PNRNo, GM_BookingReferenceID, GM_CreationDate);
                }
                else
                {
                    if (PNRNo != "")
                    {
                        op = ObbeMex.AirServiceWS.CancelPNR(PNRNo, Supplier, GM_BookingReferenceID, FareType, ServiceHandler);
                    }
                }

                // For an empty PNRNo no supplier is called and op stays empty, yet this condition
                // is false. The success branch then runs and the method returns "Success".
                if (!op.Contains("Success") && PNRNo != "")
                {
                    ErrorLogBL.LogError(En_STP_Module.Payment, En_ErrorType.Issue_Ticket, "Error in Voiding PNR no. : " + PNRNo, true, null);
                }
                else
                {

                    int VoidedByUserId = 0;
                    vw_Users user = null;
                    // With no user in the session, VoidedByUserId stays 0 and the user name is
                    // null.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.UserSession.ToString()) != null)
                    {
                        user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                    }
                    // With no user in the session the user id stays 0 and the name null, so the
                    // cancel the supplier made is still recorded locally.
                    if (user != null)
                        VoidedByUserId = user.UserId;

                    // Without a stored booking, only a search record with a positive id is marked
                    // cancelled. Otherwise nothing local changes.
                    if (!IsBookingInitiated)
                    {
                        if (SearchID > 0)
                        {
                            CommonSearchDetailsBL.UpdateSearchDetailOnPNRCancel(SearchID, VoidedByUserId, user?.UserName, PNRNo);
                        }
                    }
                    else if (objBookMaster != null)
                    {
                        // PAK bookings go through a void fee process once per stored passenger.
                        // The DocUpLoadFee session value, if positive, is negated, so "25" becomes
                        // -25 before VoidProcess. If a passenger's ticket has no matching row in
                        // vw_LPODetailBookings, FirstOrDefault returns null and the exception ends
                        // in the catch, even though the supplier already cancelled.
                        if (Supplier == Convert.ToString(En_Provider.PAK))
                        {
                            using (STPEntities proObj = new STPEntities())
                            {
                                var lstPaxDetails = BookingBL.FetchBooking_PaxDetails(objBookMaster.BookingId);
                                decimal _docuploadfee;
                                _docuploadfee = 0;
                                foreach (BookPaxDetails objBPD in lstPaxDetails)
                                {
                                    _docuploadfee = AirServiceRuleBL.VoidServiceFeeRule(proObj.vw_LPODetailBookings.Where(b => b.DocumentNumber == objBPD.TicketNo && b.PNRNo == PNRNo).FirstOrDefault().TransNo);
                                    _docuploadfee = AirServiceRuleBL.VoidServiceFeeRule(objBookMaster.BookingId);
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.DocUpLoadFee.ToString()) != null)
                                    {
                                        decimal _Serviceprice = Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(En_Session.DocUpLoadFee.ToString()));
                                        if (_Serviceprice > 0)
                                        {
                                            _Serviceprice = _Serviceprice * -1;
                                            BookingBL.VoidProcess(objBookMaster.BookingId, VoidedByUserId, _docuploadfee, _Serviceprice);
                                        }
                                    }
                                }
                            }
                        }
                        // This stamps every booking row for the PNR. A false return is already
                        // logged inside and does not change this method's result.
                        UpdateAirBookingOnPNRCancel(objBookMaster.BookingId, objBookMaster, VoidedByUserId, user?.UserName, PNRNo);
                    }

                    #region SelvoroAPISO Remove from Total Merchant Fee

                                    // Bookings carrying an APISO public token report the void to
                                    // the merchant-fee service, using the booking's total amount,
                                    // currency and booking date.
                                    if (objBookMaster != null && objBookMaster.ApisoPublicToken != null)
                                    {
                                        string apisotoken = "";
                                        string currency = "";

                                        // Convert.ToInt32 turns a null SearchId into 0 rather than
                                        // throwing.
                                        int searchId = Convert.ToInt32(objBookMaster.SearchId);
                                        DateTime bookingDate = objBookMaster.BookDate;
                                        apisotoken = objBookMaster.ApisoPublicToken;
                                        decimal amount = objBookMaster.TotalAmount;
                                        currency = objBookMaster.Currency;

                                        ApisoServices.ExceptionOnVoid(searchId, bookingDate, amount, apisotoken, currency);
                                        

                                    }

                                    #endregion
                    // Replaces the supplier's reply with the plain marker, so callers see the same
                    // "Success" whichever supplier handled the cancel.
                    op = "Success";
                }
            }
            catch (Exception ex)
            {
                string strError = "PNR No. : " + PNRNo;
                strError += ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Payment, En_ErrorType.Issue_Ticket, strError, true, ex);
                return ErrorHandling.CustomErrorMessage(En_ExceptionType.Message, System.Reflection.MethodBase.GetCurrentMethod(), new Exception(strError), "");
            }
            return op;
        }
        #endregion
    }
}
