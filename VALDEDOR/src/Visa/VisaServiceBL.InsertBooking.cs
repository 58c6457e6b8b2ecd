/*
 * Turns the visa application held in session into booking rows, then spreads the result to
 * session, status history and outside systems. First the BookMaster header is filled from the two
 * session request objects, the user, the user group, account ids and settings. Then, in one
 * transaction, the header is saved for BookingId and each passenger for PaxId, with its documents
 * and A2A link, and QC answers go in with the final save. After the commit, session entries are
 * rewritten, history is added and the booking is pushed out. Changes made to the request objects
 * are seen by every later step.
 */
using Newtonsoft.Json;
using VALDEDOR.BackOffice;
using VALDEDOR.DynamicDropdown;
using VALDEDOR.Hotel;
using VALDEDOR.Quotation;
using VALDEDOR.Supplier;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.A2A;
using TalviNex.ItineraryCart;
using TalviNex.QCAttributeModel;
using TalviNex.Report;
using TalviNex.TripBasket;
using TalviNex.TripPlanner;
using TalviNex.Visa;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Dynamic;
using System.Security.Cryptography;
using System.Data;
using System.Text;
using ObbeMex.Hotel;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
     {
        /// <summary>
        /// Saves the visa application held in session as one BookMaster row, with its passengers,
        /// uploaded documents and QC answers, inside a single database transaction. After the
        /// commit it updates session state, writes visa status history and sends the booking to the
        /// visa-processing and back-office systems. It needs the Visa_Search_RQ and
        /// PassengerDetailsRequest session entries and at least one passenger. It returns true
        /// when no exception was caught and false otherwise.
        /// </summary>
        public static Boolean InsertBooking()
        {
            Visa_Search_RQ objVisa_Search_RQ = new Visa_Search_RQ();
            // The search request comes from session, so the catch block below reads SearchId from
            // it too. If this is null, the exception is thrown before the try and reaches the
            // caller.
            objVisa_Search_RQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
            {
                // Everything from here to the final return is inside this try. Any exception that
                // escapes, including one thrown after the commit, is logged by the catch at the
                // end and turned into false.
                try
                {
                    // A missing or empty setting counts as "0". A value that is not numeric makes
                    // Convert.ToInt32 throw, which the outer catch handles.
                    int Zaldarel_Extrafeatures = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("Visa_Extrafeatures")) ? "0" : ObbeMex.Shared.Value("Visa_Extrafeatures"));
                    string ParentVisaBookingCountry;
                    // This is the fallback parent booking country for the visa-processing path
                    // when the passenger request does not supply one.
                    ParentVisaBookingCountry = String.IsNullOrEmpty(ObbeMex.Shared.Value("Zaldarel_ParentVisaBookingCountry")) ? "AE" : ObbeMex.Shared.Value("Zaldarel_ParentVisaBookingCountry");
                    PassengerDetailsRequest PassengerDetailsRequest = new PassengerDetailsRequest();
                    // A missing PassengerDetailsRequest entry makes the first access to it, the
                    // email in the header below, throw into the outer catch.
                    PassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                    // This is a trace entry keyed by SearchId. The matching "_Entry_Done" entry is
                    // written after the commit, so a search that has the first entry but not the
                    // second shows where a booking failed.
                    ErrorLogBL.MyLog("Check_Fail_Transaction", objVisa_Search_RQ.SearchId.ToString(), "FailTest", "Log");

                    string flagB2c, sRole;
                    // flagB2c gets its final value, "B2C" or "B2B", from the user-group branch or
                    // its else before the passenger loop reads it. sRole is used only inside that
                    // branch.
                    flagB2c = "";

                    // The visa type row supplies the insurance plan code, supplier, fee id and
                    // insurance amount. A few later uses guard against null with "?.", but others,
                    // such as the insurance fields, assume it was found.
                    var Dmy = VisaTypeMasterBL.FetchById(objVisa_Search_RQ.VisaTypeId);



                    // Everything saved through objContext up to Trans.Commit is rolled back
                    // together if an exception escapes. The BL helpers called in between may use
                    // their own contexts, so their writes are not part of this transaction.
                    using (STPEntities objContext = new STPEntities())
                    {
                        using (var Trans = objContext.Database.BeginTransaction())
                        {

                            // The header is only built in memory until objContext.BookMaster.Add.
                            // Nothing reaches the database before that point, so an exception
                            // while filling fields leaves no row behind.
                            BookMaster objBookMaster = new BookMaster();
                            objBookMaster.BookingType = En_BookingType.Visa.ToString();
                            objBookMaster.EmailAddress = PassengerDetailsRequest.Email;
                            // PaymentType is stored as the enum name, for example "Cash" or
                            // "AGENCY_CREDIT". The quotation check after the commit compares the
                            // stored text with the enum name.
                            objBookMaster.PaymentType = PassengerDetailsRequest.PaymentType.ToString();
                            // The ISD code is prefixed with no separator, so code "971" and number
                            // "501234567" give "971501234567". Without a code, only the number is
                            // stored.
                            objBookMaster.ContactNo = !String.IsNullOrEmpty(PassengerDetailsRequest.CountyISd_Code) ? PassengerDetailsRequest.CountyISd_Code + "" + PassengerDetailsRequest.Phone_PhoneNumber : "" + PassengerDetailsRequest.Phone_PhoneNumber;
                            // TotalAmount keeps the search price and NetAmount the net price. Paid
                            // and Remaining further down are derived from NetAmount only.
                            objBookMaster.TotalAmount = objVisa_Search_RQ.Price;
                            objBookMaster.NetAmount = objVisa_Search_RQ.NetPrice;
                            objBookMaster.PG_ServiceFee = objVisa_Search_RQ.Selected_PG_ServiceFee;
                            // The header fee totals are per-passenger amounts multiplied by the
                            // quantity for each price line. For example, Pax_ServiceFee 10 with
                            // PaxQty 3 gives 30.
                            objBookMaster.GrossServiceFee = objVisa_Search_RQ.VisaPriceInfos.Sum(x => x.Pax_GrossServiceFee * x.PaxQty);
                            objBookMaster.MarkupFee = objVisa_Search_RQ.VisaPriceInfos.Sum(x => x.Pax_MarkupFee * x.PaxQty);
                            objBookMaster.AutoDiscount = objVisa_Search_RQ.VisaPriceInfos.Sum(x => x.Pax_AutoDiscount * x.PaxQty);
                            objBookMaster.ServiceFee = objVisa_Search_RQ.VisaPriceInfos.Sum(x => x.Pax_ServiceFee * x.PaxQty);
                            objBookMaster.ManualDiscount = objVisa_Search_RQ.VisaPriceInfos.Sum(x => x.Pax_ManualDiscount * x.PaxQty);
                            objBookMaster.AgencyFee = objVisa_Search_RQ.VisaPriceInfos.Sum(x => x.AgencyFee * x.PaxQty);
                            // Deposits are summed as they are and not multiplied by PaxQty, unlike
                            // the fee totals above.
                            objBookMaster.DepositAmount = objVisa_Search_RQ.VisaPriceInfos.Sum(x => x.Deposit);
                            objBookMaster.Supplier_Deposit = objVisa_Search_RQ.VisaPriceInfos.Sum(x => x.Supplier_Deposit);
                            objBookMaster.VisaVerificationType = objVisa_Search_RQ.VisaVerificationType;
                            // If VisaTypeMasterBL.FetchById found no visa type, this line throws
                            // before anything is saved, and the outer catch returns false.
                            objBookMaster.Visa_InsPlanCode = Dmy.InsurancePlanCode;
                            objBookMaster.IsNoCreditLimitCheck = objVisa_Search_RQ.IsNoCreditLimitCheck;
                            // The same coupon code is also written to every passenger's
                            // DiscountReason in the loop below. An empty code leaves both unset.
                            if (!String.IsNullOrEmpty(objVisa_Search_RQ.Visa_CouponCode))
                            {
                                objBookMaster.CouponCode = objVisa_Search_RQ.Visa_CouponCode;
                            }
                            // A cash booking counts as fully paid at creation. Every other payment
                            // type starts at 0 paid, so Remaining equals NetAmount.
                            if (PassengerDetailsRequest.PaymentType == En_PaymentType.Cash)
                            {
                                objBookMaster.Paid = objBookMaster.NetAmount;
                            }
                            else
                            {
                                objBookMaster.Paid = 0;
                            }
                            // Example: a NetAmount of 500 paid in cash gives Paid 500 and
                            // Remaining 0.
                            objBookMaster.Remaining = objBookMaster.NetAmount - objBookMaster.Paid;
                            // CurrencyCode is the portal's static currency. It is separate from
                            // Currency, the booking currency chosen further down from the request,
                            // the session or the account.
                            objBookMaster.CurrencyCode = TalviNex.OBVATOStaticData.ST_Currency;
                            // A SearchId of 0 or less is not stored, although the trace log
                            // entries still use it as their key.
                            if (objVisa_Search_RQ.SearchId > 0)
                                objBookMaster.SearchId = objVisa_Search_RQ.SearchId;
                            objBookMaster.VisaTypeMasterID = objVisa_Search_RQ.VisaTypeId;
                            // Example: 2 adults and 1 child give a PaxCount of 3.
                            objBookMaster.AdultCount = objVisa_Search_RQ.NumberOfAdult;
                            objBookMaster.ChildCount = objVisa_Search_RQ.NumberOfChild;
                            // PaxCount is stored as Int16. Convert.ToInt16 throws an
                            // OverflowException above 32767.
                            objBookMaster.PaxCount = Convert.ToInt16(objBookMaster.AdultCount + objBookMaster.ChildCount);
                            // The flag is set before the first save. Any failure inside the
                            // transaction rolls the row back, so a row written by this method
                            // carries true.
                            objBookMaster.Is_Booking_Success = true;
                            // The hidden-field values from the search form take precedence. The
                            // visible Destination and ResidenceCountry are used only when the
                            // hidden value is null. An empty string still wins over the visible
                            // value.
                            if (objVisa_Search_RQ.hdnDestination != null)
                            {
                                objBookMaster.Visa_Destination = objVisa_Search_RQ.hdnDestination;
                            }
                            else
                            {
                                objBookMaster.Visa_Destination = objVisa_Search_RQ.Destination;
                            }
                            if (objVisa_Search_RQ.hdnResidenceCountry != null)
                            {
                                objBookMaster.visa_CountryOfResidence = objVisa_Search_RQ.hdnResidenceCountry;
                            }
                            else
                            {
                                objBookMaster.visa_CountryOfResidence = objVisa_Search_RQ.ResidenceCountry;
                            }
                            objBookMaster.Visa_VisaType = objVisa_Search_RQ.VisaType;
                            // Both fields are stored as "" rather than null when the request has
                            // no value.
                            objBookMaster.Visa_ApplicationNo = string.IsNullOrEmpty(objVisa_Search_RQ.ApplicationNo) ? "" : objVisa_Search_RQ.ApplicationNo;
                            objBookMaster.Visa_Download = string.IsNullOrEmpty(objVisa_Search_RQ.VisaDownload) ? "" : objVisa_Search_RQ.VisaDownload;
                            objBookMaster.InvoiceType = objVisa_Search_RQ.InvoiceType;
                            // BrandId is set only when the session holds a brand code. Otherwise
                            // it keeps its default.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.BrandCode.ToString()) != null)
                            {
                                objBookMaster.BrandId = HttpContextHelper.Current.Session.GetString(En_Session.BrandCode.ToString()).ToString();
                            }
                            // BookDate, CreatedOn and, when no LPO date is given, LPO_Date each
                            // read DateTime.Now separately. They are local server times and may
                            // differ slightly.
                            objBookMaster.BookDate = System.DateTime.Now;
                            // DateTime.ToString never returns an empty string, so the inner check
                            // decides. A travel date is stored only when it differs from the
                            // default date, whatever the culture.
                            if (!String.IsNullOrEmpty(objVisa_Search_RQ.VisaDepartureDate.ToString()))
                            {
                                if (objVisa_Search_RQ.VisaDepartureDate != DateTime.MinValue)
                                {
                                    objBookMaster.TravelDate = objVisa_Search_RQ.VisaDepartureDate;
                                }
                            }
                            objBookMaster.CreatedOn = System.DateTime.Now;

                            // A null identity name is stored as an empty CreatedBy rather than
                            // null.
                            objBookMaster.CreatedBy = HttpContextHelper.Current.User.Identity.Name == null ? "" : HttpContextHelper.Current.User.Identity.Name;
                            objBookMaster.IPAddress = Utility.GetClientIPAddress();
                            objBookMaster.BookingDevice = CommonBL.GetRequestDevice();
                            // With the visa-processing integration active, the supplier, fee id
                            // and parent booking country come from the visa type and the request.
                            // Otherwise the supplier name is simply the Visa module name.
                            if (Zaldarel_VisaIsActive == 1)
                            {
                                if (!String.IsNullOrEmpty(Dmy?.Supplier))
                                {
                                    // The visa type stores the supplier as a numeric id in string
                                    // form. A non-numeric value makes Convert.ToInt32 throw, which
                                    // the outer catch handles.
                                    objBookMaster.Supplier = SupplierBL.FetchVisaSupplierByID(Convert.ToInt32(Dmy?.Supplier))?.SupplierName;
                                }
                                objBookMaster.VMSFeeId = Dmy?.VisaFeeId.ToString();
                                // The request's parent booking country wins when it is filled.
                                // Otherwise the configured setting is used, or "AE" when that
                                // setting is empty.
                                if (string.IsNullOrEmpty(PassengerDetailsRequest.ParentVisaBookingCountry))
                                    objBookMaster.ParentVisaBookingCountry = ParentVisaBookingCountry;
                                else
                                    objBookMaster.ParentVisaBookingCountry = PassengerDetailsRequest.ParentVisaBookingCountry;
                                // OutStationBookingid is copied only on this branch, so bookings
                                // made without the integration never store it.
                                objBookMaster.OutStationBookingid = PassengerDetailsRequest.OutStationBookingid;
                            }
                            else
                            {
                                // The module name becomes the supplier name, which the back-office
                                // block later matches against SupplierName exactly.
                                objBookMaster.Supplier = En_STP_Module.Visa.ToString();
                            }
                           
                            // The first passenger in the list becomes the booking's main person.
                            // An empty passenger list throws here and aborts the booking.
                            objBookMaster.MainPersonName = PassengerDetailsRequest.PassengerDetails[0].FirstName + " " + PassengerDetailsRequest.PassengerDetails[0].SurName;

                            // A receipt id of 0 or less is not stored.
                            if (objVisa_Search_RQ.PG_ReceiptId > 0)
                                objBookMaster.PG_ReceiptId = objVisa_Search_RQ.PG_ReceiptId;

                            // The booking currency falls back to the session currency. The
                            // account-level currency lookup below can then override both the
                            // currency and the rate.
                            objBookMaster.Currency = string.IsNullOrEmpty(PassengerDetailsRequest.BookCurrency) ? CurrencyMasterBL.FindSessionCurrency() : PassengerDetailsRequest.BookCurrency;
                            // The rate is copied from the request as it is. It stays paired with
                            // Currency unless the account lookup below replaces both.
                            objBookMaster.Rate = PassengerDetailsRequest.BookCurrencyRate;
                            // objUserGroup stays null when the session has no user group. The
                            // corporate-approval check further down tests for that.
                            UserGroup objUserGroup = null;
                            if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                            {
                                // flagB2c and the account currency both depend on the group read
                                // here. Without a user group, the else branch further down makes
                                // the booking B2C.
                                objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                                sRole = objUserGroup.GroupType;
                                // Group type "WLK" or an empty group type is treated as B2C. Any
                                // other group type is B2B. flagB2c then picks the default values
                                // for empty passenger fields.
                                if (sRole == "WLK" || string.IsNullOrEmpty(sRole))
                                    flagB2c = "B2C";
                                else
                                    flagB2c = "B2B";

                                // Group types SAC, CRT, SAA and CRC never take the currency of the
                                // corporate or sub-agency account.
                                if ((objUserGroup) != null && objUserGroup.GroupType != "SAC" && objUserGroup.GroupType != "CRT" && objUserGroup.GroupType != "SAA" && objUserGroup.GroupType != "CRC")
                                {
                                    if (HttpContextHelper.Current.Session.GetString("GUCorporateId") != null || HttpContextHelper.Current.Session.GetString("GUSubAgencyId") != null)
                                    {
                                        var CorporateId = 1;//Corporate Account
                                        int ID = 0;
                                        if (HttpContextHelper.Current.Session.GetString("GUCorporateId") != null)
                                        {
                                            CorporateId = 1;//Corporate Account
                                            ID = Convert.ToInt32(HttpContextHelper.Current.Session.GetString("GUCorporateId"));
                                        }
                                        // When both session ids are set, the sub-agency wins: type
                                        // 2 and its id overwrite the corporate values.
                                        if (HttpContextHelper.Current.Session.GetString("GUSubAgencyId") != null)
                                        {
                                            CorporateId = 2;//SubAgency Account 
                                            ID = Convert.ToInt32(HttpContextHelper.Current.Session.GetString("GUSubAgencyId"));
                                        }
                                        // The outer check guarantees that one of the two session
                                        // ids is present, so the type and id passed here always
                                        // come from session and never from the initial 1 and 0. A
                                        // non-numeric id makes Convert.ToInt32 throw into the
                                        // outer catch.
                                        var dtCurrency = CurrencyMasterBL.GetCurrencyRateById(CorporateId, ID);
                                        // With no account record, or no currency on it, the
                                        // booking keeps the currency and rate chosen from the
                                        // request or session above.
                                        if (dtCurrency != null && dtCurrency.Currency != null)
                                        {

                                            objBookMaster.Currency = dtCurrency.Currency;
                                            objBookMaster.Rate = dtCurrency.Rate;
                                            // The chosen currency is written back into the request
                                            // object, so later uses of PassengerDetailsRequest in
                                            // this call see the account currency.
                                            PassengerDetailsRequest.BookCurrency = dtCurrency.Currency;
                                            PassengerDetailsRequest.BookCurrencyRate = dtCurrency.Rate;
                                        }
                                    }
                                }
                            }

                            else
                            {
                                // Without a user group the booking is B2C, and no account currency
                                // is looked up.
                                flagB2c = "B2C";
                            }

                            vw_Users User = new vw_Users();
                            // User is null for a guest. It decides whether the booking is tied to
                            // a user and account, and several steps after the commit test it
                            // again.
                            User = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                            // A logged-in user attaches the booking to their user id and to the
                            // corporate or sub-agency taken from session. Ids of zero or less are
                            // not stored.
                            if (User != null)
                            {
                                objBookMaster.UserId = User.UserId;
                                // Both ids can be stored on the same booking when the session
                                // holds both. The back-office block later prefers the sub-agency.
                                if (HttpContextHelper.Current.Session.GetString(En_Session.GUCorporateId.ToString()) != null)
                                {
                                    if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.GUCorporateId.ToString())) > 0)
                                    {
                                        objBookMaster.CorporateId = (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.GUCorporateId.ToString())));
                                    }
                                }
                                if (HttpContextHelper.Current.Session.GetString(En_Session.GUSubAgencyId.ToString()) != null)
                                {
                                    if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.GUSubAgencyId.ToString())) > 0)
                                    {
                                        objBookMaster.SubAgencyId = (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.GUSubAgencyId.ToString())));
                                    }
                                }
                                // LPO number, authoriser and attachment are taken from the request
                                // only for a logged-in user and only when filled. A guest booking
                                // never gets them from the request.
                                if (!string.IsNullOrEmpty(PassengerDetailsRequest.LPONumber))
                                    objBookMaster.LPO_Number = PassengerDetailsRequest.LPONumber;
                                if (!string.IsNullOrEmpty(PassengerDetailsRequest.AuthorizeBy))
                                    objBookMaster.LPO_AuthorizeBy = PassengerDetailsRequest.AuthorizeBy;
                                if (!string.IsNullOrEmpty(PassengerDetailsRequest.LPOFileName))
                                    objBookMaster.LPOAttachment = PassengerDetailsRequest.LPOFileName;
                                // With no LPO date supplied (DateTime.MinValue), the booking time
                                // is used.
                                objBookMaster.LPO_Date = (PassengerDetailsRequest.LPODate == DateTime.MinValue) ? System.DateTime.Now : PassengerDetailsRequest.LPODate;
                                Int64 MstPNR = 0;

                                // The master PNR setting value 1 turns on grouping bookings under
                                // a shared master PNR. Individual users are left out.
                                if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR")) == 1)
                                {
                                    // Users for whom CommonBL.Is_Individual is true get no master
                                    // PNR here. MasterPNRNo then stays null and is later stored as
                                    // 0, unless a trip basket supplies one.
                                    if (!CommonBL.Is_Individual())
                                    {
                                        //Multiple PNR 
                                        ItineraryCart objItineraryCart = new ItineraryCart();
                                        // The saved cart is read before the branch, but it is
                                        // consulted only for itinerary bookings.
                                        objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.SavedItinerarys.ToString());
                                        // An itinerary booking reuses the master PNR of the saved
                                        // itinerary cart if there is one. Otherwise it takes the
                                        // PNR of the referenced TR booking, or generates a new
                                        // PNR.
                                        if (objVisa_Search_RQ.SendMailForItinerary)
                                        {
                                            if (objItineraryCart != null)
                                            {
                                                //Create Multiple PNR with Itinerary
                                                objBookMaster.MasterPNRNo = objItineraryCart.MasterPNRNo;
                                            }
                                            else if (objItineraryCart == null)
                                            {
                                                if (PassengerDetailsRequest.TRNo > 0)
                                                {
                                                    // GetValueOrDefault gives 0 when the referenced
                                                    // booking has no master PNR. Fetch_By_BookingId
                                                    // returning null throws here.
                                                    MstPNR = BookingBL.Fetch_By_BookingId(PassengerDetailsRequest.TRNo).MasterPNRNo.GetValueOrDefault();
                                                    // Example: a TRNo booking whose MasterPNRNo is 880
                                                    // gives 880 here, and one with no master PNR gives
                                                    // 0.
                                                    objBookMaster.MasterPNRNo = MstPNR;
                                                }
                                                else
                                                {
                                                    objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //Create Multiple PNR without Itinerary
                                            if (PassengerDetailsRequest.TRNo > 0)
                                            {
                                                // This is the same lookup as in the itinerary
                                                // branch. A positive TRNo ties this booking to the
                                                // earlier booking's master PNR.
                                                MstPNR = BookingBL.Fetch_By_BookingId(PassengerDetailsRequest.TRNo).MasterPNRNo.GetValueOrDefault();
                                                objBookMaster.MasterPNRNo = MstPNR;
                                            }
                                            else
                                            {
                                                // A new master PNR is generated through
                                                // CommonListsBL when there is no earlier booking to
                                                // follow.
                                                objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                            }
                                        }
                                        // NewSuperPNRNo mirrors the chosen PNR in the request,
                                        // with null becoming 0. The trip basket step and the
                                        // absolute-value step below may still change both.
                                        objVisa_Search_RQ.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                    }
                                }

                                // Corporate traveller groups (CRT, CRA, CRC) with no pending
                                // approval in session are recorded as the traveller, but only when
                                // their corporate uses the approval process.
                                if (HttpContextHelper.Current.Session.GetString(En_Session.Pending_ApproveStatus.ToString()) == null && (objUserGroup) != null && (objUserGroup.GroupType == "CRT" || objUserGroup.GroupType == "CRA" || objUserGroup.GroupType == "CRC"))
                                {
                                    var ID = objBookMaster.CorporateId;

                                    // CorporateId was set above only from a positive session id,
                                    // so a traveller without a corporate skips the approval
                                    // lookup.
                                    if (ID > 0 && ID != null)
                                    {
                                        var dCorporate = CorporateBL.FetchById(ID.GetValueOrDefault());

                                        if (dCorporate != null)
                                        {
                                            if (dCorporate.IsApprovalProcess == true)
                                            {
                                                // This traveller id can still be replaced by the
                                                // TravellerID session entry further down.
                                                objBookMaster.Travellerid = User.UserId;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This is a guest with no user and no account in session. The
                                // booking goes to the portal's B2C customer account and always
                                // gets a freshly generated master PNR.
                                if (HttpContextHelper.Current.Session.GetString(En_Session.GUCorporateId.ToString()) == null)
                                {
                                    // A guest whose session holds a corporate or sub-agency id
                                    // fails one of these checks. That guest gets neither the B2C
                                    // account nor a master PNR from this branch.
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.GUSubAgencyId.ToString()) == null)
                                    {
                                        // The first portal settings entry supplies the B2C
                                        // customer account. An empty settings list throws here
                                        // into the outer catch.
                                        objBookMaster.CorporateId = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;
                                        objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                        objVisa_Search_RQ.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                    }
                                }

                            }

                            // Trip basket handling: an existing basket PNR overrides the booking's
                            // PNR. Otherwise the basket takes the booking's PNR so that later
                            // items share it.
                            TripBasket objTRequest = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());

                            if (objTRequest != null && objTRequest.IsTripBasket)
                            {
                                // Example: a basket with PNR 0 and a booking PNR of -1052 stores
                                // 1052 in the basket. A basket with PNR 7 makes this booking use
                                // 7.
                                if (Convert.ToInt64(objTRequest.MasterPNRNo) > 0)
                                {
                                    objBookMaster.MasterPNRNo = objTRequest.MasterPNRNo;
                                    objVisa_Search_RQ.NewSuperPNRNo = objTRequest.MasterPNRNo;
                                }
                                else
                                    objTRequest.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                            }

                            // This writes the basket back even when it is null or not a trip
                            // basket, so the session value is rewritten on every booking.
                            SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), objTRequest);


                            // OrderNo stays 0 unless the trip planner cart supplies an order. With
                            // 0, the approval rules below decide whether an order number is
                            // generated.
                            Int64 OrderNo = 0;
                            // Inside a trip planner flow, the booking joins the cart's existing
                            // order. It also copies the LPO details from an earlier booking in
                            // that order when none were given.
                            if (!string.IsNullOrEmpty(PassengerDetailsRequest.TripPlannerGoTo))
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.TRPlannerCart.ToString()) != null)
                                {
                                    TRRequestCart objTrCart = new TRRequestCart();
                                    objTrCart = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TRPlannerCart.ToString());
                                    // A cart with no order number yet is ignored here. The trip
                                    // planner step after the commit gives it this booking's order
                                    // number.
                                    if (objTrCart != null && objTrCart.OrderNo > 0)
                                    {
                                        OrderNo = objTrCart.OrderNo;
                                        if (string.IsNullOrEmpty(objBookMaster.LPOAttachment))
                                        {
                                            // Only an earlier booking that has both an LPO number
                                            // and an attachment is copied from. All four LPO
                                            // fields are taken from it together, replacing any LPO
                                            // number or date already set.
                                            var lstbookAttach = ApproveOrder.OrderApproveBL.FetchListBookingByTRId(objTrCart.OrderNo).Where(b => b.LPO_Number != null && b.LPOAttachment != null).FirstOrDefault();
                                            if (lstbookAttach != null)
                                            {
                                                objBookMaster.LPO_Number = lstbookAttach.LPO_Number;
                                                objBookMaster.LPO_AuthorizeBy = lstbookAttach.LPO_AuthorizeBy;
                                                objBookMaster.LPO_Date = lstbookAttach.LPO_Date;
                                                objBookMaster.LPOAttachment = lstbookAttach.LPOAttachment;
                                            }

                                        }
                                    }
                                }
                            }
                            // An attachment without an LPO number gets "-" so that the number
                            // field is never left empty next to an attachment.
                            if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                            {
                                objBookMaster.LPO_Number = "-";
                            }
                            if (OrderNo > 0)
                            {
                                objBookMaster.OrderNo = OrderNo;
                            }
                            else
                            {
                                // Outside a trip planner order, a new order number is generated
                                // only for agency-credit bookings by corporate traveller groups
                                // whose corporate uses the approval process. The corporate id
                                // comes from session when it is positive, and 0 is used otherwise.
                                var ID = objBookMaster.CorporateId;
                                // A null CorporateId is looked up as 0.
                                var dCorporate = CorporateBL.FetchById(ID.GetValueOrDefault());

                                if (dCorporate != null)
                                {
                                    if (dCorporate.IsApprovalProcess == true)
                                    {
                                        // The group type here comes from the user record, not from
                                        // the UserGroup session object used earlier.
                                        if (User.GroupType == "CRT" || User.GroupType == "CRC" || User.GroupType == "CRA")
                                        {
                                            if (PassengerDetailsRequest.PaymentType == En_PaymentType.AGENCY_CREDIT)
                                            {
                                                if (HttpContextHelper.Current.Session.GetString(En_Session.GUCorporateId.ToString()) != null && Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.GUCorporateId.ToString())) > 0)
                                                {
                                                    objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo((int)(objBookMaster.CorporateId));
                                                }
                                                else
                                                {
                                                    objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The master PNR is stored as an absolute value. For example, -1052 is
                            // saved as 1052, and the request copy is kept the same.
                            objBookMaster.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                            objVisa_Search_RQ.NewSuperPNRNo = Math.Abs(objVisa_Search_RQ.NewSuperPNRNo);

                            //Travel Planner TRId based on logged-in user
                            if (HttpContextHelper.Current.Session.GetString(En_Session.TravellerID.ToString()) != null)
                            {
                                // A traveller id from session overrides the one set by the
                                // approval check above.
                                objBookMaster.Travellerid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.TravellerID.ToString()));
                            }
                            //Guarantor Id
                            if (HttpContextHelper.Current.Session.GetString(En_Session.GuarantorId.ToString()) != null)
                            {
                                // A non-numeric guarantor id in session throws into the outer
                                // catch.
                                objBookMaster.guarantorId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.GuarantorId.ToString()));
                            }
                            // With no guarantor id in session, the lookup runs with the converted
                            // empty value. Only a found profile fills the guarantor document
                            // fields.
                            var Guarantor = ProfileBL.FetchById(Hotel_Search_WS.ToInt(objBookMaster.guarantorId));
                            if (Guarantor != null)
                            {
                                // Each document field is copied only when the profile has a value,
                                // so a missing number or expiry date leaves the booking field
                                // unset.
                                if (Guarantor.DocumentNumber != null)
                                {
                                    objBookMaster.GrntEmiratesId = Guarantor.DocumentNumber;
                                }
                                if (Guarantor.DocumentExpireDate != null)
                                {
                                    objBookMaster.GrntEmiratesIdExpDate = Guarantor.DocumentExpireDate;
                                }

                            }
                            // The payment breakdown fields below are copied from the request for
                            // every user type. The exception is OfflineCC, which WLK users and
                            // sessions without a user group never get.
                            objBookMaster.Cash = PassengerDetailsRequest.Cash;
                            if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                            {
                                if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                                {
                                    objBookMaster.OfflineCC = PassengerDetailsRequest.OfflineCC;
                                }
                            }
                            objBookMaster.NetCC = PassengerDetailsRequest.NetCCAmt;
                            objBookMaster.CCCharges = PassengerDetailsRequest.CCCharge;
                            objBookMaster.OfflinePaymentFee = PassengerDetailsRequest.OfflinePaymentFee;
                            objBookMaster.Cheque = PassengerDetailsRequest.Cheque;
                            objBookMaster.QuoteNo = PassengerDetailsRequest.QuoteNo;
                            objBookMaster.CCType = PassengerDetailsRequest.CCType;
                            objBookMaster.CCAuthCode = PassengerDetailsRequest.CCNo;
                            // This inner try also covers the LPO fallback. Any exception in it is
                            // dropped and never reaches the transaction or the outer catch.
                            try
                            {
                                // An itinerary invoice with no LPO number uses the master PNR as
                                // the LPO number.
                                if (String.IsNullOrEmpty(objBookMaster.LPO_Number) && objVisa_Search_RQ.SendMailForItinerary == true && !string.IsNullOrEmpty(objVisa_Search_RQ.InvoiceType))
                                {
                                    // The master PNR has already been made absolute, so the LPO
                                    // number is its digits, for example "1052", or "0" when no PNR
                                    // was set.
                                    objBookMaster.LPO_Number = objBookMaster.MasterPNRNo.ToString();
                                }
                                if (!String.IsNullOrEmpty(PassengerDetailsRequest.QuoteNo))
                                {
                                    // The quote number is cut at its first underscore. For
                                    // example, "AB_12_3" gives "AB" for the lookup. A number
                                    // starting with "_" or one without "_" throws, and the empty
                                    // catch skips the quotation update, so QuoteNo keeps its raw
                                    // value.
                                    int k = QuotationBL.FetchQoutationIdByNameNo(PassengerDetailsRequest.QuoteNo.Substring(0, PassengerDetailsRequest.QuoteNo.IndexOf('_', PassengerDetailsRequest.QuoteNo.IndexOf('_') - 1)));
                                    // The quotation status is changed before any booking row is
                                    // saved.
                                    QuotationBL.UpdateQuotationStatus(En_QuotationStatus.booked.ToString(), k);
                                    // Example: a quote "AB_12_3" whose "AB" part resolves to
                                    // quotation id 57 stores QuoteNo "57".
                                    objBookMaster.QuoteNo = Convert.ToString(k);
                                }
                            }
                            catch { }

                            // RefOrderNo takes TRNo even when it is 0.
                            objBookMaster.RefOrderNo = PassengerDetailsRequest.TRNo;
                            // A positive TRNo means the booking follows an earlier TR booking,
                            // whose TR-done flag is updated. That update is made outside this
                            // context's transaction.
                            if (PassengerDetailsRequest.TRNo > 0)//////////UPDATE IN BOOKMASTER IF ITS PTR
                            {
                                BookingBL.UpdateIsTRDone(PassengerDetailsRequest.TRNo, PassengerDetailsRequest.IsTrDone);
                            }

                            objBookMaster.Remarks = PassengerDetailsRequest.Remarks;
                            objBookMaster.TripType = objVisa_Search_RQ.TripTypeId;
                            objBookMaster.CRVoucherNo = PassengerDetailsRequest.CRVoucherNo;
                            objBookMaster.CRVoucherAmount = PassengerDetailsRequest.CRVoucherAmount;
                            // The user group is read from session again here rather than taken
                            // from objUserGroup. Both checks depend on the same session entry.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                            {
                                if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                                {
                                    // The invoice amount is recorded only for non-cash payments
                                    // of groups other than WLK.
                                    if (PassengerDetailsRequest.PaymentType.ToString() != En_PaymentType.Cash.ToString())
                                    {
                                        objBookMaster.InvoiceAmount = PassengerDetailsRequest.InvoiceAmount;
                                    }
                                }
                            }


                            objBookMaster.journeyName = PassengerDetailsRequest.JourneyName;
                            // A new GUID is created for each booking. It is the code used for
                            // email approval.
                            objBookMaster.EmailApproveCode = Guid.NewGuid();
                            objBookMaster.IsTRRequest = objVisa_Search_RQ.IsTRRequest;
                            // A null amount or reason id becomes 0 through Convert. Text that is
                            // not a number throws into the outer catch.
                            objBookMaster.CheapestAmount = Convert.ToDecimal(PassengerDetailsRequest.CheapestAmount);
                            objBookMaster.CheapestDescription = Convert.ToString(PassengerDetailsRequest.CheapestDescription);
                            objBookMaster.MaximumAmount = Convert.ToDecimal(PassengerDetailsRequest.MaximumAmount);
                            objBookMaster.MaximumDescription = Convert.ToString(PassengerDetailsRequest.MaximumDescription);
                            objBookMaster.Reasonidforbooking = Convert.ToInt32(PassengerDetailsRequest.Reasonidforbooking);
                            objBookMaster.ReasonRemark = Convert.ToString(PassengerDetailsRequest.ReasonRemark);
                            objBookMaster.VisaSalesMainCategory = PassengerDetailsRequest.VisaSalesMainCategory;
                            objBookMaster.VisaSalesSubCategory = PassengerDetailsRequest.VisaSalesSubCategory;
                            // The main category's generic code is found by name through
                            // DynamicDropdownBL. The subcategory's code is found through
                            // CouponCodeMasterBL, by coupon code.
                            if (objBookMaster.VisaSalesMainCategory != null)
                            {
                                objBookMaster.VisaSalesMainCategoryGenericCode = DynamicDropdownBL.FetchGenericCodeByName(objBookMaster.VisaSalesMainCategory).ToString();
                            }
                            if (objBookMaster.VisaSalesSubCategory != null)
                            {
                                objBookMaster.VisaSalesSubCategoryGenericCode = CouponCodeMasterBL.FetchGenericCodeByCouponCode(objBookMaster.VisaSalesSubCategory).ToString();
                            }

                            if (HttpContextHelper.Current.Session.GetString(En_Session.HelpdeskLogin.ToString()) != null)
                            {
                                spCheckHelpDeskLoginDetail_Result objHelpDeskdetail = new spCheckHelpDeskLoginDetail_Result();
                                objHelpDeskdetail = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpdeskLogin.ToString());
                                // Helpdesk bookings record the helpdesk id from the session login.
                                if (objHelpDeskdetail != null)
                                {
                                    objBookMaster.HelpDeskId = objHelpDeskdetail.HelpDeskId;
                                }
                            }

                            // The trip planner summary is added only for corporate traveller
                            // groups under approval. The session entry is removed once it has been
                            // used, so it goes into one booking only. A failure here is logged and
                            // the booking goes on without the summary.
                            try
                            {
                                // A null CorporateId is looked up as 0, as in the order number
                                // step.
                                var cCorporate = CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());

                                if (cCorporate != null)
                                {
                                    if (cCorporate.IsApprovalProcess == true)
                                    {
                                        if (User.GroupType == "CRT" || User.GroupType == "CRC" || User.GroupType == "CRA")
                                        {
                                            if (HttpContextHelper.Current.Session.GetString(En_Session.TripPlansInsAdd.ToString()) != null)
                                            {
                                                TripPlanner_VisaSummary tripPlanner_VisaSummary = new TripPlanner_VisaSummary();
                                                tripPlanner_VisaSummary = SessionHelper.GetObjectFromJson<TripPlanner_VisaSummary>(En_Session.TripPlansInsAdd.ToString());
                                                tripPlanner_VisaSummary.VisaResult = objVisa_Search_RQ;
                                                var lstVisaComparisonDetails = new VisaComparisonDetails()
                                                {
                                                    VisaType = objVisa_Search_RQ.VisaType,
                                                    Amount = objVisa_Search_RQ.NetPrice
                                                };
                                                // The booking's own visa type and net price join the
                                                // comparison list, which is then sorted by VisaType.
                                                // A null list throws and lands in the catch below.
                                                tripPlanner_VisaSummary.lstVisaComparisonDetails.Add(lstVisaComparisonDetails);
                                                tripPlanner_VisaSummary.lstVisaComparisonDetails = tripPlanner_VisaSummary.lstVisaComparisonDetails.OrderBy(x => x.VisaType).ToList();
                                                // The serialised summary also carries the whole
                                                // search request through VisaResult.
                                                objBookMaster.TripPlanner_Summary = JsonConvert.SerializeObject(tripPlanner_VisaSummary);
                                                // The entry is removed only after serialisation
                                                // succeeds. If an earlier step throws, the entry
                                                // stays in session for the next booking.
                                                HttpContextHelper.Current.Session.Remove(En_Session.TripPlansInsAdd.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                            catch(Exception e)
                            {
                                // The inner exception's message is preferred when present. The
                                // step name in braces tells this failure apart from the guarantor
                                // failure below.
                                string message = (e.InnerException == null ? e.Message : e.InnerException.Message.ToString()) + " {DbInsert_AddTripPlannerInsuranceSummaryBookMaster}";
                                ErrorLogBL.LogError(En_STP_Module.Visa, En_ErrorType.DatabaseError, message, true, e);
                            }

                            objBookMaster.AdvanceRVNumber = !string.IsNullOrEmpty(PassengerDetailsRequest.AdvanceRVNo) ? PassengerDetailsRequest.AdvanceRVNo : "";
                            // Example: an AdvanceRVAmt of -5 or 0 is stored as 0. Only positive
                            // amounts are kept.
                            objBookMaster.AdvanceRVAmt = PassengerDetailsRequest.AdvanceRVAmt > 0 ? PassengerDetailsRequest.AdvanceRVAmt : Convert.ToDecimal(0);
                            // For a follow-up on a previous visa, a given BanVMSFileNO becomes
                            // this booking's file number. Otherwise the parent file number is
                            // linked.
                            if (PassengerDetailsRequest.IsPreviousVisa)
                            {
                                if (!string.IsNullOrEmpty(PassengerDetailsRequest.BanVMSFileNO))
                                    objBookMaster.VMS_FileNO = PassengerDetailsRequest?.BanVMSFileNO;
                                else
                                    objBookMaster.ParentVMSFileNo = PassengerDetailsRequest?.ParentVMSFileNo;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(PassengerDetailsRequest?.ParentVMSFileNo))
                                    objBookMaster.ParentVMSFileNo = PassengerDetailsRequest?.ParentVMSFileNo;
                            }
                            // Add Visa guratantor details In Bookmaster code
                            try
                            {
                                // Zero dates in the guarantor details mean "not entered", so they
                                // are left unset. Errors are logged and do not stop the booking.
                                if (PassengerDetailsRequest.GuarantorDetails != null)
                                {
                                    // Text fields are copied as they are, empty or null included.
                                    // Only the date fields are filtered.
                                    objBookMaster.Visa_GuarantorName = PassengerDetailsRequest.GuarantorDetails.GuarantorName;
                                    objBookMaster.Visa_GuarantorContactNumber = PassengerDetailsRequest.GuarantorDetails.GuarantorContactNumber;
                                    objBookMaster.Visa_GuarantorEmailAddress = PassengerDetailsRequest.GuarantorDetails.GuarantorEmailAddress;
                                    objBookMaster.Visa_GuarantorHomeAddress = PassengerDetailsRequest.GuarantorDetails.GuarantorHomeAddress;
                                    objBookMaster.Visa_GuarantorPassportNumber = PassengerDetailsRequest.GuarantorDetails.GuarantorPassportNumber;
                                    // default(DateTime) is the same value as the DateTime.MinValue
                                    // used in the other date checks.
                                    if (PassengerDetailsRequest.GuarantorDetails.GuarantorPassportDateofIssue != default(DateTime))
                                    {
                                        objBookMaster.Visa_GuarantorPassportDateofIssue = PassengerDetailsRequest.GuarantorDetails.GuarantorPassportDateofIssue;
                                    }
                                    if (PassengerDetailsRequest.GuarantorDetails.GuarantorPassportDateofExpiry != default(DateTime))
                                    {
                                        objBookMaster.Visa_GuarantorPassportDateofExpiry = PassengerDetailsRequest.GuarantorDetails.GuarantorPassportDateofExpiry;
                                    }
                                    objBookMaster.Visa_GuarantorPassportNationality = PassengerDetailsRequest.GuarantorDetails.GuarantorPassportNationality;
                                    objBookMaster.Visa_GuarantorPassportVisaNumber = PassengerDetailsRequest.GuarantorDetails.GuarantorPassportVisaNumber;
                                    if (PassengerDetailsRequest.GuarantorDetails.GuarantorPassportVisaExpiryDate != default(DateTime))
                                    {
                                        objBookMaster.Visa_GuarantorPassportVisaExpiryDate = PassengerDetailsRequest.GuarantorDetails.GuarantorPassportVisaExpiryDate;
                                    }
                                    objBookMaster.Visa_GuarantorCompanyName = PassengerDetailsRequest.GuarantorDetails.GuarantorCompanyName;
                                    objBookMaster.Visa_GuarantorCompanyAddress = PassengerDetailsRequest.GuarantorDetails.GuarantorCompanyAddress;
                                    objBookMaster.Visa_GuarantorRelationshipwiththeVisitor = PassengerDetailsRequest.GuarantorDetails.GuarantorRelationshipwiththeVisitor;
                                    objBookMaster.Visa_AdditionalReferenceName = PassengerDetailsRequest.GuarantorDetails.AdditionalReferenceName;
                                    objBookMaster.Visa_AdditionalReferenceContactNumber = PassengerDetailsRequest.GuarantorDetails.AdditionalReferenceContactNumber;
                                    if (PassengerDetailsRequest.GuarantorDetails.ExpiryDateofResidenceVisa != default(DateTime))
                                    {
                                        objBookMaster.Visa_ExpiryDateofResidenceVisa = PassengerDetailsRequest.GuarantorDetails.ExpiryDateofResidenceVisa;
                                    }
                                    objBookMaster.Visa_GuarantorResidenceVisaAttachment = PassengerDetailsRequest.GuarantorDetails.GuarantorResidenceVisaAttachment;
                                    objBookMaster.Visa_GuarantorPassportPage1Attachment = PassengerDetailsRequest.GuarantorDetails.GuarantorPassportPage1Attachment;
                                    objBookMaster.Visa_GuarantorPassportPage2Attachment = PassengerDetailsRequest.GuarantorDetails.GuarantorPassportPage2Attachment;
                                    objBookMaster.Visa_GuarantorEmiratesIDAttachment = PassengerDetailsRequest.GuarantorDetails.GuarantorEmiratesIDAttachment;
                                }
                            }
                            catch (Exception ex)
                            {
                                // As above, the booking goes on with whatever guarantor fields
                                // were copied before the failure.
                                string message = (ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString()) + " {DbInsert_AddGuarantorDetailsBookMaster}";
                                ErrorLogBL.LogError(En_STP_Module.Visa, En_ErrorType.DatabaseError, message, true, ex);
                            }


                            #region Branch Details in BookMaster
                            // Back-office codes: a sub-agency takes precedence over a corporate.
                            // Any failure in this block is swallowed, and the booking is saved
                            // with whatever codes were set before the failure.
                            try
                            {
                                if (objBookMaster.SubAgencyId != null && objBookMaster.SubAgencyId > 0)
                                {
                                    // A sub-agency id with no record leaves the codes unset, and
                                    // the corporate branch is not tried in that case.
                                    var dSubAgency = SubAgencyBL.FetchById(objBookMaster.SubAgencyId.Value);
                                    if (dSubAgency != null)
                                    {
                                        objBookMaster.CustomerBackOfficeId = dSubAgency.GLAccountNo;
                                        objBookMaster.BranchId = dSubAgency.BranchId;
                                    }
                                }
                                else if (objBookMaster.CorporateId != null && objBookMaster.CorporateId > 0)
                                {
                                    // The corporate codes come from FetchCorporateBranchById
                                    // rather than the CorporateBL.FetchById used elsewhere in this
                                    // method.
                                    var dcorporate = CorporateBL.FetchCorporateBranchById(objBookMaster.CorporateId.Value);
                                    if (dcorporate != null)
                                    {
                                        objBookMaster.CustomerBackOfficeId = dcorporate.GLAccountNo;
                                        objBookMaster.BranchId = dcorporate.BranchId;
                                    }
                                }
                                if (objBookMaster.BranchId > 0)
                                {
                                    // A branch id with no branch record makes dBranch null and
                                    // this line throw. The catch then also skips the consultant
                                    // and supplier codes.
                                    var dBranch = BranchMasterBL.FetchById(objBookMaster.BranchId.Value);
                                    objBookMaster.BranchBackOfficeId = dBranch.BackOfficeBranchCode;
                                }
                                if (User != null && User.UserId > 0)
                                {
                                    // The consultant code is read from the user record, not from
                                    // the session user, and only a filled ConsultantID is stored.
                                    var dUser = UsersBL.FetchUserById(User.UserId);
                                    if (dUser != null && !string.IsNullOrEmpty(dUser.ConsultantID))
                                    {
                                        objBookMaster.ConsultantBackOfficeId = dUser.ConsultantID;
                                    }
                                }
                                // The supplier back-office id is matched by supplier name, so the
                                // name chosen above must equal a SupplierName exactly.
                                var dSupplier = SupplierBL.FetchSupplier().Where(x => x.SupplierName == objBookMaster.Supplier).FirstOrDefault();
                                // When several suppliers share the name, the first one returned
                                // supplies the code. A blank BackOfficeId is not stored.
                                if (dSupplier != null && !string.IsNullOrEmpty(dSupplier.BackOfficeId))
                                {
                                    objBookMaster.SupplierBackOfficeId = dSupplier.BackOfficeId;
                                }
                            }
                            catch (Exception)
                            {
                            }
                            #endregion

                            // Add only starts tracking the header. The save just below inserts it
                            // inside the transaction.
                            objContext.BookMaster.Add(objBookMaster);
                            // Saving here generates BookingId, which the passenger and document
                            // rows below need as their foreign key.
                            objContext.SaveChanges();

                            // i counts passengers in request order and is incremented at the end
                            // of each pass.
                            int i = 0;

                            // Every SaveChanges in this loop runs inside the open transaction. A
                            // failure for any passenger rolls back the header and every earlier
                            // passenger.
                            foreach (PassengerDetails objPessenger in PassengerDetailsRequest.PassengerDetails)
                            {
                                BookPaxDetails objPax = new BookPaxDetails();
                                // Only the first passenger, in request order, is flagged as the
                                // main person, matching MainPersonName.
                                if (i == 0)
                                {
                                    objPax.IsMainPerson = true;
                                }
                                // Type is stored as the enum name. It is also the key that picks
                                // this passenger's price line below.
                                objPax.Type = objPessenger.Type.ToString();
                                objPax.FirstName = objPessenger.FirstName;
                                objPax.LastName = objPessenger.SurName;
                                objPax.MiddleName = objPessenger.MiddleName;
                                objPax.ProfileId = objPessenger.ProfileId;
                                // FullName leaves out the middle name. For example, "Ana", "Maria"
                                // and "Lee" give "Ana Lee".
                                objPax.FullName = objPax.FirstName + " " + objPessenger.SurName;
                                objPax.Title = objPessenger.Title;
                                // A birth date equal to DateTime.MinValue counts as not entered
                                // and leaves DOB unset.
                                if (objPessenger.DateOfBirth != null && objPessenger.DateOfBirth != DateTime.MinValue)
                                {
                                    objPax.DOB = objPessenger.DateOfBirth;
                                }
                                // All passengers share the booking's contact email and phone. The
                                // phone is joined like ContactNo: ISD code, then number.
                                objPax.Email = PassengerDetailsRequest.Email;
                                objPax.Phone = !String.IsNullOrEmpty(PassengerDetailsRequest.CountyISd_Code) ? PassengerDetailsRequest.CountyISd_Code + "" + PassengerDetailsRequest.Phone_PhoneNumber : "" + PassengerDetailsRequest.Phone_PhoneNumber;
                                // DocumentType is "P" only when the passenger has an attachment.
                                // Otherwise it keeps its default.
                                if (!string.IsNullOrEmpty(objPessenger.Attachment))
                                {
                                    objPax.DocumentType = "P";
                                }
                                // An empty nationality is stored as "" rather than null.
                                if (!String.IsNullOrEmpty(objPessenger.DocumentNationalityCountry))
                                {
                                    objPax.DocumentNationality = objPessenger.DocumentNationalityCountry;
                                }
                                else
                                {
                                    objPax.DocumentNationality = "";
                                }
                                objPax.DocumentCountry = objPessenger.DocumentIssueCountry;
                                objPax.Gender = objPessenger.Gender;
                                if (!string.IsNullOrEmpty(objPessenger.Address))
                                {
                                    objPax.Address = objPessenger.Address;
                                }

                                // Prices are taken from the first price line with the same
                                // passenger type. Passengers of a type with no price line are
                                // saved without amounts.
                                var objVisaPriceInfo = objVisa_Search_RQ.VisaPriceInfos.Where(x => x.Type == objPessenger.Type).FirstOrDefault();
                                if (objVisaPriceInfo != null)
                                {
                                    objPax.BaseFare = objVisaPriceInfo.Pax_BaseFare;
                                    objPax.ServiceFee = objVisaPriceInfo.Pax_ServiceFee;
                                    objPax.Total = objVisaPriceInfo.Pax_TotalAmount;
                                    objPax.GrossServiceFee = objVisaPriceInfo.Pax_GrossServiceFee;
                                    objPax.MarkupFee = objVisaPriceInfo.Pax_MarkupFee;
                                    objPax.AutoDiscount = objVisaPriceInfo.Pax_AutoDiscount;
                                    objPax.ManualDiscount = objVisaPriceInfo.Pax_ManualDiscount;
                                    objPax.AgencyFee = objVisaPriceInfo.AgencyFee;
                                    objPax.DepositAmt = objVisaPriceInfo.Deposit;
                                    objPax.VATAmount = objVisaPriceInfo.VatAmount;
                                    objPax.VATRate = objVisaPriceInfo.VatRate;
                                    objPax.VisaDeposit_Remark = objVisaPriceInfo.Remark;
                                    objPax.Supplier_Deposit = objVisaPriceInfo.Supplier_Deposit;
                                }
                                // The passport number becomes the document number. It is used
                                // again for the VMS ticket number and the A2A match below.
                                objPax.DocumentNumber = objPessenger.PassportNumber;
                                objPax.DocumentIssuePlace = objPessenger.DocumentIssuePlace;
                                if (objPessenger.DocumentIssueDate != default(DateTime))
                                {
                                    objPax.DocumentIssueDate = objPessenger.DocumentIssueDate;
                                }
                                if (objPessenger.DocumentExpireDate != default(DateTime))
                                {
                                    objPax.DocumentExpireDate = objPessenger.DocumentExpireDate;
                                }
                                // The attachment paths from the request are stored as given, one
                                // column per document slot.
                                objPax.Visa_Attachment = objPessenger.Attachment;
                                objPax.Visa_AttachmentPassport = objPessenger.AttachmentPassport;
                                objPax.Visa_AttchmentExtra1 = objPessenger.AttachmentExtra1;
                                objPax.Visa_AttchmentExtra2 = objPessenger.AttachmentExtra2;
                                objPax.Visa_AttchmentExtra3 = objPessenger.AttachmentExtra3;
                                objPax.Visa_AttachmentHotelReservation = objPessenger.Visa_AttachmentHotelReservation;
                                objPax.Visa_AttachmentReturnAirTicket = objPessenger.Visa_AttachmentReturnAirTicket;
                                objPax.Visa_ChildDOBCert_Attachment = objPessenger.AttachmentExtra_ChildDOB;
                                objPax.Visa_ChildParentPassport_Attachment = objPessenger.AttachmentExtra_ParentPass;

                                // BookingId is available because the header was saved before the
                                // loop.
                                objPax.BookingId = objBookMaster.BookingId;
                                if (!string.IsNullOrEmpty(objVisa_Search_RQ.Visa_CouponCode)) {
                                    objPax.DiscountReason = objVisa_Search_RQ.Visa_CouponCode;
                                }
                                // An empty answer is filled from the configured default for that
                                // field name and the B2C/B2B flag. The field-name strings must
                                // match the configured names exactly.
                                if (String.IsNullOrEmpty(objPessenger.PassPortType))
                                {
                                    objPax.Visa_PassportType = FetchDefultValueByFieldName("Passport Type", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_PassportType = objPessenger.PassPortType;
                                }
                                if (String.IsNullOrEmpty(objPessenger.MotherName))
                                {
                                    objPax.MotherName = FetchDefultValueByFieldName("Mother Name", flagB2c);
                                }
                                else
                                {
                                    objPax.MotherName = objPessenger.MotherName;
                                }
                                if (String.IsNullOrEmpty(objPessenger.FatherName))
                                {
                                    objPax.FatherName = FetchDefultValueByFieldName("Father Name", flagB2c);
                                }
                                else
                                {
                                    objPax.FatherName = objPessenger.FatherName;
                                }
                                // The Arabic name fields are copied only when filled. Unlike the
                                // fields with configured defaults, they get no fallback value.
                                if (!String.IsNullOrEmpty(objPessenger.FirstNameAR))
                                {
                                    objPax.FirstNameAR = objPessenger.FirstNameAR;
                                }
                                if (!String.IsNullOrEmpty(objPessenger.MiddleNameAR))
                                {
                                    objPax.MiddleNameAR = objPessenger.MiddleNameAR;
                                }
                                if (!String.IsNullOrEmpty(objPessenger.SurNameAR))
                                {
                                    objPax.LastNameAR = objPessenger.SurNameAR;
                                }
                                if (!String.IsNullOrEmpty(objPessenger.BirthPlaceAR))
                                {
                                    objPax.BirthPlaceAR = objPessenger.BirthPlaceAR;
                                }
                                if (!String.IsNullOrEmpty(objPessenger.DocumentIssuePlaceAR))
                                {
                                    objPax.DocumentIssuePlaceAR = objPessenger.DocumentIssuePlaceAR;
                                }
                                if (!String.IsNullOrEmpty(objPessenger.FatherNameAR))
                                {
                                    objPax.FatherNameAR = objPessenger.FatherNameAR;
                                }
                                if (!String.IsNullOrEmpty(objPessenger.MotherNameAR))
                                {
                                    objPax.MotherNameAR = objPessenger.MotherNameAR;
                                }
                                // Relationship and spouse name also have no default and are left
                                // unset when empty.
                                if (!String.IsNullOrEmpty(objPessenger.Relationship))
                                {
                                    objPax.Visa_Relationship = objPessenger.Relationship;
                                }
                                if (String.IsNullOrEmpty(objPessenger.MaritalStatus))
                                {
                                    objPax.Visa_MaritalStatus = FetchDefultValueByFieldName("Marital Status", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_MaritalStatus = objPessenger.MaritalStatus;
                                }
                                if (!String.IsNullOrEmpty(objPessenger.SpouseName))
                                {
                                    objPax.Visa_SpouseName = objPessenger.SpouseName;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Religion))
                                {
                                    objPax.Visa_Religion = FetchDefultValueByFieldName("Religion", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_Religion = objPessenger.Religion;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Education))
                                {
                                    objPax.Visa_Education = FetchDefultValueByFieldName("Education", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_Education = objPessenger.Education;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Profession))
                                {
                                    objPax.Visa_Profession = FetchDefultValueByFieldName("Profession", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_Profession = objPessenger.Profession;
                                }
                                if (String.IsNullOrEmpty(objPessenger.BirthCountry))
                                {
                                    objPax.Visa_BirthCountry = FetchDefultValueByFieldName("Birth Country", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_BirthCountry = objPessenger.BirthCountry;
                                }
                                if (String.IsNullOrEmpty(objPessenger.BirthPlace))
                                {
                                    objPax.Visa_BirthPlace = FetchDefultValueByFieldName("Birth Place", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_BirthPlace = objPessenger.BirthPlace;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Emirate))
                                {
                                    objPax.Visa_Emirate = FetchDefultValueByFieldName("Emirate", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_Emirate = objPessenger.Emirate;
                                }
                                // City, Area, Building_Villa, Street, Floor and Flat_Villano fill
                                // the Visa_InSide columns. OutCity and OutAddress below fill the
                                // Visa_OutSide ones. Each empty field is looked up by its own
                                // field name.
                                if (String.IsNullOrEmpty(objPessenger.City))
                                {
                                    objPax.Visa_InsideCity = FetchDefultValueByFieldName("City", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_InsideCity = objPessenger.City;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Area))
                                {
                                    objPax.Visa_InSideArea = FetchDefultValueByFieldName("Area", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_InSideArea = objPessenger.Area;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Building_Villa))
                                {
                                    objPax.Visa_InSideBuildingVilla = FetchDefultValueByFieldName("Building/Villa", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_InSideBuildingVilla = objPessenger.Building_Villa;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Street))
                                {
                                    objPax.Visa_InSideStreet = FetchDefultValueByFieldName("Street", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_InSideStreet = objPessenger.Street;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Floor))
                                {
                                    objPax.Visa_InSideFloor = FetchDefultValueByFieldName("Floor", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_InSideFloor = objPessenger.Floor;
                                }
                                if (String.IsNullOrEmpty(objPessenger.Flat_Villano))
                                {
                                    // The field name includes the trailing full stop and must
                                    // match the configured name with it.
                                    objPax.Visa_InSideFlatVillaNo = FetchDefultValueByFieldName("Flat/Villa no.", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_InSideFlatVillaNo = objPessenger.Flat_Villano;
                                }
                                if (String.IsNullOrEmpty(objPessenger.OutCity))
                                {
                                    objPax.Visa_OutSideCity = FetchDefultValueByFieldName("OutCity", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_OutSideCity = objPessenger.OutCity;
                                }
                                if (String.IsNullOrEmpty(objPessenger.OutAddress))
                                {
                                    objPax.Visa_OutSideAddress = FetchDefultValueByFieldName("OutAddress", flagB2c);
                                }
                                else
                                {
                                    objPax.Visa_OutSideAddress = objPessenger.OutAddress;
                                }
                                // The request field is PreviousNationalityCountry, but its default
                                // is looked up as "Previous Nationality".
                                if (String.IsNullOrEmpty(objPessenger.PreviousNationalityCountry))
                                {
                                    objPax.PreviousNationality = FetchDefultValueByFieldName("Previous Nationality", flagB2c);
                                }
                                else
                                {
                                    objPax.PreviousNationality = objPessenger.PreviousNationalityCountry;
                                }

                                objPax.IsAttachmentVerficied = objPessenger.IsAttachmentVerified;
                                // The auto-verification setting value 1 overrides the passenger's
                                // own verified flag for every passenger.
                                if (Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("Visa_IsAutoAttachmentVerification")) ? "0" : ObbeMex.Shared.Value("Visa_IsAutoAttachmentVerification")) == 1)
                                {
                                    objPax.IsAttachmentVerficied = true;
                                }

                                if (!string.IsNullOrEmpty(objPessenger.Visa_Faith))
                                {
                                    objPax.Visa_Faith = objPessenger.Visa_Faith;
                                }

                                if (!String.IsNullOrEmpty(objPessenger.VisaParentRefNo))
                                {
                                    objPax.VisaParentRefNo = objPessenger.VisaParentRefNo;
                                }
                                // A file number on the passenger takes precedence, and the
                                // request-level file number is the fallback. With neither, the
                                // field stays unset.
                                if (!String.IsNullOrEmpty(objPessenger.VisaCurrentFileNo))
                                {
                                    objPax.VisaCurrentFileNo = objPessenger.VisaCurrentFileNo;
                                }
                                else if (!String.IsNullOrEmpty(objVisa_Search_RQ.VisaCurrentFileNo))
                                {
                                    objPax.VisaCurrentFileNo = objVisa_Search_RQ.VisaCurrentFileNo;
                                }
                                // The UID number and the target file number come from the search
                                // request, so every passenger of the booking gets the same values.
                                objPax.VisaUIDNumber = objVisa_Search_RQ.VisaUIDNumber;
                                objPax.VisaTargetFileNo = objVisa_Search_RQ.VisaTargetFileNo;

                                objPax.Visa_Gender_GenericID = objPessenger.Visa_Gender_GenericID;
                                objPax.Visa_Education_GenericID = objPessenger.Visa_Education_GenericID;
                                objPax.Visa_PassportType_GenericID = objPessenger.Visa_PassportType_GenericID;
                                objPax.Visa_Profession_GenericID = objPessenger.Visa_Profession_GenericID;
                                objPax.Visa_MaritalStatus_GenericID = objPessenger.Visa_MaritalStatus_GenericID;
                                objPax.Visa_Nationality_GenericID = objPessenger.Visa_Nationality_GenericID;
                                objPax.Visa_Faith_GenericID = objPessenger.Visa_Faith_GenericID;
                                objPax.Visa_Religion_GenericID = objPessenger.Visa_Religion_GenericID;
                                // Every passenger gets the visa type's insurance amount, with null
                                // becoming 0.
                                objPax.Visa_InsuranceAmt = Dmy.InsuranceAmt.GetValueOrDefault();

                                // The relationship generic id is copied only when present. The
                                // other generic ids above are copied as they are.
                                if (objPessenger.Visa_Relationship_GenericID != null)
                                {
                                    objPax.Visa_Relationship_GenericID = objPessenger.Visa_Relationship_GenericID;
                                }

                                // With verification type "Direct", every passenger is marked
                                // visa-verified at creation.
                                if (objBookMaster.VisaVerificationType == "Direct")
                                {
                                    objPax.IsVisaVerified = true;
                                }

                                if (!string.IsNullOrEmpty(PassengerDetailsRequest.BanVMSFileNO))
                                {
                                    // The ticket number is the VMS file number, an underscore,
                                    // then the trimmed passport number. For example, "F1" and "
                                    // P99 " give "F1_P99". A null passport number throws here.
                                    objPax.TicketNo = PassengerDetailsRequest.BanVMSFileNO + '_' + objPax.DocumentNumber.Trim();
                                    // IsVMSPost marks passengers whose booking already has a VMS
                                    // file number. The same condition stops the booking being
                                    // pushed to VMS after the commit.
                                    objPax.IsVMSPost = true;
                                }
                                // A2AMasterPNR keeps the request's text. The same value is
                                // converted to a number for the update below.
                                if (!String.IsNullOrEmpty(objVisa_Search_RQ.A2ASuperPNR))
                                {
                                    objPax.A2AMasterPNR = objVisa_Search_RQ.A2ASuperPNR;
                                }

                                objContext.BookPaxDetails.Add(objPax);
                                // Saving each passenger on its own gives PaxId, which the document
                                // rows need.
                                objContext.SaveChanges();

                                //Visa Documents
                                if (objPessenger.UploadAttachments != null)
                                {
                                    // Each document is saved right after it is added, inside the
                                    // transaction. It is linked both to the booking and to this
                                    // passenger's PaxId.
                                    foreach (UploadAttachment _objUploadAttachment in objPessenger.UploadAttachments)
                                    {
                                        BookPaxDocumentDetails objbookPaxDocumentDetails = new BookPaxDocumentDetails();
                                        objbookPaxDocumentDetails.BookingId = objBookMaster.BookingId;
                                        objbookPaxDocumentDetails.BookPaxDetailId = objPax.PaxId;
                                        objbookPaxDocumentDetails.DocumentURL = _objUploadAttachment.DocumentURL;
                                        objbookPaxDocumentDetails.DocName = _objUploadAttachment.DocumentName;
                                        objbookPaxDocumentDetails.GenericDocumentId = _objUploadAttachment.GenericDocumentId;
                                        objbookPaxDocumentDetails.VisaDocTypeID = _objUploadAttachment.DocumentCategoryId;
                                        objContext.BookPaxDocumentDetails.Add(objbookPaxDocumentDetails);
                                        objContext.SaveChanges();
                                    }
                                }

                                if (!String.IsNullOrEmpty(objVisa_Search_RQ.A2ASuperPNR))
                                {
                                    //UPDATE SUPERPNR IN BOOK_PAX_DETAILS
                                    long MasterPNR = Convert.ToInt64(objVisa_Search_RQ.A2ASuperPNR);
                                    // The earlier booking is found by that master PNR, the Visa
                                    // booking type and the A2A provider.
                                    var dBookDetail = BookingBL.FetchByMasterPNRAndBookingtype(MasterPNR, En_BookingType.Visa.ToString(), En_Provider.A2A.ToString());
                                    int? A2ABookingId;
                                    if (dBookDetail == null)
                                        A2ABookingId = default(int?);
                                    else
                                        A2ABookingId = dBookDetail.BookingId;

                                    // Runs inside the transaction. It tags the rows of the earlier
                                    // A2A booking that have this passport number with this
                                    // booking's master PNR. When no A2A booking is found, the
                                    // BookingId parameter is null, so no rows match.
                                    objContext.Database.ExecuteSqlRaw("UPDATE BookPaxDetails SET VisaMasterPNR = @p0 WHERE BookingId = @p1 AND DocumentNumber = @p2", objBookMaster.MasterPNRNo, A2ABookingId, objPax.DocumentNumber);

                                }

                                i++;
                            }

                            string Details = "";
                            if (!string.IsNullOrEmpty(objVisa_Search_RQ.VisaType))
                            {
                                Details = objVisa_Search_RQ.VisaType;
                            }
                            // BookingDetail is set after the first save. It is written by the
                            // SaveChanges before the commit.
                            objBookMaster.BookingDetail = Details;

                            // QC answers are added to the context only. Errors are logged and do
                            // not stop the booking. They are written by the final SaveChanges.
                            try
                            {
                                // QC answers belong to the booking, not to a passenger, so they
                                // are added once after the loop. A missing or empty session list
                                // adds nothing.
                                var objPaxQc = SessionHelper.GetObjectFromJson<List<QCAttributeViewModel>>(En_Session.QC_Details.ToString());
                                if (objPaxQc != null && objPaxQc.Count > 0)
                                {
                                    foreach (var objbookpaxqc in objPaxQc)
                                    {
                                        var bookqc = new BookPaxQC()
                                        {
                                            AttributeId = objbookpaxqc.AttributeId,
                                            BookingId = objBookMaster.BookingId,
                                            CaptionName = objbookpaxqc.CaptionName,
                                            CaptionValue = objbookpaxqc.CaptionValue
                                        };
                                        objContext.BookPaxQC.Add(bookqc);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Error(" Error in InsertBooking Visa Service BL", ex);
                            }

                            // If this save throws, the transaction is disposed without a commit,
                            // which also removes the header, passengers and documents saved
                            // earlier.
                            objContext.SaveChanges();
                            // Nothing before this point is visible to other connections. The steps
                            // after it act on a committed booking and cannot undo it if they fail.
                            Trans.Commit();

                            // The search record is marked Success_Booking only after the commit.
                            CommonSearchDetailsBL.UpdateSearchDetail(objVisa_Search_RQ.SearchId, "", "", En_Search_TransectionStatus.Success_Booking.ToString(), 2);

                            if (objBookMaster.QuotationDetailId > 0 && objBookMaster.PaymentType.Trim() != En_PaymentType.AGENCY_CREDIT.ToString())
                            {
                                QuotationBL.AddQuoteBookStatus((int)objBookMaster.QuotationDetailId, null, true);
                            }

                            // NewBookingId and TRNo are written back to the request. The request
                            // is then saved to session just below, so the next page can read them.
                            objVisa_Search_RQ.NewBookingId = objBookMaster.BookingId;

                            // The TR number comes from a view over the committed booking.
                            // SingleOrDefault throws if the view returns more than one row, and a
                            // null TRNo becomes 0.
                            var TRNo = objContext.vw_GetTRNos.Where(c => c.BookingId == objVisa_Search_RQ.NewBookingId).Select(c => c.TRNo ?? 0).SingleOrDefault();
                            objVisa_Search_RQ.TRNo = TRNo;
                            // Session is written here, before the itinerary, LPO and history steps
                            // that follow.
                            SessionHelper.SetObjectAsJson(En_Session.Visa_Search_RQ.ToString(), objVisa_Search_RQ);

                            ErrorLogBL.MyLog("Check_Fail_Transaction_Entry_Done", objVisa_Search_RQ.SearchId.ToString() + " Bookmaster and bookpax details Done", "FailTest", "Log");


                            //For MultipleRequest solution
                            if (HttpContextHelper.Current.Session.GetString(En_Session.ArrBookingId.ToString()) != null)
                            {
                                List<int> lstBookID = new List<int>();
                                lstBookID = SessionHelper.GetObjectFromJson<List<int>>(En_Session.ArrBookingId.ToString());
                                lstBookID.Add(objVisa_Search_RQ.NewBookingId);
                                SessionHelper.SetObjectAsJson(En_Session.ArrBookingId.ToString(), lstBookID);
                            }
                            else
                            {
                                List<int> lstBookID = new List<int>();
                                lstBookID.Add(objVisa_Search_RQ.NewBookingId);
                                SessionHelper.SetObjectAsJson(En_Session.ArrBookingId.ToString(), lstBookID);
                            }

                            UpdateAutoVisaBotID(objBookMaster.BookingId);

                            var dUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                            // The LPO permission is worked out only for logged-in agency-credit
                            // users who are not corporate admins.
                            if (dUserGroup != null && User != null && PassengerDetailsRequest.PaymentType == En_PaymentType.AGENCY_CREDIT && CommonBL.Is_CorporateAdmin() == false)
                            {
                                objVisa_Search_RQ.IsAllowLPO = CommonFilterRuleBL.IsLPOAllow(User.UserId, objBookMaster.BookingId, En_STP_Module.Visa.ToString());
                            }

                            // The itinerary item is recorded for logged-in users or trip-basket
                            // bookings, and only when the master PNR setting is 1.
                            if ((User != null) || (objTRequest != null && objTRequest.IsTripBasket))
                            {
                                if (Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR")) == 1)
                                {
                                    if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()) != null || (objTRequest != null && objTRequest.IsTripBasket))
                                    {
                                        ItineraryCart objItineraryCart = new ItineraryCart();
                                        objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.SavedItinerarys.ToString());
                                        // The first itinerary booking with no saved cart creates a
                                        // cart holding this master PNR, so the next bookings reuse
                                        // it.
                                        if (objVisa_Search_RQ.SendMailForItinerary && objItineraryCart == null)
                                        {
                                            objItineraryCart = new ItineraryCart();
                                            objItineraryCart.MasterPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                            objItineraryCart.JourneyName = objBookMaster.journeyName;
                                            SessionHelper.SetObjectAsJson(En_Session.SavedItinerarys.ToString(), objItineraryCart);
                                        }

                                        // The ItineraryItem session entry is overwritten by each
                                        // booking, so it holds only the latest one.
                                        ItineraryItem objItineraryItem = new ItineraryItem();
                                        objItineraryItem.BookingId = objBookMaster.BookingId;
                                        objItineraryItem.BookingType = En_BookingType.Visa;
                                        objItineraryItem.PaymentType = PassengerDetailsRequest.PaymentType;
                                        SessionHelper.SetObjectAsJson(En_Session.ItineraryItem.ToString(), objItineraryItem);
                                        if (objTRequest != null && objTRequest.IsTripBasket)
                                        {
                                            // This changes only the in-memory basket. The basket
                                            // was already saved to session above, so this change
                                            // is not persisted here.
                                            objTRequest.TB_ItineraryItem = objItineraryItem;//for TripPlanner
                                        }
                                    }
                                }
                            }

                            #region Trip Planner
                            // The booking is appended as an item to the trip planner cart, and the
                            // cart gets an order number if it had none. The Ins_ fields fill the
                            // date, segment and name, and nothing in this method sets them.
                            if (!String.IsNullOrEmpty(PassengerDetailsRequest.TripPlannerGoTo) && User != null)
                            {
                                TRRequestCart objTrCart = new TRRequestCart();
                                objTrCart = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TRPlannerCart.ToString());
                                // Without a cart in session, a new one is started with this
                                // booking's order number, which is 0 when none was generated.
                                if (objTrCart == null)
                                {
                                    objTrCart = new TRRequestCart();
                                    objTrCart.OrderNo = objBookMaster.OrderNo.GetValueOrDefault();
                                }
                                // Once IsAgendaUpload is true it stays true. Otherwise it becomes
                                // true when this booking has an LPO attachment.
                                if (!objTrCart.IsAgendaUpload)
                                    objTrCart.IsAgendaUpload = !string.IsNullOrEmpty(objBookMaster.LPOAttachment);

                                // A cart that had no order number takes this booking's, so later
                                // items join that order.
                                if (objTrCart.OrderNo <= 0)
                                {
                                    objTrCart.OrderNo = objBookMaster.OrderNo.GetValueOrDefault();
                                }
                                TRRequestItem objItem = new TRRequestItem();
                                objItem.BookingId = objBookMaster.BookingId;
                                objItem.BookingType = En_BookingType.Visa.ToString();
                                // With Ins_Duration unset, this gives " Day".
                                objItem.Date = objBookMaster.Ins_Duration + " Day";
                                objItem.Segment = objBookMaster.Ins_Destination;
                                objItem.Name = objBookMaster.Ins_Product;
                                objItem.TicketNo = objBookMaster.Ins_Product;
                                objItem.PNRNo = objBookMaster.PNRNo;
                                objItem.Supplier = objBookMaster.Supplier;
                                if (objTrCart.TrRequestItem == null)
                                {
                                    objTrCart.TrRequestItem = new List<TRRequestItem>();
                                }
                                objTrCart.TrRequestItem.Add(objItem);
                                // The updated cart, with this booking appended, replaces the
                                // session entry.
                                SessionHelper.SetObjectAsJson(En_Session.TRPlannerCart.ToString(), objTrCart);
                            }

                            #endregion

                            #region Audit Log For Updated Status
                            // A guest, or a user with UserId 0, is logged with an empty user name.
                            string sUserName = "";
                            if (User != null)
                            {
                                if (User.UserId != 0)
                                {
                                    sUserName = User.UserName;
                                }
                            }
                           String VisaLogType;
                            // For non-B2C users, User must be non-null here. A guest who is not
                            // reported as B2C throws, and the outer catch handles it.
                            if(CommonBL.GetCurrentUsertype()=="B2C")
                                VisaLogType="B2C";
                            else
                            VisaLogType =Convert.ToString(User.GroupType);

                            // A previous-visa action first gives the original passenger the status
                            // that matches the action and updates the visa-processing system. The
                            // first passenger of the new booking then starts as Open.
                            if (PassengerDetailsRequest.IsPreviousVisa)
                            {
                                // PVStatus stays empty when VisaAction matches none of the actions
                                // below. The history entry is then written with an empty status.
                                string PVStatus = "";
                                // A missing passenger or paxid converts to 0.
                                int PaxId = Convert.ToInt32(PassengerDetailsRequest?.PassengerDetails?[0]?.paxid);
                                // The action text is compared with the enum names exactly, so case
                                // must match. "Cancel" maps to Cancelled, "Refund" to
                                // Waiting_For_Refund, and so on.
                                if (PassengerDetailsRequest?.VisaAction == En_VisaAction.Cancel.ToString())
                                {
                                    PVStatus = En_VisaStatusCode.Cancelled.ToString();
                                }
                                else if (PassengerDetailsRequest?.VisaAction == En_VisaAction.Refund.ToString())
                                {
                                    PVStatus = En_VisaStatusCode.Waiting_For_Refund.ToString();
                                }
                                else if (PassengerDetailsRequest?.VisaAction == En_VisaAction.Exchange.ToString())
                                {
                                    PVStatus = En_VisaStatusCode.Exchange_Waiting.ToString();
                                }
                                else if (PassengerDetailsRequest?.VisaAction == En_VisaAction.Change.ToString())
                                {
                                    PVStatus = En_VisaStatusCode.Open.ToString();
                                }
                                else if (PassengerDetailsRequest?.VisaAction == En_VisaAction.ReUpload.ToString())
                                {
                                    PVStatus = En_VisaStatusCode.ReUpload.ToString();
                                }
                                else if (PassengerDetailsRequest?.VisaAction == En_VisaAction.RejectPreviousVisa.ToString())
                                {
                                    PVStatus = En_VisaStatusCode.Cancel_Refund_Rejected.ToString();
                                }
                                // This entry goes to the original passenger identified by the
                                // request's paxid, not to the new booking's passenger.
                                InsertVisaHistoryEntry(PaxId, PVStatus, "", En_VisaHistoryOwnerType.Customer.ToString(), VisaLogType, sUserName); // Visa Log Type

                                //AutoUpdateVMS
                              
                                string objvisaDetailsUpdateRQ = GetVisaDetailsUpdateRQ(BookingBL.FetchPaxDetailsByPaxId(PaxId));
                                BackOfficeBL.UpdateVisaDetails(objvisaDetailsUpdateRQ);



                                // FirstOrDefault().PaxId throws if the new booking has no
                                // passengers, but the loop above requires at least one.
                                int CurrPaxID = BookingBL.FetchBooking_PaxDetails(objBookMaster.BookingId).FirstOrDefault().PaxId;
                                InsertVisaHistoryEntry(CurrPaxID, En_VisaStatusCode.Open.ToString(), "", En_VisaHistoryOwnerType.Customer.ToString(), VisaLogType, sUserName); // Visa Log Type


                            }
                            else
                            {
                                List<BookPaxDetails> lstBookPax = new List<BookPaxDetails>();
                                // The passengers are reloaded from the database after the commit,
                                // so each history entry uses a stored PaxId.
                                lstBookPax = BookingBL.FetchBooking_PaxDetails(objBookMaster.BookingId).ToList();
                                foreach (BookPaxDetails objBookPax in lstBookPax)
                                {
                                    // When Zaldarel_VisaIsActive is not 1, every passenger starts
                                    // as Paid. When it is 1, they start as Open.
                                    if (Zaldarel_VisaIsActive != 1)
                                    {
                                        InsertVisaHistoryEntry(objBookPax.PaxId, En_VisaStatusCode.Paid.ToString(), "", En_VisaHistoryOwnerType.Customer.ToString(), VisaLogType, sUserName);
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(PassengerDetailsRequest.BanVMSFileNO))
                                        {
                                            InsertVisaHistoryEntry(objBookPax.PaxId, En_VisaStatusCode.Open.ToString(), "Application generated By Auto", En_VisaHistoryOwnerType.Customer.ToString(), VisaLogType, sUserName);
                                            FetchCurrentVisaStatus(objBookPax.PaxId);
                                        }
                                        else
                                        {
                                            InsertVisaHistoryEntry(objBookPax.PaxId, En_VisaStatusCode.Open.ToString(), "", En_VisaHistoryOwnerType.Customer.ToString(), VisaLogType, sUserName);
                                        }
                                    }
                                }
                            }
                            #endregion
                            // Agency-credit bookings are neither pushed to the visa-processing
                            // system nor synced to the back office here.
                            if (PassengerDetailsRequest.PaymentType != En_PaymentType.AGENCY_CREDIT)
                            {
                                // Bookings that already have a VMS file number are not pushed
                                // again.
                                if (Zaldarel_VisaIsActive == 1 && string.IsNullOrEmpty(PassengerDetailsRequest.BanVMSFileNO))
                                {
                                    // This call comes after the history entries, so the pushed
                                    // booking already has its Open statuses.
                                    PushVisaInVMS(objBookMaster.BookingId, false, false);
                                }

                                // Both back-office settings are read only for bookings that are
                                // not paid by agency credit.
                                string _Provider = ObbeMex.Shared.Value("BackOffice_Provider");
                                string accessCode1 = ObbeMex.Shared.Value("BackOffice_AccessCode");
                                // For the SOL provider, the access code must also be set. The
                                // booking id is then passed to CommonBL.CheckIsNullOrEmpty.
                                if (_Provider == En_Provider.SOL.ToString() && !string.IsNullOrEmpty(accessCode1))
                                {
                                    CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, "");
                                }
                                else if (ObbeMex.Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                                {
                                    // The ETRAVEL provider name is compared after ToUpper, so
                                    // "etravel" also selects this branch.
                                    var corporateField = objBookMaster.CorporateId;
                                    var subAgencyField = objBookMaster.SubAgencyId;
                                    // The ETRAVEL sync runs only for bookings with a corporate or
                                    // sub-agency account. A failed push is logged with its payload
                                    // and does not affect the booking. The sync flag is set only
                                    // when the push reports success.
                                    if ((corporateField != null && corporateField != 0) || (subAgencyField != null && subAgencyField != 0))
                                    {
                                        // The payload variable is declared outside the try so the
                                        // catch can log it. If building the payload itself throws,
                                        // an empty string is logged.
                                        string etravelJsonData = string.Empty;
                                        try
                                        {
                                            etravelJsonData = EtravelDayaSync.CreateEtravelPushDataRequest(objBookMaster.BookingId, "S", 0);
                                            if (CRMWebServices.BackOffice.BackOfficeWS.PushEtravelTicketDetails(etravelJsonData, En_BookingType.Visa.ToString(), objBookMaster.BookingId, "VisaSale"))
                                            {
                                                CommonBL.UpdateBackOfficeSyncStatus(objBookMaster.BookingId);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ObbeMex.DBService.GenerateLog(etravelJsonData, "", 0, En_ExecutionStatus.InProgress.ToString(), "", En_Provider.Etravel.ToString(), "EtravelPushBookings", ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // true is returned only when no exception reached the outer catch, including
                    // during the steps after the commit.
                    return true;
                }
                catch (Exception ex)
                {
                    string message = (ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString());
                    // The error trace entry uses the same SearchId key as the start and done
                    // entries, so all three can be matched.
                    ErrorLogBL.MyLog("Check_Fail_Transaction_Error", objVisa_Search_RQ.SearchId.ToString(), "FailTest", "Log", ex);

                    string Details = string.Empty;
                    if (!string.IsNullOrEmpty(objVisa_Search_RQ.VisaType))
                    {
                        Details = objVisa_Search_RQ.VisaType;
                    }

                    // The visa type is added to the logged message so the failed booking can be
                    // identified.
                    message = message + " [" + String.Format(Resources.GetResourceString("Error.TicketIssueMessage"), "", Details) + "]";
                    ErrorLogBL.LogError(En_STP_Module.Visa, En_ErrorType.DatabaseError, message, true, ex);
                    // false does not mean nothing was saved. An exception after Trans.Commit still
                    // lands here while the booking stays in the database.
                    return false;
                }
            }
        }

    }
}
