/*
 * Saves a chosen flight from a dynamic package as a new booking. It reads the first air result and
 * its search from ServiceResult, and takes the user, trip basket, package criteria and passenger
 * details from the session. From these it builds one BookMaster row holding fares, currency,
 * customer, order, trip planner and back-office data. It then adds passenger rows (two per
 * traveller for a TBO return result) and one segment row per flight, links them to the master
 * through its navigation property, and commits everything in a single transaction. After the
 * commit it marks the search as booked, copies the new booking id back onto the air result and,
 * for manual bookings, may stamp ticket numbers using a second context. Results that already carry
 * filed PNR info skip all of this and go to the air booking update instead.
 */
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.DynamicPackage;
using TalviNex.ItineraryCart;
using TalviNex.SabreWebservices;
using TalviNex.TripBasket;
using TalviNex.TripPlanner;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.DynamicPackage
{
    public static partial class DynamicPackageBookingBL
    {
        /// <summary>
        /// Returns true once the rows are committed and false if an exception escapes the inner
        /// handlers; for an already filed result it returns whatever UpdateAirBooking returns.
        /// ServiceResult is passed by ref but never reassigned. The air result and search inside it
        /// are changed in place: NewBookingId, IssueDate, TRNo and NewSuperPNRNo. PaymentSuccess is
        /// used only on the update path.
        /// </summary>
        public static bool InsertAirResult(ref ServiceResult ServiceResult, bool PaymentSuccess)
        {
            // Declared before the try so the using block further down can assign it; the context
            // is disposed when that block ends.
            STPEntities dbContext = null;
            // Rate stored on the booking when a back-office listed supplier keeps the result's own
            // currency; nothing changes it, so that rate is always 1.
            int bc = 1;
            try
            {
                List<PassengerDetails> paxs = null;
                // Only the first air result is booked. An empty list gives null, the property read
                // two lines down then throws, and the outer catch turns that into a false return
                // with nothing saved.
                AirResult objAirResult = ServiceResult.FlightResult.AirResultList.FirstOrDefault();
                AirSearch aSearch = ServiceResult.FlightResult.AirSearch;
                // Filed PNR info means the booking already exists, so control passes to the update
                // path and no rows are inserted here.
                if (objAirResult.Air_PNR_FiledInfo != null)
                {
                    return Air.AirBookingsBL.UpdateAirBooking(PaymentSuccess);
                }

                // These session objects are read once here and used by every later step; the trip
                // basket is also written back further down.
                vw_Users objUsers = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.Users.ToString());
                TalviNex.TripBasket.TripBasket tripBasket = SessionHelper.GetObjectFromJson<TalviNex.TripBasket.TripBasket>(En_Session.TripBasket.ToString());
                SearchPackageModel packageDetail = SessionHelper.GetObjectFromJson<SearchPackageModel>(En_Session.HotelSearchCriteria.ToString());
                string ffKeys = "";
                // Splitting the empty key list gives an array with a single empty string. The
                // price loops consult FF only when ffKeys is not empty, so they walk every
                // PriceInfo row.
                string[] FF = ffKeys.Split(',');
                PassengerDetailsRequest passengerDetails = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                // One context and one transaction cover the master, passenger and segment rows. If
                // SaveChanges throws, the transaction is disposed without a commit, so none of
                // them are kept.
                using (dbContext = new STPEntities())
                {
                    using (var transaction = dbContext.Database.BeginTransaction())
                    {

                        // Running totals for the price loop below. Each money field of a price row
                        // is multiplied by that row's PaxQty before it is added.
                        decimal Amount = 0;
                        decimal ServiceFee = 0;
                        // Traveller counters, filled from the passenger list and stored as the
                        // adult, child and infant counts.
                        short adt_counter = 0, chd_counter = 0, inf_counter = 0;
                        decimal AgentFee = 0;
                        decimal TotalGrossServiceFee = 0, AgentGrossFee = 0, totalMarkupFee = 0, TotalAdditionalFee = 0;
                        decimal nettFare = 0;
                        decimal TotalSubAgentFee = 0;

                        decimal autoDiscount = 0, ManualDiscount = 0, agencyFee = 0;

                        // The master is built step by step inside this try. Any exception is
                        // logged at the matching catch, and the method still goes on to the
                        // passenger and segment steps using whatever fields were already set.
                        BookMaster objBookMaster = new BookMaster();
                        try
                        {
                            bool liveBooking = false;
                            liveBooking = CommonBL.Is_LiveBooking();
                            objBookMaster.IsLiveUrlBooking = liveBooking;
                            // A new BID is requested on every insert, so the same result booked
                            // twice gets two BIDs.
                            objBookMaster.STP_BID = Air.AirBookingsBL.Get_New_BID();
                            objBookMaster.BookingType = Enum.GetName(typeof(En_BookingType), En_BookingType.Flight);
                            // Links this flight row to the package booking whose id is held in the
                            // hotel search criteria object from the session.
                            objBookMaster.PackagebookingId = packageDetail.NewBookingId;

                            // The VCN public token is copied only when a virtual card was
                            // generated for this result.
                            if (objAirResult!.IsVCNGenrated)
                            {
                                objBookMaster.ApisoPublicToken = objAirResult.Vcn_PublicToken;
                            }

                            // TravelPort takes its PCC and branch from the session credentials, or
                            // from shared settings when there are none. Explicit TP_BranchCode and
                            // TP_PCC session values then override both sources, so the order of
                            // these assignments matters.
                            if (objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.TravelPort))
                            {
                                var TPCredentials = SessionHelper.GetObjectFromJson<TPCredentials>(En_Session.TPCredentials.ToString());
                                objBookMaster.TP_PVCCode = objAirResult.TP_ProviderCode;
                                objBookMaster.CommissionPer = objAirResult!.Commission_Percentage;
                                if (TPCredentials != null)
                                {
                                    objBookMaster.TP_PCC = TPCredentials.TravelPort_Air_PseudoCityCode;
                                    objBookMaster.GM_BookingReferenceID = TPCredentials.TravelPort_BranchCode;
                                }
                                else
                                {
                                    objBookMaster.TP_PCC = ObbeMex.Shared.Value("TravelPort_Air_PseudoCityCode");
                                    objBookMaster.GM_BookingReferenceID = ObbeMex.Shared.Value("TravelPort_BranchCode");
                                }

                                if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.TP_BranchCode.ToString())))
                                    objBookMaster.GM_BookingReferenceID = HttpContextHelper.Current.Session.GetString(En_Session.TP_BranchCode.ToString());

                                if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.TP_PCC.ToString())))
                                    objBookMaster.TP_PCC = HttpContextHelper.Current.Session.GetString(En_Session.TP_PCC.ToString());
                            }

                            objBookMaster.ContactNo = !string.IsNullOrEmpty(passengerDetails.Phone_CountryCode) ? passengerDetails.Phone_CountryCode + passengerDetails.Phone_PhoneNumber : passengerDetails.Phone_CountryCode + passengerDetails.Phone_PhoneNumber;
                            objBookMaster.EmailAddress = passengerDetails.Email;
                            // The payment type is stored as its enum name, not its number.
                            objBookMaster.PaymentType = passengerDetails.PaymentType.ToString();
                            objBookMaster.Dealcode = objAirResult.DealCode;
                            // Each booking gets a new random GUID to use as its email approval
                            // code.
                            objBookMaster.EmailApproveCode = Guid.NewGuid();
                            objBookMaster.CRRequest = objAirResult.CRRequestStatus;

                            // Manual bookings bring their own master PNR, stored in upper case,
                            // plus an optional manual supplier and manual ids. Ids of zero or less
                            // are not copied and keep the row's defaults.
                            if (objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.Manual))
                            {
                                objBookMaster.PNRNo = objAirResult.Manual_MasterPNRNo.ToUpper();
                                if (!string.IsNullOrEmpty(objAirResult.ManualSupplier))
                                {
                                    objBookMaster.ManualSupplier = objAirResult.ManualSupplier.ToString();
                                }


                                if (objAirResult.AirlinePNRNo != null)
                                {
                                    // The airline PNR is kept in TP_ProviderCode and cut to 10
                                    // characters. For example, a 12-character value keeps its
                                    // first 10.
                                    objBookMaster.TP_ProviderCode = objAirResult.AirlinePNRNo.Length < 10 ? objAirResult.AirlinePNRNo : objAirResult.AirlinePNRNo.Substring(0, 10);
                                }

                                if (objAirResult.ManualId > 0)
                                {
                                    objBookMaster.ManualId = objAirResult.ManualId;
                                }
                                if (objAirResult.ManualIdRT > 0)
                                {
                                    objBookMaster.ManualId_RoundTrip = objAirResult.ManualIdRT;
                                }


                            }

                            // SearchId is copied only when it is positive; otherwise the booking
                            // keeps its default.
                            if (objAirResult != null && aSearch.SearchId > 0)
                            {
                                objBookMaster.SearchId = aSearch.SearchId;
                            }

                            if (objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.TravelPort))
                            {
                                // Each price row copies its own service fee into ADT_SF, CNN_SF or
                                // INF_SF, so when several rows share a pax type the last one wins.
                                // Money totals are multiplied by PaxQty: an adult row with
                                // EquivPrice 100, TaxFee 20 and PaxQty 2 adds 240 to Amount.
                                // nettFare adds NetPrice once per row, without PaxQty.
                                foreach (PriceInfo sp in ffKeys == "" ? objAirResult.PriceInfo : objAirResult.PriceInfo.Where(c => FF.Contains(c.TP_FFkey)).ToArray())
                                {

                                    if (sp.PaxType == Enum.GetName(typeof(En_PaxType), En_PaxType.ADT))
                                    {
                                        objBookMaster.ADT_SF = sp.ServiceFee;
                                    }

                                    if (sp.PaxType == Enum.GetName(typeof(En_PaxType), En_PaxType.CHD))
                                    {
                                        objBookMaster.CNN_SF = sp.ServiceFee;
                                    }

                                    if (sp.PaxType == Enum.GetName(typeof(En_PaxType), En_PaxType.INF))
                                    {
                                        objBookMaster.INF_SF = sp.ServiceFee;
                                    }

                                    TotalSubAgentFee += (sp.SubAgentFee * sp.PaxQty);
                                    Amount += ((sp.EquivPrice + sp.TaxFee) * sp.PaxQty);
                                    ServiceFee += (sp.ServiceFee * sp.PaxQty);
                                    TotalGrossServiceFee += (sp.GrossServiceFee * sp.PaxQty);
                                    totalMarkupFee += (sp.MarkupFee * sp.PaxQty);
                                    nettFare += sp.NetPrice;


                                    // The additional fee counts only when the row flags it as
                                    // added. The split step after the loops depends on this total.
                                    if (sp.IsAdditionalFeeAdded)
                                    {
                                        TotalAdditionalFee += (sp.AdditionalFee * sp.PaxQty);
                                    }

                                    autoDiscount += (sp.AutoDiscount * sp.PaxQty);
                                    ManualDiscount += (sp.ManualDiscount * sp.PaxQty);
                                    agencyFee += (sp.AgencyFee * sp.PaxQty);

                                }
                            }
                            else
                            {
                                // This branch differs from the TravelPort loop in two ways. It
                                // also totals the parent sub-agency fees into AgentFee and
                                // AgentGrossFee, and its key filter compares against
                                // TP_PriceInfoKEY instead of TP_FFkey.
                                foreach (PriceInfo sp in (ffKeys == "" ? objAirResult.PriceInfo : objAirResult.PriceInfo.Where(c => FF.Contains(c.TP_PriceInfoKEY)).ToArray()))
                                {

                                    if (sp.PaxType == Enum.GetName(typeof(En_PaxType), En_PaxType.ADT))
                                    {
                                        objBookMaster.ADT_SF = sp.ServiceFee;
                                    }

                                    if (sp.PaxType == Enum.GetName(typeof(En_PaxType), En_PaxType.CHD))
                                    {
                                        objBookMaster.CNN_SF = sp.ServiceFee;
                                    }

                                    if (sp.PaxType == Enum.GetName(typeof(En_PaxType), En_PaxType.INF))
                                    {
                                        objBookMaster.INF_SF = sp.ServiceFee;
                                    }

                                    TotalSubAgentFee += (sp.SubAgentFee * sp.PaxQty);
                                    Amount += ((sp.EquivPrice + sp.TaxFee) * sp.PaxQty);
                                    ServiceFee += (sp.ServiceFee * sp.PaxQty);
                                    AgentFee += (sp.ParentSubagencyServiceFee * sp.PaxQty);
                                    // Only this branch adds to AgentGrossFee, so bookings priced
                                    // through the branch above store 0 for it.
                                    AgentGrossFee += ((sp.ParentSubagencyGrossServiceFee) * sp.PaxQty);
                                    TotalGrossServiceFee += ((sp.GrossServiceFee) * sp.PaxQty);
                                    totalMarkupFee += (sp.MarkupFee * sp.PaxQty);
                                    nettFare += sp.NetPrice;


                                    if (sp.IsAdditionalFeeAdded)
                                    {
                                        TotalAdditionalFee += (sp.AdditionalFee * sp.PaxQty);
                                    }

                                    autoDiscount += (sp.AutoDiscount * sp.PaxQty);
                                    ManualDiscount += (sp.ManualDiscount * sp.PaxQty);
                                    agencyFee += (sp.AgencyFee * sp.PaxQty);

                                }
                            }

                            // TotalAmount is fare plus tax across all travellers, from the loop
                            // above.
                            objBookMaster.TotalAmount = Amount;
                            objBookMaster.ServiceFee = ServiceFee - (Amount + ServiceFee);
                            objBookMaster.GrossServiceFee = TotalGrossServiceFee;
                            objBookMaster.MarkupFee = totalMarkupFee;
                            objBookMaster.AdditionalFee = TotalAdditionalFee;

                            // The additional fee sits inside one of two buckets and is taken out
                            // of that bucket only: out of the gross service fee when
                            // ISAdditionalFeeInServiceFee is true, otherwise out of the markup.
                            // Example: gross 50, markup 30 and additional 10 store 40 and 30 in
                            // the first case, and 50 and 20 in the second.
                            if (objAirResult.ISAdditionalFeeInServiceFee == true)
                            {
                                objBookMaster.GrossServiceFee = (TotalGrossServiceFee - TotalAdditionalFee);
                            }
                            else
                            {
                                objBookMaster.MarkupFee = (totalMarkupFee - TotalAdditionalFee);
                            }

                            objBookMaster.AgentGrossFee = AgentGrossFee;

                            objBookMaster.AutoDiscount = autoDiscount;
                            objBookMaster.ManualDiscount = ManualDiscount + (Amount + ServiceFee);
                            objBookMaster.AgencyFee = agencyFee;
                            if (!string.IsNullOrEmpty(objAirResult.CouponCode))
                            {
                                // The coupon code is cut to 20 characters; shorter codes are
                                // stored unchanged.
                                objBookMaster.CouponCode = objAirResult.CouponCode.Length < 20 ? objAirResult.CouponCode : objAirResult.CouponCode.Substring(0, 20);
                            }
                            objBookMaster.SubAgentFee = TotalSubAgentFee;
                            // The payment gateway fee and net amount start at zero for a new
                            // booking.
                            objBookMaster.PG_ServiceFee = 0;
                            objBookMaster.NetAmount = 0;

                            // Net remit and the GDS issue flag come straight from the air result.
                            objBookMaster.NetRemit = objAirResult.NetRemitAmount;
                            objBookMaster.IsGDSissue = objAirResult.IsGDSissue;

                            // A missing IncludeTaxSessionNet entry gives a null string, which
                            // Convert.ToBoolean turns into false.
                            bool IncludeTax = Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.IncludeTaxSessionNet.ToString()));
                            // A comma-separated list of supplier names from shared settings. An
                            // unset value becomes an empty string, and splitting that gives one
                            // empty entry, which matches no supplier with a name.
                            string BackOffice_IQDSupplier = string.IsNullOrEmpty(ObbeMex.Shared.Value("BackOffice_IQD_Supplier")) ? "" : ObbeMex.Shared.Value("BackOffice_IQD_Supplier");


                            // The currency is chosen in tiers. A listed supplier keeps the
                            // result's own currency at rate 1 when no user group is in session, or
                            // when tax is included. Otherwise the booking currency and rate from
                            // the result are used, with the session currency as fallback when
                            // BookCurrency is empty. The group check below may still replace this
                            // choice.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.UsersGroup.ToString()) == null && BackOffice_IQDSupplier.Split(',').Contains(objAirResult.Supplier))
                            {

                                objBookMaster.Currency = objAirResult.Currency;
                                objBookMaster.Rate = bc;
                            }
                            else if (IncludeTax && BackOffice_IQDSupplier.Split(",").Contains(objAirResult.Supplier))
                            {
                                objBookMaster.Currency = objAirResult.Currency;
                                objBookMaster.Rate = bc;
                            }
                            else
                            {
                                objBookMaster.Currency = string.IsNullOrEmpty(objAirResult.BookCurrency) ? CurrencyMasterBL.FindSessionCurrency() : objAirResult.BookCurrency;
                                objBookMaster.Rate = objAirResult.BookCurrencyRate;
                            }

                            UserGroup objUserGroup = null;
                            // For users whose group is not SAC, CRT, SAA or CRC, a currency set
                            // for the session's corporate or sub-agency replaces the one chosen
                            // above. This happens only when the lookup returns a currency.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.UsersGroup.ToString()) != null)
                            {
                                objUserGroup = SessionHelper
                                                            .GetObjectFromJson<UserGroup>(En_Session.UsersGroup.ToString());
                                if (objUserGroup != null && objUserGroup.GroupType != "SAC" && objUserGroup.GroupType != "CRT"
                                    && objUserGroup.GroupType != "SAA" && objUserGroup.GroupType != "CRC")
                                {
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null
                                        || HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                                    {
                                        // Key 1 asks for the corporate's rate and Key 2 for the
                                        // sub-agency's. The sub-agency test runs second, so when
                                        // both ids are in session the sub-agency lookup is used.
                                        int Key = 1, Value = 0;
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                                        {
                                            Key = 1;
                                            Value = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                                        }
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                                        {
                                            Key = 2;
                                            Value = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()));
                                        }

                                        spGetCurrencyRateById_Result Currency = CurrencyMasterBL.GetCurrencyRateById(Key, Value);
                                        if (Currency != null && Currency.Currency != null)
                                        {
                                            objBookMaster.Currency = Currency.Currency;
                                            objBookMaster.Rate = Currency.Rate;
                                        }

                                    }
                                }
                            }

                            // The chosen currency is written back to the session as the default.
                            // An empty currency stores the string "1" instead.
                            HttpContextHelper.Current.Session.SetString(En_Session.DefaultCurrency.ToString(),
                                                            !string.IsNullOrEmpty(objBookMaster.Currency) ? objBookMaster.Currency : "1");

                            // A help desk login in session stamps its HelpDeskId on the booking;
                            // otherwise the field is left unset.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskUsersLogin.ToString()) != null)
                            {
                                spCheckHelpDeskLoginDetail_Result _objHelpDeskUser = SessionHelper
                                    .GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskUsersLogin.ToString());

                                if (_objHelpDeskUser != null)
                                {
                                    objBookMaster.HelpDeskId = _objHelpDeskUser.HelpDeskId;
                                }
                            }

                            // The quotation detail id from the result is copied as is.
                            objBookMaster.QuotationDetailId = objAirResult.QuotationDetailId;

                            // Both CMS flags default to 0 when unset. A non-numeric value makes
                            // Convert.ToInt32 throw, which ends the master-building step at its
                            // catch.
                            var Cms_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsActive")) ? "0" : ObbeMex.Shared.Value("Cms_IsActive"));
                            var Cms_IsActiveBrand = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsActiveBrand")) ? "0" : ObbeMex.Shared.Value("Cms_IsActiveBrand"));

                            // A brand id is recorded only when it is in session and both CMS flags
                            // equal 1.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.BrandId.ToString()) != null && Cms_IsActive == 1 && Cms_IsActiveBrand == 1)
                            {
                                objBookMaster.BrandId = HttpContextHelper.Current.Session.GetString(En_Session.BrandId.ToString()).ToString();
                            }

                            // For the Air Arabia providers and FlyJinnah, paxs points at the session
                            // passenger list. For everyone else paxs stays null and the session
                            // list is used directly, so both paths count the same travellers. The
                            // new list created just before is discarded at once.
                            if (objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.AirArabia)
                            || objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.AirArabia3L)
                            || objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.AirArabia3O)
                            || objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.AirArabiaE5)
                            || objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.FlyJinnah))
                            {
                                if (paxs == null)
                                {
                                    paxs = new List<PassengerDetails>();
                                }
                                paxs = passengerDetails.PassengerDetails;
                            }

                            // Counts adults, children and infants in the chosen passenger list. A
                            // traveller of any other type adds to none of the counts and so is
                            // left out of PaxCount too.
                            foreach (var p in (paxs == null) ? passengerDetails.PassengerDetails : paxs)
                            {
                                if (p.Type == En_PaxType.ADT)
                                {
                                    adt_counter = (short)(adt_counter + 1);
                                }
                                else if (p.Type == En_PaxType.CHD)
                                {
                                    chd_counter = (short)(chd_counter + 1);
                                }
                                else if (p.Type == En_PaxType.INF)
                                {
                                    inf_counter = (short)(inf_counter + 1);
                                }
                            }

                            objBookMaster.AdultCount = adt_counter;
                            objBookMaster.ChildCount = chd_counter;
                            objBookMaster.InfantCount = inf_counter;

                            // PaxCount is the sum of the three counters; for example 2 adults, 1
                            // child and 1 infant give 4.
                            objBookMaster.PaxCount = Convert.ToInt16(adt_counter + chd_counter + inf_counter);

                            try
                            {
                                // A quote number marks its quotation as Booked. The part before
                                // the first '-' is looked up, or the part before the first '_'
                                // when there is no dash, so "Q100-2" looks up "Q100". If the
                                // separator is missing or at position 0, Substring or IndexOf
                                // throws. That error, and any other here, is swallowed, and the
                                // booking goes on without QuoteNo.
                                if (!string.IsNullOrEmpty(passengerDetails.QuoteNo))
                                {
                                    int QuoteId = 0;
                                    if (passengerDetails.QuoteNo.Contains('-'))
                                    {
                                        QuoteId = Quotation.QuotationBL.FetchQoutationIdByNameNo(passengerDetails.QuoteNo.Substring(0, passengerDetails.QuoteNo.IndexOf('-', passengerDetails.QuoteNo.IndexOf('-') - 1)));
                                    }
                                    else
                                    {
                                        QuoteId = Quotation.QuotationBL.FetchQoutationIdByNameNo(passengerDetails.QuoteNo.Substring(0, passengerDetails.QuoteNo.IndexOf('_', passengerDetails.QuoteNo.IndexOf('_') - 1)));
                                    }

                                    Quotation.QuotationBL.UpdateQuotationStatus(En_QuotationStatus.Booked.ToString(), QuoteId);
                                    objBookMaster.QuoteNo = Convert.ToString(QuoteId);
                                }
                            }
                            catch { }

                            // Paid and Remaining start at zero, and CurrencyCode comes from the
                            // static portal currency, not the booking currency chosen above.
                            objBookMaster.Paid = 0;
                            objBookMaster.Remaining = 0;
                            objBookMaster.CurrencyCode = OBVATOStaticData.ST_Currency;
                            // Both book dates are converted to the local time zone, while
                            // CreatedOn below keeps the server's DateTime.Now.
                            objBookMaster.BookDate = CommonBL.ConvertTimeToLocalTimeZone(DateTime.Now);
                            objBookMaster.BookDate_Air_PNR_Booking = CommonBL.ConvertTimeToLocalTimeZone(DateTime.Now);

                            // The travel date is the first leg's departure. It is left unset when
                            // there are no legs or the departure holds DateTime.MinValue.
                            if (objAirResult != null && objAirResult.AirResultFromTo != null && objAirResult.AirResultFromTo.Count > 0
                                && objAirResult.AirResultFromTo[0].DepartureDateTime != DateTime.MinValue)
                            {
                                objBookMaster.TravelDate = objAirResult.AirResultFromTo[0].DepartureDateTime;
                            }

                            objBookMaster.CreatedOn = DateTime.Now;
                            // CreatedBy holds the signed-in name cut to 50 characters. With a null
                            // name it is set to an empty string; an empty, non-null name leaves it
                            // unset.
                            if (HttpContextHelper.Current.User.Identity.Name != null)
                            {
                                var UserName = HttpContextHelper.Current.User.Identity.Name;

                                if (!string.IsNullOrEmpty(UserName))
                                {
                                    objBookMaster.CreatedBy = UserName.Length < 50 ? UserName : UserName.Substring(0, 50);
                                }
                            }
                            else
                            {
                                objBookMaster.CreatedBy = string.Empty;
                            }

                            // The client IP and booking device are kept whole when shorter than 50
                            // characters; values of 50 or more are cut to their first 49.
                            var IPAddress = Utility.GetClientIPAddress();
                            if (!string.IsNullOrEmpty(IPAddress))
                            {
                                objBookMaster.IPAddress = IPAddress.Length < 50 ? IPAddress : IPAddress.Substring(0, 49);
                                objBookMaster.IPAddress_Air_PNR_Booking = IPAddress.Length < 50 ? IPAddress : IPAddress.Substring(0, 49);
                            }

                            var BookingDevice = CommonBL.GetRequestDevice();
                            if (!string.IsNullOrEmpty(BookingDevice))
                            {
                                objBookMaster.BookingDevice = BookingDevice.Length < 50 ? BookingDevice : BookingDevice.Substring(0, 49);
                            }

                            // The main person is the first passenger of the session list, stored
                            // as first and last name and cut to 50 characters. An empty list makes
                            // the index throw into the master-building catch.
                            var MainPersonName = passengerDetails.PassengerDetails[0].FirstName
                                                 + " " + passengerDetails.PassengerDetails[0].LastName;

                            if (!string.IsNullOrEmpty(MainPersonName))
                            {
                                objBookMaster.MainPersonName = MainPersonName.Length < 50 ? MainPersonName : MainPersonName.Substring(0, 50);
                            }
                            // New bookings start as not ticketed and not successful; later steps
                            // in the booking flow are expected to change these.
                            objBookMaster.Air_IsTicketIssued = false;
                            objBookMaster.Is_Booking_Success = false;


                            // A logged-in user's booking takes the corporate and sub-agency ids
                            // from session when they are positive. It also takes the parent
                            // booking id when that session flag is set and the result already has
                            // a NewBookingId. With no user and neither id in session, the booking
                            // goes to the portal's B2C customer corporate instead.
                            if (objUsers != null)
                            {
                                objBookMaster.UserId_Air_PNR_Booking = objUsers.UserId;
                                objBookMaster.UserId = objUsers.UserId;

                                if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                                {
                                    if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) > 0)
                                    {
                                        objBookMaster.CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                                    }
                                }

                                if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                                {
                                    if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString())) > 0)
                                    {
                                        objBookMaster.SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()));
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.ParentbookingId.ToString()) != null && objAirResult.NewBookingId > 0)
                                        {
                                            objBookMaster.ParentbookingId = objAirResult.NewBookingId;
                                        }
                                    }
                                }
                            }
                            else if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) == null)
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) == null)
                                {
                                    objBookMaster.CorporateId = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;
                                    objBookMaster.MasterPNRNo = packageDetail.NewSuperPNRNo;
                                    aSearch.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                }
                            }
                            // Zero ids become null, so the booking never stores 0 as a corporate
                            // or sub-agency reference.
                            objBookMaster.CorporateId = (objBookMaster.CorporateId == 0) ? null : objBookMaster.CorporateId;
                            objBookMaster.SubAgencyId = (objBookMaster.SubAgencyId == 0) ? null : objBookMaster.SubAgencyId;
                            long OrderNo = 0;
                            // Bookings opened from the trip planner with a positive cart order
                            // number reuse that order number. They copy LPO details from the first
                            // existing booking under that order that has both an LPO number and an
                            // attachment.
                            if (!string.IsNullOrEmpty(passengerDetails.TripPlannerGoTo))
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.TRRequestCart.ToString()) != null)
                                {
                                    TRRequestCart TripIDdetails = SessionHelper
                                        .GetObjectFromJson<TRRequestCart>(En_Session.TRRequestCart.ToString());
                                    if (TripIDdetails != null && TripIDdetails.OrderNo > 0)
                                    {
                                        OrderNo = TripIDdetails.OrderNo;

                                        if (string.IsNullOrEmpty(objBookMaster.LPOAttachment))
                                        {
                                            var lpodetails = ApproveOrder.OrderApproveBL.FetchListBookingByTRId(TripIDdetails.OrderNo).Where(b => b.LPO_Number != null && b.LPOAttachment != null).FirstOrDefault();
                                            if (lpodetails != null)
                                            {
                                                objBookMaster.LPO_Number = lpodetails.LPO_Number;
                                                objBookMaster.LPO_AuthorizeBy = lpodetails.LPO_AuthorizeBy;
                                                objBookMaster.LPO_Date = lpodetails.LPO_Date;
                                                objBookMaster.LPOAttachment = lpodetails.LPOAttachment;
                                            }
                                        }
                                    }
                                }
                            }

                            // An attachment without an LPO number gets "-" as its number, so the
                            // two fields stay consistent.
                            if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                            {
                                objBookMaster.LPO_Number = "-";
                            }

                            // Without a trip planner order, a corporate with an approval process
                            // gives CRT, CRC or CRA users who pay by OrderNo a newly generated
                            // order number. It is per corporate when a positive corporate id is in
                            // session, otherwise it uses 0. FetchById receives 0 when the booking
                            // has no corporate.
                            if (OrderNo > 0)
                            {
                                objBookMaster.OrderNo = OrderNo;
                            }
                            else
                            {
                                Corporate objCorporate = Users.CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                                if (objCorporate != null)
                                {
                                    if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                    {
                                        if (objUsers.GroupType == "CRT" || objUsers.GroupType == "CRC" || objUsers.GroupType == "CRA")
                                        {
                                            if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null
                                                && Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) > 0 && passengerDetails.PaymentType == En_PaymentType.OrderNo)
                                            {
                                                objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(objBookMaster.CorporateId.Value);
                                            }
                                            else if (passengerDetails.PaymentType == En_PaymentType.OrderNo)
                                            {
                                                objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(0);
                                            }
                                        }
                                    }
                                }
                            }
                            // With LORRADEX_MasterPNR set to 1, a user and a user group in
                            // session, the package's master PNR is copied to the booking and the
                            // search.
                            if (objUsers != null)
                            {
                                if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR")) == 1)
                                {
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.UsersGroup.ToString()) != null)
                                    {
                                        var itinerary = SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryCart>
                                                        (En_Session.ItinerarySearchResult.ToString());
                                        objBookMaster.MasterPNRNo = packageDetail.NewSuperPNRNo;
                                        aSearch.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                    }
                                }
                            }
                            // Whatever was set above, the booking's master PNR is now the
                            // package's NewSuperPNRNo. The search's copy is made non-negative, so
                            // -42 becomes 42.
                            objBookMaster.MasterPNRNo = packageDetail.NewSuperPNRNo;
                            aSearch.NewSuperPNRNo = Math.Abs(aSearch.NewSuperPNRNo);
                            // In trip-basket mode, a positive basket master PNR wins over the
                            // package's value for both the booking and the search. Otherwise the
                            // basket adopts the absolute value of this booking's master PNR, so
                            // later basket items share it.
                            if (tripBasket != null && tripBasket.IsTripBasket)
                            {
                                if (Convert.ToInt64(tripBasket.MasterPNRNo) > 0)
                                {
                                    objBookMaster.MasterPNRNo = tripBasket.MasterPNRNo;
                                    aSearch.NewSuperPNRNo = tripBasket.MasterPNRNo;
                                }
                                else
                                {
                                    tripBasket.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                                }
                            }

                            // The basket is written back even when it is null, so the session
                            // always holds the result of the step above.
                            SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), tripBasket);

                            if (HttpContextHelper.Current.Session.GetString(En_Session.TraveLLerId.ToString()) != null)
                            {
                                // A traveller id in session must be numeric; Convert.ToInt32
                                // throws otherwise.
                                objBookMaster.Travellerid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.TraveLLerId.ToString()));
                            }

                            int LongestDur = 0;

                            string Class = string.Empty;
                            string ClassCode = string.Empty;
                            string AirlineCode = string.Empty;


                            // The airline, class name and class code come from the longest
                            // segment. Duration text such as "2h 35m" becomes "2 35" and then
                            // 2*60+35 = 155 minutes, while "3h" gives 180. Because the test is <=,
                            // a later segment of equal length replaces an earlier one.
                            foreach (var A_dr in objAirResult.AirResultFromTo)
                            {
                                foreach (var d in A_dr.FlightDetails)
                                {
                                    if (!string.IsNullOrEmpty(d.Duration))
                                    {
                                        var durSplit = d.Duration.Replace("h", "").Replace("m", "").Split(' ');
                                        int Duration = Convert.ToInt32(durSplit[0]) * 60 + (durSplit.Length > 1 ? Convert.ToInt32(string.IsNullOrEmpty(durSplit[1]) ? "0" : durSplit[1]) : 0);
                                        if (LongestDur <= Duration)
                                        {
                                            LongestDur = Duration;
                                            AirlineCode = d.AirlineCode;
                                            Class = d.FlightClass;
                                            ClassCode = d.ResBookDesigCode;
                                        }
                                    }
                                }
                            }



                            // When no duration could be parsed, each value falls back to the first
                            // flight of the first leg.
                            if (string.IsNullOrEmpty(AirlineCode) && objAirResult.AirResultFromTo.Count > 0)
                            {
                                AirlineCode = objAirResult.AirResultFromTo.FirstOrDefault().FlightDetails.FirstOrDefault().AirlineCode;
                            }

                            if (string.IsNullOrEmpty(Class) && objAirResult.AirResultFromTo.Count > 0)
                            {
                                Class = objAirResult.AirResultFromTo.FirstOrDefault().FlightDetails.FirstOrDefault().FlightClass;
                            }

                            if (string.IsNullOrEmpty(ClassCode) && objAirResult.AirResultFromTo.Count > 0)
                            {
                                ClassCode = objAirResult.AirResultFromTo.FirstOrDefault().FlightDetails.FirstOrDefault().ResBookDesigCode;
                            }

                            // A validating carrier on the result takes precedence. Otherwise the
                            // longest-segment airline is used, or an empty string when there are
                            // no legs.
                            if (objAirResult.VCAirLine != null & objAirResult.VCAirLine != "")
                            {
                                objBookMaster.Airline = objAirResult.VCAirLine;
                            }
                            else
                            {
                                objBookMaster.Airline = objAirResult.AirResultFromTo.Count > 0 ? (!string.IsNullOrEmpty(AirlineCode) ? AirlineCode : "") : "";
                            }
                            // For the Travelfusion supplier, the fare type is the first segment's
                            // fare info reference, when there is one.
                            if (objAirResult.Supplier.ToString() == Enum.GetName(typeof(En_FlightSupplier), En_FlightSupplier.Travelfusion)
                                && !string.IsNullOrEmpty(objAirResult.AirResultFromTo.FirstOrDefault().FlightDetails.FirstOrDefault().Rule_TP_FareInfoRef))
                                objBookMaster.FareType = objAirResult.AirResultFromTo.FirstOrDefault().FlightDetails.FirstOrDefault().Rule_TP_FareInfoRef;

                            // The class strings default to empty rather than null.
                            objBookMaster.ClassName = !string.IsNullOrEmpty(Class) ? Class : "";
                            objBookMaster.ClassCode = !string.IsNullOrEmpty(ClassCode) ? ClassCode : "";
                            objBookMaster.Supplier = objAirResult.Supplier;

                            // The journey type is the search's flight type, cut to 50 characters.
                            if (aSearch != null && aSearch.FlightType != null)
                            {
                                objBookMaster.AirJourneyType = aSearch.FlightType.Length < 50 ? aSearch.FlightType : aSearch.FlightType.Substring(0, 50);
                            }

                            // The departure code is always the first leg's origin. With more than
                            // two legs the arrival is the last leg's destination. With one or two
                            // legs it is the first leg's destination, so a return trip stores the
                            // outbound destination, not the home city.
                            objBookMaster.AirDepartureCode = objAirResult.AirResultFromTo.Count > 0 ? objAirResult.AirResultFromTo[0].DepartureCityCode : "";

                            if (objAirResult.AirResultFromTo.Count > 2)
                            {
                                objBookMaster.AirArrivalCode = objAirResult.AirResultFromTo.Count > 0 ? objAirResult.AirResultFromTo.LastOrDefault().ArrivalCityCode : "";
                            }
                            else
                            {
                                objBookMaster.AirArrivalCode = objAirResult.AirResultFromTo.Count > 0 ? objAirResult.AirResultFromTo[0].ArrivalCityCode : "";
                            }

                            // AttemptCount starts at 1 for every payment type except
                            // PaypalReference and Payment, which keep the default.
                            if (passengerDetails.PaymentType != En_PaymentType.PaypalReference &&
                              passengerDetails.PaymentType != En_PaymentType.Payment)
                            {
                                objBookMaster.AttemptCount = 1;
                            }

                            // The cash, card, card charge and cheque parts start at zero; only the
                            // offline payment fee comes from the passenger details.
                            objBookMaster.Cash = 0;
                            objBookMaster.NetCC = 0;
                            objBookMaster.CCCharges = 0;
                            objBookMaster.OfflinePaymentFee = passengerDetails.OfflinePaymentFee;
                            objBookMaster.Cheque = 0;

                            // RefOrderNo always takes TRNo. A positive TRNo also updates that
                            // request's done flag, and any error from that update is ignored.
                            objBookMaster.RefOrderNo = passengerDetails.TRNo;
                            if (passengerDetails.TRNo > 0)
                            {
                                try
                                {
                                    BookingBL.UpdateIsTRDone(passengerDetails.TRNo, passengerDetails.IsTrDone);
                                }
                                catch { }
                            }
                            objBookMaster.Remarks = passengerDetails.Remarks;
                            // The trip type id is copied from the search.
                            objBookMaster.TripType = aSearch.TripTypeId;
                            if (passengerDetails.CRVoucherNo != null)
                            {
                                objBookMaster.CRVoucherNo = passengerDetails.CRVoucherNo.Length < 10 ? passengerDetails.CRVoucherNo : passengerDetails.CRVoucherNo.Substring(0, 10);
                            }


                            // Users in any group other than WLK get InvoiceAmount 0 whenever a
                            // non-default payment type was chosen.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.UsersGroup.ToString()) != null)
                            {
                                string groupname = HttpContextHelper.Current.Session.GetString(En_Session.UsersGroup.ToString()).ToString();
                                string IQDGroup = "WLK";
                                if (groupname != IQDGroup)
                                {
                                    if (passengerDetails.PaymentType != default(En_PaymentType))
                                    {
                                        objBookMaster.InvoiceAmount = 0;
                                    }
                                }

                            }

                            // The journey name is cut to 50 characters when present.
                            if (passengerDetails.JourneyName != null)
                            {
                                objBookMaster.journeyName = passengerDetails.JourneyName.Length < 50 ? passengerDetails.JourneyName : passengerDetails.JourneyName.Substring(0, 50);
                            }

                            // IsTRRequest also decides, after the commit, whether the TR number is
                            // read back.
                            if (aSearch != null)
                            {
                                objBookMaster.IsTRRequest = aSearch.IsTRRequest;
                            }

                            // Policy flags and baggage totals are copied from the result without
                            // change.
                            objBookMaster.IsInPolicy = objAirResult.Is_InPolicy;
                            objBookMaster.IsOutPolicy = objAirResult.Is_OutPolicy;

                            objBookMaster.TotalBaggageAmt = objAirResult.TotalBaggageAmt;
                            objBookMaster.TotalCabinBaggageAmt = objAirResult.TotalCabinBaggageAmt;

                            // Corporate Approvals trip planner 
                            try
                            {

                                // For corporates with an approval process and CRT, CRC or CRA
                                // users, this flight is added to the trip planner summary in
                                // session as a type 1 comparison entry. The list is then sorted by
                                // type, and the whole summary is stored as JSON on the booking.
                                // Per-leg values are joined with " | ", and times are formatted
                                // like "02:30 PM".
                                Corporate objCorporate = Users.CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());

                                if (objCorporate != null)
                                {
                                    if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                    {
                                        if (objUsers.GroupType == "CRT" || objUsers.GroupType == "CRC" || objUsers.GroupType == "CRA")
                                        {
                                            if (HttpContextHelper.Current.Session.GetString(En_Session.TripPlanner.ToString()) != null)
                                            {
                                                TripPlanner_FlightSummary tripPlannerSession = new TripPlanner_FlightSummary();
                                                tripPlannerSession = SessionHelper.GetObjectFromJson<TripPlanner_FlightSummary>(En_Session.TripPlanner.ToString());
                                                tripPlannerSession.AirResut = objAirResult;
                                                string reasons = string.Empty;
                                                FlightComparisonDetails summary = new FlightComparisonDetails();
                                                summary.Type = 1;
                                                summary.Airline = string.Join(" | ", objAirResult.AirResultFromTo.ToList().Select(y => y.AirlineName));
                                                // Class values are joined with "|" without spaces,
                                                // and each leg contributes only its first flight's
                                                // class.
                                                summary.Class = string.Join("|", objAirResult.AirResultFromTo.ToList().Select(y => y.FlightDetails[0].FlightClass));
                                                summary.Stops = string.Join(" | ", objAirResult.AirResultFromTo.ToList().Select(x => x.Stops != 0 ? x.Stops.ToString() : "No Stop"));
                                                summary.Duration = string.Join(" | ", objAirResult.AirResultFromTo.ToList().Select(y => y.Duration));
                                                summary.InPolicy = objAirResult.Is_InPolicy == true ? true : false;
                                                summary.OutPolicy = objAirResult.Is_OutPolicy == true ? true : false;
                                                summary.OutPolicyReason = reasons;
                                                summary.DeptTime = string.Join(" | ", objAirResult.AirResultFromTo.ToList().Select(y => y.DepartureDateTime.ToString("hh:mm tt")));
                                                summary.ArrTime = string.Join(" | ", objAirResult.AirResultFromTo.ToList().Select(y => y.ArrivalDateTime.ToString("hh:mm tt")));
                                                summary.Amount = objAirResult.NetPrice;
                                                tripPlannerSession.lstFlightComparisonDetails.Add(summary);
                                                tripPlannerSession.lstFlightComparisonDetails = tripPlannerSession.lstFlightComparisonDetails.OrderBy(x => x.Type).ToList();
                                                objBookMaster.TripPlanner_Summary = Newtonsoft.Json.JsonConvert.SerializeObject(tripPlannerSession);
                                                // The session entry is removed once it is stored, so
                                                // a later booking does not pick up this summary.
                                                HttpContextHelper.Current.Session.Remove(En_Session.TripPlanner.ToString());
                                            }
                                        }
                                    }
                                }

                            }
                            catch (Exception LogExcp)
                            {

                                // A failure in the trip planner step is logged and does not stop
                                // the booking. The message starts with the supplier and prefers
                                // the inner exception's text.
                                string strMessage = LogExcp.InnerException == null
                                    ? objAirResult.Supplier + " : " + Convert.ToString(LogExcp.Message)
                                    : objAirResult.Supplier + " : " + Convert.ToString(LogExcp.InnerException.Message);
                                strMessage += " {DbInsert_AddTripPlannerFlightSummaryBookMaster}";
                                ErrorLogBL.LogError(En_STP_Module.Front, En_ErrorType.AddTripPlannerFlightSummaryBookMaster_Exception, strMessage, true, LogExcp);

                            }

                            try
                            {
                                // Back-office ids come from the sub-agency when one is set,
                                // otherwise from the corporate. The branch found there then
                                // supplies the branch back-office code. Any failure leaves the
                                // remaining ids unset and is not logged.
                                if (objBookMaster.SubAgencyId.HasValue && objBookMaster.SubAgencyId > 0)
                                {
                                    MELTAFEN.Models.SubAgency SubAge = Users.SubAgencyBL.FetchById(objBookMaster.SubAgencyId.Value);
                                    if (SubAge != null)
                                    {
                                        objBookMaster.CustomerBackOfficeId = SubAge.GLAccountNo;
                                        objBookMaster.BranchId = SubAge.BranchId;
                                    }
                                }
                                else if (objBookMaster.CorporateId.HasValue && objBookMaster.CorporateId > 0)
                                {
                                    MELTAFEN.Models.Corporate Corp = Users.CorporateBL.FetchCorporateBranchById(objBookMaster.CorporateId.Value);
                                    if (Corp != null)
                                    {
                                        objBookMaster.CustomerBackOfficeId = Corp.GLAccountNo;
                                        objBookMaster.BranchId = Corp.BranchId;
                                    }
                                }

                                if (objBookMaster.BranchId.GetValueOrDefault() > 0)
                                {
                                    MELTAFEN.Models.BranchMaster branch = BranchMasterBL.FetchById(objBookMaster.BranchId.Value);
                                    objBookMaster.BranchBackOfficeId = branch.BackOfficeBranchCode;
                                }

                                // The consultant back-office id is taken from the user record only
                                // when it is not empty.
                                if (objUsers != null && objUsers.UserId > 0)
                                {
                                    MELTAFEN.Models.User User = Users.UsersBL.FetchUserById(objUsers.UserId);
                                    if (User != null && !string.IsNullOrEmpty(User.ConsultantID))
                                    {
                                        objBookMaster.ConsultantBackOfficeId = User.ConsultantID;
                                    }
                                }

                                // The supplier back-office id is matched on the supplier name,
                                // using the first match.
                                var objSupplier = Supplier.SupplierBL.FetchSupplier().Where(x => x.SupplierName == objBookMaster.Supplier).FirstOrDefault();

                                if (objSupplier != null && !string.IsNullOrEmpty(objSupplier.BackOfficeId))
                                {
                                    objBookMaster.SupplierBackOfficeId = objSupplier.BackOfficeId;
                                }
                            }
                            catch (Exception)
                            {

                            }

                            // The master is added to the context only if every step above
                            // finished. Nothing reaches the database until SaveChanges below.
                            dbContext.BookMaster.Add(objBookMaster);
                        }
                        catch (Exception LogExcp)
                        {
                            // Logged under AirBookMasterInsert. The method then continues, so
                            // passenger and segment rows can still be added.
                            string strMessage = LogExcp.InnerException == null
                                ? objAirResult.Supplier + " : " + Convert.ToString(LogExcp.Message)
                                : objAirResult.Supplier + " : " + Convert.ToString(LogExcp.InnerException.Message);
                            strMessage += " {DbInsert_AssignBookMaster}";
                            ErrorLogBL.LogError(En_STP_Module.Front, En_ErrorType.AirBookMasterInsert, strMessage, true, LogExcp);
                        }

                        //----------------------Insert BookPaxDetails ------------------------------
                        int count = 0;
                        string sValues = "";
                        try
                        {
                            // Passenger rows come from paxs when it holds travellers, otherwise
                            // from the session list.
                            List<PassengerDetails> p = new List<PassengerDetails>();
                            p = paxs == null || paxs.Count == 0 ? passengerDetails.PassengerDetails : paxs;
                            // ParentReferenceNo numbers rows, not travellers, starting at 1. Two
                            // adults on a TBO return result give four rows, numbered 1 to 4.
                            int ParentReferenceNo = 1;

                            foreach (PassengerDetails pax in p)
                            {
                                int EconomyClass = 1;
                                // TBO with a return result stores each traveller twice,
                                // giving one row per direction. Only the very first row overall is
                                // marked as the main person.
                                if (objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.TBO)
                                    && objAirResult.TBO_ReturnAirResult != null)
                                    EconomyClass = 2;

                                for (int e = 0; e < EconomyClass; e++)
                                {
                                    // count runs across all rows, so only the first row of the
                                    // whole booking is marked as the main person.
                                    count++;

                                    #region MELTAFEN.Models.BookPaxDetails objBookPaxDetails object
                                    MELTAFEN.Models.BookPaxDetails objBookPaxDetails = new MELTAFEN.Models.BookPaxDetails();
                                    if (count == 1)
                                    {
                                        objBookPaxDetails.IsMainPerson = true;
                                    }

                                    objBookPaxDetails.Type = pax.Type.ToString();
                                    objBookPaxDetails.Title = pax.Title;
                                    // First and last names are trimmed. FullName trims only the
                                    // first name before joining it with the last name.
                                    objBookPaxDetails.FirstName = pax.FirstName.Trim();
                                    objBookPaxDetails.LastName = pax.LastName.Trim();
                                    objBookPaxDetails.FullName = pax.FirstName.Trim() + " " + pax.LastName;
                                    // The date of birth is stored only when it holds a real date.
                                    if (pax.DateOfBirth != default(DateTime) && pax.DateOfBirth != DateTime.MinValue)
                                    {
                                        objBookPaxDetails.DOB = pax.DateOfBirth;
                                    }


                                    // The fare basis comes from the first leg's fare reference, or
                                    // else from its first flight's fare basis code. It is the same
                                    // for every traveller, and it stays unset when both are null.
                                    if (objAirResult.AirResultFromTo.First().Rule_FareReference != null)
                                    {
                                        objBookPaxDetails.FareBasisCode = objAirResult.AirResultFromTo.First().Rule_FareReference;
                                    }
                                    else if (objAirResult.AirResultFromTo.First().FlightDetails.First().FareBasisCode != null)
                                    {
                                        objBookPaxDetails.FareBasisCode = objAirResult.AirResultFromTo.First().FlightDetails.First().FareBasisCode;
                                    }




                                    // Every row gets the contact email. When no country code is
                                    // set, the first row falls back to the bare phone number and
                                    // later rows get an empty phone.
                                    if (count == 1)
                                    {
                                        objBookPaxDetails.Email = passengerDetails.Email;
                                        objBookPaxDetails.Phone = !string.IsNullOrEmpty(passengerDetails.Phone_CountryCode) ? passengerDetails.Phone_CountryCode + passengerDetails.Phone_PhoneNumber : passengerDetails.Phone_PhoneNumber;
                                    }
                                    else
                                    {
                                        objBookPaxDetails.Email = passengerDetails.Email;
                                        objBookPaxDetails.Phone = !string.IsNullOrEmpty(passengerDetails.Phone_CountryCode) ? passengerDetails.Phone_CountryCode + passengerDetails.Phone_PhoneNumber : string.Empty;
                                    }
                                    decimal PublishedFare = 0;
                                    TalviNex.SabreWebservices.PriceInfo PaxPriceInfo = null;

                                    if (objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.FlyDubai))
                                    {
                                        FF = "".Split(',');
                                    }
                                    // The price row is picked by the traveller's exact type name.
                                    // If no row has that name, First throws inside the try,
                                    // PaxPriceInfo stays null and the type-specific fallbacks
                                    // below run.
                                    if (objAirResult.PriceInfo.Length > 0)
                                    {
                                        try
                                        {
                                            PaxPriceInfo = new TalviNex.SabreWebservices.PriceInfo(objAirResult.PriceInfo.First(c => c.PaxType == objBookPaxDetails.Type));
                                            if (objAirResult.TBO_ReturnAirResult != null)
                                                new TalviNex.SabreWebservices.PriceInfo(objAirResult.TBO_ReturnAirResult.PriceInfo.First(c => c.PaxType == objBookPaxDetails.Type));
                                        }
                                        catch { }
                                        // Adults fall back to the first row with any adult alias:
                                        // Adult, Male, Female, Old, Passenger, Alien, STU or YTH.
                                        // This lookup is outside a try, so if no alias matches,
                                        // the exception ends the passenger loop and is logged
                                        // below.
                                        if (PaxPriceInfo == null && objBookPaxDetails.Type == Enum.GetName(typeof(En_PaxType), En_PaxType.ADT))
                                        {
                                            PaxPriceInfo = new TalviNex.SabreWebservices.PriceInfo(objAirResult.PriceInfo.First(c => (c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Adult)
                                            || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Male) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Female)
                                            || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Old) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Passenger)
                                            || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Alien)
                                            || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.STU) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.YTH))));

                                            if (objAirResult.TBO_ReturnAirResult != null)
                                                new TalviNex.SabreWebservices.PriceInfo(objAirResult.TBO_ReturnAirResult.PriceInfo.First(c => (c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Adult)
                                            || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Male) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Female)
                                            || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Old) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Passenger)
                                            || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Alien)
                                            || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.STU) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.YTH))));


                                        }
                                        else if (PaxPriceInfo == null && objBookPaxDetails.Type == Enum.GetName(typeof(En_PaxType), En_PaxType.CHD))
                                        {
                                            try
                                            {
                                                PaxPriceInfo = new TalviNex.SabreWebservices.PriceInfo(objAirResult.PriceInfo.First(c => (c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Child) || c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Male)
                                             || c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Female))));
                                                if (objAirResult.TBO_ReturnAirResult != null)
                                                    new TalviNex.SabreWebservices.PriceInfo(objAirResult.TBO_ReturnAirResult.PriceInfo.First(c => (c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Child) || c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Male)
                                                  || c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Female))));
                                            }
                                            catch { }
                                            if (PaxPriceInfo == null)
                                            {
                                                PaxPriceInfo = new TalviNex.SabreWebservices.PriceInfo(objAirResult.PriceInfo.First
                                                    (c => (c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Adult) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Alien)
                                                || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Male) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Female)
                                                || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Old) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Passenger)
                                                || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.STU) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.YTH))));
                                                if (objAirResult.TBO_ReturnAirResult != null)
                                                    new TalviNex.SabreWebservices.PriceInfo(objAirResult.TBO_ReturnAirResult.PriceInfo.First
                                                      (c => (c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Adult) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Alien)
                                                  || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Male) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Female)
                                                  || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Old) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Passenger)
                                                  || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.STU) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.YTH))));

                                            }
                                        }
                                        else if (PaxPriceInfo == null && objBookPaxDetails.Type == Enum.GetName(typeof(En_PaxType), En_PaxType.INF))
                                        {
                                            try
                                            {
                                                PaxPriceInfo = new TalviNex.SabreWebservices.PriceInfo(objAirResult.PriceInfo.First(c => (c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Child) || c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Male)
                                             || c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Female))));
                                                if (objAirResult.TBO_ReturnAirResult != null)
                                                    new TalviNex.SabreWebservices.PriceInfo(objAirResult.TBO_ReturnAirResult.PriceInfo.First(c => (c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Child) || c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Male)
                                                  || c.PaxType == Enum.GetName(typeof(En_ChildPaxType), En_ChildPaxType.Female))));
                                            }
                                            catch { }
                                            if (PaxPriceInfo == null)
                                            {
                                                PaxPriceInfo = new TalviNex.SabreWebservices.PriceInfo(objAirResult.PriceInfo.First
                                                    (c => ((c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Adult) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Alien)
                                                || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Male) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Female)
                                                || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Old) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Passenger)
                                                || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.STU) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.YTH)))));
                                                if (objAirResult.TBO_ReturnAirResult != null)
                                                    new TalviNex.SabreWebservices.PriceInfo(objAirResult.TBO_ReturnAirResult.PriceInfo.First
                                                      (c => ((c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Adult) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Alien)
                                                  || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Male) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Female)
                                                  || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Old) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.Passenger)
                                                  || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.STU) || c.PaxType == Enum.GetName(typeof(En_ADTPaxType), En_ADTPaxType.YTH)))));
                                            }
                                        }


                                        // Values are copied per traveller, without the PaxQty
                                        // factor used in the master totals. Tax codes swap ';' for
                                        // ',', so "YQ;YR" becomes "YQ,YR".
                                        if (PaxPriceInfo != null)
                                        {
                                            objBookPaxDetails.BaseFare = PaxPriceInfo.EquivPrice;
                                            if (!string.IsNullOrEmpty(PaxPriceInfo.OtherTaxes))
                                            {
                                                objBookPaxDetails.TaxCode = PaxPriceInfo.OtherTaxes.Replace(";", ",");
                                            }
                                            objBookPaxDetails.OriginalBaseFare = PaxPriceInfo.OriginalEquivPrice;
                                            objBookPaxDetails.Tax = PaxPriceInfo.TaxFee;
                                            objBookPaxDetails.ServiceFee = PaxPriceInfo.ServiceFee - ((objBookPaxDetails.BaseFare ?? 0) + (objBookPaxDetails.Tax ?? 0) + PaxPriceInfo.ServiceFee);
                                            objBookPaxDetails.SubAgentFee = PaxPriceInfo.SubAgentFee;
                                            objBookPaxDetails.inputVAT = PaxPriceInfo.InputVAT;
                                            objBookPaxDetails.GrossServiceFee = PaxPriceInfo.GrossServiceFee;
                                            objBookPaxDetails.MarkupFee = PaxPriceInfo.MarkupFee;

                                            // The additional fee is kept only when the row flags
                                            // it as added. It is then taken out of the gross
                                            // service fee or the markup, in the same way as on the
                                            // master.
                                            if (PaxPriceInfo.IsAdditionalFeeAdded)
                                            {
                                                objBookPaxDetails.AdditionalFee = PaxPriceInfo.AdditionalFee;

                                            }
                                            else
                                            {
                                                objBookPaxDetails.AdditionalFee = 0;
                                            }

                                            if (objAirResult.ISAdditionalFeeInServiceFee == true)
                                            {
                                                objBookPaxDetails.GrossServiceFee = objBookPaxDetails.GrossServiceFee - objBookPaxDetails.AdditionalFee;
                                            }
                                            else
                                            {
                                                objBookPaxDetails.MarkupFee = objBookPaxDetails.MarkupFee - objBookPaxDetails.AdditionalFee;
                                            }


                                            objBookPaxDetails.AutoDiscount = PaxPriceInfo.AutoDiscount;
                                            objBookPaxDetails.ManualDiscount = PaxPriceInfo.ManualDiscount + (objBookPaxDetails.BaseFare + objBookPaxDetails.Tax + PaxPriceInfo.ServiceFee);
                                            objBookPaxDetails.AgencyFee = PaxPriceInfo.AgencyFee;
                                            objBookPaxDetails.VATAmount = PaxPriceInfo.VATAmount;
                                            objBookPaxDetails.VatCode = PaxPriceInfo.VATCode;
                                            objBookPaxDetails.VATRate = PaxPriceInfo.VATRate;
                                            objBookPaxDetails.VATNotApplicable = PaxPriceInfo.VATNotApplicable;

                                            // Refund insurance and extra services are split evenly
                                            // across the distinct travellers, so a doubled
                                            // TBO traveller receives the share twice. The
                                            // booking values are never set in this method.
                                            objBookPaxDetails.RefundInsurancePrice = (objBookMaster.RefundInsurancePrice / p.Count);

                                            // The extra service price is split over the distinct
                                            // travellers, like the refund insurance share. Any
                                            // extra service details are copied whole onto every
                                            // row.
                                            objBookPaxDetails.ExtraServicePrice = (objBookMaster.ExtraServicePrice / p.Count);
                                            if (!string.IsNullOrEmpty(objBookMaster.ExtraServiceDetails))
                                                objBookPaxDetails.ExtraServiceDetails = objBookMaster.ExtraServiceDetails;
                                            objBookPaxDetails.Total = 0;
                                            Amount = Amount + Convert.ToDecimal(objBookPaxDetails.Total == null ? decimal.Zero : objBookPaxDetails.Total);
                                            // AgentGrossFee takes the parent sub-agency gross fee
                                            // from the price row, not from the master total.
                                            objBookPaxDetails.AgentGrossFee = PaxPriceInfo.ParentSubagencyGrossServiceFee;
                                        }
                                    }
                                    // Setting Booking as well as BookingId lets Entity Framework
                                    // link the row to the master when both are saved in the same
                                    // SaveChanges.
                                    objBookPaxDetails.ParentReferenceNo = ParentReferenceNo;
                                    objBookPaxDetails.BookingId = objBookMaster.BookingId;
                                    objBookPaxDetails.Booking = objBookMaster;
                                    dbContext.BookPaxDetails.Add(objBookPaxDetails);
                                    #endregion MELTAFEN.Models.BookPaxDetails objBookPaxDetails object
                                    ParentReferenceNo++;
                                }
                            }
                        }
                        catch (Exception LogExcp)
                        {
                            string strMessage = LogExcp.InnerException == null
                                ? objAirResult.Supplier + " : " + Convert.ToString(LogExcp.Message)
                                : objAirResult.Supplier + " : " + Convert.ToString(LogExcp.InnerException.Message);
                            strMessage += " {DbInsert_objBookPaxDetails}";
                            ErrorLogBL.LogError(En_STP_Module.Front, En_ErrorType.AirBookingInsert, strMessage, true, LogExcp);
                        }

                        try
                        {

                            MELTAFEN.Models.BookingSegment strBookSpre;
                            // Adds one segment row per flight of each leg. City codes fall back to
                            // the airport location when empty, a class like "Economy (Y)" is
                            // stored as "Economy", and unset date times are stored as null.
                            foreach (var A_dr in objAirResult.AirResultFromTo)
                            {
                                foreach (var f in A_dr.FlightDetails)
                                {
                                    strBookSpre = new MELTAFEN.Models.BookingSegment
                                    {

                                        Airline = f.AirlineCode,
                                        FlightNo = f.FlightNo,
                                        DeptCode = !string.IsNullOrEmpty(f.DepartureCityCode) ? f.DepartureCityCode : f.DepartureLocation,
                                        ArrivalCode = !string.IsNullOrEmpty(f.ArrivalCityCode) ? f.ArrivalCityCode : f.ArrivalLocation,
                                        DeptAirportCode = f.DepartureLocation,
                                        ArrivalAirportCode = f.ArrivalLocation,
                                        ClassName = f.FlightClass != null ? f.FlightClass.Split('(')[0].TrimEnd() : f.FlightClass,
                                        Classcode = f.ResBookDesigCode,
                                        DeptDateTime = (f.DepartureDateTime != default(DateTime) && f.DepartureDateTime != DateTime.MinValue) ? f.DepartureDateTime : (DateTime?)null,
                                        ArrivalDatetime = (f.ArrivalDateTime != default(DateTime) && f.ArrivalDateTime != DateTime.MinValue) ? f.ArrivalDateTime : (DateTime?)null,
                                        BookingId = objBookMaster.BookingId,
                                        Booking = objBookMaster
                                    };

                                    dbContext.BookingSegment.Add(strBookSpre);
                                }
                            }

                        }
                        catch (Exception LogExcp)
                        {
                            // A segment failure is logged, and the booking is still saved without
                            // the remaining segments.
                            Log.Error("Error in InsertAirBooking", LogExcp);
                        }
                        #region MELTAFEN.Models.BookMaster object
                        // BookingDetail records the result's PNR as text, for example "PNR
                        // (Reservation Locator : ABC123)".
                        string sSegments = "PNR (Reservation Locator : " + objAirResult.PNRNo + ")";

                        objBookMaster.BookingDetail = sSegments + sValues;

                        // SaveChanges writes every added row. If it throws, the transaction is
                        // disposed uncommitted and the outer catch returns false.
                        dbContext.SaveChanges();
                        transaction.Commit();
                        #endregion MELTAFEN.Models.BookMaster object
                        // The search is marked as directly booked only after the commit has
                        // succeeded.
                        CommonSearchDetailsBL.UpdateSearchDetail(aSearch.SearchId, "", "", Enum.GetName(typeof(En_Search_TransectionStatus), En_Search_TransectionStatus.Directly_Booked_From_XML), 2);

                        // BookingId is read after SaveChanges, so the air result receives the key
                        // that was stored.
                        objAirResult.NewBookingId = objBookMaster.BookingId;
                        objAirResult.IssueDate = Convert.ToDateTime(objBookMaster.BookDate);

                        long trNo = 0;
                        if (aSearch.IsTRRequest == true)
                        {
                            // No matching row, or a null TRNo, gives 0. More than one row makes
                            // SingleOrDefault throw, which returns false even though the booking
                            // is already committed.
                            trNo = (from c in dbContext.vw_GetTRNos where c.BookingId == (objAirResult.NewBookingId) select c.TRNo ?? 0).SingleOrDefault();
                            objAirResult.TRNo = trNo;
                        }

                        try
                        {
                            string TicketPrfx = string.Empty;
                            // For manual bookings with ManualBooking_WithTicketNo set to 1 and
                            // ticket numbers allowed, each saved passenger row gets the TicketNo
                            // PNR-BookingId-PaxId, for example "ABC123-500-77". This runs in a
                            // separate context after the commit. Session passengers whose first
                            // and last names match exactly get the same number, and any failure is
                            // ignored.
                            int airMaualTicketNo = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("ManualBooking_WithTicketNo")) ? "0" : ObbeMex.Shared.Value("ManualBooking_WithTicketNo"));
                            if (objAirResult.Supplier == Enum.GetName(typeof(En_Provider), En_Provider.Manual) && airMaualTicketNo == 1 && !objAirResult.DoNotPrintTicketNumber)
                            {


                                using (STPEntities objContextTable = new STPEntities())
                                {
                                    TicketPrfx = objAirResult.PNRNo + "-" + objBookMaster.BookingId;
                                    foreach (BookPaxDetails objS in objContextTable.BookPaxDetails.Where(d => d.BookingId == objBookMaster.BookingId).ToList())
                                    {
                                        objS.TicketNo = TicketPrfx + "-" + objS.PaxId;
                                        objContextTable.BookPaxDetails.Update(objS);
                                        // Each passenger row is saved on its own, so a failure
                                        // part way keeps the ticket numbers already written.
                                        objContextTable.SaveChanges();
                                        foreach (PassengerDetails Px in passengerDetails.PassengerDetails)
                                        {
                                            if (objS.LastName == Px.LastName && objS.FirstName == Px.FirstName)
                                            {
                                                Px.eTicketNumber = TicketPrfx + "-" + objS.PaxId;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }
                }

                // Reached after the commit and the steps after it, even if the inner handlers
                // caught failures earlier.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception not caught by an inner handler ends here with false and is not
                // logged.
                return false;
            }
        }


    }
}
