/*
 * Saves a tour or package booking held in the HTTP session into the database and then refreshes
 * the session with the stored result. ConfirmOrdering passes a successful-payment flag to
 * InsertTourBooking. InsertTourBooking reads the PackageBooking, PassengerDetails and several
 * login, cart and basket objects from the session. It builds one BookMaster header and saves it,
 * then saves one BookPaxDetails row per package leg, each numbered from a counter in the Config
 * table, all in one transaction. After the commit it updates the search record, quotation status
 * and trip number, and writes the updated PackageBooking and booking-id list back to the session,
 * where later steps of the request can read them.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELTAFEN.Models;
using AutoMapper;
using System.Web;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using MELTAFEN;
using MELTAFEN.Data;
using System.Security.Claims;
using System.IdentityModel.Tokens.Jwt;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data.SqlClient;
using TalviNex.PackageBooking;
using System.Net;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using ObbeMex;
using TalviNex.QCAttributeModel;
using Microsoft.EntityFrameworkCore;
#endregion
namespace VALDEDOR
{
    /// <summary>
    /// Holds no fields of its own; everything the methods read or write lives in the session, the
    /// static OBVATOStaticData settings or the database.
    /// </summary>
    public static class TourServiceBL
    {
        /// <summary>
        /// Writes one BookMaster row and one BookPaxDetails row per package leg in a single EF
        /// transaction, then updates search, quote and session state. Returns true once the booking
        /// is committed, even when a later step throws and the catch block logs it; an exception
        /// before the commit is logged and returns false.
        /// </summary>
        public static bool InsertTourBooking(bool PaymentSuccess)
        {
            // This read sits outside the try block, so an exception here reaches the caller
            // instead of being logged. A null result is not checked here; it first fails at the
            // PaxCount line inside the try, which logs it and returns false.
            PackageBooking objPackageBooking = SessionHelper.GetObjectFromJson<PackageBooking>(En_Session.objPackageBooking.ToString());
            // Stays false until Commit succeeds; the catch block returns this flag, so any failure
            // after the commit still reports the booking as saved.
            bool IsCommitted = false;
            try

            {
                // Contact, payment type, LPO, quote and trip-planner fields for the header all
                // come from this one session object.
                PassengerDetails passengerDetails = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PassengerDetails>(En_Session.TourPassengerDetail.ToString());


                using (MELTAFEN.Data.STPEntities objData = new MELTAFEN.Data.STPEntities())
                {

                     
                    // The header row, all pax/QC rows and the confirmation-number counter further
                    // down commit or roll back together.
                    using (var transaction = objData.Database.BeginTransaction())
                    {
                        // Paid and totalAmount start at zero; paid changes only for online payment
                        // below.
                        decimal paid = 0;
                        decimal totalAmount = 0;
                        MELTAFEN.Models.BookMaster objTourDetails = new MELTAFEN.Models.BookMaster();
                        objTourDetails.BookingType = En_BookingType.TourBooking.ToString();
                        objTourDetails.EmailAddress = passengerDetails.Email;
                        objTourDetails.PaymentType =passengerDetails.PaymentType.ToString();
                        // Indexing leg 0 means an empty leg list throws here, before anything is
                        // saved, and the method returns false. Header-level values such as
                        // PaxCount, TravelDate, NoOfNight and journeyName all come from the first
                        // leg only.
                        objTourDetails.PaxCount = Convert.ToInt16(objPackageBooking.PackageBookingFromTo[0].PaxQty);
                        // TotalAmount is NetTotal whatever the leg count. For example, 2 legs with
                        // NetTotal 150 give 150, the same as NetAmount.
                        for (int i = 0; i < objPackageBooking.PackageBookingFromTo.Count; i++)
                        {
                            totalAmount = objPackageBooking.NetTotal;
                        }
                        objTourDetails.TotalAmount = totalAmount;
                        objTourDetails.PG_ServiceFee = objPackageBooking.Selected_PG_ServiceFee;
                        objTourDetails.NetAmount = objPackageBooking.NetTotal;
                        objTourDetails.PG_ReceiptId = objPackageBooking.PG_ReceiptId;
                        if (passengerDetails.PaymentType == En_PaymentType.OnlinePayment)//Only For Online Payment
                        {
                            // Online payment counts the whole net total as paid. For example,
                            // NetTotal 200 gives Paid 200 and Remaining 0. Any other payment type
                            // gives Paid 0 and Remaining 200.
                            paid = objPackageBooking.NetTotal;
                        }
                        objTourDetails.Paid = paid;

                        objTourDetails.Remaining = objPackageBooking.NetTotal - objTourDetails.Paid;
                        // An empty Currency_Default setting falls back to the static default
                        // currency; Currency below uses the same rule and may be replaced by the
                        // agency or corporate currency.
                        objTourDetails.CurrencyCode = string.IsNullOrEmpty(Shared.Value("Currency_Default")) == true ? OBVATOStaticData.ST_Currency : Shared.Value("Currency_Default");
                        objTourDetails.BookDate = DateTime.Now;
                        // The travel date is the first leg's FromDate, or its PickUpDate when
                        // FromDate is null, which covers transfer-style legs.
                        if (objPackageBooking.PackageBookingFromTo[0].FromDate != null)
                        {
                            objTourDetails.TravelDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[0].FromDate);
                        }
                        else
                        {
                            objTourDetails.TravelDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[0].PickUpDate);
                        }

                        // A checkout date is recorded only for a hotel-transfer first leg that has
                        // a ToDate.
                        if ((objPackageBooking.PackageBookingFromTo[0].TypeId == (int)En_PackageType.HotelTransfer) && (objPackageBooking.PackageBookingFromTo[0].ToDate != null))
                        {
                            objTourDetails.Hotel_Checkout = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[0].ToDate);

                        }
                        objTourDetails.CreatedOn = DateTime.Now;
                        // An anonymous user gives an empty CreatedBy rather than null.
                        objTourDetails.CreatedBy = HttpContextHelper.Current.User.Identity.Name == null ? "" : HttpContextHelper.Current.User.Identity.Name;
                        objTourDetails.IPAddress = Utility.GetClientIPAddress();
                        objTourDetails.BookingDevice = CommonBL.GetRequestDevice();
                        objTourDetails.MainPersonName = passengerDetails.FirstName + " " + passengerDetails.LastName;
                        objTourDetails.Is_Booking_Success = PaymentSuccess;
                        if (objPackageBooking.PG_ReceiptId > 0)
                        {
                            objTourDetails.PG_ReceiptId = objPackageBooking.PG_ReceiptId;
                        }
                        if (!string.IsNullOrEmpty(passengerDetails.LPONumber))
                        {
                            objTourDetails.LPO_Number = passengerDetails.LPONumber;
                        }
                        if (!string.IsNullOrEmpty(passengerDetails.AuthorizeBy))
                        {
                            objTourDetails.LPO_AuthorizeBy = passengerDetails.AuthorizeBy;
                        }
                        if (!string.IsNullOrEmpty(passengerDetails.LPOFileName))
                        {
                            objTourDetails.LPOAttachment = passengerDetails.LPOFileName;
                        }
                        // An unset LPO date, which is DateTime.MinValue, is replaced by the
                        // booking time.
                        objTourDetails.LPO_Date = (passengerDetails.LPODate == DateTime.MinValue) ? DateTime.Now : passengerDetails.LPODate;
                        objTourDetails.LPOAttachment = passengerDetails.LPOFileName;
                        objTourDetails.Currency = string.IsNullOrEmpty(Shared.Value("Currency_Default")) == true ? OBVATOStaticData.ST_Currency : Shared.Value("Currency_Default");
                        string journeyName = "";
                        // With children the text lists adults and children separately, prices
                        // fixed to two decimals. For example, PaxQty 2 at 50 and ChildPaxQty 1 at
                        // 25 give "2 <Adults> X 50.00,1 <Child> X 25.00". Without children the
                        // fare is written in its default format after the pax-count label.
                        if (objPackageBooking.PackageBookingFromTo[0].PriceInfo[0].ChildPaxQty > 0)
                        {
                            journeyName = objPackageBooking.PackageBookingFromTo[0].PriceInfo[0].PaxQty + " " + TalviNex.Resources.GetResourceString("cms.Adults", true) + " X " + objPackageBooking.PackageBookingFromTo[0].PriceInfo[0].FarePrice.ToString("0.00") + "," + objPackageBooking.PackageBookingFromTo[0].PriceInfo[0].ChildPaxQty + " " + TalviNex.Resources.GetResourceString("cms.Child", true) + " X " + objPackageBooking.PackageBookingFromTo[0].PriceInfo[0].ChildFarePrice.ToString("0.00");
                        }
                        else
                        {
                            journeyName = objPackageBooking.PackageBookingFromTo[0].PriceInfo[0].PaxQty + " " + TalviNex.Resources.GetResourceString("cms.TourPackage.Noofpax", true) + " X " + objPackageBooking.PackageBookingFromTo[0].PriceInfo[0].FarePrice;
                        }
                        objTourDetails.journeyName = journeyName;

                        // The group read here is reused later to decide whether a corporate
                        // traveller id is set.
                        UserGroup ugr = null;
                        if (HttpContextHelper.Current.Session.GetString(En_Session.fp.ToString()) != null)
                        {
                            ugr = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.fp.ToString());
                            // Groups SAC, CRT, SAA and CRC keep the default currency; every other
                            // group may take a currency and rate tied to its sub-agency or
                            // corporate login.
                            if (ugr != null && ugr.GroupType != "SAC" && ugr.GroupType != "CRT" && ugr.GroupType != "SAA" && ugr.GroupType != "CRC")
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.SId.ToString()) != null || HttpContextHelper.Current.Session.GetString(En_Session.CorporateLoginUserId.ToString()) != null)
                                {
                                    int IsCorpOrSub = 1;
                                    int CorpOrSubId = 0;
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateLoginUserId.ToString()) != null)
                                    {
                                        IsCorpOrSub = 1;
                                        CorpOrSubId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateLoginUserId.ToString()));
                                    }

                                    // When both ids are in the session, this block runs second, so
                                    // the sub-agency id wins with type 2.
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.SId.ToString()) != null)
                                    {
                                        IsCorpOrSub = 2;
                                        CorpOrSubId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SId.ToString()));
                                    }
                                    var objCurrency = CurrencyMasterBL.GetCurrencyRateById(IsCorpOrSub, CorpOrSubId);
                                    // Rate is set only together with a non-null currency;
                                    // otherwise the header keeps the default currency and no rate.
                                    if (objCurrency != null)
                                    {
                                        if (objCurrency.Currency != null)
                                        {
                                            objTourDetails.Currency = objCurrency.Currency;
                                            objTourDetails.Rate = objCurrency.Rate;
                                        }
                                    }
                                }
                            }
                        }


                        // A logged-in user gets the user, corporate, sub-agency, order and
                        // master-number logic; with no user session only the guest branch further
                        // down runs.
                        vw_Users dt = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        if (dt != null)
                        {
                            objTourDetails.UserId = dt.UserId;
                            if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateLoginUserId.ToString()) != null)
                            {
                                // Zero or negative ids in the session are ignored, so CorporateId
                                // and SubAgencyId stay unset.
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateLoginUserId.ToString())) > 0)
                                {
                                    objTourDetails.CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateLoginUserId.ToString()));
                                }
                            }
                            if (HttpContextHelper.Current.Session.GetString(En_Session.SId.ToString()) != null)
                            {
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SId.ToString())) > 0)
                                {
                                    objTourDetails.SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SId.ToString()));
                                }
                            }
                            long OrderNo = 0;
                            // A booking made from the trip planner joins the order from
                            // TRRequestCart when that order number is positive.
                            if (!string.IsNullOrEmpty(passengerDetails.TripPlannerGoTo))
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.TRRequestCart.ToString()) != null)
                                {
                                    TalviNex.TripPlanner.TRRequestCart objTR = SessionHelper.GetObjectFromJson<TalviNex.TripPlanner.TRRequestCart>(TalviNex.En_Session.TRRequestCart.ToString());
                                    if (objTR != null && objTR.OrderNo > 0)
                                    {
                                        OrderNo = objTR.OrderNo;
                                        if (!string.IsNullOrEmpty(objTourDetails.LPOAttachment) && string.IsNullOrEmpty(objTourDetails.LPO_Number))
                                        {
                                            objTourDetails.LPO_Number = "-";
                                        }
                                        // With no LPO attachment of its own, the booking copies
                                        // all four LPO fields from the first earlier booking in
                                        // the same order that has both an LPO number and an
                                        // attachment.
                                        if (string.IsNullOrEmpty(objTourDetails.LPOAttachment))
                                        {
                                            var model = VALDEDOR.ApproveOrder.OrderApproveBL.FetchListBookingByTRId(objTR.OrderNo).Where(b => b.LPO_Number != null && b.LPOAttachment != null).FirstOrDefault();
                                            if (model != null)
                                            {
                                                objTourDetails.LPO_Number = model.LPO_Number;
                                                objTourDetails.LPO_AuthorizeBy = model.LPO_AuthorizeBy;
                                                objTourDetails.LPO_Date = model.LPO_Date;
                                                objTourDetails.LPOAttachment = model.LPOAttachment;
                                            }
                                        }
                                    }
                                }
                            }
                            // An attachment without a number gets "-" as its LPO number; this
                            // repeats the order-level check so non-order bookings follow the same
                            // rule.
                            if (!string.IsNullOrEmpty(objTourDetails.LPOAttachment) && string.IsNullOrEmpty(objTourDetails.LPO_Number))
                            {
                                objTourDetails.LPO_Number = "-";
                            }
                            long TRMasterPnr = 0;
                            // OrderNo is stored only when positive; zero leaves the header's order
                            // field unset.
                            if (!(OrderNo <= 0))
                            {
                                objTourDetails.OrderNo = OrderNo;
                            }
                            // Master reference numbers are assigned only when LORRADEX_MasterPNR is "1"
                            // and the user is not an individual. A non-numeric setting makes
                            // Convert throw.
                            if (Convert.ToInt32(!string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? Shared.Value("LORRADEX_MasterPNR") : "0") == 1 && !CommonBL.Is_Individual())
                            {
                                var objItineraryCart = SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryCart>(En_Session.ItineraryCart.ToString());

                                // For itinerary mail an itinerary cart supplies the master number.
                                // Without a cart, and in the non-itinerary path, an existing TR
                                // booking's master number is reused when TRNo is positive, with 0
                                // when it has none, and a new number is generated otherwise.
                                if (objPackageBooking.SendMailForItinerary)
                                {
                                    if (objItineraryCart != null)
                                    {
                                        objTourDetails.MasterPNRNo = objItineraryCart.MasterPNRNo;
                                    }
                                    else if (objItineraryCart == null)
                                    {
                                        if (passengerDetails.TRNo > 0)
                                        {
                                            TRMasterPnr = BookingBL.Fetch_By_BookingId(passengerDetails.TRNo).MasterPNRNo ?? 0;
                                            objTourDetails.MasterPNRNo = TRMasterPnr;
                                        }
                                        else
                                        {
                                            objTourDetails.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                        }
                                    }
                                }
                                else
                                {
                                    if (passengerDetails.TRNo > 0)
                                    {
                                        TRMasterPnr = BookingBL.Fetch_By_BookingId(passengerDetails.TRNo).MasterPNRNo ?? 0;
                                        objTourDetails.MasterPNRNo = TRMasterPnr;
                                    }
                                    else
                                    {
                                        objTourDetails.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                    }
                                }
                                // The session copy of the master number follows the header,
                                // becoming 0 when the header's value is null.
                                objPackageBooking.NewSuperPNRNo = objTourDetails.MasterPNRNo.GetValueOrDefault();

                            }
                            // Corporate groups CRT, CRA and CRC set the traveller to the booking
                            // user only when no traveller log id is in the session and the
                            // corporate account uses an approval process.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.TravellerLogID.ToString()) == null && ugr != null && (ugr.GroupType == "CRT" || ugr.GroupType == "CRA" || ugr.GroupType == "CRC"))
                            {
                                if (objTourDetails.CorporateId > 0)
                                {
                                    MELTAFEN.Models.Corporate ObjCorporate = VALDEDOR.Users.CorporateBL.FetchById((int)objTourDetails.CorporateId);
                                    if (ObjCorporate != null)
                                    {
                                        if (ObjCorporate.IsApprovalProcess == true)
                                        {
                                            objTourDetails.Travellerid = dt.UserId;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A guest with neither a corporate nor a sub-agency login is booked
                            // under the portal's B2C customer id and always receives a newly
                            // generated master number.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateLoginUserId.ToString()) == null)
                            {

                                if (HttpContextHelper.Current.Session.GetString(En_Session.SId.ToString()) == null)
                                {
                                    objTourDetails.CorporateId = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;
                                    objTourDetails.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                    objPackageBooking.NewSuperPNRNo = objTourDetails.MasterPNRNo.GetValueOrDefault();
                                }
                            }
                        }
                        var tripBasket = SessionHelper.GetObjectFromJson<TalviNex.TripBasket.TripBasket>(En_Session.TRIPBSKT_PkgBooking.ToString());
                        if (tripBasket != null)
                        {
                            if (tripBasket.IsTripBasket == true)
                            {
                                // A trip basket that already has a positive master number imposes
                                // it on this booking. Otherwise the basket takes this booking's
                                // number, so later bookings in the same basket share it.
                                if (Convert.ToInt64(tripBasket.MasterPNRNo) > 0)
                                {
                                    objTourDetails.MasterPNRNo = tripBasket.MasterPNRNo;
                                    objPackageBooking.NewSuperPNRNo = tripBasket.MasterPNRNo;
                                }
                                else
                                {
                                    tripBasket.MasterPNRNo = Math.Abs(objTourDetails.MasterPNRNo.GetValueOrDefault());
                                }
                            }
                        }
                        // The basket is written back even when it was null or unchanged, so the
                        // session keeps whatever was read plus any number assigned above.
                        SessionHelper.SetObjectAsJson(En_Session.TRIPBSKT_PkgBooking.ToString(), tripBasket);
                        // Both the header and the session copy are made non-negative so they match
                        // the value given to the basket. For example, -5 becomes 5.
                        objTourDetails.MasterPNRNo = Math.Abs(objTourDetails.MasterPNRNo.GetValueOrDefault());
                        objPackageBooking.NewSuperPNRNo = Math.Abs((long)objPackageBooking.NewSuperPNRNo);
                        if (objPackageBooking.SearchId > 0)
                        {
                            objTourDetails.SearchId = objPackageBooking.SearchId;

                        }
                        // A traveller log id in the session takes precedence over the
                        // approval-process traveller id set above.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.TravellerLogID.ToString()) != null)
                        {
                            objTourDetails.Travellerid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.TravellerLogID.ToString()));
                        }

                        // The header stores the dialing code and number with " - " between them.
                        // For example, "+971" and "501234567" become "+971 - 501234567", while the
                        // pax row below joins them with no separator.
                        objTourDetails.ContactNo = (!string.IsNullOrEmpty(passengerDetails.CountyISd_Code)) ? (passengerDetails.CountyISd_Code + " - " + passengerDetails.Phone_PhoneNumber) : passengerDetails.Phone_PhoneNumber;
                        objTourDetails.NoOfNight = objPackageBooking.PackageBookingFromTo[0].Nights;
                        if (HttpContextHelper.Current.Session.GetString(En_Session.fp.ToString()) != null)
                        {
                            // OfflineCC is copied only when the fp session string is present and
                            // is not "WLK".
                            if (HttpContextHelper.Current.Session.GetString(En_Session.fp.ToString()).ToString() != "WLK")
                                objTourDetails.OfflineCC = passengerDetails.OfflineCC;
                        }
                        objTourDetails.NetCC = passengerDetails.NetCCAmt;
                        objTourDetails.CCCharges = passengerDetails.CCCharge;
                        objTourDetails.OfflinePaymentFee = passengerDetails.OfflinePaymentFee;
                        objTourDetails.Cheque = passengerDetails.Cheque;
                        try
                        {
                            // The quote id is looked up from the text before the first underscore.
                            // For example, "Q12_3" finds "_" at 4 and looks up "Q12". A missing
                            // underscore makes IndexOf receive -2 and throw. Any failure here is
                            // swallowed, so the booking proceeds with QuoteNo unset and the
                            // quotation status unchanged.
                            if (!string.IsNullOrEmpty(passengerDetails.QuoteNo))
                            {
                                int id = VALDEDOR.Quotation.QuotationBL.FetchQoutationIdByNameNo(passengerDetails.QuoteNo.Substring(0, passengerDetails.QuoteNo.IndexOf('_', passengerDetails.QuoteNo.IndexOf('_') - 1)));

                                VALDEDOR.Quotation.QuotationBL.UpdateQuotationStatus(En_QuotationStatus.Booked.ToString(), id);

                                objTourDetails.QuoteNo = Convert.ToString(id);
                            }
                        }
                        catch
                        {

                        }

                        // Each booking gets a fresh GUID as its email approval code.
                        objTourDetails.EmailApproveCode = Guid.NewGuid();
                        if(HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskUser.ToString()) != null)
                        {
                            MELTAFEN.Models.spCheckHelpDeskLoginDetail_Result helpDeskLogin = SessionHelper.GetObjectFromJson<MELTAFEN.Models.spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskUser.ToString());
                            if(helpDeskLogin!=null)
                            {
                                objTourDetails.HelpDeskId= helpDeskLogin.HelpDeskId;
                            }
                            
                        }
                        // The header is saved before the loop so that the BookingId the database
                        // assigns is on objTourDetails when the pax rows reference it.
                        objData.Add(objTourDetails);
                        objData.SaveChanges();
                        for (int i = 0; i < objPackageBooking.PackageBookingFromTo.Count; i++)
                        {
                            int NewBookingId = objTourDetails.BookingId;
                            BookPaxDetails objPaxDetails = new BookPaxDetails();
                            // The counter is re-read on each leg from its Config row, locked in
                            // this transaction until commit, so each leg sees the value the
                            // previous leg stored and a concurrent booking waits for it. For
                            // example, a start value of 1000 gives leg one 1000 and stores 1001.
                            string NoStartFrom = objData.Config.FromSqlRaw("SELECT * FROM [Config] AS [c] WITH (UPDLOCK) WHERE [c].[KeyName] = {0}", "B2C_Pacakge_NoStartFrom").Select(c => c.Val).FirstOrDefault();
                            // An empty counter value starts numbering at 0. A non-numeric value
                            // throws, and because nothing is committed yet the whole booking rolls
                            // back and false is returned.
                            decimal ConfrimNo = Convert.ToDecimal(string.IsNullOrEmpty(NoStartFrom) ? "0" : NoStartFrom);
                            // Each leg's row describes the same lead passenger, marked as the main
                            // person.
                            objPaxDetails.IsMainPerson = true;
                            objPaxDetails.Type = passengerDetails.Type.ToString();
                            objPaxDetails.FirstName = passengerDetails.FirstName;
                            objPaxDetails.LastName = passengerDetails.LastName;
                            objPaxDetails.MiddleName = passengerDetails.MiddelName;
                            objPaxDetails.FullName = passengerDetails.FirstName + " " + passengerDetails.LastName;
                            objPaxDetails.Title = passengerDetails.Title;
                            objPaxDetails.Email = passengerDetails.Email;
                            objPaxDetails.Phone = !string.IsNullOrEmpty(passengerDetails.CountyISd_Code) ? (passengerDetails.CountyISd_Code + passengerDetails.Phone_PhoneNumber) : passengerDetails.Phone_PhoneNumber;
                            objPaxDetails.Gender = passengerDetails.Gender;
                            objPaxDetails.PackageId = objPackageBooking.PackageBookingFromTo[i].PackageId;


                            objPaxDetails.TourType = objPackageBooking.PackageBookingFromTo[i].PackageType;
                            if (objPackageBooking.PackageBookingFromTo[i].FromDate != null)
                            {
                                objPaxDetails.PackageFromDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[i].FromDate);
                            }
                            else
                            {
                                objPaxDetails.PackageFromDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[i].PickUpDate);
                            }

                            if (objPackageBooking.PackageBookingFromTo[i].TypeId == (int)En_PackageType.HotelTransfer)
                            {
                                objPaxDetails.PackageToDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[i].ToDate);
                            }
                            
                            // The quantity counts adults plus children. For example, PaxQty 2 with
                            // ChildPaxQty 1 gives 3; with no children it is PaxQty alone.
                            objPaxDetails.Quantity = Convert.ToInt32(objPackageBooking.PackageBookingFromTo[i].PaxQty);
                            if (objPackageBooking.PackageBookingFromTo[i].PriceInfo[0].ChildPaxQty > 0)
                            {
                                objPaxDetails.Quantity = Convert.ToInt32(objPackageBooking.PackageBookingFromTo[i].PaxQty) + Convert.ToInt32(objPackageBooking.PackageBookingFromTo[i].PriceInfo[0].ChildPaxQty);
                            }
                            objPaxDetails.PickupLocation = objPackageBooking.PackageBookingFromTo[i].PickUpLocation;
                            objPaxDetails.DropLocation = objPackageBooking.PackageBookingFromTo[i].DropLocation;
                            objPaxDetails.FlightNo = objPackageBooking.PackageBookingFromTo[i].FlightNo;
                            objPaxDetails.PickUPTime = objPackageBooking.PackageBookingFromTo[i].PickUpTime;
                            objPaxDetails.DropTime = objPackageBooking.PackageBookingFromTo[i].DropTime;
                            objPaxDetails.PackageNotes = objPackageBooking.PackageBookingFromTo[i].PackageNotes;
                            objPaxDetails.PackageName = objPackageBooking.PackageBookingFromTo[i].PackageDescription;
                            // The confirmation number is written both to the session copy of the
                            // leg and to the pax row's TicketNo, then advanced by one for storing.
                            objPackageBooking.PackageBookingFromTo[i].ConfirmationNo = Convert.ToString(ConfrimNo);
                            objPaxDetails.TicketNo = Convert.ToString(ConfrimNo);
                            ConfrimNo += 1;
                            // The on-request status is one flag for the whole booking, so every
                            // leg gets the same localized status text.
                            if (objPackageBooking.Onrequest == true)
                            {
                                objPaxDetails.PackageOnRequest = TalviNex.Resources.GetResourceString("common.onrequest", true);
                            }
                            else
                            {
                                objPaxDetails.PackageOnRequest = TalviNex.Resources.GetResourceString("cms.tour.Confirm", true);
                            }

                            // The counter update runs in the booking's transaction, so a booking
                            // that rolls back leaves the counter as it was.
                            objData.Database.ExecuteSqlRaw("update Config set Val={0} where KeyName='B2C_Pacakge_NoStartFrom'", ConfrimNo.ToString());
                            objPaxDetails.BookingId = NewBookingId;
                            // Both amount fields take the booking's full net total, since
                            // totalAmount equals NetTotal.
                            objPaxDetails.BaseFare = totalAmount;
                            objPaxDetails.Total = objPackageBooking.NetTotal;

                            // Set inside the loop as well as after the commit, so the session copy
                            // carries the id even when a later step fails.
                            objPackageBooking.NewBookingId = NewBookingId;
                            try
                            {
                                // QC attributes from the session are linked to the header's
                                // BookingId and saved by the SaveChanges that follows. A failure
                                // reading or adding them is swallowed so the leg row is still
                                // saved.
                                List<QCAttributeViewModel> objQCAttachments = STPSessionHelper.SessionHelper.GetObjectFromJson<List<QCAttributeViewModel>>(En_Session.FPQCAttachments.ToString());
                                if (objQCAttachments != null && objQCAttachments.Count>0)
                                {
                                    foreach(QCAttributeViewModel objFPQC in objQCAttachments)
                                    {
                                        BookPaxQC objPaxQCAttributes = new BookPaxQC()
                                        {
                                            AttributeId=objFPQC.AttributeId,
                                            BookingId = objTourDetails.BookingId,
                                            CaptionName = objFPQC.CaptionName,
                                            CaptionValue = objFPQC.CaptionValue
                                        };
                                        objData.Add(objPaxQCAttributes);
                                    }
                                }
                            }
                            catch
                            {

                            }
                            objData.Add(objPaxDetails);
                            objData.SaveChanges();
                            
                        }
                        // From here on the booking and counter are permanent; any exception below
                        // is logged, and the method returns true through IsCommitted.
                        transaction.Commit();
                        IsCommitted = true;
                        // Runs after the commit, so any configuration it reads from the database
                        // reflects the committed rows, including the advanced counter.
                        TalviNex.OBVATOStaticData.ObvatoConfig = CommonBL.LoadConfig();
                        CommonSearchDetailsBL.UpdateSearchDetail(objPackageBooking.SearchId, "", "", TalviNex.En_Search_TransectionStatus.TransectionSucessful.ToString(), (int)TalviNex.En_SearchStatus.Booking);
                        #region  Quotation Booked Status Update
                        // The quotation book status is added only when the header carries a
                        // quotation detail id and the payment type is not FixByQuote.
                        if (objTourDetails.QuotationDetailId > 0)
                        {
                            if (objTourDetails.PaymentType.Trim() != En_PaymentType.FixByQuote.ToString())
                            {
                                VALDEDOR.Quotation.QuotationBL.AddQuoteBookStatus((int)objTourDetails.QuotationDetailId, null, true);
                            }
                        }
                        #endregion
                        objPackageBooking.NewBookingId = objTourDetails.BookingId;
                        // Reads the TR number for the new booking from the view; no row or a null
                        // TRNo gives 0, and SingleOrDefault throws if the view returns more than
                        // one row.
                        long objTRNo = objData.vw_GetTRNos.Where(c => c.BookingId == objPackageBooking.NewBookingId).Select(c => c.TRNo ?? 0).SingleOrDefault();
                        objPackageBooking.TRNo = objTRNo;
                        objPackageBooking.BookingCheck = true;

                        // The updated booking, with its ids, confirmation numbers and master
                        // number, replaces the session copy so later pages see the saved state.
                        SessionHelper.SetObjectAsJson(En_Session.objPackageBooking.ToString(), objPackageBooking);
                        // For the STFS back office, CheckIsNullOrEmpty is called with the booking
                        // id for every payment type except FixByQuote, and for FixByQuote only
                        // when BackOffice_IsOrderOnlyImportTOStax is "1".
                        if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                        {
                            if (passengerDetails.PaymentType != En_PaymentType.FixByQuote)
                            {
                                CommonBL.CheckIsNullOrEmpty(objTourDetails.BookingId);
                            }
                            else if (passengerDetails.PaymentType == En_PaymentType.FixByQuote && Shared.Value("BackOffice_IsOrderOnlyImportTOStax") == "1")
                            {
                                CommonBL.CheckIsNullOrEmpty(objTourDetails.BookingId);
                            }
                        }
                        // The session keeps a running list of booking ids: this id is appended to
                        // an existing list or starts a new one-element list.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.QuoteRecreationBookingIds.ToString()) != null)
                        {
                            List<int> QuoteBookingIds = SessionHelper.GetObjectFromJson<List<int>>(En_Session.QuoteRecreationBookingIds.ToString());
                            QuoteBookingIds.Add(objPackageBooking.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.QuoteRecreationBookingIds.ToString(), QuoteBookingIds);
                        }
                        else
                        {
                            List<int> QuoteBookingIds = new List<int>();
                            QuoteBookingIds.Add(objPackageBooking.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.QuoteRecreationBookingIds.ToString(), QuoteBookingIds);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred because it usually carries the
                // database error, and the localized ticket-issue message is appended in brackets.
                string ErrorMessage = (ex.InnerException == null) ? ex.Message : ex.InnerException.Message.ToString();
                ErrorMessage += " [" + string.Format(TalviNex.Resources.GetResourceString("Error.TicketIssueMessage"), "", "") + "]";
                ErrorLogBL.LogError(En_STP_Module.B2CB2B, En_ErrorType.PaymentTravelportFailed, ErrorMessage, true, ex);
                // False only when the failure came before the commit; a failure after it still
                // returns true.
                return IsCommitted;
            }
        }


        /// <summary>
        /// Confirms a paid booking. It returns false when InsertTourBooking reports the booking not
        /// saved, or when an exception is thrown before its try block.
        /// </summary>
        public static bool ConfirmOrdering()
        {
            try
            {
                // Passes true, so the saved header records Is_Booking_Success as true.
                return InsertTourBooking(true);
            }
            catch (Exception)
            {
                return false;
            }
        }



    }
}
