/*
 * Carries one flat set of portal-wide values as public get/set auto-properties with no logic,
 * validation or constructor, so a reader sees exactly what the filling code last assigned. Members
 * fall into families by name prefix: Air_, Hotel_, Ins_, Car_, Visa_ and MNG_ values, VAT with the
 * Rate_/Code_/InputTax_ tables, banners, and Seo_ and per-product meta text. Nothing in the class
 * links one member to another. Plain bool, int and short members read false or 0 when never
 * assigned, while nullable and string members read null, so only the latter can show that no value
 * was set.
 */
using System;

namespace MELTAFEN.Models
{
   public class vw_PortalSettings
    {
        /// <summary>
        /// Terms and the other free-text members accept strings of any length; nothing here trims,
        /// limits or checks them for null.
        /// </summary>
        public string Terms { get; set; }

        /// <summary>
        /// Air_FareCommonRules is one of several per-product rule texts; Hotel_, Ins_, Visa_ and
        /// MNG_FareCommonRules and Car_CommonRules are separate members that follow the same
        /// pattern.
        /// </summary>
        public string Air_FareCommonRules { get; set; }

        public string Copyright { get; set; }

        public string Address2 { get; set; }

        public string Address1 { get; set; }

        public string LogoPath { get; set; }

        public string CompanyName { get; set; }

