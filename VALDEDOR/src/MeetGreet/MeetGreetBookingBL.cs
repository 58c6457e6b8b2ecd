/*
 * Books, stores and voids meet-and-greet services, using the web session to pass state between
 * steps. ConfirmBooking confirms the session's search request with the supplier service and then
 * calls InsertMeetGreetBooking. That method builds one BookMaster row plus passenger and QC rows
 * inside a transaction. It then writes the new booking id, TR number and master PNR back into the
 * session request. Later steps, such as the trip-planner update in ConfirmBooking, read those
 * values back, so the insert must run before them. VoidBooking cancels with the supplier and
 * stores a reversing booking, and GetBookingDetails fills a booking from the supplier and adjusts
 * the session request.
 */
using Microsoft.AspNetCore.Http;
using VALDEDOR.Air;
using VALDEDOR.Quotation;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.ItineraryCart;
using TalviNex.MeetGreet;
using TalviNex.TripBasket;
using TalviNex.TripPlanner;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.MeetGreet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using VALDEDOR.ApproveOrder;

namespace VALDEDOR.MeetGreet
{
    /// <summary>
    /// Holds no fields. Every method reads and writes its state through SessionHelper and
    /// HttpContextHelper.Current.Session, so each call depends on the current request's session
    /// keys, such as ObjectMeetGreet_Search_RQ, PAX_INFO, UserGroup, UserSession, SessionCB and
    /// SessionAB.
    /// </summary>
    public static class MeetGreetBookingBL
    {
        #region Confirm Booking and Save in DataBase

