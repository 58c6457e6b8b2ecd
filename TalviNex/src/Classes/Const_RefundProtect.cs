/*
 * Defines string constants for one provider, each value repeating its field name. The constants
 * cover an active flag, base and delete URLs, a vendor code, an auth token, a product code, an
 * offering method, a mandatory switch and three rates.
 */
namespace TalviNex.Classes
{
    public class Const_RefundProtect
    {
        public const string RefundProtect_IsActive = "RefundProtect_IsActive";
        public const string RefundProtect_BaseURL = "RefundProtect_BaseURL";
        public const string RefundProtect_DeleteURL = "RefundProtect_DeleteURL";
        public const string RefundProtect_VendorCode = "RefundProtect_VendorCode";
        public const string RefundProtect_AuthToken = "RefundProtect_AuthToken";
        public const string RefundProtect_ProductCode = "RefundProtect_ProductCode";
        public const string RefundProtect_OfferingMethod = "RefundProtect_OfferingMethod";
        /// <summary>
        /// The value keeps the spelling IsMandetory exactly as the name does, so the key text
        /// matched is that spelling.
        /// </summary>
        public const string RefundProtect_IsMandetory = "RefundProtect_IsMandetory";
        /// <summary>
        /// Mandatory and optional premium rates are separate keys next to a service rate key; none
        /// of them holds a rate number.
        /// </summary>
        public const string RefundProtect_MandatoryPremiumRate = "RefundProtect_MandatoryPremiumRate";
        public const string RefundProtect_OptionalPremiumRate = "RefundProtect_OptionalPremiumRate";
        public const string RefundProtect_ServiceRate = "RefundProtect_ServiceRate";
    }
}
