/*
 * Wraps six Travelport universal record changes as calls to AirSupplierJson.Call, each passing
 * "TravelPort", the operation name and a null third argument. Each returns that call's bool
 * unchanged. Only the contact and tour code changes send a payload; the others send null.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPort
{
    /// <summary>
    /// Travelport: changes to the universal record before ticketing (contact, documents, loyalty cards, accounting remarks, tour code, ACH form of payment). The call goes through AirSupplierJson (setting TravelPort_URL).
    /// </summary>
    public class TP_Air_UniversalRecordModifyWS
    {
        /// <summary>
        /// The anonymous object takes its member names from the parameter names, so renaming
        /// TravelerRefNumber, Email or PhoneNumber changes the payload that is sent.
        /// </summary>
        public static bool UniversalRecordModifyContactDetails(string TravelerRefNumber, string Email, string PhoneNumber)
        {
            return AirSupplierJson.Call("TravelPort", "UniversalRecordModifyContactDetails", null, new { TravelerRefNumber, Email, PhoneNumber });
        }

        public static bool UniversalRecordModifyDocument()
        {
            return AirSupplierJson.Call("TravelPort", "UniversalRecordModifyDocument", null, null);
        }

        public static bool UniversalRecordModifyLoyaltyCard()
        {
            return AirSupplierJson.Call("TravelPort", "UniversalRecordModifyLoyaltyCard", null, null);
        }

        public static bool UniversalRecordModifyAccountingRemark()
        {
            return AirSupplierJson.Call("TravelPort", "UniversalRecordModifyAccountingRemark", null, null);
        }

        public static bool UniversalRecordModifyTourCode(string TourCode, bool IsOldTourCode)
        {
            // As above, the payload members are named TourCode and IsOldTourCode after the
            // parameters.
            return AirSupplierJson.Call("TravelPort", "UniversalRecordModifyTourCode", null, new { TourCode, IsOldTourCode });
        }

        public static bool UniversalRecordModifyACHFOP()
        {
            return AirSupplierJson.Call("TravelPort", "UniversalRecordModifyACHFOP", null, null);
        }
    }
}
