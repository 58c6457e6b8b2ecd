/*
 * Creates the booking records for one activity service in a dynamic package, using the search
 * criteria, passenger details and user settings stored in the session. It builds a BookMaster row
 * from the chosen activity option, then fills in currency, user, agency or corporate, order,
 * master PNR and back-office values. It saves that row inside a database transaction so the new
 * BookingId can be used for one row per passenger and one row per selected QC attribute. After the
 * commit it marks the search as booked. It returns true when all of this completes and false when
 * any uncaught exception occurs. Along the way it writes the trip basket criteria back to the
 * session.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore.Storage;
using Newtonsoft.Json;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.DynamicPackage;
using PassengerDetailsRequest = TalviNex.SabreWebservices.PassengerDetailsRequest;
using PassengerDetails = TalviNex.SabreWebservices.PassengerDetails;
using TalviNex.QCAttributeModel;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.DynamicPackage
{
    public static partial class DynamicPackageBookingBL
    {

        /// <summary>
        /// Finds the service by ServiceResult.PackageServiceId in the package selected in the
        /// session and takes pricing from the first entry of
        /// ActivitieResultList.Cms_Package_Service_OptionModel. PaymentSuccess is copied into
        /// Is_Booking_Success, so a booking row is written whether or not payment succeeded.
        /// </summary>
        public static bool InsertActivitiesResult(ref ServiceResult ServiceResult, bool PaymentSuccess)
        {
            try
            {
                // The package search criteria must already be in the session. If the criteria, the
                // matching service or a selected operation date is missing, a
                // NullReferenceException goes to the outer catch and the method returns false.
                SearchPackageModel searchPackageModel = SessionHelper.GetObjectFromJson<SearchPackageModel>(En_Session.DynamicPackageSearchCriteria.ToString());
                int packageServiceId = ServiceResult.PackageServiceId;
                Cms_PackageServiceDetail cmsPackageServiceDetail = searchPackageModel.SelectedPackage.ServiceInformationList.FirstOrDefault<Cms_PackageServiceDetail>((Cms_PackageServiceDetail s) => s.PackageServiceId == packageServiceId);
                // Only the first date flagged IsSelectedDate is used as the start of the travel
                // period.
                DateTime fromDate = searchPackageModel.SelectedPackage.PackageOperationsDatesList.Where<PackageOperationsDateFilter>((PackageOperationsDateFilter p) => p.IsSelectedDate).FirstOrDefault<PackageOperationsDateFilter>().FromDate;
                int? serviceDays = cmsPackageServiceDetail.ServiceDays;

                // A multi-day service moves the travel date to its last day. For example, a start
                // on the 10th with ServiceDays 3 becomes the 10th plus 2 days, the 12th. A null
                // ServiceDays counts as 0, so the date is not moved.
                if (serviceDays.GetValueOrDefault() > 1)
                {
                    serviceDays = cmsPackageServiceDetail.ServiceDays;
                    fromDate = fromDate.AddDays((double)(serviceDays.GetValueOrDefault() - 1));
                }
                // The counts are totals over all rooms. They are later stored as Int16, so a total
                // above 32767 throws OverflowException and the method returns false.
                int paxCount = searchPackageModel.PackageRoom.Sum<PackageRoomDetails>((PackageRoomDetails a) => a.NumberOfAdult + a.NumberOfChild);
                int adultCount = searchPackageModel.PackageRoom.Sum<PackageRoomDetails>((PackageRoomDetails a) => a.NumberOfAdult);
                int childCount = searchPackageModel.PackageRoom.Sum<PackageRoomDetails>((PackageRoomDetails a) => a.NumberOfChild);

                // Passenger details must be in the session. PassengerDetails[0] is read several
                // times as the lead passenger, so an empty list makes the method fail.
                PassengerDetailsRequest passengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetails.ToString());
                using (STPEntities talviNex = new STPEntities())
                {
                    // Every insert below belongs to this transaction. If an exception escapes
                    // before Commit, disposing the transaction rolls the rows back, and the outer
                    // catch returns false.
                    using (IDbContextTransaction transaction = talviNex.Database.BeginTransaction())
                    {

                        decimal totalPrice;
                        totalPrice = default(decimal);
                        // The booking price is the TotalPrice of the first option only. An empty
                        // option list throws here.
                        totalPrice = ServiceResult.ActivitieResultList.Cms_Package_Service_OptionModel[0].TotalPrice;

                        BookMaster objBookMaster = new BookMaster();
                        objBookMaster.BookingType = ServiceResult.ActivitieResultList.ServiceType;
                        objBookMaster.PackagebookingId = new int?(searchPackageModel.NewBookingId);
                        objBookMaster.EmailAddress = passengerDetailsRequest.Email;
                        objBookMaster.PaymentType = passengerDetailsRequest.PaymentType.ToString();
                        objBookMaster.PaxCount = Convert.ToInt16(paxCount);
                        objBookMaster.AdultCount = Convert.ToInt16(adultCount);
                        objBookMaster.ChildCount = Convert.ToInt16(childCount);
                        objBookMaster.InfantCount = 0;
                        // The amount fields offset each other. With a total price of 250,
                        // TotalAmount is 250, ServiceFee is -250, ManualDiscount is 250 and
                        // NetAmount is 0.
                        objBookMaster.TotalAmount = totalPrice;
                        objBookMaster.InvoiceAmount = new decimal?(default(decimal));
                        objBookMaster.ServiceFee = -totalPrice;
                        objBookMaster.AutoDiscount = new decimal?(default(decimal));
                        objBookMaster.ManualDiscount = new decimal?(totalPrice);
                        objBookMaster.NetAmount = decimal.Zero;
                        objBookMaster.PG_ReceiptId = new int?(searchPackageModel.PG_ReceiptId);

                        // Uses the Currency_Default setting when it is non-empty and otherwise the
                        // static portal currency. Currency below starts from the same value and
                        // may be replaced by an agency or corporate currency.
                        objBookMaster.CurrencyCode = string.IsNullOrEmpty(Shared.Value("Currency_Default"))
                                                                                                            ? OBVATOStaticData.ST_Currency
                                                                                                            : Shared.Value("Currency_Default");
                        objBookMaster.BookDate = DateTime.Now;
                        objBookMaster.IssueDate = new DateTime?(DateTime.Now);
                        string name = "";
                        // The journey name has the form "First Last/ActivityName" and is built
                        // from the lead passenger.
                        name = passengerDetailsRequest.PassengerDetails[0].FirstName + " " + passengerDetailsRequest.PassengerDetails[0].LastName
                               + "/" + ServiceResult.ActivitieResultList.Name;
                        objBookMaster.journeyName = name;

                        objBookMaster.BookingDetail = ServiceResult.ActivitieResultList.Name + " - " + ServiceResult.ActivitieResultList.Cms_Package_Service_OptionModel[0].ProviderOptionName;
                        objBookMaster.Supplier = En_Provider.Package.ToString();
                        if (!string.IsNullOrEmpty(ServiceResult.ActivitieResultList.ManualSupplier))
                        {
                            objBookMaster.ManualSupplier = ServiceResult.ActivitieResultList.ManualSupplier;
                        }
                        objBookMaster.HotelRating = new int?(Convert.ToInt32(ServiceResult.ActivitieResultList.StarRating));
                        objBookMaster.TravelDate = new DateTime?(Convert.ToDateTime(fromDate));
                        objBookMaster.CreatedOn = DateTime.Now;
                        // An anonymous request leaves CreatedBy as an empty string, not null.
                        objBookMaster.CreatedBy = HttpContextHelper.Current.User.Identity.Name != null ? HttpContextHelper.Current.User.Identity.Name : "";
                        objBookMaster.IPAddress = Utility.GetClientIPAddress();
                        objBookMaster.BookingDevice = CommonBL.GetRequestDevice();
                        objBookMaster.MainPersonName = passengerDetailsRequest.PassengerDetails[0].FirstName + " "
                                                                                   + passengerDetailsRequest.PassengerDetails[0].LastName;
                        objBookMaster.Is_Booking_Success = PaymentSuccess;

                        // The ticket-issued flag and the "Confirm" ticket type are set whatever
                        // the value of PaymentSuccess.
                        objBookMaster.Air_IsTicketIssued = true;
                        objBookMaster.Currency = string.IsNullOrEmpty(Shared.Value("Currency_Default"))
                                                                                                            ? OBVATOStaticData.ST_Currency
                                                                                                            : Shared.Value("Currency_Default");

                        objBookMaster.TicketType = "Confirm";
                        // Kept outside the block so the later Travellerid check can test the group
                        // type. It stays null when the session has no user group.
                        UserGroup userGroupCorporate = null;
                        if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            userGroupCorporate = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());

                            // Only groups whose type is not SAC, CRT, SAA or CRC take their
                            // currency from agency or corporate settings.
                            if (userGroupCorporate != null && userGroupCorporate.GroupType != "SAC" && userGroupCorporate.GroupType != "CRT" && userGroupCorporate.GroupType != "SAA"  && userGroupCorporate.GroupType!="CRC")
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.AgencySettings.ToString()) != null
                                    || HttpContextHelper.Current.Session.GetString(En_Session.CorporateSettings.ToString()) != null)
                                {
                                    // When both agency and corporate settings are in the session,
                                    // the corporate block runs second and wins. The lookup then
                                    // uses mode 2 with the corporate id.
                                    int iCurrencyMode = 1;
                                    int iAgencyId = 0;

                                    if (HttpContextHelper.Current.Session.GetString(En_Session.AgencySettings.ToString()) != null)
                                    {
                                        iCurrencyMode = 1;
                                        // The session value is parsed as an integer. A non-numeric
                                        // value throws and the method returns false.
                                        iAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencySettings.ToString()));

                                    }
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateSettings.ToString()) != null)
                                    {
                                        iCurrencyMode = 2;
                                        iAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateSettings.ToString()));
                                    }
                                    // The currency and rate are replaced together, and only when
                                    // the lookup returns a non-null currency. Otherwise the
                                    // default currency stays and Rate is not set.
                                    MELTAFEN.Models.spGetCurrencyRateById_Result currencyMasterAgency = CurrencyMasterBL.GetCurrencyRateById(iCurrencyMode, iAgencyId);
                                    if (currencyMasterAgency != null)
                                    {
                                        if (currencyMasterAgency.Currency != null)
                                        {
                                            objBookMaster.Currency = currencyMasterAgency.Currency;
                                            objBookMaster.Rate = currencyMasterAgency.Rate;
                                        }
                                    }
                                }
                            }
                        }
                        // When a user is logged in, the booking is linked to that user and to the
                        // agency, corporate, order and master PNR values. When no user and no
                        // agency or corporate settings exist, it is linked to the portal's B2C
                        // customer.
                        vw_Users vwUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User.ToString());

                        if (vwUser != null)
                        {
                            objBookMaster.UserId = new int?(vwUser.UserId);
                            if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateSettings.ToString()) != null)
                            {
                                // CorporateId and SubAgencyId are set only for positive ids, so a
                                // stored value of 0 leaves them null.
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateSettings.ToString())) > 0)
                                {
                                    objBookMaster.CorporateId = new int?(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateSettings.ToString())));
                                }
                            }
                            if (HttpContextHelper.Current.Session.GetString(En_Session.AgencySettings.ToString()) != null)
                            {
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencySettings.ToString())) > 0)
                                {
                                    objBookMaster.SubAgencyId = new int?(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencySettings.ToString())));
                                }
                            }
                            // The order number stays 0 unless the booking comes from a trip
                            // planner cart that holds a positive OrderNo.
                            long orderNo = 0;
                            if (!string.IsNullOrEmpty(passengerDetailsRequest.TripPlannerGoTo))
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.TripPlannerCart.ToString()) != null)
                                {
                                    TalviNex.TripPlanner.TRRequestCart trRequestCart = SessionHelper.GetObjectFromJson<TalviNex.TripPlanner.TRRequestCart>(En_Session.TripPlannerCart.ToString());

                                    // A cart without a positive OrderNo adds nothing to the
                                    // booking.
                                    if (trRequestCart != null && trRequestCart.OrderNo > 0)
                                    {
                                        orderNo = trRequestCart.OrderNo;
                                        if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                                        {
                                            objBookMaster.LPO_Number = "-";
                                        }
                                        if (string.IsNullOrEmpty(objBookMaster.LPOAttachment))
                                        {
                                            // Copies the LPO number, authoriser, date and
                                            // attachment from the first booking in the same order
                                            // that has both an LPO number and an attachment.
                                            BookMaster trLPODetails = ApproveOrder.OrderApproveBL.FetchListBookingByTRId(trRequestCart.OrderNo).Where<BookMaster>(b => b.LPO_Number != null && b.LPOAttachment != null).FirstOrDefault<BookMaster>();

                                            if (trLPODetails != null)
                                            {
                                                objBookMaster.LPO_Number = trLPODetails.LPO_Number;
                                                objBookMaster.LPO_AuthorizeBy = trLPODetails.LPO_AuthorizeBy;
                                                objBookMaster.LPO_Date = trLPODetails.LPO_Date;
                                                objBookMaster.LPOAttachment = trLPODetails.LPOAttachment;
                                            }
                                        }
                                    }
                                }
                            }
                            // Keeps the rule that a booking with an LPO attachment always has an
                            // LPO number, using "-" when none is known.
                            if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                            {
                                objBookMaster.LPO_Number = "-";
                            }
                            // OrderNo stays null rather than 0 when there is no trip planner
                            // order.
                            if (orderNo > 0)
                            {
                                objBookMaster.OrderNo = new long?(orderNo);
                            }
                            // The master PNR is applied only when the LORRADEX_MasterPNR setting is
                            // exactly 1 and the user is not an individual. An empty setting counts
                            // as 0.
                            if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? "0" : Shared.Value("LORRADEX_MasterPNR")) == 1 && !CommonBL.Is_Individual())
                            {
                                objBookMaster.MasterPNRNo = new long?((long)searchPackageModel.NewSuperPNRNo);
                            }
                            // A traveller id is set here only for corporate group types CRT, CRA
                            // or CRC, and only when no remote passenger is in the session. A
                            // remote passenger sets Travellerid further down instead.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.RemotePaxSettings.ToString()) == null &&
                                userGroupCorporate != null && (userGroupCorporate.GroupType == "CRT" || userGroupCorporate.GroupType=="CRA" || userGroupCorporate.GroupType=="CRC"))
                            {
                                int? corporateId = objBookMaster.CorporateId;
                                int num3 = 0;

                                if (corporateId.GetValueOrDefault() > num3 & corporateId.HasValue)
                                {
                                    corporateId = objBookMaster.CorporateId;
                                    // The corporate is loaded by the CorporateId set from the
                                    // session above, so this branch needs a positive corporate
                                    // setting.
                                    Corporate objCorporate = CorporateBL.FetchById(corporateId.GetValueOrDefault());

                                    if (objCorporate != null)
                                    {
                                        // A null IsApprovalProcess counts as false, so no
                                        // traveller id is set.
                                        if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                        {
                                            objBookMaster.Travellerid = new int?(vwUser.UserId);
                                        }
                                    }
                                }
                            }
                        }
                        else if (HttpContextHelper.Current.Session.GetString(En_Session.AgencySettings.ToString()) == null && HttpContextHelper.Current.Session.GetString(En_Session.CorporateSettings.ToString()) == null)
                        {
                            // Without a user or settings, the booking is billed to the B2C
                            // customer from the first portal settings row. It always takes the
                            // model's new master PNR, without the setting check used for logged-in
                            // users.
                            objBookMaster.CorporateId = OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;

                            objBookMaster.MasterPNRNo = new long?((long)searchPackageModel.NewSuperPNRNo);
                        }
                        // Lets several bookings in one trip basket share a master PNR. The first
                        // booking stores its PNR in the basket, and later bookings copy it from
                        // the basket.
                        TalviNex.TripBasket.TripBasket objTripBasket = SessionHelper.GetObjectFromJson<TalviNex.TripBasket.TripBasket>(En_Session.TripBasketSearchCriteria.ToString());

                        if (objTripBasket != null)
                        {
                            if (objTripBasket.IsTripBasket)
                            {
                                // A stored basket PNR above 0 overrides the master PNR chosen
                                // above.
                                if (Convert.ToInt64(objTripBasket.MasterPNRNo) > 0L)
                                {
                                    objBookMaster.MasterPNRNo = new long?(objTripBasket.MasterPNRNo);
                                }
                                else
                                {
                                    // The basket takes the absolute value of this booking's PNR. A
                                    // missing PNR becomes 0, which the next booking treats as
                                    // unset.
                                    objTripBasket.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                                }
                            }
                        }
                        // The basket is written back to the session even when it is null or is not
                        // a trip basket.
                        SessionHelper.SetObjectAsJson(En_Session.TripBasketSearchCriteria.ToString(), objTripBasket);
                        // Makes the master PNR non-null and non-negative. For example, -57 becomes
                        // 57 and null becomes 0.
                        objBookMaster.MasterPNRNo = new long?(Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault()));
                        if (searchPackageModel.SearchID > 0)
                        {
                            objBookMaster.SearchId = new int?(searchPackageModel.SearchID);
                        }
                        // A remote passenger in the session always sets the traveller id and
                        // overrides any value from the corporate approval check.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.RemotePaxSettings.ToString()) != null)
                        {
                            objBookMaster.Travellerid = new int?(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.RemotePaxSettings.ToString())));
                        }
                        // The contact number is "code - number" when a country code is present,
                        // such as "+1 - 2345". The lead passenger row below joins the two without
                        // the separator.
                        objBookMaster.ContactNo = (!string.IsNullOrEmpty(passengerDetailsRequest.Phone_CountryCode) ? passengerDetailsRequest.Phone_CountryCode + " - " + passengerDetailsRequest.Phone_PhoneNumber : passengerDetailsRequest.Phone_PhoneNumber);
                        objBookMaster.NetCC = new decimal?(default(decimal));
                        objBookMaster.CCCharges = new decimal?(default(decimal));
                        objBookMaster.OfflinePaymentFee = new decimal?(default(decimal));
                        objBookMaster.Cheque = new decimal?(default(decimal));
                        try
                        {
                            if (!string.IsNullOrEmpty(passengerDetailsRequest.QuoteNo))
                            {
                                // Keeps the quote number up to its first underscore. For "Q123_4",
                                // IndexOf('_') is 4, the search restarts at 3 and finds 4, so
                                // "Q123" is used. A quote with no underscore, or with one at index
                                // 0, gives a negative start index and throws. That exception, like
                                // any failure in the quotation lookup or update, is ignored, and
                                // the booking goes ahead without a QuoteNo.
                                int quotationId = VALDEDOR.Quotation.QuotationBL.FetchQoutationIdByNameNo(passengerDetailsRequest.QuoteNo.Substring(0, passengerDetailsRequest.QuoteNo.IndexOf('_', passengerDetailsRequest.QuoteNo.IndexOf('_') - 1)));
                                // The quotation status is set to C before the booking row is
                                // saved, through the quotation logic rather than this transaction.
                                VALDEDOR.Quotation.QuotationBL.UpdateQuotationStatus(En_QuotationStatus.C.ToString(), quotationId);
                                objBookMaster.QuoteNo = Convert.ToString(quotationId);
                            }
                        }
                        catch
                        {

                        }
                        // Each booking gets a new GUID as its email approval code.
                        objBookMaster.EmailApproveCode = new Guid?(Guid.NewGuid());

                        // Help desk bookings are tagged with the help desk user id from the
                        // session.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskUserDetails.ToString()) != null)
                        {
                            spCheckHelpDeskLoginDetail_Result objHelpDeskUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskUserDetails.ToString());

                            if (objHelpDeskUser != null)
                            {
                                objBookMaster.HelpDeskId = new int?(objHelpDeskUser.HelpDeskId);
                            }
                        }
                        try
                        {
                            // Sub-agency details take precedence: a positive SubAgencyId supplies
                            // the GL account and branch, and the corporate is used only when no
                            // sub-agency applies. Any exception in this block is ignored, so the
                            // back-office ids it has not set yet stay unset and the booking is
                            // still saved.
                            if (objBookMaster.SubAgencyId.HasValue && objBookMaster.SubAgencyId.GetValueOrDefault() > 0)
                            {
                                SubAgency objSubAgency = SubAgencyBL.FetchById(objBookMaster.SubAgencyId.Value);
                                if (objSubAgency != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = objSubAgency.GLAccountNo;
                                    objBookMaster.BranchId = objSubAgency.BranchId;
                                }
                            }
                            else if (objBookMaster.CorporateId.HasValue)
                            {
                                // The corporate record comes from the branch lookup and supplies
                                // the GL account and branch id.
                                if (objBookMaster.CorporateId.GetValueOrDefault() > 0)
                                {
                                    Corporate objCorporate = CorporateBL.FetchCorporateBranchById(objBookMaster.CorporateId.Value);
                                    if (objCorporate != null)
                                    {
                                        objBookMaster.CustomerBackOfficeId = objCorporate.GLAccountNo;
                                        objBookMaster.BranchId = objCorporate.BranchId;
                                    }
                                }
                            }
                            // A null BranchId compares as false, so the branch lookup runs only
                            // for a positive branch id.
                            if (objBookMaster.BranchId > 0)
                            {
                                // If no branch is found, reading its code throws. The exception is
                                // caught just below, and BranchBackOfficeId, the consultant id and
                                // the supplier id stay unset.
                                BranchMaster objBranchMaster = BranchMasterBL.FetchById(objBookMaster.BranchId.Value);
                                objBookMaster.BranchBackOfficeId = objBranchMaster.BackOfficeBranchCode;
                            }
                            // The consultant back-office id is copied only when the user record
                            // has a non-empty ConsultantID.
                            if (vwUser != null && vwUser.UserId > 0)
                            {
                                User objUser = UsersBL.FetchUserById(vwUser.UserId);
                                if (objUser != null)
                                {
                                    if (!string.IsNullOrEmpty(objUser.ConsultantID))
                                    {
                                        objBookMaster.ConsultantBackOfficeId = objUser.ConsultantID;
                                    }
                                }
                            }
                            //Supplier
                            MELTAFEN.Models.Supplier supplie = (from x in VALDEDOR.Supplier.SupplierBL.FetchSupplier() where x.SupplierName == objBookMaster.Supplier select x).FirstOrDefault();
                            // The supplier is matched by the name "Package" set in Supplier above.
                            // Only a match with a non-empty BackOfficeId is copied.
                            if (supplie != null && !string.IsNullOrEmpty(supplie.BackOfficeId))
                            {
                                objBookMaster.SupplierBackOfficeId = supplie.BackOfficeId;
                            }

                        }
                        catch (Exception exc)
                        {

                        }
                        // Saving here, inside the transaction, gives the row its BookingId, which
                        // every passenger and QC row below uses as a foreign key.
                        talviNex.BookMaster.Add(objBookMaster);
                        talviNex.SaveChanges();

                        // The hotel code text starts empty. hotelRoomNumber stays 0 in this method
                        // and is stored as the room number for every other passenger.
                        string hotelBookingCode = "";
                        int hotelRoomNumber = 0;
                        // The first passenger becomes the main person and holds the pricing. Every
                        // other passenger goes to the separate other-passenger table.
                        for (int PassengerIndex = 0; PassengerIndex < passengerDetailsRequest.PassengerDetails.Count(); PassengerIndex++)
                        {
                            if (PassengerIndex == 0)
                            {
                                BookPaxDetails objBookPaxDetails = new BookPaxDetails();
                                objBookPaxDetails.IsMainPerson = true;
                                objBookPaxDetails.Type = En_PaxType.Adult.ToString();
                                objBookPaxDetails.Title = passengerDetailsRequest.PassengerDetails[PassengerIndex].Title;
                                objBookPaxDetails.FirstName = passengerDetailsRequest.PassengerDetails[PassengerIndex].FirstName;
                                objBookPaxDetails.LastName = passengerDetailsRequest.PassengerDetails[PassengerIndex].LastName;
                                objBookPaxDetails.FullName = objBookPaxDetails.FirstName + " " + objBookPaxDetails.LastName;
                                objBookPaxDetails.Email = passengerDetailsRequest.Email;
                                objBookPaxDetails.Phone = (!string.IsNullOrEmpty(passengerDetailsRequest.Phone_CountryCode) ? passengerDetailsRequest.Phone_CountryCode + passengerDetailsRequest.Phone_PhoneNumber : passengerDetailsRequest.Phone_PhoneNumber);

                                // Only the main passenger row holds money values. BaseFare is the
                                // total price and ServiceFee is its negative, and the remaining
                                // amounts, including AutoDiscount after it is set a second time,
                                // are 0.
                                objBookPaxDetails.BaseFare = new decimal?(totalPrice);
                                objBookPaxDetails.ServiceFee = new decimal?(-totalPrice);
                                objBookPaxDetails.AutoDiscount = new decimal?(totalPrice);
                                objBookPaxDetails.Total = new decimal?(default(decimal));
                                objBookPaxDetails.SubAgentFee = new decimal?(default(decimal));
                                objBookPaxDetails.GrossServiceFee = new decimal?(default(decimal));

                                objBookPaxDetails.MarkupFee = new decimal?(default(decimal));
                                objBookPaxDetails.AdditionalFee = new decimal?(default(decimal));

                                objBookPaxDetails.AutoDiscount = new decimal?(default(decimal));
                                objBookPaxDetails.ManualDiscount = new decimal?(default(decimal));
                                objBookPaxDetails.AgencyFee = new decimal?(default(decimal));

                                // Linked to the BookMaster row saved above. Each passenger row is
                                // saved straight away, inside the same transaction.
                                objBookPaxDetails.BookingId = objBookMaster.BookingId;
                                objBookPaxDetails.ActivitiesTransferName = ServiceResult.ActivitieResultList.Name;
                                objBookPaxDetails.ActivitiesTourOption = ServiceResult.ActivitieResultList.Cms_Package_Service_OptionModel[0].ProviderOptionName;
                                objBookPaxDetails.ServiceItemId = new int?(ServiceResult.ActivitieResultList.Cms_Package_Service_OptionModel[0].OptionId);
                                objBookPaxDetails.ServiceId = new int?(ServiceResult.ActivitieResultList.ServiceId);
                                talviNex.BookPaxDetails.Add(objBookPaxDetails);
                                talviNex.SaveChanges();

                                // A non-empty code starts the text as " Hotel (CODE". The closing
                                // parenthesis is added after the loop.
                                if (!string.IsNullOrEmpty(objBookPaxDetails.Hotel_BookingCode))
                                {
                                    hotelBookingCode = (hotelBookingCode == "" ? " Hotel (" : ",") + objBookPaxDetails.Hotel_BookingCode;
                                }
                            }
                            else
                            {
                                // Passengers other than the first get no amounts or service ids,
                                // only names, contact details, room number and type.
                                BookTROtherPaxDetails objBookPaxDetails = new BookTROtherPaxDetails();

                                // Any type other than Adult, such as an infant, is stored as
                                // Children.
                                if (passengerDetailsRequest.PassengerDetails[PassengerIndex].Type == En_PaxType.Adult)
                                {
                                    objBookPaxDetails.Type = En_PaxType.Adult.ToString();
                                }
                                else
                                {
                                    objBookPaxDetails.Type = En_PaxType.Children.ToString();
                                }
                                objBookPaxDetails.Title = passengerDetailsRequest.PassengerDetails[PassengerIndex].Title;
                                objBookPaxDetails.FirstName = passengerDetailsRequest.PassengerDetails[PassengerIndex].FirstName;
                                objBookPaxDetails.LastName = passengerDetailsRequest.PassengerDetails[PassengerIndex].LastName;
                                objBookPaxDetails.Email = passengerDetailsRequest.Email;
                                objBookPaxDetails.Phone = passengerDetailsRequest.Phone_PhoneNumber;

                                // The room number is converted through byte, so a value outside 0
                                // to 255 would throw.
                                objBookPaxDetails.HotelRoomNo = new int?(Convert.ToByte(hotelRoomNumber));

                                // Each additional passenger row is saved with the BookingId of the
                                // master row.
                                objBookPaxDetails.BookingId = new int?(objBookMaster.BookingId);
                                talviNex.BookTROtherPaxDetails.Add(objBookPaxDetails);
                                talviNex.SaveChanges();

                            }
                        }

                        // Closes the bracket opened by the first code, giving for example " Hotel
                        // (CODE)". An empty text stays empty.
                        if (hotelBookingCode != "")
                        {
                            hotelBookingCode += ")";
                        }

                        //QC
                        try
                        {
                            // QC attributes selected in the session are saved one row each against
                            // the new booking. A missing or empty list adds no rows.
                            List<QCAttributeViewModel> lstQC = SessionHelper.GetObjectFromJson<List<QCAttributeViewModel>>(En_Session.SelectedQCDetails.ToString());

                            if (lstQC != null && lstQC.Count > 0)
                            {
                                foreach (QCAttributeViewModel objQC in lstQC)
                                {
                                    BookPaxQC objBookPaxQC = new BookPaxQC
                                    {
                                        AttributeId = objQC.AttributeId,
                                        BookingId = objBookMaster.BookingId,
                                        CaptionName = objQC.CaptionName,
                                        CaptionValue = objQC.CaptionValue,
                                    };
                                    talviNex.BookPaxQC.Add(objBookPaxQC);
                                    // Each QC row is saved on its own, so rows saved before a
                                    // failure stay in the transaction.
                                    talviNex.SaveChanges();
                                }
                            }
                        }
                        catch
                        {
                            // After a QC failure, QC entities that were added but not saved are
                            // detached. The final SaveChanges then does not retry them, and the
                            // booking commits without them.
                            foreach (var qcEntry in talviNex.ChangeTracker.Entries<BookPaxQC>().Where(e => e.State == Microsoft.EntityFrameworkCore.EntityState.Added).ToList())
                            {
                                qcEntry.State = Microsoft.EntityFrameworkCore.EntityState.Detached;
                            }
                        }
                        // Saves any changes still pending before the commit makes every insert in
                        // this method permanent.
                        talviNex.SaveChanges();
                        transaction.Commit();


                        objBookMaster.BookingDetail = hotelBookingCode;

                        // After the commit, the originating search is marked as Booked and
                        // successful. If this update throws, the committed booking stays and the
                        // method returns false.
                        CommonSearchDetailsBL.UpdateSearchDetail(searchPackageModel.SearchID, "", "", En_Search_TransectionStatus.Booked.ToString(), (short)En_Traveller_Search_Status.Success);
                    }
                }
                // Returning true means the booking, passenger and any QC rows were committed and
                // the search status was updated.
                return true;
            }
            catch (Exception ex)
            {
                // Logs the inner exception's message when there is one, because it usually carries
                // the database error text.
                string errorMessage = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // Adds the ticket issue message from the resource file, with both placeholders
                // filled with empty strings.
                errorMessage += " [" + string.Format(Resources.GetResourceString("Error.TicketIssueMessage"), "", "") + "]";
                ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.Error, errorMessage, true, ex);

                // A failure is recorded in the error log under the Flight module and reported to
                // the caller as false.
                return false;
            }
        }


    }
}
