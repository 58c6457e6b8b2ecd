/*
 * Holds string constants grouped into one class per supplier prefix, plus Const_CMS, which holds
 * upload folder paths. In every class except Const_CMS and Const_24x7, each constant's value is
 * the exact text of its own identifier. For example, Const_Spicejet.Spicejet_URL evaluates to
 * "Spicejet_URL", so code using the constant and code using the literal see the same string. The
 * classes hold only constants and no methods, so they share no state and need no call order. C#
 * copies const values into every assembly compiled against them, so a changed value reaches
 * another assembly only after that assembly is rebuilt.
 */
namespace TalviNex.Classes
{
    /// <summary>
    /// Members are read as Const_AkasaAir.AkasaAir_URL with no instance, because const members are
    /// implicitly static. Renaming an identifier does not change its string, and editing a string
    /// does not rename the identifier. Change both together, or the name and the value stop
    /// matching.
    /// </summary>
    public class Const_AkasaAir
    {
        public const string AkasaAir_IsActive = "AkasaAir_IsActive";
        public const string AkasaAir_URL = "AkasaAir_URL";
        public const string AkasaAir_Username = "AkasaAir_Username";
        public const string AkasaAir_Password = "AkasaAir_Password";
        public const string AkasaAir_Domain = "AkasaAir_Domain";
        public const string AkasaAir_CarrierCode = "AkasaAir_CarrierCode";
        public const string AkasaAir_Currency = "AkasaAir_Currency";
        public const string AkasaAir_VersionMessage = "AkasaAir_VersionMessage";
        public const string AkasaAir_Version = "AkasaAir_Version";
        public const string AkasaAir_ProductClasses = "AkasaAir_ProductClasses";
        public const string AkasaAir_FareTypes = "AkasaAir_FareTypes";
        public const string AkasaAir_IsAPI = "AkasaAir_IsAPI";
        public const string AkasaAir_IsJSON = "AkasaAir_IsJSON";
        /// <summary>
        /// The value spells "Everytime" as one word with a lowercase t. Under ordinal comparison,
        /// "AkasaAir_IsCallKeepAliveEveryTime" would be a different string.
        /// </summary>
        public const string AkasaAir_IsCallKeepAliveEverytime = "AkasaAir_IsCallKeepAliveEverytime";
        public const string AkasaAir_StateCode = "AkasaAir_StateCode";
        public const string AkasaAir_AccountNo = "AkasaAir_AccountNo";
        public const string AkasaAir_AgencyEmail = "AkasaAir_AgencyEmail";

        /// <summary>
        /// "AkasaAir_OrganisationCode" and "AkasaAir_CorporateFare_OrganisationCode" differ only by
        /// the inserted CorporateFare_ segment, so each is a separate key.
        /// </summary>
        public const string AkasaAir_OrganisationCode = "AkasaAir_OrganisationCode";

        /// <summary>
        /// This group repeats seven of the plain keys above, FareTypes, IsActive, OrganisationCode,
        /// Password, ProductClasses, Username and URL, with "CorporateFare_" placed right after the
        /// "AkasaAir_" prefix.
        /// </summary>
        public const string AkasaAir_CorporateFare_FareTypes = "AkasaAir_CorporateFare_FareTypes";
        public const string AkasaAir_CorporateFare_IsActive = "AkasaAir_CorporateFare_IsActive";
        public const string AkasaAir_CorporateFare_OrganisationCode = "AkasaAir_CorporateFare_OrganisationCode";
        public const string AkasaAir_CorporateFare_Password = "AkasaAir_CorporateFare_Password";
        public const string AkasaAir_CorporateFare_ProductClasses = "AkasaAir_CorporateFare_ProductClasses";
        public const string AkasaAir_CorporateFare_Username = "AkasaAir_CorporateFare_Username";
        public const string AkasaAir_CorporateFare_URL = "AkasaAir_CorporateFare_URL";

        /// <summary>
        /// The suffixes _International_INFPrice and _Domestic_INFPrice also appear under Spicejet
        /// and GoFirst. For all three, prefix + "_Domestic_INFPrice" gives an existing value, such
        /// as "GoFirst_Domestic_INFPrice".
        /// </summary>
        public const string AkasaAir_International_INFPrice = "AkasaAir_International_INFPrice";
        public const string AkasaAir_Domestic_INFPrice = "AkasaAir_Domestic_INFPrice";
    }

    /// <summary>
    /// Keys cannot be made by swapping only the prefix of another class. Here the value is
    /// "Spicejet_UserName" with a capital N, while AkasaAir has "AkasaAir_Username". Spicejet is
    /// also written with a lowercase j in every value.
    /// </summary>
    public class Const_Spicejet
    {
        public const string Spicejet_IsActive = "Spicejet_IsActive";
        public const string Spicejet_URL = "Spicejet_URL";
        public const string Spicejet_Currency = "Spicejet_Currency";
        public const string Spicejet_UserName = "Spicejet_UserName";
        public const string Spicejet_Password = "Spicejet_Password";

