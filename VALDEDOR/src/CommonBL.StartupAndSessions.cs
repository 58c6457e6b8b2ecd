using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using TalviNex.ItineraryCart;
using TalviNex.Users;
using ZentaVik;

namespace VALDEDOR
{
    /// <summary>
    /// CommonBL's start-up loads (settings, e-mail, manual search details), the session upkeep the
    /// base controller runs on every request (active-session list, retrieved-itinerary reset,
    /// clearing a module's search state) and the user/portal checks built on them.
    /// </summary>
    public static partial class CommonBL
    {
        #region Start-up loads

        /// <summary>True when the portal shows the loading (filter) page before results: MISC_IsLoadingPageExist is 1.</summary>
        public static bool MISC_IsLoadingPageExist()
        {
            return Shared.GetBoolConfigValue("MISC_IsLoadingPageExist");
        }

        /// <summary>The language a new visitor's session starts in: the B2C_DefaultLanguageId setting, else English.</summary>
        public static int B2CDefaultLanguage()
        {
            return int.TryParse(Shared.Value("B2C_DefaultLanguageId"), out int id) && id > 0 ? id : OBVATOStaticData.ST_Language_English_Id;
        }

        /// <summary>The SMTP settings from the EmailConfiguration section of the application settings.</summary>
        public static TalviNex.Comman.EmailConfiguration GetEmailConfiguration()
        {
            var section = ConfigurationAccessor.Configurations.GetSection("EmailConfiguration");
            return new TalviNex.Comman.EmailConfiguration
            {
                SmtpServer = section["SmtpServer"],
                Port = int.TryParse(section["Port"], out int port) ? port : 25,
                UserName = section["Username"] ?? section["UserName"],
                Password = section["Password"],
                From = section["From"],
                FromName = section["FromName"]
            };
        }

        /// <summary>
        /// Every row of the Config table, the values that are stored encrypted (Is_Encrypt)
        /// decrypted, so Shared.Value reads plain text.
        /// </summary>
        public static List<Config> LoadConfig()
        {
            using (STPEntities db = new STPEntities())
            {
                List<Config> config = db.Config.ToList();
                foreach (Config item in config)
                {
                    if (!string.IsNullOrEmpty(item.Val))
                        item.Val = (item.Is_Encrypt ?? false) ? Encryptions.Decrypt_AESString(item.Val.Trim()).Trim('\0') : item.Val.Trim();
                }
                return config;
            }
        }

