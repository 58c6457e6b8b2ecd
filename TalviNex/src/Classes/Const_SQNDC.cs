/*
 * Seventeen string keys for one NDC supplier covering activation, a login pair, URL, a WSAP key,
 * agent duty code, agency, distributor, office, currency, itinerary email, contact purpose text,
 * account, country code, two SSR code keys and a bundle-fare flag. Every value repeats its name
 * exactly, including the OfficId spelling.
 */
namespace TalviNex.Classes
{
    public class Const_SQNDC
    {
        public Const_SQNDC()
        { }

        public const string SQNDC_IsActive = "SQNDC_IsActive";
        public const string SQNDC_WBSUserID = "SQNDC_WBSUserID";
        public const string SQNDC_WBSPassword = "SQNDC_WBSPassword";
        public const string SQNDC_Url = "SQNDC_Url";
        public const string SQNDC_WSAP = "SQNDC_WSAP";
        public const string SQNDC_AgentDutyCode = "SQNDC_AgentDutyCode";
        public const string SQNDC_AgencyId = "SQNDC_AgencyId";
        public const string SQNDC_Distributor = "SQNDC_Distributor";
        public const string SQNDC_OfficId = "SQNDC_OfficId";
        public const string SQNDC_Currency = "SQNDC_Currency";
        public const string SQNDC_SupplierItineraryEmail = "SQNDC_SupplierItineraryEmail";
        public const string SQNDC_ContactPurposeText = "SQNDC_ContactPurposeText";
        public const string SQNDC_AccountID = "SQNDC_AccountID";
        public const string SQNDC_CountryCode = "SQNDC_CountryCode";
        /// <summary>
        /// Baggage and meal each get their own SSR code key.
        /// </summary>
        public const string SQNDC_Baggage_SSRCODE = "SQNDC_Baggage_SSRCODE";
        public const string SQNDC_Meal_SSRCODE = "SQNDC_Meal_SSRCODE";
        public const string SQNDC_BundleFareIsActive = "SQNDC_BundleFareIsActive";
    }
}