        /// <summary>
        /// Spicejet uses the AccountNo suffix, as AkasaAir and AirIndiaExpress do, while GoFirst
        /// and Indigo use AccountNumber.
        /// </summary>
        public const string Spicejet_AccountNo = "Spicejet_AccountNo";
        public const string Spicejet_BookingURL = "Spicejet_BookingURL";
        public const string Spicejet_ContentURL = "Spicejet_ContentURL";
        public const string Spicejet_RoleCode = "Spicejet_RoleCode";
        public const string Spicejet_SessionTime = "Spicejet_SessionTime";
        public const string Spicejet_SessionURL = "Spicejet_SessionURL";
        public const string Spicejet_DomainCode = "Spicejet_DomainCode";
        public const string Spicejet_Domestic_INFPrice = "Spicejet_Domestic_INFPrice";
        public const string Spicejet_International_INFPrice = "Spicejet_International_INFPrice";
        public const string Spicejet_StateCode = "Spicejet_StateCode";
        public const string Spicejet_VersionMessage = "Spicejet_VersionMessage";
        public const string Spicejet_Version = "Spicejet_Version";
        public const string Spicejet_AgencyEmail = "Spicejet_AgencyEmail";
        /// <summary>
        /// IsEnableExtraBaggage also appears under GoFirst, and IsCallSendItinerary appears under
        /// both GoFirst and Indigo, each spelled the same after its prefix.
        /// </summary>
        public const string Spicejet_IsEnableExtraBaggage = "Spicejet_IsEnableExtraBaggage";
        public const string Spicejet_IsCallSendItinerary = "Spicejet_IsCallSendItinerary";
        /// <summary>
        /// FareType is singular here, while AkasaAir, AirIndiaExpress and BilletBank use the plural
        /// FareTypes, so the two suffixes never match.
        /// </summary>
        public const string Spicejet_FareType = "Spicejet_FareType";
    }

    /// <summary>
    /// The key ends in the all-capitals TOKEN, so "SereneAirQuick_Token" would be a different
    /// string under ordinal comparison.
    /// </summary>
    public class Const_SereneAirQuick
    {
        public const string SereneAirQuick_IsActive = "SereneAirQuick_IsActive";
        public const string SereneAirQuick_AggregatorID = "SereneAirQuick_AggregatorID";
        public const string SereneAirQuick_AuthUserID = "SereneAirQuick_AuthUserID";
        public const string SereneAirQuick_AuthAppID = "SereneAirQuick_AuthAppID";
        public const string SereneAirQuick_TOKEN = "SereneAirQuick_TOKEN";
        public const string SereneAirQuick_URL = "SereneAirQuick_URL";
        public const string SereneAirQuick_Currency = "SereneAirQuick_Currency";
        public const string SereneAirQuick_OwnerCode = "SereneAirQuick_OwnerCode";
    }

    /// <summary>
    /// Kplus has a LoginURL key but no plain URL key, and ChannelPassword rather than Password.
    /// Code that expects prefix + "_URL" or prefix + "_Password" finds no value here.
    /// </summary>
    public class Const_Kplus
    {
        public const string Kplus_IsActive = "Kplus_IsActive";
        public const string Kplus_CurrencyCode = "Kplus_CurrencyCode";
        public const string Kplus_ChannelCode = "Kplus_ChannelCode";
        public const string Kplus_ChannelPassword = "Kplus_ChannelPassword";
        public const string Kplus_LoginURL = "Kplus_LoginURL";
        public const string Kplus_CityCode = "Kplus_CityCode";
    }

    /// <summary>
    /// BraveVo and Ariana share one key layout. Both have a certificate password key, but only
    /// BraveVo has a CertificateName key.
    /// </summary>
    public class Const_BraveVo
    {
        public const string BraveVo_IsActive = "BraveVo_IsActive";
        public const string BraveVo_CurrencyCode = "BraveVo_CurrencyCode";
        public const string BraveVo_URL = "BraveVo_URL";

        /// <summary>
        /// Agent and APIClient keys put an underscore between the parts, as in "BraveVo_Agent_ID".
        /// The Flybaghdad family joins those parts with no underscore, as in "Flybaghdad_AgentID".
        /// </summary>
        public const string BraveVo_Agent_ID = "BraveVo_Agent_ID";
        public const string BraveVo_Agent_Password = "BraveVo_Agent_Password";
        public const string BraveVo_Agent_Type = "BraveVo_Agent_Type";
        public const string BraveVo_APIClient_ID = "BraveVo_APIClient_ID";
        public const string BraveVo_APIClient_Key = "BraveVo_APIClient_Key";
        public const string BraveVo_Service_Target = "BraveVo_Service_Target";
        public const string BraveVo_Service_Version = "BraveVo_Service_Version";
        public const string BraveVo_Certificate_Password = "BraveVo_Certificate_Password";
        /// <summary>
        /// The name has no underscore between Certificate and Name, unlike
        /// "BraveVo_Certificate_Password" just above.
        /// </summary>
        public const string BraveVo_CertificateName = "BraveVo_CertificateName";
    }

    /// <summary>
    /// GoFirst and Indigo share their first ten suffixes in the same order, IsActive through
    /// StateCode, and also URL, CurrencyCode, LtoB_WebServicePerBooking and NotificationEmail.
    /// Those keys differ only by prefix, for example "GoFirst_DomainCode" and "Indigo_DomainCode".
    /// </summary>
    public class Const_GoFirst
    {
        public const string GoFirst_IsActive = "GoFirst_IsActive";
        public const string GoFirst_AccountNumber = "GoFirst_AccountNumber";
        public const string GoFirst_AgencyEmail = "GoFirst_AgencyEmail";
        public const string GoFirst_AgentName = "GoFirst_AgentName";
        public const string GoFirst_DomainCode = "GoFirst_DomainCode";
        public const string GoFirst_Password = "GoFirst_Password";
        public const string GoFirst_Version = "GoFirst_Version";
        public const string GoFirst_VersionMessage = "GoFirst_VersionMessage";
        public const string GoFirst_IsCallSendItinerary = "GoFirst_IsCallSendItinerary";
        public const string GoFirst_StateCode = "GoFirst_StateCode";

