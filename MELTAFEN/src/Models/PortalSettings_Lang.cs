/*
 * Holds the language-specific texts of a company's portal: name, logos, addresses, terms and rules
 * per product, Seo_ fields and meta texts per product page, social and app links, map coordinates,
 * bank details and resell terms. It carries CompanyId and LanguageId as plain ints alongside
 * Company and Language object references.
 */
namespace MELTAFEN.Models
{
    public class PortalSettings_Lang
    {
        /// <summary>
        /// The id is a short, so it cannot exceed 32767.
        /// </summary>
        public short PortalSettingsLangId { get; set; }
        /// <summary>
        /// LanguageId and CompanyId are non-nullable, so a new instance has both at zero until they
        /// are set.
        /// </summary>
        public int LanguageId { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// Several of these texts share names with PortalSettings fields, such as CompanyName,
        /// LogoPath and Terms; nothing here copies values between the two, so they can differ.
        /// </summary>
        public string CompanyName { get; set; }
        public string LogoPath { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Copyright { get; set; }
        public string Air_FareCommonRules { get; set; }
        public string Terms { get; set; }
        public string Ins_FareCommonRules { get; set; }
        public string Ins_Terms { get; set; }
        public string Hotel_FareCommonRules { get; set; }
        public string Hotel_Terms { get; set; }
        public string Car_CommonRules { get; set; }
        public string AATerms { get; set; }
        public string MNG_FareCommonRules { get; set; }
        public string MNG_Terms { get; set; }
        public string B2B_LogoPath { get; set; }
        public string B2B_HeaderLogo { get; set; }
        public string Seo_MetaTitle { get; set; }
        public string Seo_MetaDescription { get; set; }
        public string Seo_MetaKeyword { get; set; }
        public string Seo_GoogleAnalytics { get; set; }
        public string Seo_PushChat { get; set; }
        public string Seo_PushNotification { get; set; }
        public string AndroidApps { get; set; }
        public string AppleApps { get; set; }
        public string HomeVideoUrl { get; set; }
        public string PrivacyPolicy { get; set; }
        public string TermsAndCondition { get; set; }
        public string GooglePlusLink { get; set; }
        public string InstagramLink { get; set; }
        public string LinkedInLink { get; set; }
        public string PinterestLink { get; set; }
        public string SnapChat { get; set; }
        public string YouTube { get; set; }
        /// <summary>
        /// Latitude and longitude are strings, not numbers, so no numeric range is checked here.
        /// </summary>
        public string GoogleMapLatitude { get; set; }
        public string GoogleMapLongitude { get; set; }
        public string PobedaTerms { get; set; }
        public string BankDetails { get; set; }
        public string Visa_FareCommonRules { get; set; }
        public string Visa_Terms { get; set; }
        public string WhatsAppNo { get; set; }
        public string HotelPackage_Terms { get; set; }
        public string HolidayPackage_Terms { get; set; }
        public string Transfer_Terms { get; set; }
        /// <summary>
        /// The meta fields come as title, keyword and description triples, one triple per product
        /// page, twelve in all, with the TourPackage triple declared apart near the end.
        /// </summary>
        public string Flight_MetaTitle { get; set; }
        public string Flight_MetaKeyword { get; set; }
        public string Flight_MetaDescription { get; set; }
        public string Hotel_MetaTitle { get; set; }
        public string Hotel_MetaKeyword { get; set; }
        public string Hotel_MetaDescription { get; set; }
        public string Insurance_MetaTitle { get; set; }
        public string Insurance_MetaKeyword { get; set; }
        public string Insurance_MetaDescription { get; set; }
        public string Visa_MetaTitle { get; set; }
        public string Visa_MetaKeyword { get; set; }
        public string Visa_MetaDescription { get; set; }
        public string Tour_MetaTitle { get; set; }
        public string Tour_MetaKeyword { get; set; }
        public string Tour_MetaDescription { get; set; }
        public string Deals_MetaTitle { get; set; }
        public string Deals_MetaKeyword { get; set; }
        public string Deals_MetaDescription { get; set; }
        public string HolidayPackage_MetaTitle { get; set; }
        public string HolidayPackage_MetaKeyword { get; set; }
        public string HolidayPackage_MetaDescription { get; set; }
        public string HotelPackage_MetaTitle { get; set; }
        public string HotelPackage_MetaKeyword { get; set; }
        public string HotelPackage_MetaDescription { get; set; }
        public string TransferPackage_MetaTitle { get; set; }
        public string TransferPackage_MetaKeyword { get; set; }
        public string TransferPackage_MetaDescription { get; set; }
        public string VisaPackage_MetaTitle { get; set; }
        public string VisaPackage_MetaKeyword { get; set; }
        public string VisaPackage_MetaDescription { get; set; }
        public string NomadFlightDeals_MetaTitle { get; set; }
        public string NomadFlightDeals_MetaKeyword { get; set; }
        public string NomadFlightDeals_MetaDescription { get; set; }
        /// <summary>
        /// The resell terms come as two pairs: flight and hotel terms, then their buyer terms.
        /// </summary>
        public string ResellFlight_Terms { get; set; }
        public string ResellHotel_Terms { get; set; }
        public string ResellFlight_TermBuyers { get; set; }
        public string ResellHotel_TermBuyers { get; set; }
        public string Google_Authenticator_Terms { get; set; }
        public string TourPackage_MetaTitle { get; set; }
        public string TourPackage_MetaKeyword { get; set; }
        public string TourPackage_MetaDescription { get; set; }
        public string B2BDynamicPackage_Terms { get; set; }

        /// <summary>
        /// Company and Language are object references next to the CompanyId and LanguageId keys;
        /// nothing here keeps each reference in step with its key.
        /// </summary>
        public virtual PortalSettings Company { get; set; }
        public virtual Language Language { get; set; }
    }
}
