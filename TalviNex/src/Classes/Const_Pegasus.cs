/*
 * Defines string constants for one provider, each value repeating its field name. The constants
 * cover an active flag, URL, currency, credentials, invoice and IATA numbers, a second active flag
 * and a test-mode switch.
 */
namespace TalviNex.Classes
{
    public class Const_Pegasus
    {
        public const string Pegasus_IsActive = "Pegasus_IsActive";
        public const string Pegasus_URL = "Pegasus_URL";
        public const string Pegasus_Currency = "Pegasus_Currency";
        public const string Pegasus_UserName = "Pegasus_UserName";
        public const string Pegasus_Password = "Pegasus_Password";
        public const string Pegasus_InvoiceNo = "Pegasus_InvoiceNo";
        public const string Pegasus_IATANo = "Pegasus_IATANo";
        /// <summary>
        /// Pegasus_V21_3_IsActive is a second active flag, stored under a key text distinct from
        /// Pegasus_IsActive.
        /// </summary>
        public const string Pegasus_V21_3_IsActive = "Pegasus_V21_3_IsActive";
        public const string Pegasus_IsTestMode = "Pegasus_IsTestMode";
    }
}