        public const string GoFirst_URL = "GoFirst_URL";
        public const string GoFirst_CurrencyCode = "GoFirst_CurrencyCode";
        /// <summary>
        /// FareClass and ProductClass are singular and have no Retail_ segment. The matching Indigo
        /// keys are "Indigo_Retail_FareType" and "Indigo_Retail_ProductClass", so these cannot be
        /// made by prefix swap.
        /// </summary>
        public const string GoFirst_FareClass = "GoFirst_FareClass";
        public const string GoFirst_ProductClass = "GoFirst_ProductClass";
        public const string GoFirst_Domestic_INFPrice = "GoFirst_Domestic_INFPrice";
        public const string GoFirst_International_INFPrice = "GoFirst_International_INFPrice";
        public const string GoFirst_LtoB_WebServicePerBooking = "GoFirst_LtoB_WebServicePerBooking";
        public const string GoFirst_NotificationEmail = "GoFirst_NotificationEmail";

        /// <summary>
        /// Spicejet has the same IsEnableExtraBaggage suffix, but Indigo has none, so
        /// "Indigo_IsEnableExtraBaggage" is not a value in this file.
        /// </summary>
        public const string GoFirst_IsEnableExtraBaggage = "GoFirst_IsEnableExtraBaggage";
    }

    /// <summary>
    /// Indigo adds two keys found nowhere else in this file, the BSP payment switch and
    /// NewSignatureKey, after a blank line.
    /// </summary>
    public class Const_Indigo
    {
        public const string Indigo_IsActive = "Indigo_IsActive";
        public const string Indigo_AccountNumber = "Indigo_AccountNumber";
        public const string Indigo_AgencyEmail = "Indigo_AgencyEmail";
        public const string Indigo_AgentName = "Indigo_AgentName";
        public const string Indigo_DomainCode = "Indigo_DomainCode";
        public const string Indigo_Password = "Indigo_Password";
        public const string Indigo_Version = "Indigo_Version";
        public const string Indigo_VersionMessage = "Indigo_VersionMessage";
        public const string Indigo_IsCallSendItinerary = "Indigo_IsCallSendItinerary";
        public const string Indigo_StateCode = "Indigo_StateCode";

        public const string Indigo_URL = "Indigo_URL";
        public const string Indigo_CurrencyCode = "Indigo_CurrencyCode";
        public const string Indigo_Retail_FareType = "Indigo_Retail_FareType";
        public const string Indigo_Retail_ProductClass = "Indigo_Retail_ProductClass";
        public const string Indigo_LtoB_WebServicePerBooking = "Indigo_LtoB_WebServicePerBooking";
        public const string Indigo_NotificationEmail = "Indigo_NotificationEmail";

        /// <summary>
        /// "Is" appears twice in the value, before BSPPayment and before Active. A stored key must
        /// repeat both to match exactly.
        /// </summary>
        public const string Indigo_IsBSPPaymentIsActive = "Indigo_IsBSPPaymentIsActive";
        public const string Indigo_NewSignatureKey = "Indigo_NewSignatureKey";
    }

    /// <summary>
    /// Ralvivio has only an on/off switch in this class and no connection or credential keys.
    /// </summary>
    public class Const_Ralvivio
    {
        public const string Ralvivio_IsActive = "Ralvivio_IsActive";
    }

    /// <summary>
    /// NDC keys have no URL, username or password suffix. Each names an ID, a name or a code, and
    /// IATA appears in three of them.
    /// </summary>
    public class Const_NDC
    {
        public const string NDC_IsActive = "NDC_IsActive";
        public const string NDC_AggregatorID = "NDC_AggregatorID";
        public const string NDC_AggregatorName = "NDC_AggregatorName";
        public const string NDC_AgencyID = "NDC_AgencyID";
        public const string NDC_IATANumber = "NDC_IATANumber";
        public const string NDC_TravelAgencyName = "NDC_TravelAgencyName";
        public const string NDC_IATALocationCode = "NDC_IATALocationCode";
        public const string NDC_IATACountryCode = "NDC_IATACountryCode";
    }

    /// <summary>
    /// Flybaghdad, URAirlines and FlyEgypt share the suffixes AgentID, URL, BS64, CompanyShortName,
    /// Target, DomesticBaggage, InternationalBaggage, DomesticPenalty, InternationalPenalty and
    /// FareRuleURL. Flybaghdad and URAirlines also have AuthorizationKey.
    /// </summary>
    public class Const_Flybaghdad
    {
        public const string Flybaghdad_IsActive = "Flybaghdad_IsActive";
        public const string Flybaghdad_AgentID = "Flybaghdad_AgentID";
        public const string Flybaghdad_AuthorizationKey = "Flybaghdad_AuthorizationKey";
        public const string Flybaghdad_URL = "Flybaghdad_URL";
        public const string Flybaghdad_BS64 = "Flybaghdad_BS64";
        public const string Flybaghdad_CompanyShortName = "Flybaghdad_CompanyShortName";
        public const string Flybaghdad_Target = "Flybaghdad_Target";
        public const string Flybaghdad_DomesticBaggage = "Flybaghdad_DomesticBaggage";
        public const string Flybaghdad_InternationalBaggage = "Flybaghdad_InternationalBaggage";
        public const string Flybaghdad_DomesticPenalty = "Flybaghdad_DomesticPenalty";
        public const string Flybaghdad_InternationalPenalty = "Flybaghdad_InternationalPenalty";
        public const string Flybaghdad_FareRuleURL = "Flybaghdad_FareRuleURL";
    }

