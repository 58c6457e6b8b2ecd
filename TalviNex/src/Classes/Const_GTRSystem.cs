/*
 * Seven string keys for one supplier, each the exact text of its constant name, including the
 * Apikey and Secretecode spellings, which are matched as written.
 */
namespace TalviNex.Classes
{
    public class Const_GTRSystem
    {
        public Const_GTRSystem() { }
        public const string GTRSystem_Apikey = "GTRSystem_Apikey";
        public const string GTRSystem_IsActive = "GTRSystem_IsActive";
        public const string GTRSystem_LookToBookRatio = "GTRSystem_LookToBookRatio";
        public const string GTRSystem_LtoB_WebServicePerBooking = "GTRSystem_LtoB_WebServicePerBooking";

        public const string GTRSystem_NotificationEmail = "GTRSystem_NotificationEmail";
        public const string GTRSystem_Secretecode = "GTRSystem_Secretecode";
        public const string GTRSystem_URL = "GTRSystem_URL";
        
    }
}
