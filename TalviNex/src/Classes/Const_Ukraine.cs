/*
 * Defines string constants for one provider, each value repeating its field name. The constants
 * cover an active flag, a URL, agency ID and name, a pseudo city ID, a promotion ID, currency and
 * language codes, and credentials. Two commission keys, an account number, a program code and an
 * airline ID follow.
 */
namespace TalviNex.Classes
{
    public class Const_Ukraine
    {
        public const string Ukraine_IsActive = "Ukraine_IsActive";
        public const string Ukraine_URL = "Ukraine_URL";
        public const string Ukraine_AgencyID = "Ukraine_AgencyID";
        public const string Ukraine_TravelAgencyName = "Ukraine_TravelAgencyName";
        public const string Ukraine_PseudoCityID = "Ukraine_PseudoCityID";
        public const string Ukraine_PromotionID = "Ukraine_PromotionID";
        public const string Ukraine_CurrencyCode = "Ukraine_CurrencyCode";
        public const string Ukraine_LanguageCode = "Ukraine_LanguageCode";
        public const string Ukraine_Username = "Ukraine_Username";
        public const string Ukraine_Password = "Ukraine_Password";
        /// <summary>
        /// Commission has two keys, a fixed amount and a percentage; the constants hold only key
        /// text, not commission values.
        /// </summary>
        public const string Ukraine_CommissionAmount = "Ukraine_CommissionAmount";
        public const string Ukraine_CommissionPercentage = "Ukraine_CommissionPercentage";
        public const string Ukraine_AccountNumber = "Ukraine_AccountNumber";
        public const string Ukraine_Programcode = "Ukraine_Programcode";
        public const string Ukraine_AirlineID = "Ukraine_AirlineID";
    }
}