    /// <summary>
    /// FlyJinnah writes its address key as "FlyJinnah_Url" in mixed case and its login as UserId. A
    /// key built as prefix + "_URL" gives "FlyJinnah_URL", which is not this value under ordinal
    /// comparison.
    /// </summary>
    public class Const_FlyJinnah
    {
        public const string FlyJinnah_IsActive = "FlyJinnah_IsActive";
        public const string FlyJinnah_UserId = "FlyJinnah_UserId";
        public const string FlyJinnah_Password = "FlyJinnah_Password";
        public const string FlyJinnah_Url = "FlyJinnah_Url";
        public const string FlyJinnah_AgentCode = "FlyJinnah_AgentCode";
        public const string FlyJinnah_CurrencyCode = "FlyJinnah_CurrencyCode";
        /// <summary>
        /// The BSPSetting suffix also appears under FlyEgypt, spelled the same after the prefix.
        /// </summary>
        public const string FlyJinnah_BSPSetting = "FlyJinnah_BSPSetting";
    }

    /// <summary>
    /// Replacing "BraveVo_" with "Ariana_" on a BraveVo key gives the matching key here, as with
    /// "BraveVo_Service_Target" and "Ariana_Service_Target".
    /// </summary>
    public class Const_Ariana
    {
        public const string Ariana_IsActive = "Ariana_IsActive";
        public const string Ariana_CurrencyCode = "Ariana_CurrencyCode";
        public const string Ariana_URL = "Ariana_URL";

        public const string Ariana_Agent_ID = "Ariana_Agent_ID";
        public const string Ariana_Agent_Password = "Ariana_Agent_Password";
        public const string Ariana_Agent_Type = "Ariana_Agent_Type";
        public const string Ariana_APIClient_ID = "Ariana_APIClient_ID";
        public const string Ariana_APIClient_Key = "Ariana_APIClient_Key";
        public const string Ariana_Service_Target = "Ariana_Service_Target";
        public const string Ariana_Service_Version = "Ariana_Service_Version";
        public const string Ariana_Certificate_Password = "Ariana_Certificate_Password";
    }

    /// <summary>
    /// These keys are the Flybaghdad set under the URAirlines prefix, plus one extra Currency key
    /// at the end.
    /// </summary>
    public class Const_URAirlines
    {
        public const string URAirlines_IsActive = "URAirlines_IsActive";
        public const string URAirlines_AgentID = "URAirlines_AgentID";
        public const string URAirlines_AuthorizationKey = "URAirlines_AuthorizationKey";
        public const string URAirlines_URL = "URAirlines_URL";
        public const string URAirlines_BS64 = "URAirlines_BS64";
        public const string URAirlines_CompanyShortName = "URAirlines_CompanyShortName";
        public const string URAirlines_Target = "URAirlines_Target";
        public const string URAirlines_DomesticBaggage = "URAirlines_DomesticBaggage";
        public const string URAirlines_InternationalBaggage = "URAirlines_InternationalBaggage";
        public const string URAirlines_DomesticPenalty = "URAirlines_DomesticPenalty";
        public const string URAirlines_InternationalPenalty = "URAirlines_InternationalPenalty";
        public const string URAirlines_FareRuleURL = "URAirlines_FareRuleURL";
        public const string URAirlines_Currency = "URAirlines_Currency";
    }
    /// <summary>
    /// Paximum and TouraBooking share the suffixes IsActive, Agency, User, Password, Currency and
    /// URL.
    /// </summary>
    public class Const_Paximum
    {
        public const string Paximum_IsActive = "Paximum_IsActive";
        public const string Paximum_Agency = "Paximum_Agency";
        public const string Paximum_User = "Paximum_User";
        public const string Paximum_Password = "Paximum_Password";
        public const string Paximum_Currency = "Paximum_Currency";
        public const string Paximum_URL = "Paximum_URL";

        //Check URL
        public const string CheckURL_Paximum = "CheckURL_Paximum";
    }

    public class Const_TouraBooking
    {
        public const string TouraBooking_IsActive = "TouraBooking_IsActive";
        public const string TouraBooking_Agency = "TouraBooking_Agency";
        public const string TouraBooking_User = "TouraBooking_User";
        public const string TouraBooking_Password = "TouraBooking_Password";
        public const string TouraBooking_Currency = "TouraBooking_Currency";
        public const string TouraBooking_URL = "TouraBooking_URL";
        public const string TouraBooking_CheckURL = "TouraBooking_CheckURL";
    }

    /// <summary>
    /// BilletBank has an IsTestMode key, a suffix no other class in this file uses.
    /// </summary>
    public class Const_BilletBank
    {
        public const string BilletBank_IsActive = "BilletBank_IsActive";
        public const string BilletBank_IsTestMode = "BilletBank_IsTestMode";
        public const string BilletBank_Username = "BilletBank_Username";
        public const string BilletBank_Password = "BilletBank_Password";
        /// <summary>
        /// This value is written "Billetbank_" with a lowercase t, while every other BilletBank key
        /// uses "BilletBank_". "BilletBank_URL" and "Billetbank_URL" differ under ordinal
        /// comparison and match only under a case-insensitive one.
        /// </summary>
        public const string Billetbank_URL = "Billetbank_URL";

        //Check URL
        public const string CheckURL_BilletBank = "CheckURL_BilletBank";

        //additional settings
        public const string BilletBank_ClientName = "BilletBank_ClientName";
        /// <summary>
        /// FareTypes and EndUserIp sit with ClientName in the group after the check URL key. Like
        /// the other BilletBank keys except the URL key, they keep the "BilletBank_" casing.
        /// </summary>
        public const string BilletBank_FareTypes = "BilletBank_FareTypes";
        public const string BilletBank_EndUserIp = "BilletBank_EndUserIp";
    }

