/*
 * Mirrors the keys of Const_CloudFares with TK inserted after the supplier name, so the two sets
 * have distinct key texts and can be set apart.
 */
namespace TalviNex.Classes
{
    public class Const_CloudFaresTK
    {
        public Const_CloudFaresTK()
        { }

        public const string CloudFaresTK_IsActive = "CloudFaresTK_IsActive";
        public const string CloudFaresTK_Email = "CloudFaresTK_Email";
        public const string CloudFaresTK_URL = "CloudFaresTK_URL";
        /// <summary>
        /// Here TK follows CheckURL instead, so this key starts with neither prefix and differs
        /// from CheckURL_CloudFares only by those two letters.
        /// </summary>
        public const string CheckURLTK_CloudFares = "CheckURLTK_CloudFares";
        public const string CloudFaresTK_Password = "CloudFaresTK_Password";
        public const string CloudFaresTK_LookToBookRatio = "CloudFaresTK_LookToBookRatio";
        public const string CloudFaresTK_LtoB_WebServicePerBooking = "CloudFaresTK_LtoB_WebServicePerBooking";
        public const string CloudFaresTK_NotificationEmail = "CloudFaresTK_NotificationEmail";
        public const string CloudFaresTK_Type = "CloudFaresTK_Type";
        public const string CloudFaresTK_IsHideBundledServiceFare = "CloudFaresTK_IsHideBundledServiceFare";
    }
}
