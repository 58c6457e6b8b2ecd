using System;
using TalviNex;
using ObbeMex.Air.Bookingagora;
using ObbeMex.Air.GoldMedal;
using ObbeMex.Air.Kplus;
using STPSessionHelper;
using TalviNex.SabreWebservices;

namespace ObbeMex
{
    /// <summary>Void and cancel.</summary>
    public static partial class AirServiceWS
    {
        /// <summary>
        /// Voids a ticket (or, with no ticket number, the PNR) at the booking's supplier; the reply
        /// text says "Success" when it went through. Kplus and Bookingagora sign in with the
        /// credentials the caller put in session first; Fly Baghdad and UR Airlines read the
        /// booking back and void it in their OTA XML (VoidTicketing).
        /// </summary>
        public static string voidTicket(string TicketNo, string PNRNo, string Supplier, string GM_BookingReferenceID, bool IsTicket, string FareType, string ProviderCode)
        {
            if (Supplier == En_Provider.Bookingagora.ToString())
            {
                var cred = SessionHelper.GetObjectFromJson<BookingagoraCredentials>(En_Session.LoginBookingagora.ToString());
                return BookingagoraVoid.Void("", PNRNo, BookingagoraSession.GetToken(cred.Bookingagora_MultiSupplierID));
            }
            if (Supplier == En_Provider.Kplus.ToString())
            {
                int multiSupplierId = Convert.ToInt32(SessionHelper.GetObjectFromJson<System.Collections.Generic.Dictionary<string, string>>(En_Session.KplusCredentials.ToString())["Kplus_MultiSupplierId"]);
                return KplusVoid.Void("", PNRNo, KplusSession.GetToken(multiSupplierId));
            }
            if (Supplier == En_Provider.Flybaghdad.ToString())
            {
                return Air.Flybaghdad.VoidTicketing.VoidTicket(Air.Flybaghdad.OTA_ReadWS.OTA_ReadRQ(PNRNo));
            }
            if (Supplier == En_Provider.URAirlines.ToString())
            {
                return Air.URAirlines.VoidTicketing.VoidTicket(Air.URAirlines.OTA_ReadWS.OTA_ReadRQ(PNRNo));
            }
            return Air.AirSupplierJson.TextFor(Supplier, "VoidTicket", null, new { TicketNo, PNRNo, GM_BookingReferenceID, IsTicket, FareType, ProviderCode });
        }

        /// <summary>
        /// Cancels the PNR at its supplier; the reply text says "Success" when it went through. Fly
        /// Baghdad and UR Airlines read the booking back and cancel it in their OTA XML.
        /// </summary>
        public static string CancelPNR(string PNRNo, string Supplier, string GM_BookingReferenceID, string FareType, string ServiceHandler)
        {
            if (Supplier == En_Provider.Goldmedal.ToString())
            {
                return AirCancelWS.CancelPNR(PNRNo, GM_BookingReferenceID, "");
            }
            if (Supplier == En_Provider.Flybaghdad.ToString())
            {
                return Air.Flybaghdad.VoidTicketing.CancelBooking(Air.Flybaghdad.OTA_ReadWS.OTA_ReadRQ(PNRNo)) ? "Success" : "Failed";
            }
            if (Supplier == En_Provider.URAirlines.ToString())
            {
                return Air.URAirlines.VoidTicketing.CancelBooking(Air.URAirlines.OTA_ReadWS.OTA_ReadRQ(PNRNo)) ? "Success" : "Failed";
            }
            return Air.AirSupplierJson.TextFor(Supplier, "CancelPNR", null, new { PNRNo, GM_BookingReferenceID, FareType, ServiceHandler });
        }
    }
}
