/*
 * Holds two groups of string constants. One group is the cabin-class labels used for air fares.
 * The other is the names of the settings keys read for one airline integration, which are split
 * into an older set and a V3 set of connection, credential and option keys. All values are const,
 * so callers embed them at compile time.
 */
namespace TalviNex.Classes
{
    /// <summary>
    /// Each value is the human-readable label, not the identifier. The identifiers use underscores
    /// where the values use spaces.
    /// </summary>
    public class Constants_AirFareClass
    {
        public const string Any = "Any";
        public const string Business = "Business";
        public const string Economy = "Economy";
        public const string First = "First";
        /// <summary>
        /// Compare or store against the value "Premium First", with a space. The underscore version
        /// is only the C# identifier, and string matching against it would fail.
        /// </summary>
        public const string Premium_First = "Premium First";

        public const string Premium_Business = "Premium Business";

        public const string Premium_Economy = "Premium Economy";


    }

    /// <summary>
    /// Each value is a settings key name spelled the same as its identifier, so a lookup uses this
    /// exact text. Renaming the identifier leaves the key unchanged.
    /// </summary>
    public class Const_FlyDubai
    {
        /// <summary>
        /// The keys before the V3 block hold credentials and service URLs for separate endpoints,
        /// such as security, pricing, reservation and fulfilment, plus two agency profiles with
        /// their own user name, password and IATA number.
        /// </summary>
        public const string Fz_IsActive = "Fz_IsActive";
        public const string Fz_SecurityId = "Fz_SecurityId";
        public const string Fz_SecurityPwd = "Fz_SecurityPwd";
        public const string Fz_Dubai_UserName = "Fz_Dubai_UserName";
        public const string Fz_Dubai_Pwd = "Fz_Dubai_Pwd";
        public const string Fz_Dubai_IATANum = "Fz_Dubai_IATANum";
        public const string Fz_Intl_UserName = "Fz_Intl_UserName";
        public const string Fz_Intl_Pwd = "Fz_Intl_Pwd";
        public const string Fz_Intl_IATANum = "Fz_Intl_IATANum";
        public const string Fz_SecurityURL = "Fz_SecurityURL";
        public const string Fz_TravelAgentURL = "Fz_TravelAgentURL";
        public const string Fz_PricingURL = "Fz_PricingURL";
        public const string Fz_RetrieveFareQuoteURL = "Fz_RetrieveFareQuoteURL";
        public const string Fz_RetrieveServiceQuotesURL = "Fz_RetrieveServiceQuotesURL";
        public const string Fz_ReservationURL = "Fz_ReservationURL";
        public const string Fz_FullFillmentURL = "Fz_FullFillmentURL";
        public const string Fz_FeesURL = "Fz_FeesURL";

        //V3
        public const string Fz_IsV3 = "Fz_IsV3";
        /// <summary>
        /// The V3 keys name one base URL together with client credentials, so the separate
        /// per-endpoint URL keys above belong to the older set.
        /// </summary>
        public const string Fz_V3_URL = "Fz_V3_URL";
        public const string Fz_V3_Client_Id = "Fz_V3_Client_Id";
        public const string Fz_V3_Client_Secret = "Fz_V3_Client_Secret";
        public const string Fz_V3_Username = "Fz_V3_Username";
        public const string Fz_V3_Password = "Fz_V3_Password";
        public const string Fz_V3_IATA = "Fz_V3_IATA";
        /// <summary>
        /// The key text is spelled "Currancy", so any stored setting must use that exact spelling
        /// to be found.
        /// </summary>
        public const string Fz_V3_Currancy = "Fz_V3_Currancy";
        public const string Fz_V3_ClientIPAddress = "Fz_V3_ClientIPAddress";
        public const string Fz_V3_CountryCode = "Fz_V3_CountryCode";
        public const string Fz_V3_CorporationID = "Fz_V3_CorporationID";
        public const string Fz_V3_IsDisplayAllFlightForRoundTrip = "Fz_V3_IsDisplayAllFlightForRoundTrip";
        public const string Fz_V3_IsAncillary = "Fz_V3_IsAncillary";
        public const string Fz_V3_BSPSetting = "Fz_V3_BSPSetting";
        /// <summary>
        /// Pairs with the BSPSetting key above it. The names give no indication of how the two
        /// values combine.
        /// </summary>
        public const string Fz_V3_BSPAmount = "Fz_V3_BSPAmount";
        public const string Fz_V3_IsSeatMapActive = "Fz_V3_IsSeatMapActive";

        public const string Fz_V3_IsHideBundledServiceFare = "Fz_V3_IsHideBundledServiceFare";
    }
}
