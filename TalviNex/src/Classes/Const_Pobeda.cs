/*
 * Defines string constants for one provider with two separate credential sets. One is FareSearch
 * login, password and client ID; the other is Navitaire login, password and domain. URLs, an
 * account number, a currency, two baggage amounts and a bundle hours limit follow. Every value
 * repeats its field name.
 */
namespace TalviNex.Classes
{
    public class Const_Pobeda
    {
        public const string Pobeda_IsActive = "Pobeda_IsActive";
        public const string Pobeda_FareSearch_Login = "Pobeda_FareSearch_Login";
        public const string Pobeda_FareSearch_Password = "Pobeda_FareSearch_Password";
        public const string Pobeda_FareSearch_Client_Id = "Pobeda_FareSearch_Client_Id";
        /// <summary>
        /// The Navitaire credentials are keyed apart from the FareSearch ones above, so each set is
        /// stored independently.
        /// </summary>
        public const string Pobeda_Navitaire_Login = "Pobeda_Navitaire_Login";
        public const string Pobeda_Navitaire_Password = "Pobeda_Navitaire_Password";
        public const string Pobeda_Navitaire_Domain = "Pobeda_Navitaire_Domain";
        public const string Pobeda_Account_Number = "Pobeda_Account_Number";
        /// <summary>
        /// Fare search, booking manager and session manager each have their own URL key.
        /// </summary>
        public const string Pobeda_FareSearch_Url = "Pobeda_FareSearch_Url";
        public const string Pobeda_BookingManager_Url = "Pobeda_BookingManager_Url";
        public const string Pobeda_SessionManager_Url = "Pobeda_SessionManager_Url";
        public const string Pobeda_Currency = "Pobeda_Currency";
        /// <summary>
        /// B10 and B20 are used as they stand in the names, and each amount has its own key.
        /// </summary>
        public const string Pobeda_Baggage_B10_Amount = "Pobeda_Baggage_B10_Amount";
        public const string Pobeda_Baggage_B20_Amount = "Pobeda_Baggage_B20_Amount";
        /// <summary>
        /// Only the key text for the hours limit is held here, not a number of hours.
        /// </summary>
        public const string Pobeda_ServiceBundle_hours_Limit = "Pobeda_ServiceBundle_hours_Limit";
    }
}
