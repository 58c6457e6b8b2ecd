using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using VALDEDOR;
using VALDEDOR.Air;
using ZentaVik;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController
    {
        #region Search widget

        /// <summary>The search widget's airport autocomplete: airports matching the term.</summary>
        [HttpPost]
        public JsonResult GetLocationList(string term)
        {
            return AirportBL.FetchLocationList(term);
        }

        /// <summary>
        /// The widget's top destinations from an airport (Usp_GetTopDestination_List): IsSuccess
        /// "true" and Data, the rows.
        /// </summary>
        [HttpPost]
        public JsonResult GetTopDestination(short LanguageId, string AirportCode)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            using (STPEntities db = new STPEntities())
            {
                dict.Add("Data", db.Usp_GetTopDestination_List(AirportCode ?? "", LanguageId));
            }
            dict.Add("IsSuccess", "true");
            return Json(dict);
        }

        /// <summary>The widget's coupon autocomplete: the active flight coupon codes.</summary>
        [HttpPost]
        public JsonResult GetCouponList(string term)
        {
            return CouponCodeMasterBL.FetchCouponCode(term, En_STP_Module.Flight.ToString());
        }

        #endregion Search widget

        #region Travellers

        /// <summary>Fills a traveller from the chosen user (vw_Users): name, title, birth date, gender, country; "" for none.</summary>
        [HttpPost]
        public JsonResult FetchSelectedUser(int UserId)
        {
            MELTAFEN.Models.vw_Users user = VALDEDOR.Users.UsersBL.FetchUserByUserId(UserId);
            if (user == null)
            {
                return Json("");
            }
            return Json(new { user.FirstName, user.LastName, user.Title, user.DOB, user.Gender, user.CountryCode });
        }

        /// <summary>
        /// Sends a four-digit code to the phone number by SMS (SMS_ServiceBL) and keeps it in
        /// session for CheckforSMSVerication.
        /// </summary>
        [HttpPost]
        public string SMSVerification(string PhoneNumber)
        {
            int r = STPFunctions.GetRandomDigit();
            HttpContext.Session.SetString(En_Session.OTPDigits.ToString(), r.ToString());
            VALDEDOR.SMS.SMS_ServiceBL.SMSSend(PhoneNumber, r.ToString(), "SMSVerification", string.Empty);
            return "Success";
        }

        /// <summary>"Success" when the code is the one sent; the travellers page then skips the SMS step.</summary>
        [HttpPost]
        public string CheckforSMSVerication(string RandomDigit)
        {
            if (string.IsNullOrEmpty(RandomDigit) || HttpContext.Session.GetString(En_Session.OTPDigits.ToString()) != RandomDigit)
            {
                return TalviNex.Resources.GetResourceString("Common.EnterVerificationCode");
            }
            TempData["IsSMSVerified"] = "true";
            return "Success";
        }

        #endregion Travellers

        #region UCCF

        /// <summary>The card page of a UCCF booking, where the gateway returns (PG_Air_UCCF_RedirectURL).</summary>
        public ActionResult Reservation_Redirect_UCCF()
        {
            return View("Reservation/Reservation_Redirect_UCCF");
        }

        /// <summary>
        /// The card page's post: the card (decrypted as the travellers step does) is kept in session
        /// for the booking's ticketing and receipt, and the booking is made and saved as paid
        /// (ReservationProcessing).
        /// </summary>
        [HttpPost]
        public string ReservationProcessing_UCCF(string VenderCode, string CardNumber, string CardHolderName, string Expire_Month, string Expire_Year, string SecurityCode, decimal UccfAmount = 0, string Expire_Date = "")
        {
            CreditCard objCard = new CreditCard();
            objCard.Card_VenderCode = string.IsNullOrEmpty(VenderCode) ? "" : CommonBL.Decrypt_AESString(VenderCode);
            objCard.CardNumber = string.IsNullOrEmpty(CardNumber) ? "" : CommonBL.Decrypt_AESString(CardNumber);
            objCard.UCCFLastName = string.IsNullOrEmpty(CardHolderName) ? "" : CommonBL.Decrypt_AESString(CardHolderName);
            objCard.Expire_Month = string.IsNullOrEmpty(Expire_Month) ? "" : CommonBL.Decrypt_AESString(Expire_Month);
            objCard.Expire_Year = string.IsNullOrEmpty(Expire_Year) ? "" : CommonBL.Decrypt_AESString(Expire_Year);
            objCard.CardSecurityCode = string.IsNullOrEmpty(SecurityCode) ? "" : CommonBL.Decrypt_AESString(SecurityCode);
            objCard.Expire_Date = Expire_Date;
            objCard.UCCFAmount = UccfAmount;
            objCard.Amount = UccfAmount;
            objCard.CurrencyCode = OBVATOStaticData.ST_Currency;
            SessionHelper.SetObjectAsJson(En_Session.CreditCard.ToString(), objCard);
            return ReservationProcessing("true");
        }

        #endregion UCCF
    }
}
