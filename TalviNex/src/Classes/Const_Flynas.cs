/*
 * Defines string constants for one provider: connection and session items first, then a grid of
 * baggage keys and a matching grid of cancel keys. Premium baggage and two SSR code keys close the
 * list. Both grids cover Domestic plus International Group1 and Group2, each with Light,
 * LightFlex, Value and Plus, giving twelve keys per grid. Every value repeats its field name
 * exactly, so searching by field name or by key text finds the same entry.
 */
namespace TalviNex.Classes
{
    public class Const_Flynas
    {
        public const string Flynas_IsActive = "Flynas_IsActive";
        public const string Flynas_OrganizationCode = "Flynas_OrganizationCode";
        public const string Flynas_AgentTd = "Flynas_AgentTd";
        public const string Flynas_Password = "Flynas_Password";
        public const string Flynas_Domain = "Flynas_Domain";
        public const string Flynas_Role = "Flynas_Role";
        /// <summary>
        /// Session, booking and content each have their own URL key, and a plain Flynas_URL key
        /// appears further down as a fourth, distinct key text.
        /// </summary>
        public const string Flynas_SessionURL = "Flynas_SessionURL";
        public const string Flynas_BookingURL = "Flynas_BookingURL";
        public const string Flynas_ContentURL = "Flynas_ContentURL";
        /// <summary>
        /// Version and MessageContractVersion are two separate keys.
        /// </summary>
        public const string Flynas_Version = "Flynas_Version";
        public const string Flynas_IsHideBundledServiceFare = "Flynas_IsHideBundledServiceFare";
        public const string Flynas_MessageContractVersion = "Flynas_MessageContractVersion";
        public const string Flynas_CurrencyCode = "Flynas_CurrencyCode";
        public const string Flynas_URL = "Flynas_URL";
        /// <summary>
        /// The infant price key holds only key text; no price is set in this class.
        /// </summary>
        public const string Flynas_INFPrice = "Flynas_INFPrice";
        public const string Flynas_AgencyEmail = "Flynas_AgencyEmail";
        public const string Flynas_StateCode = "Flynas_StateCode";
        /// <summary>
        /// The baggage grid starts here; Domestic lists Light, LightFlex, Value, Plus while the
        /// International groups list Plus before Value, but declaration order has no effect on the
        /// values, so callers choose a key by name.
        /// </summary>
        public const string Flynas_Domestic_Light_Baggage = "Flynas_Domestic_Light_Baggage";
        public const string Flynas_Domestic_LightFlex_Baggage = "Flynas_Domestic_LightFlex_Baggage";
        public const string Flynas_Domestic_Value_Baggage = "Flynas_Domestic_Value_Baggage";
        public const string Flynas_Domestic_Plus_Baggage = "Flynas_Domestic_Plus_Baggage";
        public const string Flynas_International_Group1_Light_Baggage = "Flynas_International_Group1_Light_Baggage";
        public const string Flynas_International_Group1_LightFlex_Baggage = "Flynas_International_Group1_LightFlex_Baggage";
        public const string Flynas_International_Group1_Plus_Baggage = "Flynas_International_Group1_Plus_Baggage";
        public const string Flynas_International_Group1_Value_Baggage = "Flynas_International_Group1_Value_Baggage";
        public const string Flynas_International_Group2_Light_Baggage = "Flynas_International_Group2_Light_Baggage";
        public const string Flynas_International_Group2_LightFlex_Baggage = "Flynas_International_Group2_LightFlex_Baggage";
        public const string Flynas_International_Group2_Plus_Baggage = "Flynas_International_Group2_Plus_Baggage";
        public const string Flynas_International_Group2_Value_Baggage = "Flynas_International_Group2_Value_Baggage";
        /// <summary>
        /// The cancel grid mirrors the baggage grid key for key, changing only the _Baggage ending
        /// to _Cancel; for example Flynas_Domestic_Light_Baggage pairs with
        /// Flynas_Domestic_Light_Cancel.
        /// </summary>
        public const string Flynas_Domestic_Light_Cancel = "Flynas_Domestic_Light_Cancel";
        public const string Flynas_Domestic_LightFlex_Cancel = "Flynas_Domestic_LightFlex_Cancel";
        public const string Flynas_Domestic_Plus_Cancel = "Flynas_Domestic_Plus_Cancel";
        public const string Flynas_Domestic_Value_Cancel = "Flynas_Domestic_Value_Cancel";
        public const string Flynas_International_Group1_Light_Cancel = "Flynas_International_Group1_Light_Cancel";
        public const string Flynas_International_Group1_LightFlex_Cancel = "Flynas_International_Group1_LightFlex_Cancel";
        public const string Flynas_International_Group1_Plus_Cancel = "Flynas_International_Group1_Plus_Cancel";
        public const string Flynas_International_Group1_Value_Cancel = "Flynas_International_Group1_Value_Cancel";
        public const string Flynas_International_Group2_Light_Cancel = "Flynas_International_Group2_Light_Cancel";
        public const string Flynas_International_Group2_LightFlex_Cancel = "Flynas_International_Group2_LightFlex_Cancel";
        public const string Flynas_International_Group2_Plus_Cancel = "Flynas_International_Group2_Plus_Cancel";
        public const string Flynas_International_Group2_Value_Cancel = "Flynas_International_Group2_Value_Cancel";
        /// <summary>
        /// Premium baggage has a single key with no domestic or international split, unlike the
        /// grids above.
        /// </summary>
        public const string Flynas_Premium_Baggage = "Flynas_Premium_Baggage";
        /// <summary>
        /// Baggage and meal SSR codes each have one key.
        /// </summary>
        public const string Flynas_BaggageSSRCode = "Flynas_BaggageSSRCode";
        public const string Flynas_MealSSRCode = "Flynas_MealSSRCode";
    }
}
