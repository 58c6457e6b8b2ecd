/*
 * String keys for one supplier: activation, email, URL, a check URL, password, two look-to-book
 * keys, notification email, a type and a flag for hiding bundled service fares. Every value
 * repeats its constant name.
 */
namespace TalviNex.Classes
{
    public class Const_CloudFares
    {
        public Const_CloudFares()
        { }

        public const string CloudFares_IsActive = "CloudFares_IsActive";
        public const string CloudFares_Email = "CloudFares_Email";
        public const string CloudFares_URL = "CloudFares_URL";
        /// <summary>
        /// CheckURL comes before the supplier name here, so a prefix search on the supplier name
        /// would miss this key.
        /// </summary>
        public const string CheckURL_CloudFares = "CheckURL_CloudFares";
        public const string CloudFares_Password = "CloudFares_Password";
        public const string CloudFares_LookToBookRatio = "CloudFares_LookToBookRatio";
        public const string CloudFares_LtoB_WebServicePerBooking = "CloudFares_LtoB_WebServicePerBooking";
        public const string CloudFares_NotificationEmail = "CloudFares_NotificationEmail";
        public const string CloudFares_Type = "CloudFares_Type";
        public const string CloudFares_IsHideBundledServiceFare = "CloudFares_IsHideBundledServiceFare";
    }
}
