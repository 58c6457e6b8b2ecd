/*
 * Eight string keys for one supplier: activation, office ID, URL, a login pair, notification email
 * and the two look-to-book keys. Values equal their constant names, which are static and compiled
 * into callers.
 */
namespace TalviNex.Classes
{
   public class Const_Flytoday
    {
        public Const_Flytoday() { }
        public const string Flytoday_IsActive = "Flytoday_IsActive";
        public const string Flytoday_OfficeId = "Flytoday_OfficeId";
        public const string Flytoday_URL = "Flytoday_URL";
        public const string Flytoday_UserName = "Flytoday_UserName";
        public const string Flytoday_Password = "Flytoday_Password";
        public const string Flytoday_NotificationEmail = "Flytoday_NotificationEmail";
        public const string Flytoday_LookToBookRatio = "Flytoday_LookToBookRatio";
        public const string Flytoday_LtoB_WebServicePerBooking = "Flytoday_LtoB_WebServicePerBooking";
    }
}
