using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Newtonsoft.Json.Linq;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;

namespace VALDEDOR
{
    /// <summary>
    /// CommonBL's payment-side checks (credit balance, credit voucher, repeat payment, payment
    /// options), the card/bank charges and fixed fee put on the flight's service fee, the captcha
    /// check, the back-office customer GUID and the guarantor's bookings grid.
    /// </summary>
    public static partial class CommonBL
    {
        /// <summary>The Status/Message pair an admin action answers with.</summary>
        public class DefaultStatusClass
        {
            public bool Status { get; set; }
            public string Message { get; set; }
        }

        #region Payment checks

        /// <summary>
        /// "Success" when the logged-in corporate's or sub-agency's balance covers the amount, else
        /// the refusal; a user of neither books without a credit check.
        /// </summary>
        public static string ChekCreaditeBalance(decimal InvoiceAmount)
        {
            ISession session = HttpContextHelper.Current?.Session;
            decimal? balance = null;
            using (STPEntities db = new STPEntities())
            {
                if (int.TryParse(session?.GetString(En_Session.UserSubAgencyIdSession.ToString()), out int subAgencyId) && subAgencyId > 0)
                    balance = db.vw_SubAgency.Where(s => s.SubAgencyId == subAgencyId).Select(s => s.BalancedCredit).FirstOrDefault();
                else if (int.TryParse(session?.GetString(En_Session.UserCorporateIdSession.ToString()), out int corporateId) && corporateId > 0)
                    balance = db.vw_Corporate.Where(c => c.CorporateId == corporateId).Select(c => c.BalancedCredit).FirstOrDefault();
                else
                    return "Success";
            }
            return (balance ?? 0) >= InvoiceAmount ? "Success" : "Insufficient credit balance.";
        }

        /// <summary>
        /// "Success" when the credit voucher (credit request) is approved, active and its unused
        /// amount covers the invoice; else the reason it cannot pay.
        /// </summary>
        public static string CheckCRVoucherAmount(decimal InvoiceAmount, int RequestId)
        {
            using (STPEntities db = new STPEntities())
            {
                vw_Credit_Request request = db.vw_Credit_Request.FirstOrDefault(c => c.RequestId == RequestId);
                if (request == null || request.Status != "Approved" || request.IsDeactive == true)
                    return "Credit voucher is not approved.";
                decimal remaining = (request.Requested_Amount ?? 0) - (request.UsedAmount ?? 0);
                return remaining >= InvoiceAmount ? "Success" : "Credit voucher amount is less than the invoice amount.";
            }
        }

