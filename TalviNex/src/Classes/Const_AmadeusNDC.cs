/*
 * Defines string constants for one provider, each value repeating its field name, covering an
 * active flag, WBS user ID and password, URL, WSAP, agent duty code, hand baggage per cabin,
 * agency and distributor, an itinerary email, an office ID and contact purpose text.
 */
namespace TalviNex.Classes
{
    public class Const_AmadeusNDC
    {
        public const string AmadeusNDC_IsActive = "AmadeusNDC_IsActive";
        public const string AmadeusNDC_WBSUserID = "AmadeusNDC_WBSUserID";
        public const string AmadeusNDC_WBSPassword = "AmadeusNDC_WBSPassword";
        public const string AmadeusNDC_Url = "AmadeusNDC_Url";
        public const string AmadeusNDC_WSAP = "AmadeusNDC_WSAP";
        public const string AmadeusNDC_AgentDutyCode = "AmadeusNDC_AgentDutyCode";
        /// <summary>
        /// Hand baggage is keyed separately for economy and business; the constants carry no
        /// amounts themselves.
        /// </summary>
        public const string AmadeusNDC_HandBaggageForEconomy = "AmadeusNDC_HandBaggageForEconomy";
        public const string AmadeusNDC_HandBaggageForBusiness = "AmadeusNDC_HandBaggageForBusiness";
        public const string AmadeusNDC_AgencyId = "AmadeusNDC_AgencyId";
        public const string AmadeusNDC_Distributor = "AmadeusNDC_Distributor";
        public const string AmadeusNDC_SupplierItineraryEmail = "AmadeusNDC_SupplierItineraryEmail";
        /// <summary>
        /// The value keeps the spelling "OfficId" exactly as the name does, so a match must use
        /// that text.
        /// </summary>
        public const string AmadeusNDC_OfficId = "AmadeusNDC_OfficId";
        public const string AmadeusNDC_ContactPurposeText = "AmadeusNDC_ContactPurposeText";
      
    }
}