    /// <summary>
    /// FlyEgypt keeps the Flybaghdad suffix set but has no AuthorizationKey, and adds BSPSetting
    /// and Currency. "FlyEgypt_AuthorizationKey" is therefore not among these values.
    /// </summary>
    public class Const_FlyEgypt
    {
        public const string FlyEgypt_IsActive = "FlyEgypt_IsActive";
        public const string FlyEgypt_AgentID = "FlyEgypt_AgentID";
        public const string FlyEgypt_URL = "FlyEgypt_URL";
        public const string FlyEgypt_BS64 = "FlyEgypt_BS64";
        public const string FlyEgypt_CompanyShortName = "FlyEgypt_CompanyShortName";
        public const string FlyEgypt_Target = "FlyEgypt_Target";
        public const string FlyEgypt_DomesticBaggage = "FlyEgypt_DomesticBaggage";
        public const string FlyEgypt_InternationalBaggage = "FlyEgypt_InternationalBaggage";
        public const string FlyEgypt_DomesticPenalty = "FlyEgypt_DomesticPenalty";
        public const string FlyEgypt_InternationalPenalty = "FlyEgypt_InternationalPenalty";
        public const string FlyEgypt_FareRuleURL = "FlyEgypt_FareRuleURL";
        public const string FlyEgypt_BSPSetting = "FlyEgypt_BSPSetting";
        public const string FlyEgypt_Currency = "FlyEgypt_Currency";
    }

    /// <summary>
    /// A C# identifier cannot begin with a digit, so each name here starts with an underscore, but
    /// the values do not. Const_24x7._24x7_URL is "24x7_URL", not "_24x7_URL", so this is one class
    /// where name and value differ.
    /// </summary>
    public class Const_24x7
    {
        public const string _24x7_IsActive = "24x7_IsActive";
        public const string _24x7_UserName = "24x7_UserName";
        public const string _24x7_Password = "24x7_Password";
        public const string _24x7_URL = "24x7_URL";
        public const string _24x7_BookingURL = "24x7_BookingURL";
        public const string _24x7_DetailsURL = "24x7_DetailsURL";
    }

    public class Const_Amadeus
    {
        public const string Amadeus_IsActive = "Amadeus_IsActive";

        /// <summary>
        /// Amadeus writes its address key as "Amadeus_Url" in mixed case, and its currency key as
        /// "Amadeus_multicurrency" with a lowercase m. Both must be used exactly as written.
        /// </summary>
        public const string Amadeus_Url = "Amadeus_Url";
        public const string Amadeus_WSAP = "Amadeus_WSAP";
        public const string Amadeus_EndPointConfigName = "Amadeus_EndPointConfigName";
        public const string Amadeus_WBSUserID = "Amadeus_WBSUserID";
        public const string Amadeus_WBSPassword = "Amadeus_WBSPassword";
        public const string Amadeus_PseudoCityCode = "Amadeus_PseudoCityCode";
        public const string Amadeus_AgentDutyCode = "Amadeus_AgentDutyCode";
        public const string Amadeus_multicurrency = "Amadeus_multicurrency";
        public const string Amadeus_SaveSeatLoss = "Amadeus_SaveSeatLoss";
    }

    /// <summary>
    /// Iraq has one lowercase-url key per operation, search, tempbook, book, cancel, order and
    /// balance, rather than a single base URL key. "Iraq_URL" is not a value here.
    /// </summary>
    public class Const_Iraq
    {
        public const string Iraq_IsActive = "Iraq_IsActive";
        public const string Iraq_UserName = "Iraq_UserName";
        public const string Iraq_Password = "Iraq_Password";
        public const string Iraq_searchurl = "Iraq_searchurl";
        public const string Iraq_tempbookurl = "Iraq_tempbookurl";
        public const string Iraq_bookurl = "Iraq_bookurl";
        public const string Iraq_cancelurl = "Iraq_cancelurl";
        public const string Iraq_orderurl = "Iraq_orderurl";
        public const string Iraq_balanceurl = "Iraq_balanceurl";
    }

    /// <summary>
    /// STP also uses per-operation address keys, ending in the mixed-case "Flighturl", alongside an
    /// AuthenticationKey suffix that USBangla and BadrAir also use.
    /// </summary>
    public class Const_STP
    {
        public const string STP_IsActive = "STP_IsActive";
        public const string STP_UserName = "STP_UserName";
        public const string STP_Password = "STP_Password";
        public const string STP_AuthenticationKey = "STP_AuthenticationKey";
        public const string STP_SearchFlighturl = "STP_SearchFlighturl";
        public const string STP_BookFlighturl = "STP_BookFlighturl";
    }

    /// <summary>
    /// Yalago, ViaCom, HotelBeds and TeamAmerica each have a StaticDataPath key. Here IsActive is
    /// not the first constant, which has no effect, since the order of const declarations does not
    /// matter.
    /// </summary>
    public class Const_Yalago
    {
        public const string Yalago_URL = "Yalago_URL";
        public const string Yalago_ApiKey = "Yalago_ApiKey";
        public const string Yalago_IsActive = "Yalago_IsActive";
        public const string Yalago_StaticDataPath = "Yalago_StaticDataPath";
    }

