/*
 * String keys for one supplier in two groups: connection keys (check URL, activation, login,
 * look-to-book settings, notification email, password, URL, license) and billing contact keys.
 * Each value copies its identifier exactly, including the lowercase login and password suffixes.
 */
namespace TalviNex.Classes
{
    public class Const_Cockpit
    { 
        public Const_Cockpit()
        { }

        public const string CheckURL_Cockpit = "CheckURL_Cockpit";
        public const string Cockpit_IsActive = "Cockpit_IsActive";
        public const string Cockpit_login = "Cockpit_login";
        public const string Cockpit_LookToBookRatio = "Cockpit_LookToBookRatio";
        public const string Cockpit_LtoB_WebServicePerBooking = "Cockpit_LtoB_WebServicePerBooking";
        public const string Cockpit_NotificationEmail = "Cockpit_NotificationEmail";
        public const string Cockpit_password = "Cockpit_password";
        public const string Cockpit_URL = "Cockpit_URL";
        /// <summary>
        /// Starts with License rather than the supplier name, like CheckURL_Cockpit above.
        /// </summary>
        public const string License_Cockpit = "License_Cockpit";


        /// <summary>
        /// Eight billing keys covering a contact's first and last name, email, phone number,
        /// street, city, zip code and country.
        /// </summary>
        public const string Cockpit_Billing_FirstName = "Cockpit_Billing_FirstName";
        public const string Cockpit_Billing_LastName = "Cockpit_Billing_LastName";
        public const string Cockpit_Billing_Email = "Cockpit_Billing_Email";
        public const string Cockpit_Billing_PhoneNumber = "Cockpit_Billing_PhoneNumber";
        public const string Cockpit_Billing_Street = "Cockpit_Billing_Street";
        public const string Cockpit_Billing_City = "Cockpit_Billing_City";
        public const string Cockpit_Billing_ZipCode = "Cockpit_Billing_ZipCode";
        public const string Cockpit_Billing_Country = "Cockpit_Billing_Country";

    }
}
