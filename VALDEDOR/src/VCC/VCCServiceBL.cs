/*
 * Gets payment cards for a booking and puts them into the user session as the card to pay with.
 * CreateVCCRequestPost either inserts a new auto request master priced from the session search
 * data, or uses a request id the caller gives. It then asks the GenerateVCC service for a virtual
 * card, stores the returned card fields on the request row and writes a decrypted CreditCard to
 * the session. The two applicability checks get the supplier id and the current user or corporate
 * id from the session, then match active customer setup rows by payment method and a
 * comma-separated id list. The last two methods build a back-office query string from a stored
 * request and ask the service to delete a card.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore.Query.Internal;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ZentaVik;
using System.Web;
using TalviNex.VCC;
using ObbeMex.VCC;
using TalviNex.SabreWebservices;

namespace VALDEDOR.VCC
{
    /// <summary>
    /// The class holds no state: all five methods are static and read request and session data
    /// through HttpContextHelper and SessionHelper.
    /// </summary>
    public class VCCServiceBL
    {
        /// <summary>
        /// For every booking type except Air_CreditCard, the VCCRequestID argument is replaced by
        /// the id of a newly inserted master row. The method returns the service response even when
        /// no card came back, and returns null when anything outside the inner service call throws.
        /// </summary>
        public static VccRoot CreateVCCRequestPost(string BookingType, bool IsGenerateCardForManual = false, int VCCRequestID = 0)
        {
            VccRoot response = new VccRoot();

            try
            {
                ErrorLogBL.MyLog("VCC_eroor", "Exception-" + 1, "CreateVCCRequestPost", "Log", null);

                string clientSecretId = ObbeMex.Shared.Value("VCC_ClientSecretID");

                // A missing or empty VCC_TestModeEnable setting counts as 0. A non-numeric value
                // throws into the outer catch, so the method returns null.
                int VCCTestModeEnable = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("VCC_TestModeEnable")) ? "0" : ObbeMex.Shared.Value("VCC_TestModeEnable"));
                // The path, host and port go on to the card service. The port falls back to 80
                // when the Host header has none.
                string currentPath = HttpContextHelper.Current.Request.Path.Value;
                string currentHost = HttpContextHelper.Current.Request.Host.Host;
                int currentPort = HttpContextHelper.Current.Request.Host.Port ?? 80;

                string defaultCurrency = string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? OBVATOStaticData.Currency_Default : ObbeMex.Shared.Value("Currency_Default");

                //TEST CASE
                string cardDetails = string.IsNullOrEmpty(ObbeMex.Shared.Value("VCC_TestCardDetails")) ? "" : ObbeMex.Shared.Value("VCC_TestCardDetails");

                string cardVendor = "", cardNumber = "", expiryDate = "";

                // In test mode the setting is read as "vendor, number, expiry" split on commas.
                // These values later replace vendor, number and expiry in the session card only,
                // not on the stored request row. Fewer than three parts throws, and the outer
                // catch returns null.
                if (VCCTestModeEnable == 1 && !string.IsNullOrEmpty(cardDetails))
                {
                    string[] cardDetailsArr = cardDetails.Split(',');
                    cardVendor = cardDetailsArr[0]?.Trim();
                    cardNumber = cardDetailsArr[1]?.Trim();
                    expiryDate = cardDetailsArr[2]?.Trim();
                }

                var vccRequestmaster = new VCCRequestMaster();
                // For Air_CreditCard no row is inserted, so the caller's VCCRequestID must point
                // to an existing request master.
                if (BookingType != TalviNex.En_BookingType.Air_CreditCard.ToString())
                {
                    vccRequestmaster.RequestType = "Auto";
                    vccRequestmaster.Module = BookingType;
                    vccRequestmaster.CurrencyCode = defaultCurrency;

                    decimal maxPriceAmt = 0;
                    // The amount is the sum over price lines of (EquivPrice + TaxFee) × PaxQty,
                    // rounded up to a whole number. The "F2" string round trip keeps the value, so
                    // 240.30 becomes 241.00. A missing Air_Result in the session throws into the
                    // outer catch.
                    if (BookingType == TalviNex.En_BookingType.Air.ToString())
                    {
                        AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_Result.ToString());
                        AirSearch objFlightSearchRQ = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.Air_Search.ToString());

                        vccRequestmaster.SupplierId = Supplier.SupplierBL.FetchBySupplierName(objAirResult.Supplier, BookingType, false);

                        maxPriceAmt = objAirResult.PriceInfo.Sum(x => (x.EquivPrice + x.TaxFee) * x.PaxQty);
                        vccRequestmaster.Amount = Convert.ToDecimal(Math.Ceiling(maxPriceAmt).ToString("F2"));

                        vccRequestmaster.SearchId = objFlightSearchRQ?.SearchId;
                    }
                    // Only the first room's selected rate price is taken, rounded up, so 199.01
                    // becomes 200.00.
                    if (BookingType == TalviNex.En_BookingType.Hotel.ToString())
                    {
                        TalviNex.Hotel.Hotel_Search_RQ objHotelSearchRQ =
                        SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                        vccRequestmaster.SupplierId = Supplier.SupplierBL.FetchBySupplierName(objHotelSearchRQ.SelectedSupplier, BookingType, false);
                        maxPriceAmt = objHotelSearchRQ.RoomDetail[0].Room_BookingDetail.Selected_RateBasis_ResponsePrice;
                        vccRequestmaster.Amount = Convert.ToDecimal(Math.Ceiling(maxPriceAmt).ToString("F2"));
                        vccRequestmaster.SearchId = objHotelSearchRQ.SearchId;
                    }

                    // For a booking type that is neither Air nor Hotel, the row is inserted
                    // without its supplier, amount or search id being set.
                    VCCRequestID = VCCRequestBL.AutoInsertVCCRequestMaster(vccRequestmaster);
                }

                var VCCRequestMasterDetailes1 = new VCCRequestMaster();

                // Reloading by id means the service always gets the stored row, whether it was
                // just inserted or passed in by the caller.
                VCCRequestMasterDetailes1 = VCCRequestBL.FetchVCCRequestMasterById(VCCRequestID);

                ErrorLogBL.MyLog("VCC_eroor", "Exception-" + 2, "CreateVCCRequestPost", "Log", null);

                // Service failures are logged and swallowed. The response then stays the empty
                // VccRoot made at the start, which fails the success check below and is returned
                // as it is.
                try
                {
                    response = ObbeMex.VCC.GenerateVCC.CreateVCC_V2(VCCRequestMasterDetailes1, currentPath, currentHost, currentPort, BookingType); //CreateVCC_V2
                }
                catch (Exception ex)
                {
                    ErrorLogBL.MyLog("VCC_eroor", "Exception-" + 1, "CreateVCC_V2", "Log", ex);
                }

                // Card details are saved only when the service reports success and returns both an
                // encrypted card number and a security key. response.data must be non-null once
                // success is true.
                if (response != null && response.success == true && (!string.IsNullOrWhiteSpace(response.data.cardNo) && !string.IsNullOrEmpty(response.data.cardSecurityKey)))
                {
                    DateTime expiry = new DateTime();
                    if (!string.IsNullOrEmpty(response?.data?.cardExpiryDate))
                    {
                        // The expiry comes as year and month, so "202712" parses to December 2027.
                        // Without it the expiry stays the DateTime default of year 1, month 1. A
                        // malformed value throws into the outer catch.
                        expiry = DateTime.ParseExact(response.data.cardExpiryDate, "yyyyMM", CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrEmpty(response?.data?.cardVendor))
                    {
                        VCCRequestMasterDetailes1.CardVendor = response.data.cardVendor;
                    }

                    if (!string.IsNullOrEmpty(response?.data?.cardProvider))
                    {
                        VCCRequestMasterDetailes1.CardProvider = response.data.cardProvider;
                    }

                    // This is written even when no expiry was returned, in which case the row gets
                    // the default date.
                    VCCRequestMasterDetailes1.CardExpiryDate = expiry;
                    if (!string.IsNullOrEmpty(response?.data?.cardNo))
                    {
                        // The card number and security key are stored on the row in the encrypted
                        // form the service returned. Only the session copy below is decrypted.
                        VCCRequestMasterDetailes1.CardNo = response.data.cardNo;
                    }
                    if (!string.IsNullOrEmpty(response?.data?.cardSecurityKey))
                    {
                        VCCRequestMasterDetailes1.CardSecurityCode = response.data.cardSecurityKey;
                    }
                    if (!string.IsNullOrEmpty(response?.data?.purchaseRequestId))
                    {
                        VCCRequestMasterDetailes1.PurchaseRequestId = response.data.purchaseRequestId;
                    }

                    // The row is saved before the session card is built, so a decryption failure
                    // below leaves the row updated but puts no card in the session.
                    VCCRequestBL.UpdateCardDetailsInVCCRequestMaster(VCCRequestMasterDetailes1);

                    //Save VCC Card in Session

                    CreditCard objCreditCard = new CreditCard();
                    // Read from the request fetched by id, which holds the stored amount for both
                    // inserted and existing requests.
                    objCreditCard.Amount = Convert.ToDecimal(VCCRequestMasterDetailes1.Amount);
                    objCreditCard.VccRequestId = VCCRequestID;
                    if (!string.IsNullOrEmpty(response?.data?.cardSecurityKey))
                    {
                        // Decrypted through DecryptUsingGCM, with the VCC_ClientSecretID setting
                        // value as the second argument.
                        objCreditCard.CardSecurityCode =
                            Encryptions.DecryptUsingGCM(response.data.cardSecurityKey, clientSecretId);
                    }
                    // A test expiry is expected as "MM/YY" and its year gets a "20" prefix, so
                    // "08/27" gives month "08" and year "2027". Any other shape leaves month and
                    // year unset. Without a test expiry, the parsed expiry gives unpadded values
                    // such as month "8".
                    if (!string.IsNullOrEmpty(expiryDate))
                    {
                        string[] expiryDateArr = expiryDate.Split('/');
                        if (expiryDateArr.Length == 2)
                        {
                            objCreditCard.Expire_Month = expiryDateArr[0].Trim();
                            objCreditCard.Expire_Year = ("20" + expiryDateArr[1].Trim()).Trim();
                        }
                    }
                    else
                    {
                        objCreditCard.Expire_Month = expiry.Month.ToString();
                        objCreditCard.Expire_Year = expiry.Year.ToString();
                    }

                    // A test card number, when present, takes priority over the decrypted number
                    // from the service.
                    if (!string.IsNullOrEmpty(cardNumber))
                    {
                        objCreditCard.CardNumber = cardNumber;
                    }
                    else
                    {
                        objCreditCard.CardNumber = Encryptions.DecryptUsingGCM(response.data.cardNo, clientSecretId);
                    }
                    if (!string.IsNullOrEmpty(cardVendor))
                    {
                        objCreditCard.Card_VenderCode = cardVendor;
                    }
                    else
                    {
                        objCreditCard.Card_VenderCode = response.data.cardVendor;
                    }

                    // Saved as JSON under Payment_CreditCard_Details, the same key
                    // IsCustomerCardApplicableForCurrentUser writes, so whichever runs last
                    // decides the session card.
                    SessionHelper.SetObjectAsJson(En_Session.Payment_CreditCard_Details.ToString(), objCreditCard);
                }

                return response;
            }
            catch (Exception ex)
            {
                // The inner exception's message is logged in preference to the outer one.
                string errorMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(TalviNex.En_STP_Module.VCC_Request, En_ErrorType.Library, errorMsg, true, ex);
            }

            // Only reached through the catch above.
            return null;
        }

        /// <summary>
        /// Returns true when an active setup row exists for the supplier whose PaymentVia equals
        /// "vcc", the lowercased enum name, and whose AppliedToList holds the current user or
        /// corporate id.
        /// </summary>
        public static bool IsVCCApplicableForCurrentUser(string supplier, string BookingType)
        {
            string ApplyToType = "";
            string ApplyToId = "";
            int supplierID = 0;

            //Supplier
            supplierID = Supplier.SupplierBL.FetchBySupplierName(supplier, BookingType, false);

            //User
            if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateCraid.ToString()) != null)
            {
                // A user id from CorporateCraid takes priority over a corporate id. If neither is
                // in the session, or the supplier lookup gives 0, the method returns false without
                // touching the database.
                ApplyToType = En_ServiceFeeType_Applied_Type.USER.ToString();
                ApplyToId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateCraid.ToString());
            }
            //Corporate
            else if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateID.ToString()) != null)
            {
                ApplyToType = En_ServiceFeeType_Applied_Type.CORPORATE.ToString();
                ApplyToId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateID.ToString());
            }

            if (supplierID == 0 || string.IsNullOrEmpty(ApplyToType) || string.IsNullOrEmpty(ApplyToId))
            {
                return false;
            }

            using (STPEntities ent = new STPEntities())
            {
                //Validate VCC Setup
                bool isVCCApplied = ent.VCCCustomerSetupMaster
                    .Any(v =>
                        v.SupplierId == supplierID
                        && v.AppliedTo == ApplyToType
                        && v.IsActive == true
                        && v.PaymentVia == En_PaymentVia.VCC.ToString().ToLower()
                        && ("," + v.AppliedToList + ",").Contains("," + ApplyToId + ",")
                        );

                return isVCCApplied;
            }
        }

        /// <summary>
        /// Puts the newest matching stored customer card, decrypted, into the session as the
        /// payment card. The method returns true only when such a setup was found and its card
        /// placed.
        /// </summary>
        public static bool IsCustomerCardApplicableForCurrentUser(string supplier, string BookingType)
        {
            string ApplyToType = "";
            string ApplyToId = "";
            int supplierID = 0;

            //Supplier
            supplierID = Supplier.SupplierBL.FetchBySupplierName(supplier, BookingType, false);

            //User
            if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateCraid.ToString()) != null)
            {
                ApplyToType = En_ServiceFeeType_Applied_Type.USER.ToString();
                ApplyToId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateCraid.ToString());
            }
            //Corporate
            else if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateID.ToString()) != null)
            {
                ApplyToType = En_ServiceFeeType_Applied_Type.CORPORATE.ToString();
                ApplyToId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateID.ToString());
            }

            if (supplierID == 0 || string.IsNullOrEmpty(ApplyToType) || string.IsNullOrEmpty(ApplyToId))
            {
                return false;
            }

            using (STPEntities ent = new STPEntities())
            {
                //Validate VCC Setup
                VCCCustomerSetupMaster selSetUp = ent.VCCCustomerSetupMaster
                    .Where(v =>
                        v.SupplierId == supplierID
                        && v.AppliedTo == ApplyToType
                        && v.IsActive == true
                        && v.PaymentVia == En_PaymentVia.CreditCard.GetEnumDescription().ToLower()
                        && ("," + v.AppliedToList + ",").Contains("," + ApplyToId + ",")
                        ).OrderByDescending(x => x.VCCCustomerId).FirstOrDefault();

                if (selSetUp != null)
                {
                    var objCreditCard = new CreditCard();
                    if (!string.IsNullOrEmpty(selSetUp.CardNo))
                    {
                        // The stored card number is decrypted with Decrypt_AESString, a different
                        // routine from the GCM one used for cards from the service.
                        objCreditCard.CardNumber = Encryptions.Decrypt_AESString(selSetUp.CardNo);
                    }
                    if (!string.IsNullOrEmpty(selSetUp.CardExpiryDate))
                    {
                        // The stored expiry is read as "year-month", so "2027-08" gives year
                        // "2027" and month "08". Any other shape leaves both unset.
                        string[] expiryDate = selSetUp.CardExpiryDate.Split('-');
                        if (expiryDate.Length == 2)
                        {
                            objCreditCard.Expire_Year = expiryDate[0].Trim();
                            objCreditCard.Expire_Month = expiryDate[1].Trim();
                        }
                    }
                    objCreditCard.Card_VenderCode = selSetUp.CardVendor;

                    // For booking types other than Air and Hotel the card amount is left unset.
                    decimal maxPriceAmt = 0;
                    if (BookingType == TalviNex.En_BookingType.Air.ToString())
                    {
                        AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_Result.ToString());
                        // As in CreateVCCRequestPost, each price line is multiplied by PaxQty, so a
                        // 100 + 20 fare for two passengers gives 240.
                        maxPriceAmt = objAirResult.PriceInfo.Sum(x => (x.EquivPrice + x.TaxFee) * x.PaxQty);
                        objCreditCard.Amount = Convert.ToDecimal(Math.Ceiling(maxPriceAmt).ToString("F2"));
                    }
                    if (BookingType == TalviNex.En_BookingType.Hotel.ToString())
                    {
                        TalviNex.Hotel.Hotel_Search_RQ objHotelSearchRQ =
                        SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                        // As in CreateVCCRequestPost, only the first room's selected price is
                        // used, rounded up to a whole number.
                        maxPriceAmt = objHotelSearchRQ.RoomDetail[0].Room_BookingDetail.Selected_RateBasis_ResponsePrice;
                        objCreditCard.Amount = Convert.ToDecimal(Math.Ceiling(maxPriceAmt).ToString("F2"));
                    }

                    // This replaces any card already in the session, including one put there by
                    // CreateVCCRequestPost.
                    SessionHelper.SetObjectAsJson(En_Session.Payment_CreditCard_Details.ToString(), objCreditCard);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds four key=value pairs joined by "&amp;", sending the request's PurchaseRequestId
        /// as VCCNumber and the BackOfficeId of the supplier found by card provider name. The + ""
        /// turns null values into empty strings. A missing request or supplier throws to the
        /// caller, since nothing here catches.
        /// </summary>
        public static string GetUpdateVCCAndAccountRQ(int STBEBookingID, int VCCRequestMasterId)
        {
            string AccessCode = ObbeMex.Shared.Value("BackOffice_AccessCode");

            var vccRequestMaster = VCC.VCCRequestBL.FetchVCCRequestMasterById(VCCRequestMasterId);

            var supplier = Supplier.SupplierBL.FetchVCCSupplierBySupplierName(vccRequestMaster.CardProvider);

            // Each value passes through UrlPathEncode before joining, so a space becomes %20.
            List<string> data = new List<string>()
            {
                "STBEBookingID=" + HttpUtility.UrlPathEncode(STBEBookingID + ""),
                "VCCNumber=" + HttpUtility.UrlPathEncode(vccRequestMaster.PurchaseRequestId + ""),
                "UCCFAccountNumber=" + HttpUtility.UrlPathEncode(supplier.BackOfficeId + ""),
                "AccessCode=" + HttpUtility.UrlPathEncode(AccessCode + "")
            };

            return string.Join("&", data);
        }

        /// <summary>
        /// Returns the service's delete response as it is. On an exception it instead returns a new
        /// response whose message holds the error text, so callers always get a non-null object.
        /// </summary>
        public static VccDeleteResponse DeleteVCCRequestPost(VCCRequestMaster vCCRequestMasterDetailes)
        {
            VccDeleteResponse response = new VccDeleteResponse();

            try
            {
                string currentPath = HttpContextHelper.Current.Request.Path.Value;
                string currentHost = HttpContextHelper.Current.Request.Host.Host;
                int currentPort = HttpContextHelper.Current.Request.Host.Port ?? 80;

                // An empty string goes in the position where CreateVCCRequestPost passes the
                // booking type.
                response = ObbeMex.VCC.GenerateVCC.DeleteVCC_V2(vCCRequestMasterDetailes, currentPath, currentHost, currentPort, ""); // DeleteVCC_V2
                return response;
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred, and it is both logged and returned
                // to the caller.
                string errorMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();

                response.message = errorMsg;
                ErrorLogBL.LogError(TalviNex.En_STP_Module.VCC_Request, En_ErrorType.Library, errorMsg, true, ex);

                return response;
            }
        }
    }
}