    /// <summary>
    /// ViaCom keeps AccessToken and AuthToken as two distinct keys next to a separate LoginURL key,
    /// so each is stored and matched on its own.
    /// </summary>
    public class Const_ViaCom
    {
        public const string ViaCom_URL = "ViaCom_URL";
        public const string ViaCom_IsActive = "ViaCom_IsActive";
        public const string ViaCom_UserName = "ViaCom_UserName";
        public const string ViaCom_Password = "ViaCom_Password";
        public const string ViaCom_StaticDataPath = "ViaCom_StaticDataPath";
        public const string ViaCom_LoginURL = "ViaCom_LoginURL";
        public const string ViaCom_AccessToken = "ViaCom_AccessToken";
        public const string ViaCom_AuthToken = "ViaCom_AuthToken";
    }

    /// <summary>
    /// The key text is "HotelBeds_Apikey" with a lowercase k, while Yalago uses "Yalago_ApiKey".
    /// SECRET is in capitals, so neither can be made from the other class by swapping the prefix.
    /// </summary>
    public class Const_HotelBeds
    {
        public const string HotelBeds_URL = "HotelBeds_URL";
        public const string HotelBeds_IsActive = "HotelBeds_IsActive";
        public const string HotelBeds_StaticDataPath = "HotelBeds_StaticDataPath";
        public const string HotelBeds_Apikey = "HotelBeds_Apikey";
        public const string HotelBeds_SECRET = "HotelBeds_SECRET";
    }

    /// <summary>
    /// WIS names its address key BaseURL, not URL. GIG also uses BaseURL, so prefix + "_URL" finds
    /// nothing under either.
    /// </summary>
    public class Const_WIS
    {
        public const string WIS_IsActive = "WIS_IsActive";
        public const string WIS_BaseURL = "WIS_BaseURL";
        public const string WIS_AgencyId = "WIS_AgencyId";
        public const string WIS_AgencyCode = "WIS_AgencyCode";
        public const string WIS_Region = "WIS_Region";
    }

    //GIG
    public class Const_GIG
    {
        /// <summary>
        /// GIG is the one class here that carries both ClientId/ClientSecret and UserName/Password
        /// keys, together with separate BaseURL and AuthURL keys.
        /// </summary>
        public const string GIG_IsActive = "GIG_IsActive";
        public const string GIG_BaseURL = "GIG_BaseURL";
        public const string GIG_AuthURL = "GIG_AuthURL";
        public const string GIG_ClientId = "GIG_ClientId";
        public const string GIG_ClientSecret = "GIG_ClientSecret";
        public const string GIG_UserName = "GIG_UserName";
        public const string GIG_Password = "GIG_Password";
        public const string GIG_LineOfBusiness = "GIG_LineOfBusiness";
        public const string GIG_OpCo = "GIG_OpCo";
        public const string GIG_SourceApplication = "GIG_SourceApplication";
    }

    /// <summary>
    /// TeamAmerica has just three keys: URL, IsActive and StaticDataPath.
    /// </summary>
    public class Const_TeamAmerica
    {
        public const string TeamAmerica_URL = "TeamAmerica_URL";
        public const string TeamAmerica_IsActive = "TeamAmerica_IsActive";
        public const string TeamAmerica_StaticDataPath = "TeamAmerica_StaticDataPath";
    }

    /// <summary>
    /// AirIndiaExpress uses plural ProductClasses and FareTypes like AkasaAir, but writes
    /// "AirIndiaExpress_UserName" with a capital N where AkasaAir has "Username".
    /// </summary>
    public class Const_AirIndiaExpress
    {
        public const string AirIndiaExpress_URL = "AirIndiaExpress_URL";
        public const string AirIndiaExpress_IsActive = "AirIndiaExpress_IsActive";
        public const string AirIndiaExpress_UserName = "AirIndiaExpress_UserName";
        public const string AirIndiaExpress_Password = "AirIndiaExpress_Password";
        public const string AirIndiaExpress_Domain = "AirIndiaExpress_Domain";
        public const string AirIndiaExpress_Currency = "AirIndiaExpress_Currency";
        public const string AirIndiaExpress_AccountNo = "AirIndiaExpress_AccountNo";
        public const string AirIndiaExpress_ProductClasses = "AirIndiaExpress_ProductClasses";
        public const string AirIndiaExpress_FareTypes = "AirIndiaExpress_FareTypes";
        public const string AirIndiaExpress_SourceOrganization = "AirIndiaExpress_SourceOrganization";
        public const string AirIndiaExpress_IsHideBundledServiceFare = "AirIndiaExpress_IsHideBundledServiceFare";
    }

    /// <summary>
    /// USBangla and BadrAir share URL, IsActive, AuthenticationKey, CultureName and Currency.
    /// USBangla also has ShowWebClasses, so "BadrAir_ShowWebClasses" is not a value here.
    /// </summary>
    public class Const_USBangla
    {
        public const string USBangla_URL = "USBangla_URL";
        public const string USBangla_IsActive = "USBangla_IsActive";
        public const string USBangla_AuthenticationKey = "USBangla_AuthenticationKey";
        public const string USBangla_CultureName = "USBangla_CultureName";
        public const string USBangla_Currency = "USBangla_Currency";
        public const string USBangla_ShowWebClasses = "USBangla_ShowWebClasses";
    }

    /// <summary>
    /// FitsAir has two keys that put the prefix last, CheckURL_FitsAir and License_FitsAir.
    /// Building prefix + "_CheckURL" would give "FitsAir_CheckURL", which is not a value here.
    /// </summary>
    public class Const_FitsAir
    {
        public const string FitsAir_IsActive = "FitsAir_IsActive";
        public const string FitsAir_CurrencyCode = "FitsAir_CurrencyCode";
        public const string FitsAir_URL = "FitsAir_URL";