        /// <summary>The manual search details (sp_GetManualSearchDetails) cached for the flight search.</summary>
        public static List<sp_GetManualSearchDetails_Result> LoadManualSearchDetails()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.sp_GetManualSearchDetails();
            }
        }

        /// <summary>
        /// HotelBeds' static data: every XML file of the HotelBeds_StaticDataPath folder
        /// (default ~/Uploads/HotelBeds_StaticData) read into one data set. Empty when HotelBeds
        /// is not active or the folder does not exist.
        /// </summary>
        public static DataSet HotelBeds_Master()
        {
            DataSet ds = new DataSet("HotelBeds_Master");
            if (!Shared.GetBoolConfigValue(TalviNex.Classes.Const_HotelBeds.HotelBeds_IsActive))
                return ds;
            string folder = Shared.Value(TalviNex.Classes.Const_HotelBeds.HotelBeds_StaticDataPath);
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", TalviNex.Classes.Constants.HotelBeds_StatticDataPath.Replace("~/", ""));
            if (!Directory.Exists(folder))
                return ds;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
                ds.ReadXml(file);
            return ds;
        }

        #endregion

        #region Active sessions

        private static readonly object activeSessionLock = new object();

        private static List<ActiveSession> ActiveSessions
        {
            get { return OBVATOStaticData.ST_ActiveSessions ??= new List<ActiveSession>(); }
        }

        /// <summary>
        /// Records this session in the active-session list (last access, current page and module)
        /// and the logged-in user the session holds. With IsUserLogin, when
        /// MISC_DonotAllowUsersMultilogin is 1 the user's entries on other sessions are dropped,
        /// so those sessions are sent to Login by LogOutIfUserNotSet.
        /// </summary>
        public static void UpdateActiveSession(string Module = "", bool IsUserLogin = false)
        {
            HttpContext context = HttpContextHelper.Current;
            if (context?.Session == null)
                return;
            string sessionId = context.Session.Id;
            lock (activeSessionLock)
            {
                ActiveSession entry = ActiveSessions.FirstOrDefault(s => s.SessionId == sessionId);
                if (entry == null)
                {
                    entry = new ActiveSession { SessionId = sessionId };
                    ActiveSessions.Add(entry);
                }
                entry.LastAccessOn = DateTime.Now;
                entry.CurrentPageURL = context.Request?.Path.ToString();
                entry.CurrentPage = entry.CurrentPageURL?.Split('/').LastOrDefault();
                entry.Module = string.IsNullOrEmpty(Module) ? context.Request?.RouteValues["area"]?.ToString() : Module;
                vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                entry.UserId = user?.UserId ?? Get_CurrentUserId();
                entry.UserName = user?.UserName ?? context.Session.GetString(En_Session.UserNameSession.ToString());
                entry.ExtNo = user?.ExtNo;
                if (IsUserLogin && entry.UserId > 0 && Shared.Value<int>("MISC_DonotAllowUsersMultilogin", "0") == 1)
                    ActiveSessions.RemoveAll(s => s.UserId == entry.UserId && s.SessionId != sessionId);
            }
        }

        /// <summary>
        /// True when this session's entry is gone from the active-session list (the user logged in
        /// elsewhere with multi-login not allowed, or the entry expired); an entry recorded before
        /// the sign-in gets its user at the next update.
        /// </summary>
        public static bool LogOutIfUserNotSet()
        {
            HttpContext context = HttpContextHelper.Current;
            if (context?.Session == null)
                return true;
            string sessionId = context.Session.Id;
            lock (activeSessionLock)
            {
                return !ActiveSessions.Any(s => s.SessionId == sessionId);
            }
        }

        /// <summary>Drops the active-session entries not used for longer than the session timeout (MISC_SessionTimeOut minutes, default 20).</summary>
        public static void Clear_ExpiredSession()
        {
            int minutes = int.TryParse(Shared.Value("MISC_SessionTimeOut"), out int m) && m > 0 ? m : 20;
            DateTime limit = DateTime.Now.AddMinutes(-minutes);
            lock (activeSessionLock)
            {
                ActiveSessions.RemoveAll(s => s.LastAccessOn < limit);
            }
        }

        /// <summary>True when the user has a live session (for the messenger's credit-voucher notices).</summary>
        public static bool Is_SessionExits_For_UserId(int UserId)
        {
            Clear_ExpiredSession();
            lock (activeSessionLock)
            {
                return ActiveSessions.Any(s => s.UserId == UserId);
            }
        }

        /// <summary>True when a user with this telephone extension has a live session (for the call notices).</summary>
        public static bool Is_SessionExits_For_ExtNo(string ExtNo)
        {
            if (string.IsNullOrEmpty(ExtNo))
                return false;
            Clear_ExpiredSession();
            lock (activeSessionLock)
            {
                return ActiveSessions.Any(s => s.ExtNo == ExtNo);
            }
        }

        /// <summary>Keeps this session's active-session entry current on every request.</summary>
        public static void RefreshSession()
        {
            HttpContext context = HttpContextHelper.Current;
            if (context?.Session == null)
                return;
            string sessionId = context.Session.Id;
            lock (activeSessionLock)
            {
                ActiveSession entry = ActiveSessions.FirstOrDefault(s => s.SessionId == sessionId);
                if (entry != null)
                    entry.LastAccessOn = DateTime.Now;
            }
        }

        #endregion

        #region Session state of the modules

        /// <summary>True when a user group is held in the session (a logged-in agency/corporate user).</summary>
        public static bool IsUsergroup()
        {
            return SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()) != null;
        }

        /// <summary>
        /// A new flight/hotel/insurance/visa page after a retrieved PNR: the retrieved itinerary
        /// cart is dropped from the session so the new search starts a cart of its own.
        /// </summary>
        public static void VerifyRetriveItienerarySession()
        {
            ItineraryCart cart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
            if (cart != null && cart.IsRetrivePNR)
                ClearItieneraryByGroup();
        }

        /// <summary>Drops the itinerary cart and its item from the session.</summary>
        public static void ClearItieneraryByGroup()
        {
            ISession session = HttpContextHelper.Current?.Session;
            if (session == null)
                return;
            session.Remove(En_Session.ItineraryCart.ToString());
            session.Remove(En_Session.ItineraryItem.ToString());
            session.Remove(En_Session.Itinerary_Cart.ToString());
            session.Remove(En_Session.Itinerary_Item.ToString());
        }

        /// <summary>Drops the flight search, its results, the chosen result and the passengers from the session.</summary>
        public static void Clear_Air_Sessions()
        {
            ISession session = HttpContextHelper.Current?.Session;
            if (session == null)
                return;
            session.Remove(En_Session.AirSearch.ToString());
            session.Remove(En_Session.Air_AirResult.ToString());
            session.Remove(En_Session.SelectedAirResult.ToString());
            session.Remove(En_Session.CompletedPaxDetails.ToString());
        }

        /// <summary>Drops the trip basket from the session.</summary>
        public static void Clear_TripBasket_Sessions()
        {
            ISession session = HttpContextHelper.Current?.Session;
            if (session == null)
                return;
            session.Remove(En_Session.TripBasket.ToString());
            session.Remove(En_Session.TripBasketItineraryItem.ToString());
            session.Remove(En_Session.TripBasket_UserLoginType.ToString());
        }

        /// <summary>
        /// Drops every module's search state (flight, hotel, visa, itinerary, trip basket); with
        /// IsKeepActiveSession false (log-out) the session also leaves the active-session list.
        /// </summary>
        public static void Clear_All_Sessions(bool IsKeepActiveSession = true)
        {
            ISession session = HttpContextHelper.Current?.Session;
            if (session == null)
                return;
            Clear_Air_Sessions();
            Clear_TripBasket_Sessions();
            ClearItieneraryByGroup();
            session.Remove(En_Session.HotelSearchRQ.ToString());
            session.Remove(En_Session.Visa_Search_RQ.ToString());
            if (!IsKeepActiveSession)
            {
                string sessionId = session.Id;
                lock (activeSessionLock)
                {
                    ActiveSessions.RemoveAll(s => s.SessionId == sessionId);
                }
            }
        }

        /// <summary>
        /// Whether the error-log icon (the SignalR error notices) is hidden for the user: hidden
        /// for everyone but the dev admin and super admin.
        /// </summary>
        public static bool ErrorLogIconHide()
        {
            return !(Is_DevAdmin() || Is_Superadmin());
        }

        /// <summary>Switches the session to the given language (id and name).</summary>
        public static void ChangeLanguage(int LanguageId)
        {
            ISession session = HttpContextHelper.Current?.Session;
            if (session == null)
                return;
            session.SetString(En_Session.LanguageId.ToString(), LanguageId.ToString());
            session.SetString(En_Session.LangId.ToString(), LanguageId.ToString());
            string name = GetLanguageNameById(LanguageId);
            if (name != null)
                session.SetString(En_Session.session_LanguageName.ToString(), name);
        }

        /// <summary>The name of the language with this id; null when there is none.</summary>
        public static string GetLanguageNameById(int? LanguageId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Language.Where(l => l.LanguageId == LanguageId).Select(l => l.Name).FirstOrDefault();
            }
        }

        /// <summary>
        /// The id of the language a locale names ("en", "en-US", "ar"...), matched on the start of
        /// the language's name; English when none matches.
        /// </summary>
        public static int GetLanguageIdByCode(string locale)
        {
            if (string.IsNullOrEmpty(locale))
                return OBVATOStaticData.ST_Language_English_Id;
            string code = locale.Split('-', '_')[0].Trim().ToLower();
            using (STPEntities db = new STPEntities())
            {
                foreach (Language language in db.Language.ToList())
                {
                    if (!string.IsNullOrEmpty(language.Name) && language.Name.ToLower().StartsWith(code))
                        return language.LanguageId;
                }
            }
            return OBVATOStaticData.ST_Language_English_Id;
        }

        #endregion

        #region Small helpers

        /// <summary>
        /// Decrypts a value the pages send AES-encrypted (card fields): the card page encrypts under
        /// the settings PADSS_EncryptionKey and PADSS_EncryptionSalt, or its placeholders when unset.
        /// </summary>
        public static string Decrypt_AESString(string cipherText)
        {
            string key = Shared.Value("PADSS_EncryptionKey"), salt = Shared.Value("PADSS_EncryptionSalt");
            return Encryptions.DecryptStringAES(string.IsNullOrEmpty(key) ? "PADSS_KEY_PLACEH" : key, string.IsNullOrEmpty(salt) ? "PADSS_IV_PLACEHO" : salt, cipherText);
        }

        /// <summary>The value as text; the default when it is null or empty.</summary>
        public static string CheckIsNullOrEmpty(object value, string defaultValue = "")
        {
            string valueText = value?.ToString();
            return string.IsNullOrEmpty(valueText) ? defaultValue : valueText;
        }

        /// <summary>The browser's User-Agent of the current request (or the one given).</summary>
        public static string GetBrowserDetails(string userAgent = "")
        {
            if (!string.IsNullOrEmpty(userAgent))
                return userAgent;
            return HttpContextHelper.Current?.Request?.Headers["User-Agent"].ToString() ?? "";
        }

        /// <summary>
        /// The location of an IP address from the geolocation service of the MISC_IPLocationURL
        /// setting ({0} is the address); the address itself when no service is set or it fails.
        /// </summary>
        public static string GetLocationByIPaddress(string IPAddress)
        {
            string url = Shared.Value("MISC_IPLocationURL");
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(IPAddress))
                return IPAddress;
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                {
                    return client.GetStringAsync(string.Format(url, IPAddress)).Result;
                }
            }
            catch (Exception ex)
            {
                Log.Error("GetLocationByIPaddress", ex);
                return IPAddress;
            }
        }

        /// <summary>The client's IP address as the request shows it.</summary>
        public static string getExternalIp()
        {
            return Utility.GetClientIPAddress();
        }

        /// <summary>"B2B" when a user is logged in, else "B2C".</summary>
        public static string GetUserType()
        {
            return IsUsergroup() && !Is_Individual() ? "B2B" : "B2C";
        }

        public static string GetCurrentUsertype() => GetUserType();

        /// <summary>True when bookings go to the suppliers' live systems: MISC_IsLiveBooking is 1.</summary>
        public static bool Is_LiveBooking()
        {
            return Shared.GetBoolConfigValue("MISC_IsLiveBooking");
        }

        /// <summary>Whether the portal's corporate module is switched on (Corporate_IsActive).</summary>
        public static bool Is_Corporate_Active() => Shared.GetBoolConfigValue("Corporate_IsActive");
        public static bool Is_Corporate_Active_D() => Is_Corporate_Active();
        /// <summary>Whether the portal's sub-agency module is switched on (SubAgency_IsActive).</summary>
        public static bool Is_SubAgency_Active() => Shared.GetBoolConfigValue("SubAgency_IsActive");
        public static bool Is_SubAgency_Active_D() => Is_SubAgency_Active();
        /// <summary>Whether travel-consultant logins are switched on (TC_IsActive).</summary>
        public static bool Is_TC_Active() => Shared.GetBoolConfigValue("TC_IsActive");
        public static bool Is_TC_Active_D() => Is_TC_Active();

        /// <summary>Whether the user's group may retrieve a PNR and issue it (FlightBookIssue).</summary>
        public static bool Is_Air_Retrieve_And_Issue()
        {
            UserGroup group = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            return group != null && group.FlightBookIssue;
        }

        /// <summary>True when the session holds the corporate or sub-agency the user books for.</summary>
        public static bool IsCorporateOrSubAgencyExist()
        {
            ISession session = HttpContextHelper.Current?.Session;
            if (session == null)
                return false;
            bool corporate = int.TryParse(session.GetString(En_Session.UserCorporateIdSession.ToString()), out int corporateId) && corporateId > 0;
            bool subAgency = int.TryParse(session.GetString(En_Session.UserSubAgencyIdSession.ToString()), out int subAgencyId) && subAgencyId > 0;
            return corporate || subAgency || !Is_Subagenct() && !Is_SubagencyAdmin() && !Is_CorporateAdmin() && !Is_CorporateTraveler();
        }

        /// <summary>Puts the logged-in user's corporate's IsApprovalProcess flag in the session (CRT_IsApprovalProcess).</summary>
        public static void UpdateSessionCRTIsApprovalProcess()
        {
            ISession session = HttpContextHelper.Current?.Session;
            if (session == null)
                return;
            bool isApproval = false;
            if (int.TryParse(session.GetString(En_Session.UserCorporateIdSession.ToString()), out int corporateId) && corporateId > 0)
            {
                using (STPEntities db = new STPEntities())
                {
                    isApproval = db.Corporate.Where(c => c.CorporateId == corporateId).Select(c => c.IsApprovalProcess).FirstOrDefault() ?? false;
                }
            }
            session.SetString(En_Session.CRT_IsApprovalProcess.ToString(), isApproval.ToString());
        }

        /// <summary>The time in the portal's time zone (Default_SystemTimeZoneId); unchanged when none is set.</summary>
        public static DateTime ConvertTimeToLocalTimeZone(DateTime dateTime)
        {
            string zone = Shared.Value("Default_SystemTimeZoneId");
            if (string.IsNullOrEmpty(zone))
                return dateTime;
            try
            {
                return TimeZoneInfo.ConvertTime(dateTime, TimeZoneInfo.FindSystemTimeZoneById(zone));
            }
            catch (TimeZoneNotFoundException)
            {
                return dateTime;
            }
        }

        /// <summary>A new super PNR number: ten random digits.</summary>
        public static long GenerateRandomSuperPNRNO()
        {
            return Random.Shared.NextInt64(1_000_000_000L, 10_000_000_000L);
        }

        /// <summary>
        /// Maps an air-service exception to the error the pages show: a failure to reach the
        /// supplier (communication, time-out, HTTP) is a TechnicalError, anything else a
        /// MessageOnly error carrying the exception's message.
        /// </summary>
        public static OBVATOError GetAirErrorMessage(Exception ex)
        {
            Exception inner = ex?.InnerException ?? ex;
            if (ex is System.ServiceModel.CommunicationException || ex is TimeoutException || ex is HttpRequestException
                || inner is System.ServiceModel.CommunicationException || inner is TimeoutException || inner is HttpRequestException)
                return new OBVATOError(En_ErrorType.TechnicalError, ex.Message) { OBVATO_Module = En_STP_Module.Flight };
            return new OBVATOError(En_ErrorType.MessageOnly, ex?.Message) { OBVATO_Module = En_STP_Module.Flight };
        }

        #endregion
    }
}
