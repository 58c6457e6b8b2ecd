/*
 * Defines string constants for back-office items, each value repeating its field name. The items
 * are access codes, credit-limit and export URLs, customer IDs, a parallel Parent set, and
 * supplier and booking-type keys. They also cover a provider, an SSL bypass flag, a sync code,
 * user groups, a branch, a credit-limit database name, a request timeout, a void status and a
 * sign-on redirect URL.
 */
namespace TalviNex.Classes
{
    public class Const_BackOffice
    {
        public const string BackOffice_AccessCode = "BackOffice_AccessCode";
        public const string BackOffice_CreditLimitURL = "BackOffice_CreditLimitURL";
        public const string BackOffice_XMLExport_URL = "BackOffice_XMLExport_URL";
        public const string BackOffice_CustomerId = "BackOffice_CustomerId";
        /// <summary>
        /// The Parent fields mirror the access code, credit-limit URL and customer ID above, each
        /// under its own distinct key text.
        /// </summary>
        public const string BackOffice_ParentAccessCode = "BackOffice_ParentAccessCode";
        public const string BackOffice_ParentCreditLimitURL = "BackOffice_ParentCreditLimitURL";
        public const string BackOffice_ParentCustomerId = "BackOffice_ParentCustomerId";
        public const string BackOffice_ClientIdCreditCard = "BackOffice_ClientIdCreditCard";
        public const string BackOffice_ParentPaymentGateway = "BackOffice_ParentPaymentGateway";

        /// <summary>
        /// These four values end with an underscore, unlike every other value in the class; the
        /// underscore is part of the constant, so appending "X" to BackOffice_SupplierId_ gives
        /// "BackOffice_SupplierId_X".
        /// </summary>
        public const string BackOffice_ParentSupplierId_ = "BackOffice_ParentSupplierId_";
        public const string BackOffice_ParentBookingType_ = "BackOffice_ParentBookingType_";
        public const string BackOffice_BookingType_ = "BackOffice_BookingType_";
        public const string BackOffice_SupplierId_ = "BackOffice_SupplierId_";
        public const string BackOffice_Provider = "BackOffice_Provider";
        public const string BackOffice_BypassSSL = "BackOffice_BypassSSL";
        public const string BackOffice_SyncAccessCode = "BackOffice_SyncAccessCode";
        public const string BackOffice_UserGroupCorporate = "BackOffice_UserGroupCorporate";
        public const string BackOffice_UserGroupSubAgency = "BackOffice_UserGroupSubAgency";
        public const string BackOffice_Branch = "BackOffice_Branch";        
        public const string BackOffice_CreditLimitDBName = "BackOffice_CreditLimitDBName";
        /// <summary>
        /// Only the key text for the timeout is held here; the constant carries no duration or
        /// unit.
        /// </summary>
        public const string BackOffice_IBOSSRequestTimeOut = "BackOffice_IBOSSRequestTimeOut";
        public const string BackOffice_FlightVoidStatusToSIR = "BackOffice_FlightVoidStatusToSIR";

        public const string BackOffice_SSORedirectUrl = "BackOffice_SSORedirectUrl";
    }
}