        public const string FitsAir_AgentSine = "FitsAir_AgentSine";
        public const string FitsAir_TerminalID = "FitsAir_TerminalID";
        public const string FitsAir_CountryCode = "FitsAir_CountryCode";
        public const string FitsAir_Target = "FitsAir_Target";
        public const string FitsAir_Version = "FitsAir_Version";

        public const string CheckURL_FitsAir = "CheckURL_FitsAir";

        public const string License_FitsAir = "License_FitsAir";

        public const string FitsAir_UserAgency = "FitsAir_UserAgency";
        public const string FitsAir_UserPassword = "FitsAir_UserPassword";

        /// <summary>
        /// Six keys follow the form prefix + class name + "Class_" + kind, with Basic, Classic and
        /// Flex crossed with Baggage and RBD. For example, Flex with RBD gives
        /// "FitsAir_FlexClass_RBD".
        /// </summary>
        public const string FitsAir_BasicClass_Baggage = "FitsAir_BasicClass_Baggage";
        public const string FitsAir_ClassicClass_Baggage = "FitsAir_ClassicClass_Baggage";
        public const string FitsAir_FlexClass_Baggage = "FitsAir_FlexClass_Baggage";
        public const string FitsAir_BasicClass_RBD = "FitsAir_BasicClass_RBD";
        public const string FitsAir_ClassicClass_RBD = "FitsAir_ClassicClass_RBD";
        public const string FitsAir_FlexClass_RBD = "FitsAir_FlexClass_RBD";
    }
    /// <summary>
    /// BadrAir keeps the USBangla suffix spelling after its prefix, so "USBangla_CultureName"
    /// becomes "BadrAir_CultureName".
    /// </summary>
    public class Const_BadrAir
    {
        public const string BadrAir_URL = "BadrAir_URL";
        public const string BadrAir_IsActive = "BadrAir_IsActive";
        public const string BadrAir_AuthenticationKey = "BadrAir_AuthenticationKey";
        public const string BadrAir_CultureName = "BadrAir_CultureName";
        public const string BadrAir_Currency = "BadrAir_Currency";
    }

    /// <summary>
    /// Unlike every other class here, these values are folder paths, not key names. Each begins and
    /// ends with "/", so appending a file name gives a full path: UploadBannerPath + "top.png" is
    /// "/Uploads/CMS_Image/Banner/top.png". The @ prefix changes nothing, as the paths hold no
    /// backslashes.
    /// </summary>
    public class Const_CMS
    {
        //upload Folder path        
        public const string UploadCMSPath = @"/Uploads/CMS_Image/";//cms
        /// <summary>
        /// Like each path in this class, this folder sits under "/Uploads/CMS_Image/", the value of
        /// UploadCMSPath, with one more segment and a closing slash.
        /// </summary>
        public const string UploadDeepLinkPath = @"/Uploads/CMS_Image/DeepLink/";//cms
        public const string UploadBannerPath = @"/Uploads/CMS_Image/Banner/";//cms
        /// <summary>
        /// The Small and Large icon folders share the PackageAmenitiesMaster parent and differ only
        /// in the last segment. The identifiers keep the "Iscon" spelling as written.
        /// </summary>
        public const string UploadSmallIsconPath = @"/Uploads/CMS_Image/PackageAmenitiesMaster/Small/";//cms
        public const string UploadLargeIsconPath = @"/Uploads/CMS_Image/PackageAmenitiesMaster/Large/";//cms
        public const string UploadSliderPath = @"/Uploads/CMS_Image/Slider/";//cms 
        public const string UploadDestinationPath = @"/Uploads/CMS_Image/Destination/";//cms
        public const string UploadPackagePath = @"/Uploads/CMS_Image/Package/";//cms
        public const string UploadPackageServicesPath = @"/Uploads/CMS_Image/PackageServices/";//cms

        public const string UploadCategoryPath = @"/Uploads/CMS_Image/Category/";//cms
        public const string UploadHotelPath = @"/Uploads/CMS_Image/Hotel/";//cms
        public const string UploadDealsPath = @"/Uploads/CMS_Image/Deals/";//cms
        public const string UploadNomadPath = @"/Uploads/CMS_Image/Nomad/";//cms
        /// <summary>
        /// The AirlineLogo and Template folders have no trailing marker comment but follow the same
        /// root and trailing-slash form as the rest.
        /// </summary>
        public const string UploadAirlinePath = @"/Uploads/CMS_Image/AirlineLogo/";
        public const string UploadHeaderImagePath = @"/Uploads/CMS_Image/Template/";
        public const string UploadBlogPath = @"/Uploads/CMS_Image/Blog/";//blog
        /// <summary>
        /// The cover folder is nested inside the Blog folder, so "/Uploads/CMS_Image/Blog/"
        /// contains "Cover" as a subfolder next to any files stored there.
        /// </summary>
        public const string UploadBlogCoverPath = @"/Uploads/CMS_Image/Blog/Cover/";//blog
    }