        public string ZipCode { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public string Website { get; set; }

        public string Expr5 { get; set; }

        public string FaceBookURL { get; set; }

        public string TwitterURL { get; set; }

        public string Email_Support { get; set; }

        public string Email_UserRegistration { get; set; }

        public string SMS_FailTicketing { get; set; }

        /// <summary>
        /// Air_MaxServiceFee and Air_MinServiceFee (next line) are independent decimal? values;
        /// either may be null, and nothing here keeps the minimum at or below the maximum.
        /// </summary>
        public decimal? Air_MaxServiceFee { get; set; }

        public decimal? Air_MinServiceFee { get; set; }

        public string Air_FlightBookingsEmail { get; set; }

        /// <summary>
        /// byte? limits this to 0 through 255 or null; storing an int needs an explicit cast, which
        /// wraps in an unchecked context (300 becomes 44) and throws in a checked one.
        /// </summary>
        public byte? Air_Search_MinHour { get; set; }

        /// <summary>
        /// short? allows -32768 through 32767 or null, so the type alone does not rule out negative
        /// day counts.
        /// </summary>
        public short? Air_Search_MaxDays { get; set; }

        public string Air_SF_On { get; set; }

        public string Air_PNR_QueueNo { get; set; }

        public string Air_Ticketing_QueueNo { get; set; }

        /// <summary>
        /// LanguageId, CompanyId and PortalSettingsLangId are non-nullable, so they never hold null
        /// and read 0 when unset.
        /// </summary>
        public int LanguageId { get; set; }

        public string CountryName { get; set; }

        public int CompanyId { get; set; }

        public string CityName { get; set; }

        /// <summary>
        /// CityLangId can be null even though LanguageId above cannot.
        /// </summary>
        public int? CityLangId { get; set; }

        public string CityCode { get; set; }

        public string CountryCode { get; set; }

        public short PortalSettingsLangId { get; set; }

        public string Ins_FareCommonRules { get; set; }

        /// <summary>
        /// Ins_SF_Percentage and Ins_SF_Amount are separate decimal? values; nothing here decides
        /// which one applies when both are set.
        /// </summary>
        public decimal? Ins_SF_Percentage { get; set; }

        public decimal? Ins_SF_Amount { get; set; }

        public string Ins_Terms { get; set; }

        public string Ins_BookingEmail { get; set; }

        /// <summary>
        /// The MaxDaysFromToday and MinDaysFromToday pairs for Ins_ and Hotel_ are independent
        /// short? values, and nothing here checks their order.
        /// </summary>
        public short? Ins_Search_Departure_MaxDaysFromToday { get; set; }

        public short? Ins_Search_Departure_MinDaysFromToday { get; set; }

        public string Hotel_EmergencyEmail { get; set; }

        public string Ins_EmergencyEmail { get; set; }

        public string Air_EmergencyEmail { get; set; }

        public short? Air_Search_MaxDeparture { get; set; }

        public string Hotel_FareCommonRules { get; set; }

        public string Hotel_Terms { get; set; }

        public short? Hotel_Search_Checkin_MaxDaysFromToday { get; set; }

        public short? Hotel_Search_Checkin_MinDaysFromToday { get; set; }

        public short? Hotel_Search_BookingMaxDays { get; set; }

        public string Car_CommonRules { get; set; }

        public string Car_RequestBookingEmail { get; set; }

        public short? Hotel_ResultCount { get; set; }

        /// <summary>
        /// The bool flags from here through Hotel_IsHide have no null state: an instance built
        /// without assigning them reports false for every one.
        /// </summary>
        public bool Air_UCCF_Migs_SF_IsApply { get; set; }

        public string Hotel_BookingEmail { get; set; }

        public string SiteUrl { get; set; }

        public bool Air_IsApply_ChangeAAA { get; set; }

        public bool Car_IsHide { get; set; }

        public bool Air_Is_CERT_Mode { get; set; }

        public bool Is_SMS_Verification_Required { get; set; }

        public bool Air_Is_PaymentFee_Apply { get; set; }

        public bool Hotel_Is_PaymentFee_Apply { get; set; }

        public bool Ins_Is_PaymentFee_Apply { get; set; }

        public bool Hotel_Is_Apply_SF_From_ResultPage { get; set; }

        public bool Insurance_IsHide { get; set; }

        public bool Corporate_IsActive { get; set; }

        public bool Flight_IsHide { get; set; }

        public bool Subagency_IsActive { get; set; }

        public bool TC_IsActive { get; set; }

        public bool LiveChat_IsActive { get; set; }

        public bool MobileVersion_IsActive { get; set; }

        public bool MultiLanguage_IsActive { get; set; }

        public bool Hotel_IsHide { get; set; }

        /// <summary>
        /// Air_Max_Results and Air_MaxAttempt_For_IssueTicket are byte?, so they top out at 255;
        /// the NoOfServiceCall_Allowed and NoOfBookings_Allowed members below are short? and top
        /// out at 32767.
        /// </summary>
        public byte? Air_Max_Results { get; set; }

        public byte? Air_MaxAttempt_For_IssueTicket { get; set; }

        public short? Air_NoOfServiceCall_Allowed { get; set; }

        public short? Hotel_NoOfServiceCall_Allowed { get; set; }

        public short? Ins_NoOfServiceCall_Allowed { get; set; }

        public short? Ins_NoOfPolicies_Allowed { get; set; }

        public short? Hotel_NoOfBookings_Allowed { get; set; }

        public short? Air_NoOfBookings_Allowed { get; set; }

        /// <summary>
        /// AppIsB2C and AppIsB2B are two independent bools, so both, either or neither can be true
        /// at once.
        /// </summary>
        public bool AppIsB2C { get; set; }

        public bool AppIsB2B { get; set; }

        public string ScriptVersion { get; set; }

        /// <summary>
        /// ScriptAppliedDate stays null until assigned; DateTime resolves through the using System
        /// at the top.
        /// </summary>
        public DateTime? ScriptAppliedDate { get; set; }

        public string PG_Provider { get; set; }

        public string BCC_EmailID { get; set; }

        public string AATerms { get; set; }

        /// <summary>
        /// NextOrderNo is long?, so it can hold up to 9,223,372,036,854,775,807, or null when
        /// unset.
        /// </summary>
        public long? NextOrderNo { get; set; }

        public string MNG_FareCommonRules { get; set; }

        public string MNG_Terms { get; set; }

        public int? B2CCustomer { get; set; }

        /// <summary>
        /// Each numbered banner has three members matched only by the number in their names: an
        /// image URL string, a bool? active flag and a link URL string. Because bool? has a third,
        /// null state, readers must choose whether null means shown or hidden.
        /// </summary>
        public string Banner1ImageUrl { get; set; }

        public bool? Banner1IsActive { get; set; }

        public string Banner2ImageUrl { get; set; }

        public bool? Banner2IsActive { get; set; }

        public string Banner3ImageUrl { get; set; }

        public bool? Banner3IsActive { get; set; }

        public string Banner1LinkUrl { get; set; }

        public string Banner2LinkUrl { get; set; }

        public string Banner3LinkUrl { get; set; }

        /// <summary>
        /// VATModule is bool?, unlike the plain bool product flags, so it can be null as well as
        /// true or false.
        /// </summary>
        public bool? VATModule { get; set; }

        public string VATName { get; set; }

        public string VATAgencyNumber { get; set; }

        public string VAT_FreeZoneCity { get; set; }

        public string VAT_LocalCountry { get; set; }

        public string VAT_GCCCountry { get; set; }

        /// <summary>
        /// The Rate_, Code_ and InputTax_ members form the same grid three times: Local, GCC and
        /// Other, each for Hotel, Insurance, MnG and Flight. That gives twelve decimal? rates,
        /// twelve int? codes and twelve decimal? input-tax values, each nullable on its own.
        /// </summary>
        public decimal? Rate_LocalVATHotel { get; set; }

        public decimal? Rate_LocalVATInsurance { get; set; }

        public decimal? Rate_LocalVATMnG { get; set; }

        public decimal? Rate_LocalVATFlight { get; set; }

        public decimal? Rate_GCCVATHotel { get; set; }

        public decimal? Rate_GCCVATInsurance { get; set; }

        public decimal? Rate_GCCVATMnG { get; set; }

        public decimal? Rate_GCCVATFlight { get; set; }

        public decimal? Rate_OtherVATHotel { get; set; }

        public decimal? Rate_OtherVATInsurance { get; set; }

        public decimal? Rate_OtherVATMnG { get; set; }

        public decimal? Rate_OtherVATFlight { get; set; }

        public int? Code_LocalVATHotel { get; set; }

        public int? Code_LocalVATInsurance { get; set; }

        public int? Code_LocalVATMnG { get; set; }

        public int? Code_LocalVATFlight { get; set; }

        public int? Code_GCCVATHotel { get; set; }

        public int? Code_GCCVATInsurance { get; set; }

        public int? Code_GCCVATMnG { get; set; }

        public int? Code_GCCVATFlight { get; set; }

        public int? Code_OtherVATHotel { get; set; }

        public int? Code_OtherVATInsurance { get; set; }

        public int? Code_OtherVATMnG { get; set; }

        public int? Code_OtherVATFlight { get; set; }

        public decimal? InputTax_LocalVATHotel { get; set; }

        public decimal? InputTax_LocalVATInsurance { get; set; }

        public decimal? InputTax_LocalVATMnG { get; set; }

        public decimal? InputTax_LocalVATFlight { get; set; }

        public decimal? InputTax_GCCVATHotel { get; set; }

        public decimal? InputTax_GCCVATInsurance { get; set; }

        public decimal? InputTax_GCCVATMnG { get; set; }

        public decimal? InputTax_GCCVATFlight { get; set; }

        public decimal? InputTax_OtherVATHotel { get; set; }

        public decimal? InputTax_OtherVATInsurance { get; set; }

        public decimal? InputTax_OtherVATMnG { get; set; }

        public decimal? InputTax_OtherVATFlight { get; set; }

        public string VAT_Supplier { get; set; }

        /// <summary>
        /// B2CBackgroundImageIsActive and Theme_IsHide are bool? and can be null, whereas the
        /// *_IsHide flags further down are plain bool.
        /// </summary>
        public bool? B2CBackgroundImageIsActive { get; set; }

        public bool? Theme_IsHide { get; set; }

        /// <summary>
        /// Of the PaymentFee_Apply members, only Visa_Is_PaymentFee_Apply below is bool? and can be
        /// null; Air, Hotel, Ins and MNG are plain bool.
        /// </summary>
        public bool MNG_Is_PaymentFee_Apply { get; set; }

        public string B2B_LogoPath { get; set; }

        public string B2B_HeaderLogo { get; set; }

        public string AndroidApps { get; set; }

        public string Seo_MetaTitle { get; set; }

        public string Seo_MetaDescription { get; set; }

        public string Seo_MetaKeyword { get; set; }

        public string Seo_GoogleAnalytics { get; set; }

        public string Seo_PushChat { get; set; }

        public string Seo_PushNotification { get; set; }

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
        /// GoogleMapLatitude and GoogleMapLongitude are strings, so any numeric use needs parsing,
        /// and nothing here guarantees the text parses.
        /// </summary>
        public string GoogleMapLatitude { get; set; }

        public string GoogleMapLongitude { get; set; }

        public string State { get; set; }

        public string OrganizationStructure { get; set; }

        public string PobedaTerms { get; set; }

        public string BankDetails { get; set; }

        public bool? Visa_Is_PaymentFee_Apply { get; set; }

        public string Visa_FareCommonRules { get; set; }

        public string Visa_Terms { get; set; }

        public string WhatsAppNo { get; set; }

        /// <summary>
        /// Visa_IsHide is bool?, while Visa_IsHideB2C further down is bool; they are stored
        /// separately and can disagree.
        /// </summary>
        public bool? Visa_IsHide { get; set; }

        public string HotelPackage_Terms { get; set; }

        public string HolidayPackage_Terms { get; set; }

        public string Transfer_Terms { get; set; }

        /// <summary>
        /// Rate_Visa is separate from the VAT rate grid above and is its own decimal?.
        /// </summary>
        public decimal? Rate_Visa { get; set; }

        public string Visa_SampleImage { get; set; }

        public string Visa_PassportSampleImage { get; set; }

        public string Visa_ChildDOBCertificate { get; set; }

        public string Visa_ChildParentPassport { get; set; }

        /// <summary>
        /// The MetaTitle, MetaKeyword and MetaDescription triples repeat per product as separate
        /// strings; nothing in this class falls back to the Seo_ members when one is null.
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

        /// <summary>
        /// These *_IsHide members are plain bool, so each reads false on an instance where it was
        /// never assigned.
        /// </summary>
        public bool VisaPackage_IsHide { get; set; }

        public bool Deals_IsHide { get; set; }

        public bool TransferPackage_IsHide { get; set; }

        public bool HotelPackage_IsHide { get; set; }

        public bool HolidayPackage_IsHide { get; set; }

        public bool NomadFlightDeals_IsHide { get; set; }

        public string NomadFlightDeals_MetaTitle { get; set; }

        public string NomadFlightDeals_MetaKeyword { get; set; }

        public string NomadFlightDeals_MetaDescription { get; set; }

        public string ResellFlight_Terms { get; set; }

        public string ResellHotel_Terms { get; set; }

        public string ResellFlight_TermBuyers { get; set; }

        public string ResellHotel_TermBuyers { get; set; }

        public string Google_Authenticator_Terms { get; set; }

        public bool TourPackage_IsHide { get; set; }

        public string TourPackage_MetaTitle { get; set; }

        public string TourPackage_MetaKeyword { get; set; }

        public string TourPackage_MetaDescription { get; set; }

        public string B2BDynamicPackage_Terms { get; set; }

        public string AdminLogoPath { get; set; }

        public string Visa_BookingEmail { get; set; }

        /// <summary>
        /// The *_IsHideB2C flags are separate from the matching hide flags above (for Car,
        /// Car_IsHide); both are stored and nothing here combines them.
        /// </summary>
        public bool Flight_IsHideB2C { get; set; }

        public bool Hotel_IsHideB2C { get; set; }

        public bool Insurance_IsHideB2C { get; set; }

        public bool Visa_IsHideB2C { get; set; }

        public bool Car_IsHideB2C { get; set; }

        public string Banner4ImageUrl { get; set; }

        public bool? Banner4IsActive { get; set; }

        public string Banner4LinkUrl { get; set; }

        public string Banner5ImageUrl { get; set; }

        public bool? Banner5IsActive { get; set; }

        public string Banner5LinkUrl { get; set; }

        /// <summary>
        /// The Banner6 and Banner7 members are interleaved here rather than grouped, so code that
        /// pairs banner members must match on the number in the name, not on declaration position.
        /// </summary>
        public string Banner6ImageUrl { get; set; }

        public bool? Banner7IsActive { get; set; }

        public string Banner7LinkUrl { get; set; }

        public bool? Banner6IsActive { get; set; }

        public string Banner6LinkUrl { get; set; }

        public string Banner7ImageUrl { get; set; }

        public string Banner8ImageUrl { get; set; }

        public bool? Banner8IsActive { get; set; }

        public string Banner8LinkUrl { get; set; }

        public string Banner9ImageUrl { get; set; }

        public bool? Banner9IsActive { get; set; }

        public string Banner9LinkUrl { get; set; }

        public string Banner10ImageUrl { get; set; }

        public bool? Banner10IsActive { get; set; }

        public string Banner10LinkUrl { get; set; }

    }
}
