/*
 * String keys for one NDC supplier in three groups: activation and look-to-book keys, access-token
 * keys, and agency and request identity keys ending in a version. Values copy identifier text
 * exactly, mixed casing included.
 */
namespace TalviNex.Classes
{
    public class Const_TKNDC
    {
        public Const_TKNDC()
        { }

        public const string TKNDC_IsActive = "TKNDC_IsActive";
        public const string TKNDC_URL = "TKNDC_URL";

        public const string TKNDC_LtoB_WebServicePerBooking = "TKNDC_LtoB_WebServicePerBooking";
        public const string TKNDC_NotificationEmail = "TKNDC_NotificationEmail";
        public const string TKNDC_LookToBookRatio = "TKNDC_LookToBookRatio";

        
        /// <summary>
        /// The token keys are an access-token URL, client ID and secret, scope and grant type; the
        /// lowercase apim parts belong to the key text.
        /// </summary>
        public const string TKNDC_apim_access_token_url = "TKNDC_apim_access_token_url";
        public const string TKNDC_apim_client_id = "TKNDC_apim_client_id";
        public const string TKNDC_apim_client_secret = "TKNDC_apim_client_secret";
        public const string TKNDC_scope = "TKNDC_scope";
        public const string TKNDC_grantType = "TKNDC_grantType";

        /// <summary>
        /// Agency name and ID, sales agent and branch IDs, a correlation ID, TRXID and version,
        /// each a separate key.
        /// </summary>
        public const string TKNDC_AgencyName = "TKNDC_AgencyName";
        public const string TKNDC_AgencyID = "TKNDC_AgencyID";
        public const string TKNDC_SalesAgentID = "TKNDC_SalesAgentID";
        public const string TKNDC_SalesBranchID = "TKNDC_SalesBranchID";
        public const string TKNDC_CorrelationID = "TKNDC_CorrelationID";
        public const string TKNDC_TRXID = "TKNDC_TRXID";
        public const string TKNDC_Version = "TKNDC_Version";
    }
}