    /// <summary>
    /// TravelFusion has a FakeBooking key, a suffix no other class in this file uses, next to the
    /// usual UserName, Password and URL keys.
    /// </summary>
    public class Const_TravelFusion
    {
        public const string TravelFusion_IsActive = "TravelFusion_IsActive";
        public const string TravelFusion_UserName = "TravelFusion_UserName";
        public const string TravelFusion_Password = "TravelFusion_Password";
        public const string TravelFusion_URL = "TravelFusion_URL";
        public const string TravelFusion_FakeBooking = "TravelFusion_FakeBooking";
    }
   /// <summary>
   /// MahanAir keeps a Host key alongside URL, and uses AirLineCode with a capital L and AgentCode,
   /// so these keys have no twin elsewhere in this file.
   /// </summary>
   public class Const_MahanAir
    {
        public const string MahanAir_IsActive = "MahanAir_IsActive";
        public const string MahanAir_AirLineCode = "MahanAir_AirLineCode";
        public const string MahanAir_Currency = "MahanAir_Currency";
        public const string MahanAir_Password = "MahanAir_Password";
        public const string MahanAir_URL = "MahanAir_URL";
        public const string MahanAir_Username = "MahanAir_Username";
        public const string MahanAir_AgentCode = "MahanAir_AgentCode";
        public const string MahanAir_Host = "MahanAir_Host";
    }
    /// <summary>
    /// MystiFly writes its account key as the all-capitals ACCNO, unlike AccountNo elsewhere. The
    /// keys from MaxStopsQuantity to Target form a separate group.
    /// </summary>
    public class Const_MystiFly
    {
        public const string MystiFly_IsActive = "MystiFly_IsActive";
        public const string MystiFly_URL = "MystiFly_URL";
        public const string MystiFly_Currency = "MystiFly_Currency";
        public const string MystiFly_Username = "MystiFly_Username";
        public const string MystiFly_Password = "MystiFly_Password";

        public const string MystiFly_ACCNO = "MystiFly_ACCNO";
        public const string MystiFly_CarrierCode = "MystiFly_CarrierCode";

        public const string MystiFly_MaxStopsQuantity = "MystiFly_MaxStopsQuantity";
        public const string MystiFly_CabinPreference = "MystiFly_CabinPreference";
        public const string MystiFly_PreferenceLevel = "MystiFly_PreferenceLevel";
        public const string MystiFly_AirTripType = "MystiFly_AirTripType";
        public const string MystiFly_PricingSourceType = "MystiFly_PricingSourceType";
        public const string MystiFly_RequestOptions = "MystiFly_RequestOptions";
        public const string MystiFly_Target = "MystiFly_Target";

    }
   /// <summary>
   /// The class name has no underscore after Const, unlike the other classes, but the values still
   /// begin "Tripathon_". Code refers to ConstTripathon.Tripathon_URL, and the string is
   /// "Tripathon_URL".
   /// </summary>
   public class ConstTripathon
    {
        public const string Tripathon_IsActive = "Tripathon_IsActive";
        public const string Tripathon_UserName = "Tripathon_UserName";
        public const string Tripathon_Password = "Tripathon_Password";
        public const string Tripathon_URL = "Tripathon_URL";
        public const string Tripathon_DetailsURL = "Tripathon_DetailsURL";
    }
    public class Const_Oriental
    {
        public const string Oriental_IsActive = "Oriental_IsActive";
        public const string Oriental_URL = "Oriental_URL";
        public const string Oriental_Username = "Oriental_Username";
        /// <summary>
        /// The value ends in a lowercase "password", while Oriental_Username above is capitalised.
        /// Both must be stored exactly so wherever matching is case-sensitive.
        /// </summary>
        public const string Oriental_password = "Oriental_password";
        public const string Oriental_Currency = "Oriental_Currency";
        public const string Oriental_AuthURL = "Oriental_AuthURL";
        public const string Oriental_ClientSecret = "Oriental_ClientSecret";
        public const string Oriental_ClientID = "Oriental_ClientID";
        public const string Oriental_EmailId = "Oriental_EmailId";
        public const string Oriental_VATPercentage = "Oriental_VATPercentage";
    }
    /// <summary>
    /// QIC writes password and company in lowercase, so "QIC_Password" is not one of these values
    /// under ordinal comparison.
    /// </summary>
    public class Const_QIC
    {
        public const string QIC_IsActive = "QIC_IsActive";
        public const string QIC_URL = "QIC_URL";
        public const string QIC_Username = "QIC_Username";
        public const string QIC_password = "QIC_password";
        public const string QIC_company = "QIC_company";
    }
   /// <summary>
   /// KamAir and PIAHITIT share seven suffixes, URL, IsActive, UserName, Password, Currency, the
   /// lowercase clientIP and MCONumber. Those keys differ only by prefix, as in "KamAir_clientIP"
   /// and "PIAHITIT_clientIP".
   /// </summary>
   public class Const_KamAir
    {
        public const string KamAir_URL = "KamAir_URL";
        public const string KamAir_IsActive = "KamAir_IsActive";
        public const string KamAir_UserName = "KamAir_UserName";
        public const string KamAir_Password = "KamAir_Password";
        public const string KamAir_Currency = "KamAir_Currency";
        public const string KamAir_clientIP = "KamAir_clientIP";
        public const string KamAir_MCONumber = "KamAir_MCONumber";
    }
    public class Const_PIAHITIT
    {
        public const string PIAHITIT_IsActive = "PIAHITIT_IsActive";
        public const string PIAHITIT_URL = "PIAHITIT_URL";
        public const string PIAHITIT_UserName = "PIAHITIT_UserName";
        public const string PIAHITIT_Password = "PIAHITIT_Password";
        public const string PIAHITIT_Currency = "PIAHITIT_Currency";
        public const string PIAHITIT_clientIP = "PIAHITIT_clientIP";
        public const string PIAHITIT_MCONumber = "PIAHITIT_MCONumber";
        /// <summary>
        /// PIAHITIT adds companyFullName and companyShortName with a lowercase c. Flybaghdad,
        /// URAirlines and FlyEgypt use a capital C in CompanyShortName, so the suffixes do not
        /// match.
        /// </summary>
        public const string PIAHITIT_companyFullName = "PIAHITIT_companyFullName";
        public const string PIAHITIT_companyShortName = "PIAHITIT_companyShortName";
    }
}