        //Confirm Booking
        public static string ConfirmBooking()
        {
            // Returns "Success" when the supplier call succeeds or its failure is absorbed.
            // Otherwise it returns the message ErrorHandling builds for the ConfirmBooking
            // exception type and the INT_MG provider. A supplier failure reaches that outer catch
            // only through the rethrow in the inner catch.
            try
            {
                // This request was stored by the earlier search and passenger steps; the supplier
                // confirmation service receives it as is.
                MeetGreet_Search_RQ objMeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.ObjectMeetGreet_Search_RQ.ToString());

                // The supplier call has its own try so the user group can decide, after a failure,
                // whether the booking is still written to the database.
                try
                {
                    MeetGreet_ConfirmBookingWS.ConfirmBooking(objMeetGreet_Search_RQ);
                }
                catch (Exception ex)
                {
                    #region Handle Offfline
                    // Handle Offline Payment Types and Its Errors 
                    if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                    {
                        // For a session user group other than "WLK", the supplier error is
                        // rethrown with its message only. That ends the method through the outer
                        // catch with no database write. With no user group in session, or a "WLK"
                        // group, the error is dropped and the booking is still inserted.
                        if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                        {
                            throw new Exception(ex.Message);
                        }
                    }

                    #endregion
                }

                // The insert and the trip-planner update below are both wrapped so that their
                // failures are swallowed and never change the "Success" result;
                // InsertMeetGreetBooking also logs its own errors.
                try
                {
                    //Insert in DataBase
                    InsertMeetGreetBooking(true);//PaymentSuccess 

                    #region Update OBVATO_Quote_Itinerary_Header Status For TripPlanner E-Mail Check
                    // The trip-planner follow-up runs only when a user group, a logged-in user and
                    // the saved booking all exist, and the booking's corporate has
                    // IsApprovalProcess set. The session TRRequestCart must also carry an order
                    // number above 0.
                    try
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            Int64 OrderNo = 0;
                            UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                            // InsertMeetGreetBooking sets NewBookingId on its session copy of the
                            // request, so the id just saved is read from there.
                            BookMaster obj = BookingBL.Fetch_By_BookingId(SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.ObjectMeetGreet_Search_RQ.ToString()).NewBookingId);
                            vw_Users objUsers = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                            if (objUserGroup != null)
                            {
                                if (objUsers != null)
                                {
                                    if (obj != null)
                                    {
                                        if (obj.CorporateId != null && obj.CorporateId > 0)
                                        {
                                            // CorporateId is nullable; the check above limits
                                            // Convert.ToInt32 to positive ids, so a null or 0
                                            // corporate skips the approval lookup.
                                            Corporate objCorporate = Users.CorporateBL.FetchById(Convert.ToInt32(obj.CorporateId));
                                            if (objCorporate != null)
                                            {
                                                if ((bool)objCorporate.IsApprovalProcess)
                                                {
                                                    //Session For TripPlanner
                                                    TRRequestCart objTRRequestCart = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.objTRRequestCart.ToString());
                                                    if (objTRRequestCart != null)
                                                    {
                                                        OrderNo = Convert.ToInt64(objTRRequestCart.OrderNo);
                                                    }

                                                    // OrderNo stays 0 when the cart is missing or holds
                                                    // no order, which skips both calls below.
                                                    if (OrderNo > 0)
                                                    {
                                                        try
                                                        {
                                                            // Both calls share one try: if the ticket-number
                                                            // update throws, GetTripPlanner is not reached, and
                                                            // either failure is ignored.
                                                            CommonBL.UpdateTicketNo_ForTripPlanner(OrderNo, En_BookingType.MG.ToString());
                                                            OrderApproveBL.GetTripPlanner(OrderNo, true);
                                                        }
                                                        catch (Exception ex)
                                                        {

                                                        }
                                                    }


                                                }
                                            }
                                        }
                                    }

                                }


                            }

                        }
                    }
                    catch (Exception ex) { }
                    #endregion
                }

                catch (Exception ex)
                {
                }
                return "Success";
            }
            catch (Exception ex)
            {
                // GetCurrentMethod passes ConfirmBooking itself to the error formatter together
                // with the exception and the provider name.
                return ErrorHandling.CustomErrorMessage(En_ExceptionType.ConfirmBooking, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.INT_MG.ToString());
            }
        }

        //Confirm Ordering
        public static bool ConfirmOrdering()
        {
            // Stores the session booking without calling the supplier, with PaymentSuccess true,
            // so a credit-card selection is recorded as fully paid. The result is false only if
            // InsertMeetGreetBooking throws out to this catch.
            try
            {
                InsertMeetGreetBooking(true);//PaymentSuccess
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //For Duplicate Entry
        public static bool Is_Duplicate_Process()
        {
            // Reports whether a BookMaster row already holds the session request's
            // BookingReferenceId, so a repeated submit can be detected before a second insert. Any
            // exception, including a missing session request, yields false, the same answer as no
            // match.
            try
            {
                MeetGreet_Search_RQ objMeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.ObjectMeetGreet_Search_RQ.ToString());
                using (STPEntities context = new STPEntities())
                {
                    //Check In BookMaster
                    bool is_exist_booked = context.BookMaster.Where(w => w.MeetGreet_BookingRefrenceNo == objMeetGreet_Search_RQ.BookingReferenceId).Count() > 0;
                    if (is_exist_booked)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //Insert Booking in DataBase
        public static bool InsertMeetGreetBooking(bool PaymentSuccess)
        {
            // The session request is read before the try because the catch needs its
            // BookingReferenceId for the log message. It is updated during the insert (PNR,
            // booking id, TR number) and saved back to session after commit.
            MeetGreet_Search_RQ objMeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.ObjectMeetGreet_Search_RQ.ToString());
            try
            {
                // Each call opens its own context and transaction. The master row is saved first,
                // and nothing is committed until Commit after the second SaveChanges. A failure
                // before that point rolls everything back when the transaction is disposed.
                using (STPEntities context = new STPEntities())
                {
                    using (var transaction = context.Database.BeginTransaction())
                    {
                        // Paid stays 0 unless the payment type is a credit-card selection and
                        // PaymentSuccess is true.
                        decimal Paid = 0;
                        //Get PassengerInfo
                        PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PAX_INFO.ToString());
                        BookMaster objBookMaster = new BookMaster();
                        //Check Is Live Booking
                        bool IsLiveBooking = false;
                        IsLiveBooking = CommonBL.Is_LiveBooking();
                        objBookMaster.IsLiveUrlBooking = IsLiveBooking;

                        objBookMaster.BookingType = En_BookingType.MG.ToString();
                        objBookMaster.EmailAddress = objPassengerDetailsRequest.Email;
                        objBookMaster.PaymentType = objPassengerDetailsRequest.PaymentType.ToString();

                        // Money fields come from the Selected_ totals on the search request.
                        // TotalAmount and NetAmount both take Selected_NetTotal, which is also the
                        // base for Paid and Remaining below.
                        objBookMaster.TotalAmount = objMeetGreet_Search_RQ.Selected_NetTotal;
                        objBookMaster.ServiceFee = objMeetGreet_Search_RQ.Selected_ServiceFee;
                        objBookMaster.GrossServiceFee = objMeetGreet_Search_RQ.Selected_GrossServiceFee;
                        objBookMaster.MarkupFee = objMeetGreet_Search_RQ.Selected_MarkupFee;
                        objBookMaster.AgencyFee = objMeetGreet_Search_RQ.Selected_AgencyFee;
                        objBookMaster.AutoDiscount = objMeetGreet_Search_RQ.Selected_AutoDiscount;
                        objBookMaster.ManualDiscount = objMeetGreet_Search_RQ.Selected_ManualDiscount;
                        objBookMaster.PG_ServiceFee = objMeetGreet_Search_RQ.Selected_PG_ServiceFee;

                        objBookMaster.NetAmount = objMeetGreet_Search_RQ.Selected_NetTotal;
                        objBookMaster.SubAgentFee = objMeetGreet_Search_RQ.Selected_SubAgentFee;

                        objBookMaster.SearchId = objMeetGreet_Search_RQ.SearchId; //v1.1 Assign SearchId

                        objBookMaster.Supplier = En_Provider.INT_MG.ToString();

                        // Origin is treated as comma-separated parts. City is part 0, cut to 30
                        // characters. Country is part 2 when there are three or more parts,
                        // otherwise part 1, cut to 35 characters. An Origin with no comma (such as
                        // "London (LHR)") leaves both empty.
                        if (objMeetGreet_Search_RQ.Origin.Split(',').Length > 1)
                            objBookMaster.HotelCity = objMeetGreet_Search_RQ.Origin.Split(',')[0].Length > 30 ? objMeetGreet_Search_RQ.Origin.Split(',')[0].Substring(0, 30) : objMeetGreet_Search_RQ.Origin.Split(',')[0];
                        if (objMeetGreet_Search_RQ.Origin.Split(',').Length > 2)
                            objBookMaster.HotelCountry = objMeetGreet_Search_RQ.Origin.Split(',')[2].Length > 35 ? objMeetGreet_Search_RQ.Origin.Split(',')[2].Substring(0, 35) : objMeetGreet_Search_RQ.Origin.Split(',')[2];
                        else if (objMeetGreet_Search_RQ.Origin.Split(',').Length > 1)
                            objBookMaster.HotelCountry = objMeetGreet_Search_RQ.Origin.Split(',')[1].Length > 35 ? objMeetGreet_Search_RQ.Origin.Split(',')[1].Substring(0, 35) : objMeetGreet_Search_RQ.Origin.Split(',')[1];

                        objBookMaster.AdultCount = objMeetGreet_Search_RQ.NumberOfAdult;
                        objBookMaster.ChildCount = objMeetGreet_Search_RQ.NumberOfChildren;
                        objBookMaster.InfantCount = objMeetGreet_Search_RQ.NumberOfInfant;
                        // PaxCount sums the three counts; for example, 2 adults, 1 child and 1
                        // infant give 4. Convert.ToInt16 throws if the sum is outside the Int16
                        // range, which sends the insert to the outer catch.
                        objBookMaster.PaxCount = Convert.ToInt16(objMeetGreet_Search_RQ.NumberOfAdult + objMeetGreet_Search_RQ.NumberOfChildren + objMeetGreet_Search_RQ.NumberOfInfant);

                        //CreditCard_Select
                        if (objPassengerDetailsRequest.PaymentType == En_PaymentType.CreditCard_Select)
                        {
                            if (PaymentSuccess)
                                Paid = objMeetGreet_Search_RQ.Selected_NetTotal;
                        }

                        objBookMaster.Paid = Paid;
                        // Worked case: a net total of 250 paid by credit-card selection with
                        // PaymentSuccess true gives Paid 250 and Remaining 0. Any other payment
                        // type, or PaymentSuccess false, gives Paid 0 and Remaining 250.
                        objBookMaster.Remaining = objMeetGreet_Search_RQ.Selected_NetTotal - objBookMaster.Paid;
                        objBookMaster.CurrencyCode = OBVATOStaticData.ST_Currency;

                        objBookMaster.BookDate = DateTime.Now;
                        DateTime TravelDate = objMeetGreet_Search_RQ.TravelDate;
                        // TravelDate carries the day and FlightTime the time of day, so a travel
                        // date at midnight plus a flight time of 14:30 is stored as that day at
                        // 14:30.
                        objBookMaster.TravelDate = TravelDate.Add(objMeetGreet_Search_RQ.FlightTime);

                        // Each selected product contributes "code#name" and the parts are joined
                        // by commas; for example, products A1/Arrival and B2/Lounge give
                        // "A1#Arrival,B2#Lounge". The same string is built again for the
                        // trip-planner summary below.
                        objBookMaster.MeetGreet_ServiceName = string.Join(",", objMeetGreet_Search_RQ.SelectedProduct.Select(c => c.ProductCode + "#" + c.ProductName).ToArray());
                        // This reference is the value Is_Duplicate_Process searches for, and the
                        // catch below quotes it in the error log.
                        objBookMaster.MeetGreet_BookingRefrenceNo = objMeetGreet_Search_RQ.BookingReferenceId;


                        objBookMaster.CreatedOn = DateTime.Now;
                        objBookMaster.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                        objBookMaster.IPAddress = Utility.GetClientIPAddress();
                        objBookMaster.BookingDevice = CommonBL.GetRequestDevice();
                        //#MultiplePax_Name
                        objBookMaster.MainPersonName = objPassengerDetailsRequest.PassengerDetails[0].FirstName + " " + objPassengerDetailsRequest.PassengerDetails[0].SurName;

                        objBookMaster.Is_Booking_Success = objMeetGreet_Search_RQ.ConfirmStatus;

                        // A receipt id of 0 or less leaves PG_ReceiptId unset.
                        if (objMeetGreet_Search_RQ.PG_ReceiptId > 0)
                        {
                            objBookMaster.PG_ReceiptId = objMeetGreet_Search_RQ.PG_ReceiptId;
                        }

                        #region LPO_Workflow 
                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.LPONumber))
                        {
                            objBookMaster.LPO_Number = (objPassengerDetailsRequest.LPONumber);
                        }

                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.AuthorizeBy))
                        {
                            objBookMaster.LPO_AuthorizeBy = objPassengerDetailsRequest.AuthorizeBy;
                        }
                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.LPOFileName))
                        {
                            objBookMaster.LPOAttachment = objPassengerDetailsRequest.LPOFileName;
                        }
                        // An LPO date still at DateTime.MinValue counts as not given and is
                        // replaced with the current time.
                        objBookMaster.LPO_Date = objPassengerDetailsRequest.LPODate == DateTime.MinValue ? DateTime.Now : objPassengerDetailsRequest.LPODate;
                        #endregion

                        // Currency and rate start from the passenger request. The currency falls
                        // back to the session currency when none was chosen, and the branch block
                        // below may replace both.
                        objBookMaster.Currency = string.IsNullOrEmpty(objPassengerDetailsRequest.BookCurrency) ? CurrencyMasterBL.FindSessionCurrency() : objPassengerDetailsRequest.BookCurrency;
                        objBookMaster.Rate = objPassengerDetailsRequest.BookCurrencyRate;

                        //Get UserGroup
                        MELTAFEN.Models.UserGroup objUserGroup = null;

                        //if session null then default 0
                        if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            objUserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString());

                            // Groups SAC, CRT, SAA and CRC keep the currency chosen above. Any
                            // other group with a branch id in session takes that branch's currency
                            // and rate instead.
                            if (objUserGroup != null && objUserGroup.GroupType != "SAC"
                                && objUserGroup.GroupType != "CRT"
                                && objUserGroup.GroupType != "SAA"
                                && objUserGroup.GroupType != "CRC")
                            {
                                //CB And AB Wise Currency
                                if (HttpContextHelper.Current.Session.GetString(En_Session.SessionAB.ToString()) != null || HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString()) != null)
                                {
                                    // EntityType 1 goes with the SessionCB id and 2 with the
                                    // SessionAB id. The checks run in order, so when both keys are
                                    // set the SessionAB id wins; for example, CB 15 and AB 40 give
                                    // type 2 with id 40.
                                    int EntityType = 1;
                                    int EntityId = 0;
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString()) != null)
                                    {
                                        EntityType = 1;
                                        EntityId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString()));
                                    }
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.SessionAB.ToString()) != null)
                                    {
                                        EntityType = 2;
                                        EntityId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionAB.ToString()));
                                    }

                                    spGetCurrencyRateById_Result objspGetCurrencyRateById_Result = CurrencyMasterBL.GetCurrencyRateById(EntityType, EntityId);
                                    // A lookup with no row or a null currency keeps the earlier
                                    // choice. A hit overrides the currency and rate on both the
                                    // booking and the passenger request.
                                    if (objspGetCurrencyRateById_Result != null && objspGetCurrencyRateById_Result.Currency != null)
                                    {
                                        objBookMaster.Currency = objspGetCurrencyRateById_Result.Currency;
                                        objBookMaster.Rate = objspGetCurrencyRateById_Result.Rate;

                                        objPassengerDetailsRequest.BookCurrency = objspGetCurrencyRateById_Result.Currency;
                                        objPassengerDetailsRequest.BookCurrencyRate = objspGetCurrencyRateById_Result.Rate;
                                    }
                                }
                            }
                        }
                        //Check Session Null
                        vw_Users objUsers = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        // With a logged-in user, the user id, branch ids, master PNR, order number
                        // and traveller are resolved from session. Without one, the else branch
                        // assigns the portal's B2C customer and a new master PNR instead.
                        if (objUsers != null)
                        {
                            //Booking By
                            objBookMaster.UserId = objUsers.UserId;

                            // A SessionCB or SessionAB value of 0 or less leaves CorporateId or
                            // SubAgencyId unset, so they stay null rather than 0.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString()) != null)
                            {
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString())) > 0)
                                {
                                    objBookMaster.CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString()));
                                }
                            }

                            if (HttpContextHelper.Current.Session.GetString(En_Session.SessionAB.ToString()) != null)
                            {
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionAB.ToString())) > 0)
                                {
                                    objBookMaster.SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionAB.ToString()));
                                }
                            }

                            Int64 NewSuperPNRNo = 0;

                            // Master PNR numbers are assigned only when the LORRADEX_MasterPNR setting
                            // is 1; a missing or empty setting counts as 0.
                            if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR")) == 1)
                            {
                                // Master PNR choice for non-individual users. With the itinerary
                                // mail option on and an itinerary cart in session, the booking
                                // joins the cart's PNR. Otherwise a positive TRNo reuses the PNR
                                // of that stored booking, or 0 if it has none. Failing both, a new
                                // number is generated.
                                if (!CommonBL.Is_Individual())
                                {
                                    ItineraryCart objitineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());

                                    if (objMeetGreet_Search_RQ.SendMailForItinerary)
                                    {
                                        if (objitineraryCart != null)
                                        {
                                            objBookMaster.MasterPNRNo = objitineraryCart.MasterPNRNo;
                                        }
                                        else if (objitineraryCart == null)
                                        {
                                            if (objPassengerDetailsRequest.TRNo > 0)
                                            {
                                                NewSuperPNRNo = BookingBL.Fetch_By_BookingId(objPassengerDetailsRequest.TRNo).MasterPNRNo.GetValueOrDefault();
                                                objBookMaster.MasterPNRNo = NewSuperPNRNo;
                                            }
                                            else
                                                objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                        }
                                    }
                                    else if (objPassengerDetailsRequest.TRNo > 0)
                                    {
                                        NewSuperPNRNo = BookingBL.Fetch_By_BookingId(objPassengerDetailsRequest.TRNo).MasterPNRNo.GetValueOrDefault();
                                        objBookMaster.MasterPNRNo = NewSuperPNRNo;
                                    }

                                    else
                                        objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();


                                    // The chosen number is kept on the request so that it reaches
                                    // the session when the request is saved after commit.
                                    objMeetGreet_Search_RQ.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                }
                            }
                            // OrderNo comes from the trip-planner cart only when TripPlannerGoTo
                            // is set and the cart holds an order above 0. Otherwise it stays 0 and
                            // the approval branch below may generate one.
                            Int64 OrderNo = 0;
                            //LPO Upload if Booking for TR
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.TripPlannerGoTo))
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.objTRRequestCart.ToString()) != null)
                                {
                                    TRRequestCart objTRRequestCart = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.objTRRequestCart.ToString());
                                    if (objTRRequestCart != null && objTRRequestCart.OrderNo > 0)
                                    {
                                        OrderNo = objTRRequestCart.OrderNo;
                                        if (string.IsNullOrEmpty(objBookMaster.LPOAttachment))
                                        {
                                            // If this booking has no LPO attachment of its own, it
                                            // copies the LPO fields from the first booking on the
                                            // same order that has both an LPO number and an
                                            // attachment. Spaces are removed from the copied
                                            // number and attachment name.
                                            var objLPOUpload = OrderApproveBL.FetchListBookingByTRId(objTRRequestCart.OrderNo).Where(b => b.LPO_Number != null && b.LPOAttachment != null).FirstOrDefault();
                                            if (objLPOUpload != null)
                                            {
                                                objBookMaster.LPO_Number = objLPOUpload.LPO_Number.Replace(" ", "");
                                                objBookMaster.LPO_AuthorizeBy = objLPOUpload.LPO_AuthorizeBy;
                                                objBookMaster.LPO_Date = objLPOUpload.LPO_Date;
                                                objBookMaster.LPOAttachment = objLPOUpload.LPOAttachment.Replace(" ", "");
                                            }
                                        }
                                    }
                                }
                            }

                            #region Added For LPO Attachment Wothout LPO Number
                            // An attachment with no number gets the placeholder "-", so the number
                            // column is not left empty when an attachment is stored.
                            if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                            {
                                objBookMaster.LPO_Number = "-";
                            }
                            #endregion

                            if (OrderNo > 0)
                            {
                                objBookMaster.OrderNo = OrderNo;
                            }
                            else
                            {
                                // With no order from the cart, an order number is generated only
                                // when all of these hold: an approval-process corporate, a CRT,
                                // CRC or CRA user, and Invoice payment. The corporate id is passed
                                // when SessionCB holds a positive id; otherwise 0 is passed.
                                Corporate objCorporate = Users.CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                                if (objCorporate != null)
                                {
                                    if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                    {
                                        if (objUsers.GroupType == "CRT" || objUsers.GroupType == "CRC" || objUsers.GroupType == "CRA")
                                        {
                                            if (HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString()) != null
                                                && Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString())) > 0)
                                            {
                                                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.Invoice)
                                                {
                                                    objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo((Int32)objBookMaster.CorporateId);
                                                }
                                            }
                                            else
                                            {
                                                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.Invoice)
                                                    objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(0);
                                            }


                                        }
                                    }
                                }
                            }

                            // Math.Abs turns a negative number positive, for example -1052 becomes
                            // 1052, and a missing master PNR becomes 0. The request's copy is kept
                            // equal in sign.
                            objBookMaster.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                            objMeetGreet_Search_RQ.NewSuperPNRNo = Math.Abs(objMeetGreet_Search_RQ.NewSuperPNRNo);

                            // Without AsTravellerId in session, a CRT, CRA or CRC user of an
                            // approval-process corporate is recorded as their own traveller. When
                            // AsTravellerId is set, it is applied further down instead.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.AsTravellerId.ToString()) == null)
                            {
                                if (objUserGroup != null && (objUserGroup.GroupType == "CRT" || objUserGroup.GroupType == "CRA" || objUserGroup.GroupType == "CRC"))
                                {
                                    if (objBookMaster.CorporateId > 0 && objBookMaster.CorporateId != null)
                                    {
                                        Corporate objTravellerCorporate = Users.CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                                        if (objTravellerCorporate != null && objTravellerCorporate.IsApprovalProcess.GetValueOrDefault())
                                        {
                                            objBookMaster.Travellerid = objUsers.UserId;
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // A guest with no branch id in session is booked under the first
                            // portal setting's B2C customer and always gets a newly generated
                            // master PNR, which is also copied to the request.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.SessionCB.ToString()) == null)
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.SessionAB.ToString()) == null)
                                {
                                    objBookMaster.CorporateId = OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;

                                    objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                    objMeetGreet_Search_RQ.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                }
                            }
                        }

                        // Multiple PNRNo
                        var objTripBasket = SessionHelper.GetObjectFromJson<TalviNex.TripBasket.TripBasket>(En_Session.TripBasket.ToString());
                        // For a trip basket, a basket PNR above 0 overrides this booking's PNR, so
                        // later bookings in the basket share it. Otherwise the basket takes this
                        // booking's PNR as a positive number.
                        if (objTripBasket != null && objTripBasket.IsTripBasket == true)
                        {
                            if (Convert.ToInt64(objTripBasket.MasterPNRNo) > 0)
                            {
                                objBookMaster.MasterPNRNo = objTripBasket.MasterPNRNo;
                                objMeetGreet_Search_RQ.NewSuperPNRNo = objTripBasket.MasterPNRNo;
                            }
                            else
                            {
                                objTripBasket.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                            }
                        }



                        // The basket is written to session here, before the rows are saved, so its
                        // PNR is in session even if the insert later fails.
                        SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), objTripBasket);
                        if (HttpContextHelper.Current.Session.GetString(En_Session.AsTravellerId.ToString()) != null)
                        {
                            // An explicit traveller id in session replaces any traveller set from
                            // the user above.
                            objBookMaster.Travellerid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AsTravellerId.ToString()));
                        }
                        // ContactNo joins country code, area code and number with " - "
                        // separators; an empty part still leaves its separators in place.
                        objBookMaster.ContactNo = objPassengerDetailsRequest.Phone_CountryCode + " - " + objPassengerDetailsRequest.Phone_AreaCode + " - " + objPassengerDetailsRequest.Phone_PhoneNumber;
                        objBookMaster.Cash = objPassengerDetailsRequest.Cash;
                        //Resolve Error For Offline Invoice
                        if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            // OfflineCC here, and InvoiceAmount further down, are copied only when
                            // the session user group has a type other than "WLK". With no group in
                            // session, both stay unset.
                            if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                            {
                                objBookMaster.OfflineCC = objPassengerDetailsRequest.OfflineCC;
                            }
                        }
                        objBookMaster.OfflinePaymentFee = objPassengerDetailsRequest.OfflinePaymentFee;
                        objBookMaster.Cheque = objPassengerDetailsRequest.Cheque;
                        objBookMaster.NetCC = objPassengerDetailsRequest.NetCCAmt;
                        objBookMaster.CCCharges = objPassengerDetailsRequest.CCCharge;
                        //Update Quotation Flag
                        try
                        {
                            // The quote name is the text before the first underscore. For
                            // "Q123_2_A", the first '_' is at index 4, the search restarts at
                            // index 3 and finds index 4 again, giving "Q123". A number with no
                            // underscore, or one starting with '_', makes IndexOf throw. The empty
                            // catch then lets the booking continue without a quote link.
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.QuoteNo))// check for empty session            
                            {
                                var QuoteId = QuotationBL.FetchQoutationIdByNameNo(objPassengerDetailsRequest.QuoteNo.Substring(0, objPassengerDetailsRequest.QuoteNo.IndexOf('_', objPassengerDetailsRequest.QuoteNo.IndexOf('_') - 1)));
                                QuotationBL.UpdateQuotationStatus(En_QuotationStatus.Booked.ToString(), QuoteId);
                                objBookMaster.QuoteNo = Convert.ToString(QuoteId);
                            }
                        }
                        catch { }

                        // TRNo is a booking id (it is fetched with Fetch_By_BookingId above). A
                        // positive value also updates that booking's TR-done flag before this
                        // booking is saved.
                        objBookMaster.RefOrderNo = objPassengerDetailsRequest.TRNo;

                        if (objPassengerDetailsRequest.TRNo > 0)
                        {
                            BookingBL.UpdateIsTRDone(objPassengerDetailsRequest.TRNo, objPassengerDetailsRequest.IsTrDone);
                        }
                        objBookMaster.Remarks = objPassengerDetailsRequest.Remarks;
                        objBookMaster.TripType = objMeetGreet_Search_RQ.TripTypeId;

                        objBookMaster.CRVoucherNo = objPassengerDetailsRequest.CRVoucherNo;
                        objBookMaster.CRVoucherAmount = objPassengerDetailsRequest.CRVoucherAmount;
                        if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                            {
                                objBookMaster.InvoiceAmount = objPassengerDetailsRequest.InvoiceAmount;
                            }
                        }
                        objBookMaster.journeyName = objPassengerDetailsRequest.JourneyName;
                        objBookMaster.EmailApproveCode = Guid.NewGuid();
                        objBookMaster.IsTRRequest = objMeetGreet_Search_RQ.IsTRRequest; //True From PostViewSearch
                        objBookMaster.ServiceCityName = objMeetGreet_Search_RQ.ServieCityName;
                        objBookMaster.ServiceTypeName = objMeetGreet_Search_RQ.Service;
                        #region Tripplanner_TripCash
                        // IsInPolicy is true for in-policy and false for out-of-policy. The
                        // out-of-policy check runs second, so it wins if both flags are set; with
                        // neither flag set, the column keeps its default.
                        if (objMeetGreet_Search_RQ.Is_InPolicy)//Check in Policy
                        {
                            objBookMaster.IsInPolicy = objMeetGreet_Search_RQ.Is_InPolicy;
                        }
                        if (objMeetGreet_Search_RQ.Is_OutPolicy)//Check out of  Policy
                        {
                            objBookMaster.IsInPolicy = !objMeetGreet_Search_RQ.Is_OutPolicy;
                        }
                        objBookMaster.CheapestAmount = Convert.ToDecimal(objPassengerDetailsRequest.CheapestAmount);
                        objBookMaster.CheapestDescription = Convert.ToString(objPassengerDetailsRequest.CheapestDescription);
                        objBookMaster.MaximumAmount = Convert.ToDecimal(objPassengerDetailsRequest.MaximumAmount);
                        objBookMaster.MaximumDescription = Convert.ToString(objPassengerDetailsRequest.MaximumDescription);
                        objBookMaster.Reasonidforbooking = Convert.ToInt32(objPassengerDetailsRequest.Reasonidforbooking);
                        objBookMaster.ReasonRemark = Convert.ToString(objPassengerDetailsRequest.ReasonRemark);
                        #endregion
                        #region BookUsingHelpdesk
                        // A helpdesk login in session records its HelpDeskId on the booking; a
                        // missing or empty profile leaves it unset.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.SessionHelpDeskDetail.ToString()) != null)
                        {
                            spCheckHelpDeskLoginDetail_Result basicprofile = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.SessionHelpDeskDetail.ToString());
                            if (basicprofile != null)
                            {
                                objBookMaster.HelpDeskId = basicprofile.HelpDeskId;//To Insert  HelpDeskId in DataBase 
                            }
                        }
                        #endregion
                        if (objMeetGreet_Search_RQ.QuotationDetailId > 0)
                        {
                            objBookMaster.QuotationDetailId = objMeetGreet_Search_RQ.QuotationDetailId;
                        }

                        #region To insert data of Summary Details After Saving into database
                        try
                        {
                            // For approval-process corporates and CRT, CRC or CRA users, one
                            // SELECTED comparison entry for this booking is added to the session
                            // summary. The JSON is then stored on the booking and the session key
                            // removed. Any error here is logged under the PreBooking module, and
                            // the booking continues without a summary.
                            Corporate objSummaryCorporate = Users.CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                            if (objSummaryCorporate != null && objSummaryCorporate.IsApprovalProcess.GetValueOrDefault())
                            {
                                if (objUsers.GroupType == "CRT" || objUsers.GroupType == "CRC" || objUsers.GroupType == "CRA")
                                {
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.objTripPlanner_MeetGreetSummary.ToString()) != null)
                                    {
                                        TripPlanner_MeetGreetSummary objTripPlanner_MeetGreetSummary = new TripPlanner_MeetGreetSummary();
                                        objTripPlanner_MeetGreetSummary = SessionHelper.GetObjectFromJson<TripPlanner_MeetGreetSummary>(En_Session.objTripPlanner_MeetGreetSummary.ToString());
                                        objTripPlanner_MeetGreetSummary.MeetGreetResut = objMeetGreet_Search_RQ;
                                        MeetGreetComparisonDetails objMeetGreetComparisonDetails = new MeetGreetComparisonDetails
                                        {
                                            Type = (int)TripPlannerComparisonType.SELECTED,
                                            ProductName = string.Join(",", objMeetGreet_Search_RQ.SelectedProduct.Select(c => c.ProductCode + "#" + c.ProductName).ToArray()),
                                            ProductCategory = objMeetGreet_Search_RQ.Service,
                                            InPolicy = objMeetGreet_Search_RQ.Is_InPolicy ? true : false,
                                            OutPolicy = objMeetGreet_Search_RQ.Is_OutPolicy ? true : false,
                                            OutPolicyReason = objPassengerDetailsRequest.ReasonRemark,
                                            Amount = objMeetGreet_Search_RQ.Selected_NetTotal
                                        };
                                        objTripPlanner_MeetGreetSummary.lstMeetGreetComparisonDetails.Add(objMeetGreetComparisonDetails);
                                        // Sorting by the numeric comparison Type puts the entries
                                        // in a fixed order, whatever order they were added in.
                                        objTripPlanner_MeetGreetSummary.lstMeetGreetComparisonDetails = objTripPlanner_MeetGreetSummary.lstMeetGreetComparisonDetails.OrderBy(x => x.Type).ToList();
                                        objBookMaster.TripPlanner_Summary = Newtonsoft.Json.JsonConvert.SerializeObject(objTripPlanner_MeetGreetSummary);
                                        //Clear Session
                                        HttpContextHelper.Current.Session.Remove(En_Session.objTripPlanner_MeetGreetSummary.ToString());
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string ErrorMesg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                            ErrorMesg += " {DbInsert_AddTripPlannerMeetGreetSummaryBookMaster}";
                            ErrorLogBL.LogError(En_STP_Module.PreBooking, En_ErrorType.Business, ErrorMesg, true, ex);
                        }
                        #endregion

                        context.BookMaster.Add(objBookMaster);
                        // The master is saved first, inside the transaction, so every traveller
                        // and BookPaxQC row below takes its BookingId.
                        context.SaveChanges();

                        //Passenger

                        #region Passenger
                        string BookingDetail = "";
                        // k is never changed, so PassengerDetails[k] reads the first passenger,
                        // which is also the passenger the loop is on when i is 1.
                        int k = 0;
                        int i = 0;
                        // The first passenger becomes the main BookPaxDetails row, which carries
                        // all the money totals. Every later passenger becomes a
                        // BookTROtherPaxDetails row with names, contact details and a type only.
                        foreach (PassengerDetails objPassengerInfo in objPassengerDetailsRequest.PassengerDetails)
                        {
                            i++;
                            BookPaxDetails paxDetails = new BookPaxDetails();

                            if (i == 1)
                            {
                                paxDetails.IsMainPerson = true;
                                paxDetails.Type = objPassengerDetailsRequest.PassengerDetails[k].Type.ToString();
                                paxDetails.FirstName = objPassengerDetailsRequest.PassengerDetails[k].FirstName;
                                paxDetails.LastName = objPassengerDetailsRequest.PassengerDetails[k].SurName;
                                paxDetails.ProfileId = objPassengerDetailsRequest.PassengerDetails[k].ProfileId;
                                paxDetails.FullName = paxDetails.FirstName + " " + paxDetails.LastName;
                                paxDetails.Title = objPassengerDetailsRequest.PassengerDetails[k].Title;
                                paxDetails.Gender = objPassengerDetailsRequest.PassengerDetails[k].Gender;
                                paxDetails.Email = objPassengerDetailsRequest.Email;
                                paxDetails.Phone = objPassengerDetailsRequest.Phone_PhoneNumber;
                                paxDetails.MeetGreet_Nationality = objPassengerDetailsRequest.PassengerDetails[k].Nationality;
                                paxDetails.CostCentreName = objPassengerDetailsRequest.PassengerDetails[k].CostCenterName;


                                #region For Summing VATAmount,inputVAT in Pax Table
                                decimal BaseFare = 0;
                                decimal ServiceFee = 0;
                                decimal NetPrice = 0;
                                decimal SubAgentFee = 0;
                                decimal GrossServiceFee = 0;
                                decimal MarkupFee = 0;
                                decimal AutoDiscount = 0;
                                decimal ManualDiscount = 0;
                                decimal AgencyFee = 0;
                                string ServiceAttachment = "";
                                decimal VATAmount = 0;
                                decimal inputVAT = 0;
                                // Amounts are summed over all selected products. SubAgentFee is
                                // divided by the product count at each step, which gives the
                                // average rather than the sum; for example, fees of 10 and 30 over
                                // two products give 5 + 15 = 20.
                                foreach (var product in objMeetGreet_Search_RQ.SelectedProduct)
                                {
                                    BaseFare += product.OriginalPrice;
                                    // Each product adds ",name#name", and the leading comma is cut
                                    // off below; for example, Arrival and Lounge give
                                    // "Arrival#Arrival,Lounge#Lounge".
                                    ServiceAttachment += "," + product.ProductName + "#" + product.ProductName;
                                    ServiceFee += product.ServiceFee;
                                    NetPrice += product.NetPrice;
                                    SubAgentFee += product.SubAgentFee / (decimal)objMeetGreet_Search_RQ.SelectedProduct.Count();
                                    GrossServiceFee += product.GrossServiceFee;
                                    MarkupFee += product.MarkupFee;
                                    AutoDiscount += product.AutoDiscount;
                                    ManualDiscount += product.ManualDiscount;
                                    AgencyFee += product.AgencyFee;
                                    VATAmount += product.VATAmount;
                                    inputVAT += product.InputVAT;
                                }

                                paxDetails.BaseFare = BaseFare;
                                // At least one selected product is needed. With none, Substring
                                // gets a negative length and throws, the insert ends in the outer
                                // catch, and nothing is committed.
                                paxDetails.ServiceAttachment = ServiceAttachment.Substring(1, ServiceAttachment.Length - 1);
                                paxDetails.ServiceFee = ServiceFee;
                                paxDetails.Total = NetPrice;
                                paxDetails.SubAgentFee = SubAgentFee;
                                paxDetails.GrossServiceFee = GrossServiceFee;
                                paxDetails.MarkupFee = MarkupFee;
                                paxDetails.AutoDiscount = AutoDiscount;
                                paxDetails.ManualDiscount = ManualDiscount;
                                paxDetails.AgencyFee = AgencyFee;
                                // VAT rate and code come from the first product only, while the
                                // VAT amounts are the sums above.
                                paxDetails.VATRate = objMeetGreet_Search_RQ.SelectedProduct.FirstOrDefault().VATRate;
                                paxDetails.VATAmount = VATAmount;
                                paxDetails.inputVAT = inputVAT;
                                paxDetails.VatCode = objMeetGreet_Search_RQ.SelectedProduct.FirstOrDefault().VATCode;
                                #endregion

                                paxDetails.BookingId = objBookMaster.BookingId;
                                context.BookPaxDetails.Add(paxDetails);
                            }
                            else
                            {
                                BookTROtherPaxDetails paxOtherDetails = new BookTROtherPaxDetails();
                                // Type follows position against the counts, reading the list as
                                // adults first, then children, then infants. With 2 adults and 1
                                // child, passenger 2 is Adult, passenger 3 Child, and passenger 4
                                // or later Infant.
                                if (objBookMaster.AdultCount >= i)
                                {
                                    paxOtherDetails.Type = En_PaxType.Adult.ToString();
                                }
                                else if (objBookMaster.ChildCount + objBookMaster.AdultCount >= i)
                                {
                                    paxOtherDetails.Type = En_PaxType.Child.ToString();
                                }
                                else
                                {
                                    paxOtherDetails.Type = En_PaxType.Infant.ToString();
                                }
                                paxOtherDetails.Title = objPassengerInfo.Title;
                                paxOtherDetails.FirstName = objPassengerInfo.FirstName;
                                paxOtherDetails.LastName = objPassengerInfo.SurName;
                                paxOtherDetails.Email = objPassengerInfo.Email;
                                paxOtherDetails.Phone = objPassengerInfo.Phone_PhoneNumber;
                                paxOtherDetails.Gender = objPassengerInfo.Gender;
                                paxOtherDetails.CostCentreName = objPassengerInfo.CostCenterName;
                                paxOtherDetails.BookingId = objBookMaster.BookingId;
                                context.BookTROtherPaxDetails.Add(paxOtherDetails);
                            }
                        }
                        if (BookingDetail != "")
                        {
                            BookingDetail += ")";
                        }

                        #region BookPaxQC

                        try
                        {
                            // QC attribute values collected in session become one BookPaxQC row
                            // each, tied to the new BookingId. A missing or empty list adds
                            // nothing. An error here is ignored, so the master and passenger rows
                            // are still saved.
                            List<TalviNex.QCAttributeModel.QCAttributeViewModel>
                          objBookPaxQCList = SessionHelper.GetObjectFromJson<List<TalviNex.QCAttributeModel.QCAttributeViewModel>>(TalviNex.En_Session.BookPaxQCValue.ToString());
                            if (objBookPaxQCList != null && objBookPaxQCList.Count > 0)
                            {
                                foreach (TalviNex.QCAttributeModel.QCAttributeViewModel objBookPaxQCSingleone in objBookPaxQCList)
                                {
                                    BookPaxQC book = new BookPaxQC
                                    {
                                        AttributeId = objBookPaxQCSingleone.AttributeId,
                                        BookingId = objBookMaster.BookingId,
                                        CaptionName = objBookPaxQCSingleone.CaptionName,
                                        CaptionValue = objBookPaxQCSingleone.CaptionValue
                                    };

                                    context.BookPaxQC.Add(book);
                                }
                            }
                        }
                        catch
                        {

                        }
                        #endregion
                        #endregion


                        objBookMaster.BookingDetail = BookingDetail;
                        // This SaveChanges writes the pax and QC rows, and the commit that
                        // follows makes them a single unit with the master saved above. A failure
                        // before this point leaves no booking rows.
                        context.SaveChanges();

                        // Steps after Commit run outside the transaction. An exception from here
                        // on is still logged by the catch, but the booking rows stay stored.
                        transaction.Commit();

                        // The originating search, found by SearchId, is marked PaymentDone once
                        // the booking is committed.
                        CommonSearchDetailsBL.UpdateSearchDetail(objMeetGreet_Search_RQ.SearchId, "", "", En_Search_TransectionStatus.PaymentDone.ToString(), (int)En_STP_Module.HotelsBookings);

                        #region Quote Book Status
                        // A quote booking status is recorded now only for a booking linked to a
                        // quotation detail and not paid by Invoice. PaymentType is trimmed before
                        // the comparison.
                        if ((objBookMaster.QuotationDetailId != null) && (objBookMaster.QuotationDetailId > 0 && !objBookMaster.PaymentType.Trim().Equals(En_PaymentType.Invoice.ToString())))
                        {
                            QuotationBL.AddQuoteBookStatus((int)objBookMaster.QuotationDetailId, null, true);
                        }
                        #endregion

                        // NewBookingId is set only after Commit. The session copy saved below
                        // therefore carries the stored id, which ConfirmBooking reads for its
                        // trip-planner step.
                        objMeetGreet_Search_RQ.NewBookingId = objBookMaster.BookingId;

                        // vw_GetTRNos maps the new booking to its TR number. No row, or a null
                        // TRNo, gives 0; more than one row makes SingleOrDefault throw.
                        Int64 TRNo = context.vw_GetTRNos.Where(c => c.BookingId == objMeetGreet_Search_RQ.NewBookingId).Select(c => c.TRNo ?? 0).SingleOrDefault();

                        objMeetGreet_Search_RQ.TRNo = TRNo;

                        // Saving the request publishes NewBookingId, TRNo and NewSuperPNRNo to
                        // later steps that read ObjectMeetGreet_Search_RQ.
                        SessionHelper.SetObjectAsJson(En_Session.ObjectMeetGreet_Search_RQ.ToString(), objMeetGreet_Search_RQ);
                        //BookingCount For Payment Gateway
                        if (HttpContextHelper.Current.Session.GetString(En_Session.UserBookingList.ToString()) != null)
                        {
                            // UserBookingList collects the ids of the bookings made in this
                            // session; the first booking creates the list with its own id.
                            List<int> objBookingList = SessionHelper.GetObjectFromJson<List<int>>(En_Session.UserBookingList.ToString());
                            objBookingList.Add(objMeetGreet_Search_RQ.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.UserBookingList.ToString(), objBookingList);
                        }
                        else
                        {
                            List<int> objBookingList = new List<int>();
                            objBookingList.Add(objMeetGreet_Search_RQ.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.UserBookingList.ToString(), objBookingList);
                        }


                        if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()) != null && objUsers != null)
                        {
                            // For a logged-in user with a group: Invoice payment by someone who is
                            // not a corporate admin asks the filter rules whether LPO is allowed
                            // for this booking, and keeps the answer on the request. Other payment
                            // types call CheckIsNullOrEmpty with the booking id.
                            if (objPassengerDetailsRequest.PaymentType == En_PaymentType.Invoice && !CommonBL.Is_CorporateAdmin())
                            {
                                objMeetGreet_Search_RQ.AllowLPO = CommonFilterRuleBL.IsLPOAllow(objUsers.UserId, objBookMaster.BookingId, En_STP_Module.MeetNGreet.ToString());
                            }
                            else if (objPassengerDetailsRequest.PaymentType != En_PaymentType.Invoice)
                            {
                                CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, "");
                            }
                        }

                        #region Allow Itinerary For Email
                        if ((objUsers != null)
                            || (objTripBasket != null && objTripBasket.IsTripBasket))
                        {
                            // With the master-PNR setting at 1, non-individual users and trip
                            // baskets get an ItineraryItem for this booking in session. When the
                            // mail option is on and no cart exists yet, an ItineraryCart is also
                            // created with this booking's PNR and journey name.
                            if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR")) == 1)
                            {
                                if (!CommonBL.Is_Individual() || (objTripBasket != null && objTripBasket.IsTripBasket))
                                {
                                    ItineraryCart objitineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                                    if (objMeetGreet_Search_RQ.SendMailForItinerary)
                                    {
                                        if (objitineraryCart == null)
                                        {
                                            objitineraryCart = new ItineraryCart();
                                            objitineraryCart.MasterPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                            objitineraryCart.JourneyName = objBookMaster.journeyName;
                                            SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), objitineraryCart);
                                        }
                                    }

                                    ItineraryItem objitineraryItem = new ItineraryItem();
                                    objitineraryItem.BookingId = objBookMaster.BookingId;
                                    objitineraryItem.BookingType = En_BookingType.MG;
                                    objitineraryItem.PaymentType = objPassengerDetailsRequest.PaymentType;
                                    SessionHelper.SetObjectAsJson(En_Session.ItineraryItem.ToString(), objitineraryItem);

                                    // For a trip basket, the same itinerary item is attached to
                                    // the basket object.
                                    if (objTripBasket != null && objTripBasket.IsTripBasket)
                                    {
                                        objTripBasket.TB_ItineraryItem = objitineraryItem;
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Trip Planner
                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.TripPlannerGoTo))
                        {
                            if (objUsers != null)
                            {
                                // In a trip-planner flow with a logged-in user, the booking is
                                // appended as a TRRequestItem to the session cart. The cart is
                                // created when missing, and its order number is filled from this
                                // booking when it is 0 or less.
                                TRRequestCart CTRequest = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.objTRRequestCart.ToString());
                                if (CTRequest == null)
                                {
                                    CTRequest = new TRRequestCart();
                                    CTRequest.OrderNo = objBookMaster.OrderNo.GetValueOrDefault();
                                }
                                if (!CTRequest.IsAgendaUpload)
                                {
                                    // IsAgendaUpload only moves from false to true: once a booking
                                    // in the cart has had an LPO attachment, the flag stays set.
                                    CTRequest.IsAgendaUpload = string.IsNullOrEmpty(objBookMaster.LPOAttachment) ? false : true;
                                }
                                if (CTRequest.OrderNo <= 0)
                                {
                                    CTRequest.OrderNo = objBookMaster.OrderNo.GetValueOrDefault();
                                }
                                TRRequestItem TRRequest = new TRRequestItem();
                                TRRequest.BookingId = objBookMaster.BookingId;
                                TRRequest.BookingType = En_BookingType.MG.ToString();
                                // Date holds the travel day number and short month name;
                                // TravelDate was set during the insert, so Value is present.
                                TRRequest.Date = objBookMaster.TravelDate.Value.ToString("dd MMM");
                                TRRequest.Segment = objBookMaster.ServiceCityName;
                                TRRequest.Name = objBookMaster.ServiceTypeName;
                                TRRequest.TicketNo = objBookMaster.IssuedTicketNo;
                                TRRequest.PNRNo = objBookMaster.PNRNo;
                                TRRequest.Supplier = objBookMaster.Supplier;
                                if (CTRequest.TrRequestItem == null)
                                {
                                    CTRequest.TrRequestItem = new List<TRRequestItem>();
                                }
                                CTRequest.TrRequestItem.Add(TRRequest);
                                SessionHelper.SetObjectAsJson(En_Session.objTRRequestCart.ToString(), CTRequest);
                            }
                        }
                        #endregion
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // The log entry joins the innermost exception message with the TicketIssueMessage
                // resource, filled with the provider name and the supplier reference. An empty
                // reference is logged as an empty string.
                string ErrorMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                string ClientRefNo = string.IsNullOrEmpty(objMeetGreet_Search_RQ.BookingReferenceId) ? "" : objMeetGreet_Search_RQ.BookingReferenceId;

                ErrorMsg += " [" + string.Format(TalviNex.Resources.GetResourceString("Error.TicketIssueMessage"), En_Provider.INT_MG.ToString(), ClientRefNo) + "]";
                ErrorLogBL.LogError(En_STP_Module.PostBooking, En_ErrorType.Business, ErrorMsg, true, ex);

                return true;
            }
        }

        #endregion

        #region VoidBooking

        /// <summary>
        /// Cancels a stored booking with the supplier, then records the cancellation as a further
        /// BookMaster row whose amounts are the negated base fare, and links the original
        /// passengers to it. Returns "Success", the supplier's non-success status, or an exception
        /// message.
        /// </summary>
        public static string VoidBooking(int bookingId)
        {
            string status = string.Empty;
            string CancellationRS = string.Empty;
            decimal totalfee = 0;

            try
            {
                string actionType = "";
                string ConfirmationNumber = "";

                // The stored booking supplies the service type name and the supplier reference
                // that the cancel call takes.
                BookMaster objBookMaster = BookingBL.Fetch_By_BookingId(bookingId);
                actionType = objBookMaster.ServiceTypeName;
                ConfirmationNumber = objBookMaster.MeetGreet_BookingRefrenceNo;
                status = MeetGreet_ConfirmBookingWS.CancelBooking(actionType, ConfirmationNumber);

                // The test is a case-insensitive substring match, so any status text containing
                // "success" counts as cancelled.
                if (!status.ToLower().Contains("success"))
                {
                    ErrorLogBL.LogError(En_STP_Module.HotelsVoucher, En_ErrorType.WebService, "Error in Voiding Hotel booking code. : " + bookingId.ToString(), true, null);
                }
                else
                {
                    int userId = 0;
                    vw_Users user = null;
                    if (HttpContextHelper.Current.Session.GetString(En_Session.UserSession.ToString()) != null)
                    {
                        user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                    }

                    userId = user.UserId;

                    using (STPEntities context = new STPEntities())
                    {
                        // TransNo on the LPO view row is matched to the booking id, and that row's
                        // TransNo is then used to fetch the booking that is copied.
                        vw_LPODetailBookings objvw_LPODetailBookings = context.vw_LPODetailBookings.Where(b => b.TransNo == bookingId).FirstOrDefault();

                        // Clone BookingMaster by creating Void record
                        using (var transaction = context.Database.BeginTransaction())
                        {
                            BookMaster book = new BookMaster();
                            // The fetched booking and its pax row are changed and added to this
                            // context, which writes them as the reversing record. The original
                            // booking's values are not changed by these assignments.
                            book = BookingBL.Fetch_By_BookingId((Int32)objvw_LPODetailBookings.TransNo);
                            //Add Record in BookPaxDetails
                            BookPaxDetails PaxDetails = BookingBL.FetchBooking_PaxDetails(book.BookingId).Where(c => c.BookingId == (bookingId)).FirstOrDefault();
                            // totalfee is 0 here, so BaseFare becomes its negation. A base fare of
                            // 120 becomes -120, and Total, TotalAmount, NetAmount and
                            // InvoiceAmount all take that -120, while fees, discounts and
                            // Remaining are set to 0.
                            PaxDetails.BaseFare = totalfee - PaxDetails.BaseFare;
                            PaxDetails.Total = PaxDetails.BaseFare;
                            PaxDetails.VoidedBy = userId;
                            context.BookPaxDetails.Add(PaxDetails);
                            //Update in BookMaster
                            book.ServiceFee = (decimal)0.00;
                            book.Remaining = (decimal)0.00;
                            book.InvoiceAmount = 0.00M;
                            book.GrossServiceFee = 0.00M;
                            book.MarkupFee = 0.00M;
                            book.AgencyFee = 0.00M;
                            book.AutoDiscount = 0.00M;
                            book.ManualDiscount = 0.00M;
                            book.TotalAmount = Convert.ToDecimal(PaxDetails.BaseFare);
                            book.NetAmount = Convert.ToDecimal(PaxDetails.BaseFare);
                            book.InvoiceAmount = Convert.ToDecimal(PaxDetails.BaseFare);
                            book.IssueDate = DateTime.Today.Date;

                            context.BookMaster.Add(book);
                            context.SaveChanges();
                            transaction.Commit();

                            // Runs after Commit, outside the transaction, and marks every pax row
                            // of the original booking with the BookingId of the newly saved
                            // record.
                            context.ExecuteStoreCommand("UPDATE BookPaxDetails SET VoidedRefNo=" + book.BookingId.ToString() + " WHERE bookingId=" + bookingId.ToString());
                        }
                    }

                    status = "Success";
                }


                // On the success path status is already "Success", so only a failed supplier
                // cancel is logged here, for a second time.
                if (!status.ToLower().Contains("success"))
                {
                    ErrorLogBL.LogError(En_STP_Module.HotelsVoucher, En_ErrorType.WebService, "Error in Voiding Booking: " + CancellationRS, true, null);
                }

                return status;
            }
            catch (Exception ex)
            {
                string ErrorMsg = "Booking Ref no. : " + CancellationRS;
                ErrorMsg += ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.HotelsVoucher, En_ErrorType.WebService, ErrorMsg, true, ex);
                // Callers get the raw exception message as the status string instead of "Success".
                return ex.Message;
            }
        }
        /// <summary>
        /// Lets the supplier service fill the given BookMaster for a reference, then adjusts the
        /// search request read from session. The city name is set, the origin text is looked up
        /// from OriginCode, and for TRANSFERS the transfer origin is taken from its code.
        /// </summary>
        public static void GetBookingDetails(String bookingRefNo, BookMaster bm)
        {
            MeetGreet_ConfirmBookingWS.GetBookingDetails(bookingRefNo, bm);
            var objMeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.ObjectMeetGreet_Search_RQ.ToString());
            SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PAX_INFO.ToString());
            if (objMeetGreet_Search_RQ != null)
            {
                objMeetGreet_Search_RQ.ServieCityName = "DUBAI";
                objMeetGreet_Search_RQ.Origin = AirportBL.FetchLocation(objMeetGreet_Search_RQ.OriginCode);
                if (objMeetGreet_Search_RQ.Service == En_MeetGreetFlightType.TRANSFERS.ToString())
                {
                    objMeetGreet_Search_RQ.TransferOrigin = STPFunctions.GetAirlinesCode(objMeetGreet_Search_RQ.TransferOriginCode);
                }
            }
        }
        #endregion
    }
}