        /// <summary>
        /// False when the module's current search already has a successful booking (a repeated
        /// submit); true otherwise.
        /// </summary>
        public static bool VerifyPayment(string Module, string Channel)
        {
            int searchId = 0;
            if (Module == En_STP_Module.Flight.ToString() || Module == En_STP_Module.Flights.ToString())
                searchId = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString())?.SearchId ?? 0;
            else if (Module == En_STP_Module.Hotel.ToString() || Module == En_STP_Module.Hotels.ToString())
                searchId = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.hotelSearch.ToString())?.SearchId ?? 0;
            if (searchId <= 0)
                return true;
            using (STPEntities db = new STPEntities())
            {
                return !db.BookMaster.Any(b => b.SearchId == searchId && b.Is_Booking_Success == true);
            }
        }

        /// <summary>Whether the portal limits B2B bookings to this payment type (setting B2B_&lt;PaymentType&gt;OnlyAllow of 1).</summary>
        public static bool IsLpoOrderOnlyAllow(En_PaymentType PaymentType)
        {
            return Shared.GetBoolConfigValue("B2B_" + PaymentType + "OnlyAllow");
        }

        /// <summary>1 when quotations carry the CBR (Quotation_WithCBRIsActive), else 0.</summary>
        public static int IsQuotationwithCBRIsActive()
        {
            return Shared.GetBoolConfigValue("Quotation_WithCBRIsActive") ? 1 : 0;
        }

        /// <summary>The currency the session shows prices in (else Currency_Default).</summary>
        public static string CurrenctCurrencyName()
        {
            return HttpContextHelper.Current?.Session?.GetString(En_Session.Currency.ToString()) ?? Shared.Value("Currency_Default");
        }

        /// <summary>The rate from the default currency to the session's currency (CurrencyMaster); 1 when they are the same or no rate is stored.</summary>
        public static decimal CurrenctCurrencyRate()
        {
            string from = Shared.Value("Currency_Default");
            string to = CurrenctCurrencyName();
            if (string.IsNullOrEmpty(to) || string.Equals(from, to, StringComparison.OrdinalIgnoreCase))
                return 1;
            using (STPEntities db = new STPEntities())
            {
                CurrencyMaster rate = db.CurrencyMaster.FirstOrDefault(c => c.FromCurrency == from && c.ToCurrency == to);
                return rate?.Rate ?? 1;
            }
        }

        #endregion

        #region Fees on the flight result

        /// <summary>
        /// Puts the card/bank charges (and an extra service fee) on the flight result in the
        /// session as its payment-gateway service fee. False when the module has no result in the
        /// session.
        /// </summary>
        public static bool AddBankChargesInServiceFee(string Module, string Page, bool IsRetriveNTicketing, decimal NetCCAmount, decimal CardCharges, decimal ExtraServiceFee, string CurrencyCode, string OfflinePaymentType)
        {
            if (Module != En_STP_Module.Flight.ToString() && Module != En_STP_Module.Flights.ToString())
                return false;
            AirResult airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());
            if (airResult == null)
                return false;
            airResult.PG_ServiceFee = CardCharges + ExtraServiceFee;
            SessionHelper.SetObjectAsJson(En_Session.Air_AirResult.ToString(), airResult);
            return true;
        }

        /// <summary>
        /// Adds the agent's fixed markup to the flight result's service fee in the session (or, with
        /// IsReset, sets the service fee to the markup).
        /// </summary>
        public static void AddFixedServiceFee(string Module, bool IsReset, decimal Markup)
        {
            if (Module != En_STP_Module.Flight.ToString() && Module != En_STP_Module.Flights.ToString())
                return;
            AirResult airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());
            if (airResult == null)
                return;
            airResult.ServiceFee = IsReset ? Markup : airResult.ServiceFee + Markup;
            SessionHelper.SetObjectAsJson(En_Session.Air_AirResult.ToString(), airResult);
        }

        #endregion

        #region Outside checks

        /// <summary>
        /// Google reCAPTCHA v3: "True" when the token verifies with GoogleCaptcha_SecretKey, for the
        /// action given, with a score of at least GoogleCaptcha_recaptchaV3MinScore (default 0.5);
        /// "True" without a check while GoogleCaptcha_recaptchaV3IsActive is not 1; else "False".
        /// </summary>
        public static string AuthenticateCaptchaV3(string Token, string Action)
        {
            if (Shared.Value<int>("GoogleCaptcha_recaptchaV3IsActive", "0") != 1)
                return "True";
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "secret", Shared.Value("GoogleCaptcha_SecretKey") ?? "" }, { "response", Token ?? "" } });
                    JObject reply = JObject.Parse(client.PostAsync("https://www.google.com/recaptcha/api/siteverify", form).Result.Content.ReadAsStringAsync().Result);
                    decimal minScore = decimal.TryParse(Shared.Value("GoogleCaptcha_recaptchaV3MinScore"), out decimal s) ? s : 0.5m;
                    bool ok = (bool?)reply["success"] == true
                        && (string.IsNullOrEmpty(Action) || (string)reply["action"] == Action)
                        && ((decimal?)reply["score"] ?? 0) >= minScore;
                    return ok ? "True" : "False";
                }
            }
            catch (Exception ex)
            {
                Log.Error("AuthenticateCaptchaV3", ex);
                return "False";
            }
        }

        /// <summary>
        /// The back office's GUID for a customer (GetCustomerGuid of its credit-limit SOAP service
        /// at URL); "Invalid Request or Server Error" when the call fails.
        /// </summary>
        public static string GETGUID(string CustomerId, string AccessCode, string URL)
        {
            try
            {
                XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
                XNamespace tempuri = "http://tempuri.org/";
                var envelope = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                    new XElement(soap + "Body", new XElement(tempuri + "GetCustomerGuid",
                        new XElement(tempuri + "CustomerId", CustomerId), new XElement(tempuri + "AccessCode", AccessCode)))));
                using (HttpClient client = new HttpClient())
                {
                    var content = new StringContent(envelope.ToString(), Encoding.UTF8, "text/xml");
                    content.Headers.Add("SOAPAction", "\"http://tempuri.org/GetCustomerGuid\"");
                    var response = client.PostAsync(URL, content).Result;
                    if (!response.IsSuccessStatusCode)
                        return "Invalid Request or Server Error";
                    var result = XDocument.Parse(response.Content.ReadAsStringAsync().Result).Descendants(tempuri + "GetCustomerGuidResult").FirstOrDefault();
                    return string.IsNullOrEmpty(result?.Value) ? "Invalid Request or Server Error" : result.Value;
                }
            }
            catch (Exception ex)
            {
                Log.Error("GETGUID", ex);
                return "Invalid Request or Server Error";
            }
        }

        #endregion

        #region Grids and images

        /// <summary>One jqGrid page of a guarantor's visa bookings, by issue date range and a search text (name, application or file number).</summary>
        public static JsonResult FetchGuarantorPaxBooking(GridSettings grid, int GuarantorId, string IssueFromDate, string IssueToDate, string visaFiltration, string searchText)
        {
            DateTime? from = DateTime.TryParse(IssueFromDate, out DateTime f) ? f.Date : (DateTime?)null;
            DateTime? to = DateTime.TryParse(IssueToDate, out DateTime t) ? t.Date.AddDays(1) : (DateTime?)null;
            using (STPEntities db = new STPEntities())
            {
                var query = db.BookMaster.Where(b => b.guarantorId == GuarantorId);
                if (from != null)
                    query = query.Where(b => b.IssueDate >= from);
                if (to != null)
                    query = query.Where(b => b.IssueDate < to);
                if (!string.IsNullOrEmpty(visaFiltration))
                    query = query.Where(b => b.Visa_VisaType == visaFiltration);
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(b => b.MainPersonName.Contains(searchText) || b.Visa_ApplicationNo.Contains(searchText) || b.VMS_FileNO.Contains(searchText));
                int totalRecords;
                var rows = query.Select(b => new { b.BookingId, b.MainPersonName, b.Visa_ApplicationNo, b.VMS_FileNO, b.Visa_VisaType, b.Visa_Destination, b.IssueDate, b.TotalAmount, b.CurrencyCode })
                    .GridCommonSettings(grid, out totalRecords);
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = totalRecords,
                    Results = rows
                });
            }
        }

        /// <summary>
        /// Re-saves an uploaded package image under wwwroot (Folder + Image) as a JPEG of quality
        /// MISC_ImageCompressQuality (default 70); with IsOverwrite in place, else beside it with
        /// "_compressed" added to the name.
        /// </summary>
        public static void CompressImagePackage(string Folder, string Image, bool IsOverwrite)
        {
            string path = Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", Folder.Trim('/', '~'), Image ?? "");
            if (string.IsNullOrEmpty(Image) || !File.Exists(path))
                return;
            long quality = long.TryParse(Shared.Value("MISC_ImageCompressQuality"), out long q) && q > 0 && q <= 100 ? q : 70;
            ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                using (MemoryStream output = new MemoryStream())
                {
                    using (Image image = System.Drawing.Image.FromFile(path))
                        image.Save(output, jpeg, parameters);
                    string target = IsOverwrite ? path : Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "_compressed" + Path.GetExtension(path));
                    File.WriteAllBytes(target, output.ToArray());
                }
            }
        }

        #endregion
    }
}
