/*
 * Defines string constants for one provider. The constants cover credentials, an active flag, a
 * preferred airline, a URL, an end-user IP, one URL per operation from authenticate to booking
 * detail, and two hotel passwords. Point-of-sale, request origin, booking status, LCC and VAT
 * switches close the list.
 */
namespace TalviNex.Classes
{
    public class Const_TBO
    {
        public const string TBO_UserName = "TBO_UserName";
        public const string TBO_Password = "TBO_Password";
        public const string TBO_IsActive = "TBO_IsActive";
        public const string TBO_Preferredairline = "TBO_Preferredairline";
        /// <summary>
        /// The value is "TBO_Url", differing in case from the field name TBO_URL, so a
        /// case-sensitive match must use the value text.
        /// </summary>
        public const string TBO_URL = "TBO_Url";
        public const string TBO_EndUserIp = "TBO_EndUserIp";
        /// <summary>
        /// Authenticate, search, SSR, fare quote, fare rule, book, ticket and booking detail each
        /// have their own URL key.
        /// </summary>
        public const string TBO_AuthenticateUrl = "TBO_AuthenticateUrl";
        public const string TBO_SearchUrl = "TBO_SearchUrl";
        public const string TBO_GetSSRUrl = "TBO_GetSSRUrl";
        public const string TBO_FareQuoteUrl= "TBO_FareQuoteUrl";
        public const string TBO_FareRuleUrl = "TBO_FareRuleUrl";
        public const string TBO_BookUrl = "TBO_BookUrl";
        public const string TBO_TicketUrl = "TBO_TicketUrl";
        public const string TBO_GetBookingDetailURL = "TBO_GetBookingDetailURL";
        /// <summary>
        /// These two keys use the TBOHotel_ prefix rather than TBO_, in both name and value.
        /// </summary>
        public const string TBOHotel_Password = "TBOHotel_Password";
        public const string TBOHotel_B2B_Password = "TBOHotel_B2B_Password";
        public const string TBO_PointOfSale = "TBO_PointOfSale";
        public const string TBO_RequestOrigin = "TBO_RequestOrigin";
        public const string TBO_GetBookingDetail_Status = "TBO_GetBookingDetail_Status";
        public const string TBO_IsLCC = "TBO_IsLCC";
        public const string TBO_IsEnable_VAT = "TBO_IsEnable_VAT";
    }
}
