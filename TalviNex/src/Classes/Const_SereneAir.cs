/*
 * Defines string constants for one provider with the same credential, URL, currency and carrier
 * fields as the SalamAir set, under the SereneAir_ prefix. It has no IP address key and no general
 * URL key. Route-specific baggage keys follow, seventeen in all. Every value repeats its field
 * name.
 */
namespace TalviNex.Classes
{
    public class Const_SereneAir
    {
        public const string SereneAir_IsActive = "SereneAir_IsActive";
        public const string SereneAir_LogonID = "SereneAir_LogonID";
        public const string SereneAir_Password = "SereneAir_Password";
        public const string SereneAir_TA_Username = "SereneAir_TA_Username";
        public const string SereneAir_TA_Password = "SereneAir_TA_Password";
        public const string SereneAir_IATANum = "SereneAir_IATANum";
        public const string SereneAir_SecurityURL = "SereneAir_SecurityURL";
        public const string SereneAir_TravelAgentURL = "SereneAir_TravelAgentURL";
        public const string SereneAir_FulfillmentURL = "SereneAir_FulfillmentURL";
        public const string SereneAir_PricingURL = "SereneAir_PricingURL";
        public const string SereneAir_ReservationURL = "SereneAir_ReservationURL";
        public const string SereneAir_Currency = "SereneAir_Currency";
        public const string SereneAir_CarrierCode = "SereneAir_CarrierCode";

        /// <summary>
        /// Domestic baggage has three keys: Free, EconomyRegular and SerenePlus.
        /// </summary>
        public const string SereneAir_Domestic_Free_Baggage = "SereneAir_Domestic_Free_Baggage";
        public const string SereneAir_Domestic_EconomyRegular_Baggage = "SereneAir_Domestic_EconomyRegular_Baggage";
        public const string SereneAir_Domestic_SerenePlus_Baggage = "SereneAir_Domestic_SerenePlus_Baggage";

        /// <summary>
        /// Each direction between PAK and UAE has its own NIL, Free and EconomyRegular keys; for
        /// example SereneAir_PAKtoUAE_Free_Baggage and SereneAir_UAEtoPAK_Free_Baggage are
        /// different key texts.
        /// </summary>
        public const string SereneAir_PAKtoUAE_NIL_Baggage = "SereneAir_PAKtoUAE_NIL_Baggage";
        public const string SereneAir_PAKtoUAE_Free_Baggage = "SereneAir_PAKtoUAE_Free_Baggage";
        public const string SereneAir_PAKtoUAE_EconomyRegular_Baggage = "SereneAir_PAKtoUAE_EconomyRegular_Baggage";
        public const string SereneAir_UAEtoPAK_NIL_Baggage = "SereneAir_UAEtoPAK_NIL_Baggage";
        public const string SereneAir_UAEtoPAK_Free_Baggage = "SereneAir_UAEtoPAK_Free_Baggage";
        public const string SereneAir_UAEtoPAK_EconomyRegular_Baggage = "SereneAir_UAEtoPAK_EconomyRegular_Baggage";

        /// <summary>
        /// KSA-to-PAK keys split by 737 and 330 as given in the names, with Free and EconomyRegular
        /// only and no NIL key.
        /// </summary>
        public const string SereneAir_KSAtoPAK_737_Free_Baggage = "SereneAir_KSAtoPAK_737_Free_Baggage";
        public const string SereneAir_KSAtoPAK_737_EconomyRegular_Baggage = "SereneAir_KSAtoPAK_737_EconomyRegular_Baggage";
        public const string SereneAir_KSAtoPAK_330_Free_Baggage = "SereneAir_KSAtoPAK_330_Free_Baggage";
        public const string SereneAir_KSAtoPAK_330_EconomyRegular_Baggage = "SereneAir_KSAtoPAK_330_EconomyRegular_Baggage";

        /// <summary>
        /// The PAK-to-KSA keys mirror the reverse direction above, with four keys.
        /// </summary>
        public const string SereneAir_PAKtoKSA_737_Free_Baggage = "SereneAir_PAKtoKSA_737_Free_Baggage";
        public const string SereneAir_PAKtoKSA_737_EconomyRegular_Baggage = "SereneAir_PAKtoKSA_737_EconomyRegular_Baggage";
        public const string SereneAir_PAKtoKSA_330_Free_Baggage = "SereneAir_PAKtoKSA_330_Free_Baggage";
        public const string SereneAir_PAKtoKSA_330_EconomyRegular_Baggage = "SereneAir_PAKtoKSA_330_EconomyRegular_Baggage";

    }
}
