/*
 * Records a dynamic package booking from what earlier steps left in session: the package search,
 * the passenger form, the user and group, and the trip-planner and trip-basket state. A BookMaster
 * row is built from these, then given its currency, agency or corporate owner, LPO data, master
 * PNR and back-office ids. It is saved with one BookPaxDetails row per passenger inside one
 * database transaction. After the commit, the new booking id, TRNo and master PNR number are
 * written back into the session search object, and the booking id is added to the payment list.
 * Each selected air, hotel or activity service is then stored by its own insert method, and SIR
 * files may be exported. The method returns true even when a service insert or the export fails,
 * and false on other exceptions after the search is read.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore.Storage;
using VALDEDOR.Supplier;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.DynamicPackage;
using PassengerDetailsRequest = TalviNex.SabreWebservices.PassengerDetailsRequest;
using PassengerDetails = TalviNex.SabreWebservices.PassengerDetails;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR.Quotation;
using TalviNex.TripPlanner;
using static TalviNex.TripPlanner.TRRequestCart;
using TalviNex.TripBasket;

namespace VALDEDOR.DynamicPackage
{
    public static partial class DynamicPackageBookingBL
    {
        /// <summary>
        /// PaymentSuccess is stored as Is_Booking_Success on the master row and is passed unchanged
        /// to each service insert.
        /// </summary>
        public static bool InsertDynamicPackage(bool PaymentSuccess)
        {
            // This read is outside the try, so an exception here reaches the caller; a null result
            // only fails inside the try, where it makes the method return false.
            SearchPackageModel PackageSearch = STPSessionHelper.SessionHelper.GetObjectFromJson<SearchPackageModel>(En_Session.DynamicPackageSearch.ToString());

            try
            {
                // Both are declared outside the using blocks so the service and export steps can
                // use them after the context is disposed; MasterPNRNo is what the SIR export
                // searches by.
                int BookingId = 0;
                long MasterPNRNo = 0;
                // Passenger supplies contact, payment and LPO data and the traveller list; the
                // code reads its first traveller without checking, so an empty list fails and the
                // method returns false.
                PassengerDetailsRequest Passenger = STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.DynamicPackagePassengers.ToString());

                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // Both SaveChanges calls run in this transaction, so the master row and its
                    // passenger rows are committed together; if an exception escapes before
                    // Commit, disposing the uncommitted transaction rolls both back.
                    using (var transaction = _context.Database.BeginTransaction())
                    {
                        // Stays zero unless the payment type is online.
                        Decimal AmountTobePaid = 0;

                        // TotalAmount stays zero, as each service booking of the package carries
                        // its own; the package price is held in ServiceFee and NetAmount, and the
                        // Paid amount is taken from NetAmount. AdditionalFee is the per-person profit times
                        // the traveller count (profit 50 with 3 travellers gives 150), and it
                        // stays null when no profit is set. TravelDate and Hotel_Checkout come
                        // from the first date flagged as selected; if no date is flagged,
                        // FirstOrDefault returns null and this throws.
                        var objBookMaster = new BookMaster 
                        {
                            BookingType = En_BookingType.Package.ToString(),
                            Supplier = En_BookingType.Package.ToString(),
                            EmailAddress = Passenger.Email,
                            PaymentType = Passenger.PaymentType.ToString(),
                            PaxCount = Convert.ToInt16(PackageSearch.PackageRoom.Sum(p => p.NumberOfAdult + p.NumberOfChild)),
                            TotalAmount = Decimal.Zero,
                            PG_ServiceFee  = PackageSearch.Selected_PG_ServiceFee,
                            ServiceFee = PackageSearch.SelectedPackage.PackagePriceVariants.PackagePrice,
                            NetAmount = PackageSearch.SelectedPackage.PackagePriceVariants.PackagePrice,
                            AdditionalFee = (PackageSearch.SelectedPackage.PackageProfit == null) ? PackageSearch.SelectedPackage.PackageProfit : (decimal)PackageSearch.SelectedPackage.PackageProfit * Passenger.PassengerDetails.Count,
                            PG_ReceiptId = PackageSearch.PG_ReceiptId,
                            CurrencyCode = CurrencyMasterBL.FindSessionCurrency(),
                            BookDate = DateTime.Now,
                            TravelDate = PackageSearch.SelectedPackage.PackageOperationsDatesList.Where(p => p.IsSelectedDate == true).FirstOrDefault().FromDate,
                            Hotel_Checkout = PackageSearch.SelectedPackage.PackageOperationsDatesList.Where(p => p.IsSelectedDate == true).FirstOrDefault().Todate,
                            CreatedOn = DateTime.Now,
                            CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name == null ? "" : STPSessionHelper.HttpContextHelper.Current.User.Identity.Name,
                            IPAddress = Utility.GetClientIPAddress(),
                            BookingDevice = CommonBL.GetRequestDevice(),
                            MainPersonName = Passenger.PassengerDetails[0].FirstName + " " + Passenger.PassengerDetails[0].LastName,
                            Is_Booking_Success = PaymentSuccess,
                        };

                        // Only online payments copy NetAmount into Paid; every other payment
                        // type records zero as paid.
                        if (Passenger.PaymentType == En_PaymentType.Online)
                        {
                            AmountTobePaid = objBookMaster.NetAmount;
                        }
                        objBookMaster.Paid = AmountTobePaid;

                        if (PackageSearch.PG_ReceiptId > 0)
                        {
                            objBookMaster.PG_ReceiptId = PackageSearch.PG_ReceiptId;
                        }

                        if (!string.IsNullOrEmpty(Passenger.LPONumber))
                        {
                            objBookMaster.LPO_Number = Passenger.LPONumber;
                        }
                        if (!string.IsNullOrEmpty(Passenger.AuthorizeBy))
                        {
                            objBookMaster.LPO_AuthorizeBy = Passenger.AuthorizeBy;
                        }
                        if (!string.IsNullOrEmpty(Passenger.LPOFileName))
                        {
                            objBookMaster.LPOAttachment = Passenger.LPOFileName;
                        }
                        // A DateTime.MinValue LPO date, the default of an unset DateTime, is
                        // replaced with the current time.
                        objBookMaster.LPO_Date = Passenger.LPODate == DateTime.MinValue ? DateTime.Now : Passenger.LPODate;

                        // LPOAttachment now holds Passenger.LPOFileName, including null or empty,
                        // and the trip-planner and dummy-number checks below test this value.
                        objBookMaster.LPOAttachment = Passenger.LPOFileName;

                        // This is the default currency, used unless the session group lookup below
                        // supplies one; CurrencyCode was set separately from the session currency.
                        objBookMaster.Currency = string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? OBVATOStaticData.ST_Currency : ObbeMex.Shared.Value("Currency_Default");

                        // The package title is stored both as the journey name and as the booking
                        // detail text.
                        objBookMaster.journeyName = PackageSearch.SelectedPackage.PackageTitle;
                        objBookMaster.BookingDetail =PackageSearch.SelectedPackage.PackageTitle;

                        #region Set Currency from Session
                        // objUserGroup is declared outside the block because the approval check
                        // further down reads it again.
                        UserGroup objUserGroup = null;
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                            // Groups SAC, CRT, SAA and CRC keep the default currency; any other
                            // group with a corporate or sub-agency id in session may get a
                            // per-account currency and rate.
                            if (objUserGroup != null && objUserGroup.GroupType != En_UserGroup.SAC.ToString() && objUserGroup.GroupType != En_UserGroup.CRT.ToString() && objUserGroup.GroupType != En_UserGroup.SAA.ToString() && objUserGroup.GroupType != En_UserGroup.CRC.ToString())
                            {
                                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CompanySubAgencyId.ToString()) != null || STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                                {
                                    // The first value picks the account kind for the rate lookup,
                                    // 1 for corporate and 2 for sub-agency, and the second is that
                                    // account's id.
                                    int SubAgencyOrCorporateId = 1, SubAgencyOrCorporateById = 0;

                                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                                    {
                                        SubAgencyOrCorporateId = 1;
                                        SubAgencyOrCorporateById = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                                    }
                                    // Sub-agency is checked last, so it wins when both ids are in
                                    // session: CorporateId 5 and CompanySubAgencyId 9 give the
                                    // lookup (2, 9).
                                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CompanySubAgencyId.ToString()) != null)
                                    {
                                        SubAgencyOrCorporateId = 2;
                                        SubAgencyOrCorporateById = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CompanySubAgencyId.ToString()));
                                    }
                                    var objCurrency = CurrencyMasterBL.GetCurrencyRateById(SubAgencyOrCorporateId, SubAgencyOrCorporateById);
                                    // Currency and Rate change only when the lookup returns a
                                    // currency; otherwise the default currency stays and Rate is
                                    // left unset.
                                    if (objCurrency != null && objCurrency.Currency != null)
                                    {
                                        objBookMaster.Currency = objCurrency.Currency;
                                        objBookMaster.Rate = objCurrency.Rate;
                                    }
                                }
                            }
                        }
                        #endregion
                        //get travelers and company information from session //start
                        var objesponsebook = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.UserSession.ToString());
                        // A logged-in user gets the owner, trip-planner and approval handling
                        // below; with no user session the B2C branch applies instead.
                        if (objesponsebook != null)
                        {
                            objBookMaster.UserId = objesponsebook.UserId;

                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                            {
                                // Convert.ToInt32 throws on a non-numeric session value, which
                                // makes the whole method return false; zero or negative ids leave
                                // CorporateId unset.
                                if (Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) > 0)
                                {
                                    objBookMaster.CorporateId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                                }
                            }
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CompanySubAgencyId.ToString()) != null)
                            {
                                if (Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CompanySubAgencyId.ToString())) > 0)
                                {
                                    objBookMaster.SubAgencyId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CompanySubAgencyId.ToString()));
                                }
                            }
                            // Stays zero unless the traveller came from the trip planner and the
                            // cart holds an order number above zero.
                            Int64 TripPlannerMasterPNR = 0;
                            if (!string.IsNullOrEmpty(Passenger.TripPlannerGoTo))
                            {
                                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.TripCart.ToString()) != null)
                                {
                                    var objTR = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripCart.ToString());
                                    if (objTR != null && objTR.OrderNo > 0)
                                    {
                                        TripPlannerMasterPNR = objTR.OrderNo;

                                        //if lpo attachment is available then full fill lpo no with dummy row
                                        if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                                        {
                                            objBookMaster.LPO_Number = "-";
                                        }
                                        //if lpo information is not append with booking the check for lpo information with same dubai pnr and copy those information to current booking table
                                        if (string.IsNullOrEmpty(objBookMaster.LPOAttachment))
                                        {
                                            // Of the earlier bookings under the same trip-planner
                                            // order, the first with both an LPO number and an
                                            // attachment lends all four LPO fields to this
                                            // booking.
                                            var lstPrevNumberLPOBook = ApproveOrder.OrderApproveBL.FetchListBookingByTRId(objTR.OrderNo).Where(b => b.LPO_Number != null && b.LPOAttachment != null).FirstOrDefault();//to get LPO details of trip request id
                                            if (lstPrevNumberLPOBook != null)
                                            {
                                                objBookMaster.LPO_Number = lstPrevNumberLPOBook.LPO_Number;
                                                objBookMaster.LPO_AuthorizeBy = lstPrevNumberLPOBook.LPO_AuthorizeBy;
                                                objBookMaster.LPO_Date = lstPrevNumberLPOBook.LPO_Date;
                                                objBookMaster.LPOAttachment = lstPrevNumberLPOBook.LPOAttachment;
                                            }
                                        }
                                    }
                                }
                            }
                            //if lpo attachment is available then full fill lpo no with dummy row
                            if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                            {
                                // This repeats the dummy LPO number rule for bookings that did not
                                // take the trip-planner path; on that path the value is already
                                // set and nothing changes.
                                objBookMaster.LPO_Number = "-";
                            }
                            if (TripPlannerMasterPNR > 0)
                            {
                                // Links the package booking to the trip-planner order so its
                                // bookings share one order number.
                                objBookMaster.OrderNo = TripPlannerMasterPNR;
                            }

                            #region auto generate master pnr no
                            // A master PNR is generated here only when the LORRADEX_MasterPNR setting
                            // is exactly 1; an empty setting counts as 0. A non-numeric value
                            // would throw and make the method return false.
                            if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR")) == 1)
                            {
                                // The generated number is also kept in the search object;
                                // Convert.ToInt32 of a value beyond the Int32 range throws, and
                                // the method returns false.
                                objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                PackageSearch.NewSuperPNRNo = Convert.ToInt32(objBookMaster.MasterPNRNo.GetValueOrDefault());
                            }
                            #endregion


                            #region for task approval package save
                            // The approval traveller is set here only when no other-portal agency
                            // id is in session; otherwise the later step sets Travellerid from
                            // that id.
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.OtherPortalAgencyID.ToString()) == null)
                            {
                                // For corporate groups CRT, CRA and CRC, Travellerid is set to the
                                // logged-in user when the booking's corporate has
                                // IsApprovalProcess true.
                                if (objUserGroup != null && (objUserGroup.GroupType == En_UserGroup.CRT.ToString() || objUserGroup.GroupType == En_UserGroup.CRA.ToString() || objUserGroup.GroupType == En_UserGroup.CRC.ToString()))
                                {
                                    if (objBookMaster.CorporateId != null && objBookMaster.CorporateId > 0)
                                    {
                                        Corporate objCorporate = CorporateBL.FetchById((int)objBookMaster.CorporateId);
                                        if (objCorporate != null)
                                        {
                                            if (objCorporate.IsApprovalProcess == true)
                                            {
                                                objBookMaster.Travellerid = objesponsebook.UserId;
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion for task approval package save end
                        }
                        #region For B2C Customer
                        else if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) == null)
                        {
                            // With no user, corporate or sub-agency in session, the booking is
                            // assigned to the B2C customer from the first portal settings entry
                            // and always gets a master PNR, whatever the master PNR setting says.
                            // With no user but either id present, neither branch runs, so no
                            // master PNR is generated here.
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CompanySubAgencyId.ToString()) == null)
                            {

                                objBookMaster.CorporateId = OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;
                                
                                #region auto generate master pnr no
                                objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                PackageSearch.NewSuperPNRNo = Convert.ToInt32(objBookMaster.MasterPNRNo.GetValueOrDefault());
                                #endregion
                            }
                        }
                        #endregion
                        //get travelers and company information from session //end

                        #region for trip basket

                        TripBasket objTripBasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasketObj.ToString());
                        // Bookings in one trip basket share a master PNR: a basket that already
                        // has one gives it to this booking, and an empty basket takes this
                        // booking's number.
                        if (objTripBasket != null && objTripBasket.IsTripBasket == true)
                        {
                            if (Convert.ToInt64(objTripBasket.MasterPNRNo) > 0)
                            {
                                objBookMaster.MasterPNRNo = objTripBasket.MasterPNRNo;
                                PackageSearch.NewSuperPNRNo = Convert.ToInt32(objTripBasket.MasterPNRNo);
                            }
                            else
                            {
                                objTripBasket.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                            }
                        }
                        // The basket is written back so the next booking added to it sees the
                        // master PNR set here.
                        SessionHelper.SetObjectAsJson(En_Session.TripBasketObj.ToString(), objTripBasket);

                        #endregion
                        // Makes the master PNR non-negative and turns null into 0, so the cast to
                        // long after the first save cannot fail.
                        objBookMaster.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                        PackageSearch.NewSuperPNRNo = Math.Abs(PackageSearch.NewSuperPNRNo);
                        // SearchId is left unset when the search id is zero or negative.
                        if (PackageSearch.SearchID > 0)
                        {
                            objBookMaster.SearchId = PackageSearch.SearchID;
                        }

                        #region loggedin id for modification only store for task approval request
                        // When acting for another portal agency, Travellerid takes that session
                        // agency id.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.OtherPortalAgencyID.ToString()) != null)
                        {
                            objBookMaster.Travellerid = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.OtherPortalAgencyID.ToString()));
                        }
                        #endregion

                        // Country code and number are joined with " - ", so code 1 and number 555
                        // give "1 - 555"; without a code only the number is stored.
                        objBookMaster.ContactNo = (!string.IsNullOrEmpty(Passenger.Phone_CountryCode)) ? Passenger.Phone_CountryCode + " - " + Passenger.Phone_PhoneNumber : Passenger.Phone_PhoneNumber;
                        // Convert.ToInt32 throws on a non-numeric night count, and the method
                        // returns false.
                        objBookMaster.NoOfNight = Convert.ToInt32(PackageSearch.SelectedPackage.NoOfNight);

                        #region for internal use fields
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null)
                        {
                            // OfflineCC is copied for every group except WLK; the group is read
                            // from session again rather than taken from objUserGroup.
                            if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                            {
                                objBookMaster.OfflineCC = Passenger.OfflineCC;
                            }
                        }
                        // These payment breakdown values are copied from the passenger form
                        // without checks.
                        objBookMaster.InvoiceAmount = Passenger.InvoiceAmount;
                        objBookMaster.NetCC = Passenger.NetCCAmt;
                        objBookMaster.CCCharges = Passenger.CCCharge;
                        objBookMaster.OfflinePaymentFee = Passenger.OfflinePaymentFee;
                        objBookMaster.Cheque = Passenger.Cheque;
                        #endregion
                        #region update qoutation id for offline and quotation number
                        // Errors in this block are swallowed, so a malformed quote number leaves
                        // QuoteNo unset and the booking goes on.
                        try
                        {
                            if (!string.IsNullOrEmpty(Passenger.QuoteNo))
                            {
                                // The second IndexOf starts one character before the first
                                // underscore, so it finds that same underscore and the prefix
                                // before it is kept: "Q12_3" gives i = 3, search from 2 finds 3,
                                // and "Q12" is looked up. With no underscore, or one at position
                                // 0, the start index is negative, IndexOf throws and the block is
                                // skipped.
                                int iqouteId = QuotationBL.FetchQoutationIdByNameNo(Passenger.QuoteNo.Substring(0, Passenger.QuoteNo.IndexOf('_', Passenger.QuoteNo.IndexOf('_') - 1)));
                                QuotationBL.UpdateQuotationStatus(En_QuotationStatus.Booked.ToString(), iqouteId);
                                // QuoteNo stores the looked-up quotation id as text, not the quote
                                // number typed in the form.
                                objBookMaster.QuoteNo = Convert.ToString(iqouteId);
                            }
                        }
                        catch
                        {

                        }
                        #endregion
                        // Each booking gets a fresh GUID as its email approval code.
                        objBookMaster.EmailApproveCode = Guid.NewGuid();

                        // HelpDeskId is set only when a help desk login record is in session.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskLoginDetail.ToString()) != null)
                        {
                            var LoginDetail = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskLoginDetail.ToString());
                            if (LoginDetail != null)
                            {
                                objBookMaster.HelpDeskId = LoginDetail.HelpDeskId;
                            }
                        }

                        #region advance rv details
                        // A missing RV number becomes an empty string, and an amount of zero or
                        // below is stored as 0.
                        objBookMaster.AdvanceRVNumber = ((!string.IsNullOrEmpty(Passenger.AdvanceRVNo)) ? Passenger.AdvanceRVNo : "");
                        objBookMaster.AdvanceRVAmt = ((Passenger.AdvanceRVAmt > Decimal.Zero) ? Passenger.AdvanceRVAmt : Convert.ToDecimal(0));
                        #endregion

                        #region for sales Consultant
                        // Errors here are swallowed: a failure leaves the later back-office ids
                        // unset but the booking is still saved.
                        try
                        {

                            // A sub-agency takes precedence over a corporate as the source of the
                            // customer back-office id and branch.
                            if (objBookMaster.SubAgencyId != null && objBookMaster.SubAgencyId > 0)
                            {
                                SubAgency objSubAgency = SubAgencyBL.FetchById((int)objBookMaster.SubAgencyId);
                                if (objSubAgency != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = objSubAgency.GLAccountNo;
                                    objBookMaster.BranchId = objSubAgency.BranchId;
                                }
                            }
                            else if (objBookMaster.CorporateId != null && objBookMaster.CorporateId > 0) //get back office id from corporate
                            {
                                Corporate objCor = CorporateBL.FetchCorporateBranchById((int)objBookMaster.CorporateId);
                                if (objCor != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = objCor.GLAccountNo;
                                    objBookMaster.BranchId = objCor.BranchId;
                                }
                            }
                            // Whichever account supplied BranchId, its branch gives the branch
                            // code; a branch id with no branch record throws, which skips the
                            // consultant and supplier ids below.
                            if (objBookMaster.BranchId != null && objBookMaster.BranchId > 0) //get back office id from branch
                            {
                                BranchMaster objBranch = BranchMasterBL.FetchById((int)objBookMaster.BranchId);
                                objBookMaster.BranchBackOfficeId = objBranch.BackOfficeBranchCode;
                            }

                            if (objesponsebook != null && objesponsebook.UserId > 0)
                            {
                                // The consultant id comes from the current user's record, and only
                                // when it is not empty.
                                User objUsr = UsersBL.FetchUserById(objesponsebook.UserId);
                                if (objUsr != null && !string.IsNullOrEmpty(objUsr.ConsultantID))
                                {
                                    objBookMaster.ConsultantBackOfficeId = objUsr.ConsultantID;
                                }
                            }

                            // Supplier was set to the Package booking type, so the supplier record
                            // with that name supplies the back-office id.
                            var objSupplier = SupplierBL.FetchSupplier().Where(x => x.SupplierName == objBookMaster.Supplier).FirstOrDefault(); //get back office id by product from supplier
                            if (objSupplier != null && !string.IsNullOrEmpty(objSupplier.BackOfficeId))
                            {
                                objBookMaster.SupplierBackOfficeId = objSupplier.BackOfficeId;
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                        #endregion

                        // The first save is needed to obtain BookingId, which every passenger row
                        // below references.
                        _context.BookMaster.Add(objBookMaster);
                        _context.SaveChanges();
                        BookingId = objBookMaster.BookingId;
                        MasterPNRNo = (long)objBookMaster.MasterPNRNo;

                        // Counts the rows added so only the first passenger becomes the main
                        // person.
                        int travellersAdded = 0;
                        foreach (PassengerDetails Passengers in Passenger.PassengerDetails)
                        {
                            // The package price is split evenly across passengers: 900 for 3
                            // travellers gives 300 as gross fee, service fee and total on each
                            // row. AdditionalFee holds the per-person profit, not the total on the
                            // master row. Quantity holds the full traveller count on every row.
                            var objBookPaxDetails = new BookPaxDetails
                            {
                                Type = Passengers.Type.ToString(),
                                FirstName = Passengers.FirstName,
                                LastName = Passengers.LastName,
                                FullName = Passengers.FirstName + " " + Passengers.LastName,
                                Title = Passengers.Title,
                                Email = Passenger.Email,
                                Phone = (!string.IsNullOrEmpty(Passenger.Phone_CountryCode)) ? Passenger.Phone_CountryCode + Passenger.Phone_PhoneNumber : Passenger.Phone_PhoneNumber,
                                Visa_Attachment = Passengers.PassportSizePhote,
                                Visa_AttachmentPassport = Passengers.AttachmentPassport,
                                Visa_AttchmentExtra1 = Passengers.AttchmentExtra1,
                                PackageId = PackageSearch.SelectedPackage.PackageId,
                                PackageFromDate = PackageSearch.SelectedPackage.PackageOperationsDatesList.Where(p => p.IsSelectedDate == true).FirstOrDefault().FromDate,
                                PackageToDate = PackageSearch.SelectedPackage.PackageOperationsDatesList.Where(p => p.IsSelectedDate == true).FirstOrDefault().Todate,
                                Quantity = PackageSearch.PackageRoom.Sum(p => p.NumberOfChild + p.NumberOfAdult),
                                PackageNotes = PackageSearch.SelectedPackage.PackageShortDescription,
                                PackageName =PackageSearch.SelectedPackage.PackageTitle,
                                BookingId = BookingId,
                                GrossServiceFee = PackageSearch.SelectedPackage.PackagePriceVariants.PackagePrice / Passenger.PassengerDetails.Count,
                                AdditionalFee = PackageSearch.SelectedPackage.PackageProfit,
                                ServiceFee = PackageSearch.SelectedPackage.PackagePriceVariants.PackagePrice / Passenger.PassengerDetails.Count,
                                BaseFare = 0.00M,
                                Total = PackageSearch.SelectedPackage.PackagePriceVariants.PackagePrice / Passenger.PassengerDetails.Count

                            };
                            if (travellersAdded == 0)
                            {
                                objBookPaxDetails.IsMainPerson = true;
                            }
                            // Set on every pass to the same value and set again after the commit.
                            PackageSearch.NewBookingId = BookingId;
                            _context.BookPaxDetails.Add(objBookPaxDetails);
                            travellersAdded++;
                        }
                        _context.SaveChanges();

                        // Everything after the commit runs on saved data: an exception from here
                        // to the end of the block returns false while the booking rows stay
                        // committed.
                        transaction.Commit();

                        #region update search transaction code
                        // Marks the original search as booked.
                        CommonSearchDetailsBL.UpdateSearchDetail(PackageSearch.SearchID, "", "", En_Search_TransectionStatus.Bookingdone.ToString(), 2);
                        #endregion

                        #region update quotation status
                        // The quote booked status is added only when QuotationDetailId is above
                        // zero and the payment type is not credit card.
                        if (objBookMaster.QuotationDetailId != null && objBookMaster.QuotationDetailId > 0)
                        {
                            if (objBookMaster.PaymentType.Trim() != En_PaymentType.CreditCard.ToString())
                            {
                                QuotationBL.AddQuoteBookStatus(objBookMaster.QuotationDetailId != null ? (int)objBookMaster.QuotationDetailId : 0, null, true);
                            }
                        }
                        #endregion

                        PackageSearch.NewBookingId = objBookMaster.BookingId;
                        // TRNo becomes 0 when the view has no row or a null TRNo; more than one
                        // row for the booking makes SingleOrDefault throw.
                        long TRNo = _context.vw_GetTRNos.Where(c => c.BookingId==PackageSearch.NewBookingId).Select(c => c.TRNo ??0).SingleOrDefault();
                        PackageSearch.TRNo = TRNo;

                        // The search object goes back into session with BookingCheck,
                        // NewBookingId, TRNo and NewSuperPNRNo filled in.
                        PackageSearch.BookingCheck = true;
                        SessionHelper.SetObjectAsJson(En_Session.DynamicPackageSearch.ToString(), PackageSearch);

                        // ToUpper throws when the BackOffice_Provider setting is null, and the
                        // method returns false.
                        var ProductProvider = ObbeMex.Shared.Value("BackOffice_Provider").ToUpper();

                        // The booking id is appended to the session list of ids awaiting payment,
                        // and the list is created when none exists yet.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.BookingIdForPayment.ToString()) != null)
                        {
                            List<int> lstBookingIds = SessionHelper.GetObjectFromJson<List<int>>(En_Session.BookingIdForPayment.ToString());
                            lstBookingIds.Add(PackageSearch.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.BookingIdForPayment.ToString(), lstBookingIds);
                        }
                        else
                        {
                            var lstBookingIds = new List<int>();
                            lstBookingIds.Add(PackageSearch.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.BookingIdForPayment.ToString(), lstBookingIds);
                        }
                    }
                }
                #region  to insert into all result on different table
                #region for services

                // Services are stored after the package transaction has closed, and any failure
                // here, including in the export, is swallowed, so the method still returns true.
                try
                {
                    // Each selection is matched to its service result by PackageServiceId;
                    // selections with no match or of another service type are skipped.
                    foreach (ServiceInformationSelectionDetails SelectionDetail in PackageSearch.SelectedPackage.SelectionDetails)
                    {
                        ServiceResult objService = PackageSearch.SelectedPackage.ServiceResultList.Where(s => s.PackageServiceId == SelectionDetail.PackageServiceId).FirstOrDefault();

                        if (objService != null)
                        {
                            if (SelectionDetail.ServiceType == En_BookingType.Air.ToString())
                            {
                                InsertAirResult(ref objService, PaymentSuccess);
                            }
                            else if (SelectionDetail.ServiceType == En_BookingType.Hotel.ToString())
                            {
                                InsertHotelResult(ref objService, PaymentSuccess);

                            }
                            else if (SelectionDetail.ServiceType == En_BookingType.Activities.ToString())
                            {
                                InsertActivitiesResult(ref objService, PaymentSuccess);
                            }
                        }
                    }

                    #endregion


                    //auto generate SIR files

                    if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_DynamicPackage_IsAutoExport")) ? "0": ObbeMex.Shared.Value("B2B_DynamicPackage_IsAutoExport")) == 1)
                    {
                        // The package-level PNR session key is cleared before the export and again
                        // after it, so the export works only from the master PNR.
                        STPSessionHelper.HttpContextHelper.Current.Session.Remove(En_Session.AllPackageMasterPNRs.ToString()); //to generate file for sir and sir xml direclty with out intervention clear package level session
                        // Every booking stored under this master PNR is exported, one SIR and SIR
                        // XML file per booking id.
                        List<BookMaster> lstBook = BookingBL.Fetch_By_MasterPNRNo(MasterPNRNo);
                        if (lstBook.Count > 0 && lstBook != null)
                        {
                            foreach (var v1 in lstBook)
                            {
                                CommonBL.SIRExportXMLForPackages(v1.BookingId); //generate SIR and SIR XML file
                            }
                        }

                        //remove session for next user
                        STPSessionHelper.HttpContextHelper.Current.Session.Remove(En_Session.AllPackageMasterPNRs.ToString());
                    }



                }
                catch
                {

                }
                #endregion

                // Reached once the package booking is committed, whatever the service inserts and
                // export did.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the session reads, the master row or passenger rows, or the
                // steps after the commit ends here; a failure before the commit rolls the rows
                // back.
                return false;
            }
        }



    }

}
