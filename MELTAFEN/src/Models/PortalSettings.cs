/*
 * Holds one portal configuration row keyed by CompanyId and LanguageId: company contact details,
 * per-product search limits, fees, emails and hide switches, VAT rates and codes, banners and
 * terms texts. The plain bool switches start false on a new instance, while the nullable ones
 * start as null, so readers must pick their own fallback for those. The constructor gives the
 * PortalSettings_Lang collection an empty set, so language rows can be added to a new instance
 * right away.
 */
using System;
using System.Collections.Generic;

namespace MELTAFEN.Models
{
    public class PortalSettings
    {
        public PortalSettings()
        {
            PortalSettings_Lang = new HashSet<PortalSettings_Lang>();
        }

        /// <summary>
        /// CompanyId and LanguageId are non-nullable ints, so a new instance has both at zero until
        /// they are set.
        /// </summary>
        public int CompanyId { get; set; }
        public int LanguageId { get; set; }
        public string CompanyName { get; set; }
        public string SiteUrl { get; set; }
        public string LogoPath { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CityCode { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Website { get; set; }
        public string Copyright { get; set; }
        public string FaceBookURL { get; set; }
        public string TwitterURL { get; set; }
        public string Email_Support { get; set; }
        public string Email_UserRegistration { get; set; }
        public string Email_FailTicketing { get; set; }
        public string SMS_FailTicketing { get; set; }
        /// <summary>
        /// A short? holds at most 32767, so a larger count cannot be stored.
        /// </summary>
        public short? AutoCompleteLocationCount { get; set; }
        /// <summary>
        /// Air_MaxServiceFee and Air_MinServiceFee are stored as a pair; no check here keeps the
        /// minimum at or below the maximum.
        /// </summary>
        public decimal? Air_MaxServiceFee { get; set; }
        public decimal? Air_MinServiceFee { get; set; }
        public string Air_FlightBookingsEmail { get; set; }
        /// <summary>
        /// Air_Search_MinHour is a byte?, so when set it lies between 0 and 255.
        /// </summary>
        public byte? Air_Search_MinHour { get; set; }
        public short? Air_Search_MaxDays { get; set; }
        public short? Air_Search_MaxDeparture { get; set; }
        /// <summary>
        /// Air_SF_On is a string rather than a bool, so its values are not limited to two.
        /// </summary>
        public string Air_SF_On { get; set; }
        public string Air_PNR_QueueNo { get; set; }
        public string Air_Ticketing_QueueNo { get; set; }
        public string Air_FareCommonRules { get; set; }
        public string Air_EmergencyEmail { get; set; }
        /// <summary>
        /// These Air switches are plain bool, so each starts false until set.
        /// </summary>
        public bool Air_UCCF_Migs_SF_IsApply { get; set; }
        public bool Air_IsApply_ChangeAAA { get; set; }
        public bool Air_Is_CERT_Mode { get; set; }
        public bool Air_Is_PaymentFee_Apply { get; set; }
        /// <summary>
        /// Air_Max_Results and Air_MaxAttempt_For_IssueTicket are byte?, capped at 255 when set.
        /// </summary>
        public byte? Air_Max_Results { get; set; }
        public byte? Air_MaxAttempt_For_IssueTicket { get; set; }
        /// <summary>
        /// The per-product call and booking allowances are short?; null means no allowance value is
        /// stored in this row.
        /// </summary>
        public short? Air_NoOfServiceCall_Allowed { get; set; }
        public short? Air_NoOfBookings_Allowed { get; set; }
        public string Terms { get; set; }
        /// <summary>
        /// Ins_SF_Amount and Ins_SF_Percentage can both be set; nothing here picks one over the
        /// other.
        /// </summary>
        public decimal? Ins_SF_Amount { get; set; }
        public decimal? Ins_SF_Percentage { get; set; }
        public string Ins_BookingEmail { get; set; }
        /// <summary>
        /// The Ins and Hotel search windows are given as min and max days from today, each a
        /// short?; no ordering within a pair is enforced here.
        /// </summary>
        public short? Ins_Search_Departure_MaxDaysFromToday { get; set; }
        public short? Ins_Search_Departure_MinDaysFromToday { get; set; }
        public string Ins_EmergencyEmail { get; set; }
        public bool Ins_Is_PaymentFee_Apply { get; set; }
        public short? Ins_NoOfServiceCall_Allowed { get; set; }
        public short? Ins_NoOfPolicies_Allowed { get; set; }
        public string Hotel_BookingEmail { get; set; }
        public string Hotel_EmergencyEmail { get; set; }
        public short? Hotel_Search_Checkin_MaxDaysFromToday { get; set; }
        public short? Hotel_Search_Checkin_MinDaysFromToday { get; set; }
        public short? Hotel_Search_BookingMaxDays { get; set; }
        public short? Hotel_ResultCount { get; set; }
        public bool Hotel_Is_PaymentFee_Apply { get; set; }
        public bool Hotel_Is_Apply_SF_From_ResultPage { get; set; }
        public short? Hotel_NoOfServiceCall_Allowed { get; set; }
        public short? Hotel_NoOfBookings_Allowed { get; set; }
        public string Car_RequestBookingEmail { get; set; }
        /// <summary>
        /// The flight, hotel, insurance and car hide switches are plain bool, so each starts false.
        /// </summary>
        public bool Car_IsHide { get; set; }
        public bool Is_SMS_Verification_Required { get; set; }
        public bool Hotel_IsHide { get; set; }
        public bool Insurance_IsHide { get; set; }
        public bool Flight_IsHide { get; set; }
        public bool Corporate_IsActive { get; set; }
        public bool Subagency_IsActive { get; set; }
        public bool TC_IsActive { get; set; }
        public bool LiveChat_IsActive { get; set; }
        public bool MobileVersion_IsActive { get; set; }
        public bool MultiLanguage_IsActive { get; set; }
        /// <summary>
        /// AppIsB2C and AppIsB2B are separate bools, so both, one or neither may be true.
        /// </summary>
        public bool AppIsB2C { get; set; }
        public bool AppIsB2B { get; set; }
        /// <summary>
        /// ScriptVersion and ScriptAppliedDate sit side by side with no link between them checked
        /// here.
        /// </summary>
        public string ScriptVersion { get; set; }
        public DateTime? ScriptAppliedDate { get; set; }
        public string PG_Provider { get; set; }
        public string BCC_EmailID { get; set; }
        /// <summary>
        /// NextOrderNo is a long?; nothing in this class increments it, so any code that hands out
        /// order numbers has to write it back.
        /// </summary>
        public long? NextOrderNo { get; set; }
        public int? B2CCustomer { get; set; }
        /// <summary>
        /// Banners 1 to 10 each have an image URL string, a nullable active flag and a link URL
        /// string; a null flag is a separate state from false.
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
        /// VATModule is bool?, so it has three states: true, false and null.
        /// </summary>
        public bool? VATModule { get; set; }
        public string VATName { get; set; }
        public string VATAgencyNumber { get; set; }
        public string VAT_FreeZoneCity { get; set; }
        public string VAT_LocalCountry { get; set; }
        public string VAT_GCCCountry { get; set; }
        public string VAT_Supplier { get; set; }
        /// <summary>
        /// Rates, codes and input-tax values form a grid of Local, GCC and Other by Hotel,
        /// Insurance, MnG and Flight: twelve fields of each kind, thirty-six in all. For example, a
        /// GCC hotel case uses Rate_GCCVATHotel, Code_GCCVATHotel and InputTax_GCCVATHotel.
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
        /// <summary>
        /// Codes are int?, while rates and input-tax values are decimal?, so a code is never
        /// fractional.
        /// </summary>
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
        public bool? B2CBackgroundImageIsActive { get; set; }
        public bool? Theme_IsHide { get; set; }
        public bool MNG_Is_PaymentFee_Apply { get; set; }
        public string B2B_LogoPath { get; set; }
        public string B2B_HeaderLogo { get; set; }
        public string OrganizationStructure { get; set; }
        /// <summary>
        /// Unlike the Air, Ins, Hotel and MNG payment-fee switches, which are plain bool, this one
        /// is bool? and can be null.
        /// </summary>
        public bool? Visa_Is_PaymentFee_Apply { get; set; }
        public string Visa_FareCommonRules { get; set; }
        public string Visa_Terms { get; set; }
        /// <summary>
        /// Visa_IsHide is bool?, while VisaPackage_IsHide further down is a separate plain bool.
        /// </summary>
        public bool? Visa_IsHide { get; set; }
        public string HotelPackage_Terms { get; set; }
        public string HolidayPackage_Terms { get; set; }
        public string Transfer_Terms { get; set; }
        /// <summary>
        /// Rate_Visa is a single decimal? outside the Local, GCC and Other rate grid.
        /// </summary>
        public decimal? Rate_Visa { get; set; }
        public string Visa_SampleImage { get; set; }
        public string Visa_PassportSampleImage { get; set; }
        public string Visa_ChildDOBCertificate { get; set; }
        public string Visa_ChildParentPassport { get; set; }
        /// <summary>
        /// The package and deals hide switches are plain bool and start false.
        /// </summary>
        public bool HolidayPackage_IsHide { get; set; }
        public bool HotelPackage_IsHide { get; set; }
        public bool TransferPackage_IsHide { get; set; }
        public bool VisaPackage_IsHide { get; set; }
        public bool Deals_IsHide { get; set; }
        public bool NomadFlightDeals_IsHide { get; set; }
        public string Google_Authenticator_Terms { get; set; }
        public bool TourPackage_IsHide { get; set; }
        public string B2BDynamicPackage_Terms { get; set; }
        public string AdminLogoPath { get; set; }
        public string Visa_BookingEmail { get; set; }
        /// <summary>
        /// The B2C hide switches are stored separately from the earlier product hide switches, so
        /// each product has two independent values.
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
        /// The fields for banners 6 and 7 are declared interleaved, so look them up by name rather
        /// than by their position in the class.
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

        /// <summary>
        /// Language rows for this company; the constructor sets an empty set, so a null here only
        /// follows an explicit assignment.
        /// </summary>
        public virtual ICollection<PortalSettings_Lang> PortalSettings_Lang { get; set; }
    }
}
