/*
 * Sets up per-session defaults and process-wide static data for the app. SessionInitialize runs
 * its body only while the session's IsSessionStart flag is missing or zero: it writes default "0"
 * flags, stores the airline map as session JSON, reloads the shared airline and country lists, and
 * stores the default language, then sets the flag to 1. StaticDataInitialize fills
 * OBVATOStaticData with credentials, settings, currency, airport, meal, hotel and visa master data
 * once per process, guarded by IsInitialized. After that load it registers the recurring jobs.
 */
using Microsoft.AspNetCore.Http;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.Visa;
using TalviNex;
using STPSessionHelper;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ZendeFen.AppStart
{
    public class ApplicationsInitializer
    {
        public static void SessionInitialize()
        {
            // The start flag is written only as the last step, so if any earlier call throws, the
            // next call runs the whole block again.
            if (HttpContextHelper.Current.Session.GetInt32(En_Session.IsSessionStart.ToString()) == null || HttpContextHelper.Current.Session.GetInt32(En_Session.IsSessionStart.ToString()) == 0)
            {
                HttpContextHelper.Current.Session.SetString(En_Session.IsFilterApplied.ToString(), "0");

                if (CommonBL.MISC_IsLoadingPageExist() && Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.IsFilterApplied.ToString())) == 1)
                {
                    HttpContextHelper.Current.Session.SetString(En_Session.IsFilter_Visited.ToString(), "1");

                }

                Dictionary<string, string> dicAirLines = AirlinesBL.FetchAll();
                // The airline map is stored per session as JSON, separately from the shared
                // OBVATOStaticData copy loaded next.
                SessionHelper.SetObjectAsJson(En_CacheKEY.ST_AirLine.ToString(), dicAirLines);
                dicAirLines = null;
                // These static lists are shared by all sessions, yet they are reloaded each time a
                // new session starts, so every new session refreshes them for everyone.
                OBVATOStaticData.ST_AirLine = AirlinesBL.FetchAirlinesStaticDataList();
                OBVATOStaticData.ST_Country = CountryMasterBL.FetchAllCountry();
                HttpContextHelper.Current.Session.SetString(En_Session.IsItin_Visited.ToString(), "0");
                HttpContextHelper.Current.Session.SetString(En_Session.OtaCode.ToString(), "0");
                HttpContextHelper.Current.Session.SetString(En_Session.f_loc.ToString(), "0");
                HttpContextHelper.Current.Session.SetString(En_Session.IsPreferEdit.ToString(), "0");
                HttpContextHelper.Current.Session.SetString(En_Session.depDate.ToString(), "0");
                HttpContextHelper.Current.Session.SetString(En_Session.IsUpdate.ToString(), "0");
                HttpContextHelper.Current.Session.SetString(En_Session.IsVisa.ToString(), "0");
                HttpContextHelper.Current.Session.SetString(En_Session.IsPackage.ToString(), "0");
                // The default language id comes back as an int and is kept in session as its
                // string form.
                int dLang = CommonBL.B2CDefaultLanguage();
                HttpContextHelper.Current.Session.SetString(En_Session.LangId.ToString(), dLang.ToString());
                CommonBL.UpdateActiveSession();
                HttpContextHelper.Current.Session.SetInt32(En_Session.IsSessionStart.ToString(), 1);
            }


        }

        public static void StaticDataInitialize()
        {
            // IsInitialized is set only after every load below finishes; an uncaught exception
            // from any of them leaves it false, so the next call starts the load over from the
            // top.
            if (!OBVATOStaticData.IsInitialized)
            {
                OBVATOStaticData.Credentials = Sabre_LoginBL.FetchDefault();
                // Sabre's static login details are given the same credentials just fetched.
                SabreStaticData.SABRE_LOGINDETAILS = OBVATOStaticData.Credentials;
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();
                OBVATOStaticData.EmailConfiguration = CommonBL.GetEmailConfiguration();
                OBVATOStaticData.ObvatoConfig = CommonBL.LoadConfig();

                OBVATOStaticData.MultiSupplierInfo = AirCredentialsRuleMasterBL.LoadSupplierCredential();
                #region For Display Purpose 
                // Only these two shared config values are copied for display, each converted with
                // ToString.
                Dictionary<string, string> dicCommonConfig = new Dictionary<string, string>();
                dicCommonConfig.Add("Currency_DecimalDigit_Format", ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString());
                dicCommonConfig.Add("B2B_MultiWallet_IsActive", ObbeMex.Shared.Value("B2B_MultiWallet_IsActive").ToString());
                OBVATOStaticData.CommonConfig = dicCommonConfig;
                #endregion
                OBVATOStaticData.ObvatoCurrencyMaster = CurrencyMasterBL.LoadCurrencyMaster();
               OBVATOStaticData.ObvatoManualSearchDetails = CommonBL.LoadManualSearchDetails();
                OBVATOStaticData.ST_Airports = AirportBL.FetchAllAirportCodes();

                OBVATOStaticData.AirlineBookingClass = BookingClassBL.FetchAll();
                OBVATOStaticData.MealDatas = MealBL.FetchAll();
                OBVATOStaticData.HotelBeds_Master_ds = CommonBL.HotelBeds_Master(); 

                // A null or empty Currency_Default falls back to AED: an unset value gives "AED",
                // while a value such as "USD" is kept as is. The same rule fills both currency
                // fields.
                OBVATOStaticData.ST_Currency = string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? "AED" : ObbeMex.Shared.Value("Currency_Default");
                OBVATOStaticData.Currency_Default = string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? "AED" : ObbeMex.Shared.Value("Currency_Default");
                OBVATOStaticData.ST_VisaDynamicFieldMasters = VisaServiceBL.GetVisaDynamicFieldMasterList();
                ModalValidation ObjModalValidation = new ModalValidation();
                try
                {
                    // Any exception from this lookup is caught and ignored, so initialization goes
                    // on and WebServiceSupplierWiseLocation keeps whatever it held before.
                    OBVATOStaticData.WebServiceSupplierWiseLocation = SupplierLocationBL.SpGetWebServiceSupplierWiseLocation();
                }
                catch (Exception)
                {
                }

                WS_Usage_HistoryBL.Set_CurrnetServiceUsage_Count();
                OBVATOStaticData.IsInitialized = true;
                // Register all the cron job at startup
                HangfireJobIntializer.RegisterCronJobs();
            }
        }
    }
}
