/*
 * Admin actions that load one language's portal settings and render them as tab partials, plus one
 * action that saves a country edit and copies its display number to the matching Arabic country
 * row. Every settings action turns a missing or zero language id into the English id, fetches that
 * language's vw_PortalSettings row through PortalSettingsBL, copies only the fields its tab needs
 * into a new PortalSettings model, and returns that tab's partial view. When no row comes back,
 * each one returns a full view with no model. PortalSettingsDetails builds the host model that
 * carries the language and selected tab index. The actions share no state with each other apart
 * from what the business-layer calls read.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using PortalSettings = TalviNex.AdminModel.PortalSettings;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {

        /// <summary>
        /// Returns a plain status string instead of an ActionResult. The result is "true" after an
        /// edit, "False" when the id is zero, or an exception's message. A caller must compare
        /// against these exact strings, including their different capitalisation.
        /// </summary>
        public string EditCountry(Country objCountry)
        {

            try
            {
                // A zero id means there is no stored country to edit, so nothing is written and
                // "False" is returned.
                if (objCountry.CountryId != 0)
                {
                    // The stored record is fetched before EditCountry runs. This makes the Arabic
                    // lookup below use the country code as it was stored, not whatever the posted
                    // object carries.
                    Country CountryMasterobj = CountryMasterBL.FetchByIds(objCountry.CountryId);
                    CountryMasterBL.EditCountry(objCountry);
                    // The Arabic counterpart is matched by country code, not by id. Only its
                    // DisplayNo is changed, so both rows end up with the same display number.
                    Country arbCountrObj = CountryMasterBL.FetchArabicCountryByCode(CountryMasterobj.CountryCode);
                    // A missing Arabic row is not an error: the main edit still reports "true".
                    if (arbCountrObj != null)
                    {
                        arbCountrObj.DisplayNo = objCountry.DisplayNo;
                        CountryMasterBL.EditArabicCountryDisplayNo(arbCountrObj);
                    }
                    return "true";
                }
                else
                {
                    return "False";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the fetches or either edit is sent back as text in place of
                // "true". If the Arabic step fails, EditCountry has already been called by then.
                return ex.Message.ToString();
            }
        }
     
        /// <summary>
        /// Builds the host model for the settings screen; it carries no settings values itself.
        /// renderPartial false returns the whole PortalSettings partial, and true returns only the
        /// PortalSettingsDetails partial. Both use the same model.
        /// </summary>
        public ActionResult PortalSettingsDetails(int? Id,string tabindex,bool renderPartial= false)
        {
            PortalSettings obj = new PortalSettings();
            // Null and zero both mean "no language chosen" and fall back to English. For example,
            // Id null gives the English id, and Id 3 stays 3.
            Id = Id == null || Id == 0 ? OBVATOStaticData.ST_Language_English_Id : Id;
            // Convert.ToInt16 throws OverflowException for ids above 32767, so language ids must
            // fit in a short here.
            obj.LanguageId = Convert.ToInt16(Id);
            // Receives the already-defaulted id, so it is never null at this point.
            obj.LanguageName = CommonBL.GetLanguageNameById(Id);
            // An empty or missing tab index selects tab "1". Any other string is passed to the
            // view unchanged, without checking that such a tab exists.
            obj.TabIndex = string.IsNullOrEmpty(tabindex) ? "1":tabindex;
            if (!renderPartial)
            {
                return PartialView("PortalSettings/PortalSettings", obj);
            }
            else
            {
                return PartialView("PortalSettings/PortalSettingsDetails", obj);

            }
        }
        /// <summary>
        /// General tab: copies company, contact, address, logo and link fields for the language. It
        /// also puts the country, city and corporate-customer lists the view needs into ViewBag.
        /// </summary>
        public ActionResult PortalSetting(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = new vw_PortalSettings();
            // Settings are stored one row per language. A null result means the language has no
            // settings row, which the else branch handles.
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.CompanyName = PortalSetting.CompanyName;
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.LanguageId = PortalSetting.LanguageId;
                Obj.Copyright = PortalSetting.Copyright;
                Obj.Fax = PortalSetting.Fax;
                Obj.Address1 = PortalSetting.Address1;
                Obj.Address2 = PortalSetting.Address2;
                Obj.Email_Support = PortalSetting.Email_Support;
                Obj.Email_UserRegistration = PortalSetting.Email_UserRegistration;
                Obj.FaceBookURL = PortalSetting.FaceBookURL;
                Obj.LogoPath = PortalSetting.LogoPath;
                Obj.Phone = PortalSetting.Phone;
                Obj.SMS_FailTicketing = PortalSetting.SMS_FailTicketing;
                Obj.Terms = PortalSetting.Terms;
                Obj.TwitterURL = PortalSetting.TwitterURL;
                Obj.Website = PortalSetting.Website;
                Obj.SiteURL = PortalSetting.SiteUrl;
                Obj.ZipCode = PortalSetting.ZipCode;
                Obj.CityCode = PortalSetting.CityCode;
                Obj.CountryCode = PortalSetting.CountryCode;
                Obj.State = PortalSetting.State;
                // Convert maps a null value to 0, so a missing next order number shows as 0 rather
                // than failing.
                Obj.NextOrderNo = Convert.ToInt32(PortalSetting.NextOrderNo);
                // The model holds the customer as text, so it is converted from whatever type the
                // view row uses.
                Obj.B2CCustomer= Convert.ToString(PortalSetting.B2CCustomer);
                Obj.Air_FlightBookingsEmail = PortalSetting.Air_FlightBookingsEmail;
                Obj.B2B_LogoPath = PortalSetting.B2B_LogoPath;
                Obj.B2B_HeaderLogo = PortalSetting.B2B_HeaderLogo;
                Obj.AdminLogoPath = PortalSetting.AdminLogoPath;
                // These lists are only loaded when a settings row exists. The empty-row branch
                // below renders without them.
                ViewBag.Country = CommonBL.FetchCountry(Convert.ToInt32(LanguageId));
                // Cities are loaded for the stored country code, so the city options match the
                // country already saved, in the requested language.
                ViewBag.City = CommonBL.FetchCityByCountryCode(PortalSetting.CountryCode, Convert.ToInt32(LanguageId), "");
                ViewBag.Customer = CommonBL.FetchCorporateList();
                return PartialView("PortalSettings/_PortalSettings",Obj);
            }
            else
            {
                // Unlike the other tabs, the missing-row case here renders the _PortalSettings
                // view itself, with no model, as a full view.
                return View("PortalSettings/_PortalSettings");
            }
        }
        /// <summary>
        /// Air tab: copies queue numbers, service-fee limits, search limits, payment-fee and
        /// service-fee flags, fare rules, and several terms texts. It also copies bank details.
        /// </summary>
        public ActionResult PortalSettingAirDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.Air_Ticketing_QueueNo = PortalSetting.Air_Ticketing_QueueNo;
                // Convert.ToBoolean treats null as false, so an unset flag shows as unchecked.
                Obj.Air_UCCF_Migs_SF_IsApply = Convert.ToBoolean(PortalSetting.Air_UCCF_Migs_SF_IsApply);
                Obj.Copyright = PortalSetting.Copyright;
                Obj.Fax = PortalSetting.Fax;
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.PortalSettingsLangId =(int)PortalSetting.PortalSettingsLangId;
                Obj.LanguageId = PortalSetting.LanguageId;
                Obj.Address1 = PortalSetting.Address1;
                Obj.Address2 = PortalSetting.Address2;
                Obj.Air_FareCommonRules = PortalSetting.Air_FareCommonRules;
                // Maximum and minimum fees use different formats. For example, a stored 7.25 gives
                // a maximum of "7.25" but a minimum of "7", because "0" rounds to a whole number.
                // A null value becomes 0 first, giving "0.00" or "0".
                Obj.Air_MaxServiceFee = Convert.ToDecimal(PortalSetting.Air_MaxServiceFee).ToString("0.00");
                Obj.Air_MinServiceFee = Convert.ToDecimal(PortalSetting.Air_MinServiceFee).ToString("0");
                Obj.Air_PNR_QueueNo = PortalSetting.Air_PNR_QueueNo;
                // Kept as text on the model, converted with the value's own ToString rather than
                // through Convert.
                Obj.Air_Search_MaxDays = PortalSetting.Air_Search_MaxDays.ToString(); 
                Obj.Air_Search_MinHour = Convert.ToInt32(PortalSetting.Air_Search_MinHour);
                Obj.Air_SF_On = PortalSetting.Air_SF_On;
                Obj.Air_PaymentFee_Apply = Convert.ToBoolean(PortalSetting.Air_Is_PaymentFee_Apply);
                Obj.Air_Ticketing_QueueNo = Obj.Air_Ticketing_QueueNo;
                Obj.CompanyName = PortalSetting.CompanyName;
                Obj.Air_EmergencyEmail = PortalSetting.Air_EmergencyEmail;
                // A null departure limit becomes 0; any other value is converted to int.
                Obj.Air_Search_MaxDeparture = PortalSetting.Air_Search_MaxDeparture== null ? 0 : Convert.ToInt32(PortalSetting.Air_Search_MaxDeparture);
                // The stored maximum result count becomes the model's Air_ResultCount.
                // Convert.ToInt16 throws if the value is above 32767.
                Obj.Air_ResultCount = Convert.ToInt16(PortalSetting.Air_Max_Results);
                Obj.Terms = PortalSetting.Terms;
                Obj.AATerms = PortalSetting.AATerms;
                Obj.PobedaTerms = PortalSetting.PobedaTerms;
                Obj.BankDetails = PortalSetting.BankDetails;
                // The missing-row branch of this action and of all the tab actions below renders
                // PortalSettingsDetails as a full view without a model.
                return PartialView("PortalSettings/_PortalSettings_Air", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// Insurance tab: copies booking and emergency emails, departure-day limits, rules and
        /// terms. It also works out whether the service fee is an amount or a percentage.
        /// </summary>
        public ActionResult PortalSettingInsuranceDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));

            if (PortalSetting != null)
            {

                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.Ins_BookingEmail = PortalSetting.Ins_BookingEmail;
                Obj.Ins_EmergencyEmail = PortalSetting.Ins_EmergencyEmail;
                // Both day limits go through Int16, so null becomes 0 and values outside the short
                // range throw.
                Obj.Ins_Search_Departure_MaxDaysFromToday = Convert.ToInt16(PortalSetting.Ins_Search_Departure_MaxDaysFromToday);
                Obj.Ins_Search_Departure_MinDaysFromToday = Convert.ToInt16(PortalSetting.Ins_Search_Departure_MinDaysFromToday);
                Obj.Ins_FareCommonRules = PortalSetting.Ins_FareCommonRules;
                Obj.Ins_Terms = PortalSetting.Ins_Terms;

                // A non-null amount always wins, even if a percentage is also stored. Only when
                // the amount is null does the percentage show, labelled "Percentage". If both are
                // null, that branch shows "0.00" labelled "Percentage". For example, amount null
                // and percentage 5 gives "5.00" with "Percentage".
                if (PortalSetting.Ins_SF_Amount != null)
                {
                    Obj.Ins_SF_Amount_Percentage = Convert.ToDecimal(PortalSetting.Ins_SF_Amount).ToString("0.00");
                    // The view reads this label to know which kind of value the single formatted
                    // field holds.
                    Obj.IsAmountPercentage = "Amount";
                }
                else
                {
                    Obj.Ins_SF_Amount_Percentage = Convert.ToDecimal(PortalSetting.Ins_SF_Percentage).ToString("0.00");
                    Obj.IsAmountPercentage = "Percentage";
                }


                // Null payment-fee flag becomes false.
                Obj.Ins_PaymentFee_Apply = Convert.ToBoolean(PortalSetting.Ins_Is_PaymentFee_Apply);
                
                return PartialView("PortalSettings/_PortalSettings_Insurance", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");

            }
        }
        /// <summary>
        /// Hotel tab: copies booking and emergency emails, check-in day limits, maximum booking
        /// days, result count, rules, terms and the payment-fee flag.
        /// </summary>
        public ActionResult PortalSettingHotelDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.Hotel_EmergencyEmail = PortalSetting.Hotel_EmergencyEmail;
                Obj.Hotel_BookingEmail = PortalSetting.Hotel_BookingEmail;
                // Each numeric limit here is converted to Int16: null becomes 0, and values above
                // 32767 throw.
                Obj.Hotel_Search_Checkin_MaxDaysFromToday = Convert.ToInt16(PortalSetting.Hotel_Search_Checkin_MaxDaysFromToday);
                Obj.Hotel_Search_Checkin_MinDaysFromToday = Convert.ToInt16(PortalSetting.Hotel_Search_Checkin_MinDaysFromToday);
                Obj.Hotel_Search_BookingMaxDays = Convert.ToInt16(PortalSetting.Hotel_Search_BookingMaxDays);
                Obj.Hotel_ResultCount = Convert.ToInt16(PortalSetting.Hotel_ResultCount);
                Obj.Hotel_FareCommonRules = PortalSetting.Hotel_FareCommonRules;
                Obj.Hotel_Terms = PortalSetting.Hotel_Terms;
                // A null flag shows as false.
                Obj.Hotel_PaymentFee_Apply = Convert.ToBoolean(PortalSetting.Hotel_Is_PaymentFee_Apply);
                return PartialView("PortalSettings/_PortalSettings_Hotel", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// Car tab: copies the request-booking email, common rules and two hide flags.
        /// </summary>
        public ActionResult PortalSettingCarDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = new vw_PortalSettings();
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.Car_RequestBookingEmail = PortalSetting.Car_RequestBookingEmail;
                Obj.Car_CommonRules = PortalSetting.Car_CommonRules;
                // Both hide flags map null to false, so an unset row leaves the car product
                // visible in the view's checkboxes.
                Obj.Car_IsHide = Convert.ToBoolean(PortalSetting.Car_IsHide);
                Obj.Car_IsHideB2C = Convert.ToBoolean(PortalSetting.Car_IsHideB2C);
                return PartialView("PortalSettings/_PortalSettings_Car", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// MNG tab: copies its fare rules, terms and payment-fee flag, using the same fetch and
        /// fallback as the other tabs.
        /// </summary>
        public ActionResult PortalSettingMNGDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.MNG_FareCommonRules = PortalSetting.MNG_FareCommonRules;
                Obj.MNG_Terms = PortalSetting.MNG_Terms;
                // A null flag becomes false.
                Obj.MNG_PaymentFee_Apply = Convert.ToBoolean(PortalSetting.MNG_Is_PaymentFee_Apply);
                return PartialView("PortalSettings/_PortalSettings_MNG", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// Visa tab: copies rules, terms, booking email, the payment-fee flag, and the four stored
        /// sample and document image values unchanged.
        /// </summary>
        public ActionResult PortalSettingVisaDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.Visa_FareCommonRules = PortalSetting.Visa_FareCommonRules;
                Obj.Visa_Terms = PortalSetting.Visa_Terms;
                Obj.Visa_PassportSampleImage = PortalSetting.Visa_PassportSampleImage;
                Obj.Visa_SampleImage = PortalSetting.Visa_SampleImage;
                Obj.Visa_ChildDOBCertificate = PortalSetting.Visa_ChildDOBCertificate;
                Obj.Visa_ChildParentPassport = PortalSetting.Visa_ChildParentPassport;
                Obj.Visa_BookingEmail = PortalSetting.Visa_BookingEmail;
                // A null payment-fee flag becomes false.
                Obj.Visa_PaymentFee_Apply = Convert.ToBoolean(PortalSetting.Visa_Is_PaymentFee_Apply);
                return PartialView("PortalSettings/_PortalSettings_Visa", Obj);
            }
            else            
                return View("PortalSettings/PortalSettingsDetails");            
        }

        /// <summary>
        /// Hotel package tab: copies only the terms text. The model property and the view name use
        /// the spelling "Pacakge" while the source column uses "Package". The view path must match
        /// the view file's actual name.
        /// </summary>
        public ActionResult PortalSettingHotelPackageDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = new vw_PortalSettings();
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                // The source column name differs in spelling from the model property it fills.
                Obj.HotelPacakge_Terms = PortalSetting.HotelPackage_Terms;
                return PartialView("PortalSettings/_PortalSettings_HotelPacakge", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// Holiday package tab: copies only the terms text. It follows the same "Pacakge" spelling
        /// for the model property and view name.
        /// </summary>
        public ActionResult PortalSettingHolidayPackageDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.HolidayPacakge_Terms = PortalSetting.HolidayPackage_Terms;
                return PartialView("PortalSettings/_PortalSettings_HolidayPacakge", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// Transfer tab: copies only the transfer terms into the model and renders the transfer
        /// package partial.
        /// </summary>
        public ActionResult PortalSettingTransferPackageDetails(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.Transfer_Terms = PortalSetting.Transfer_Terms;
                return PartialView("PortalSettings/_PortalSettings_TransferPackage", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// Resell hotel tab: copies two terms texts. The second comes from the
        /// ResellHotel_TermBuyers column and fills ResellHotel_TermsBuyers.
        /// </summary>
        public ActionResult ResellHotelTerms(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.ResellHotel_Terms = PortalSetting.ResellHotel_Terms;
                // The source and target names differ by one letter ("TermBuyers" versus
                // "TermsBuyers"), so renaming either side means changing this mapping.
                Obj.ResellHotel_TermsBuyers = PortalSetting.ResellHotel_TermBuyers;
                return PartialView("PortalSettings/_PortalSettings_ResellHotelTerms", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        
        /// <summary>
        /// Resell flight tab: copies the seller and buyer terms texts, mapped the same way as the
        /// resell hotel tab.
        /// </summary>
        public ActionResult ResellFlightTerms(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.ResellFlight_Terms = PortalSetting.ResellFlight_Terms;
                // The source is ResellFlight_TermBuyers and the target is
                // ResellFlight_TermsBuyers, matching the mismatch in the hotel mapping.
                Obj.ResellFlight_TermsBuyers = PortalSetting.ResellFlight_TermBuyers;
                return PartialView("PortalSettings/_PortalSettings_ResellFlightTerms", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// Google Authenticator tab: copies only the Google Authenticator terms text for the
        /// language into the model.
        /// </summary>
        public ActionResult GoogleAuthenticatorTerms(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.Google_Authenticator_Terms = PortalSetting.Google_Authenticator_Terms;
                return PartialView("PortalSettings/_PortalSettings_GoogleAuthenticatorTerms", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
        /// <summary>
        /// B2B dynamic package tab: copies only its terms text. A missing row falls back to the
        /// PortalSettingsDetails full view, like the other tabs.
        /// </summary>
        public ActionResult B2BDynamicPackage(int? LanguageId)
        {
            vw_PortalSettings PortalSetting = new vw_PortalSettings();
            LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            PortalSetting = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(LanguageId));
            if (PortalSetting != null)
            {
                PortalSettings Obj = new PortalSettings();
                Obj.CompanyId = PortalSetting.CompanyId;
                Obj.LanguageName = CommonBL.GetLanguageNameById(LanguageId);
                Obj.PortalSettingsLangId = (int)PortalSetting.PortalSettingsLangId;
                Obj.B2BDynamicPackage_Terms = PortalSetting.B2BDynamicPackage_Terms;
                return PartialView("PortalSettings/_PortalSettings_B2BDynamicPackageTerms", Obj);
            }
            else
            {
                return View("PortalSettings/PortalSettingsDetails");
            }
        }
    }
}
