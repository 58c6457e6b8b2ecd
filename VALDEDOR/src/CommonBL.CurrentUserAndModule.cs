using System;
using System.ServiceModel;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Models;
using ObbeMex;
using STPSessionHelper;
using TalviNex;

namespace VALDEDOR
{
    /// <summary>
    /// The session, module and rounding helpers that the BL classes and controllers call on
    /// CommonBL: the logged-in user's group, the current language and device.
    /// </summary>
    public static partial class CommonBL
    {
        /// <summary>The language chosen in this session; 1 (the default language) when none is set.</summary>
        public static short GetLanguageId()
        {
            string languageId = HttpContextHelper.Current?.Session?.GetString(En_Session.LanguageId.ToString());
            return short.TryParse(languageId, out short id) && id > 0 ? id : (short)1;
        }

        /// <summary>
        /// The module a payment or rule is for: the one given, or, when the caller passes a
        /// placeholder (None, ALL, Default, PG_Unknown, IPDEntry), the area of the current request
        /// (Flight, Hotel, Visa...).
        /// </summary>
        public static En_STP_Module GetCurrentModule(En_STP_Module stp_module)
        {
            if (stp_module != En_STP_Module.None && stp_module != En_STP_Module.ALL && stp_module != En_STP_Module.Default
                && stp_module != En_STP_Module.PG_Unknown && stp_module != En_STP_Module.IPDEntry)
                return stp_module;
            string area = HttpContextHelper.Current?.Request?.RouteValues["area"]?.ToString();
            return Enum.TryParse(area, true, out En_STP_Module module) ? module : stp_module;
        }

        /// <summary>"Mobile" when the browser's User-Agent is a phone or tablet, else "Desktop".</summary>
        public static string GetRequestDevice()
        {
            string userAgent = HttpContextHelper.Current?.Request?.Headers["User-Agent"].ToString() ?? "";
            string ua = userAgent.ToLowerInvariant();
            bool mobile = ua.Contains("mobi") || ua.Contains("android") || ua.Contains("iphone") || ua.Contains("ipad");
            return (mobile ? En_RequestDevice.Mobile : En_RequestDevice.Desktop).ToString();
        }

        /// <summary>
        /// Rounds an amount to the decimal places of the currency format setting
        /// Currency_DecimalDigit_Format ("0" gives whole numbers, "0.00" two places; unset means 2).
        /// </summary>
        public static decimal RoundOffTotalByDecimalPlace(decimal amount)
        {
            string format = Shared.Value("Currency_DecimalDigit_Format");
            int places = 2;
            if (!string.IsNullOrEmpty(format))
            {
                int dot = format.IndexOf('.');
                places = dot < 0 ? 0 : format.Length - dot - 1;
            }
            return Math.Round(amount, places, MidpointRounding.AwayFromZero);
        }

        /// <summary>The binding the back-office SOAP clients use, with the given open/send/receive timeout.</summary>
        public static BasicHttpBinding GetBasicHttpBinding(TimeSpan timeout)
        {
            return new BasicHttpBinding(BasicHttpSecurityMode.Transport)
            {
                OpenTimeout = timeout,
                SendTimeout = timeout,
                ReceiveTimeout = timeout,
                CloseTimeout = timeout,
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue
            };
        }

        // The logged-in user's group type (UserGroup.GroupType, an En_UserGroupType code).
        private static bool IsGroupType(En_UserGroupType groupType)
        {
            UserGroup group = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            return group != null && string.Equals(group.GroupType, groupType.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public static bool Is_DevAdmin() => IsGroupType(En_UserGroupType.DA);
        public static bool Is_Superadmin() => IsGroupType(En_UserGroupType.SA);
        /// <summary>Travel consultant of the agency.</summary>
        public static bool Is_TCUser() => IsGroupType(En_UserGroupType.TAC);
        public static bool Is_TAA() => IsGroupType(En_UserGroupType.TAA);
        /// <summary>Sub-agency consultant.</summary>
        public static bool Is_Subagenct() => IsGroupType(En_UserGroupType.SAC);
        public static bool Is_SubagencyAdmin() => IsGroupType(En_UserGroupType.SAA);
        public static bool Is_GSAAdmin() => IsGroupType(En_UserGroupType.GAD);
        public static bool Is_CorporateAdmin() => IsGroupType(En_UserGroupType.CRA);
        public static bool Is_CorporateTraveler() => IsGroupType(En_UserGroupType.CRT);
        /// <summary>Walk-in (individual) customer.</summary>
        public static bool Is_Individual() => IsGroupType(En_UserGroupType.WLK);

        /// <summary>The logged-in user's id from the session; 0 when no one is logged in.</summary>
        public static int Get_CurrentUserId()
        {
            string userId = HttpContextHelper.Current?.Session?.GetString(En_Session.UserId.ToString());
            return int.TryParse(userId, out int id) ? id : 0;
        }

        /// <summary>
        /// True when the logged-in user is one of the payment test users listed (comma separated
        /// ids) in the PaymentByPass_UserId setting. With the setting unset no one is, so every
        /// payment goes through the gateway's own answer.
        /// </summary>
        public static bool VerifyPaymentByPassUserId()
        {
            int userId = Get_CurrentUserId();
            string users = Shared.Value("PaymentByPass_UserId");
            if (userId <= 0 || string.IsNullOrWhiteSpace(users))
                return false;
            foreach (string id in users.Split(','))
            {
                if (id.Trim() == userId.ToString())
                    return true;
            }
            return false;
        }

        /// <summary>The logged-in user's role name from the session; null when none is set.</summary>
        public static string GetRolename()
        {
            return HttpContextHelper.Current?.Session?.GetString(En_Session.RoleName.ToString());
        }

        /// <summary>The [Description] text of an enum member; its name when it has none.</summary>
        public static string GetDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
