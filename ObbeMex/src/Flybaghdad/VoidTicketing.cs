using System;
using System.Linq;
using System.Xml.Linq;

namespace ObbeMex.Air.Flybaghdad
{
    /// <summary>
    /// Fly Baghdad: the void (within the void time), the refund and the cancellation of a booking
    /// read back (its OTA_AirBookRS): an OTA_CancelRQ for its PNR sent to Flybaghdad_URL, CancelType
    /// Quote for the refund amount, Commit for the void (with the booking's ticket numbers) and the
    /// cancellation.
    /// </summary>
    public partial class VoidTicketing
    {
        public static string VoidTicket(string BookingResponse)
        {
            return Send(CancelRQ(BookingResponse, "Commit", true, "Flybaghdad", "IF"));
        }

        public static string GetRefundAmount(string BookingResponse)
        {
            return RefundAmount(Send(CancelRQ(BookingResponse, "Quote", false, "Flybaghdad", "IF")));
        }

        public static bool CancelBooking(string BookingResponse)
        {
            return Cancelled(Send(CancelRQ(BookingResponse, "Commit", false, "Flybaghdad", "IF")));
        }

        private static string Send(string Request)
        {
            return FlybaghdadCommon.GetResponse(Request, FlybaghdadCommon.En_RequestName.OTA_CancelWS);
        }

        /// <summary>
        /// The OTA_CancelRQ for the PNR of the booking read back (its BookingReferenceID), with its
        /// ticket numbers when IsVoid; POS from the PROVIDER_Target and PROVIDER_AgentID settings.
        /// </summary>
        public static string CancelRQ(string BookingResponse, string CancelType, bool IsVoid, string Provider, string AirlineVendorID)
        {
            XElement reservation = XDocument.Parse(BookingResponse.Replace("xmlns=\"http://www.opentravel.org/OTA/2003/05\"", "")).Element("OTA_AirBookRS").Element("AirReservation");
            string uniqueIds = "<UniqueID Type='14' ID='" + System.Security.SecurityElement.Escape((string)reservation.Element("BookingReferenceID").Attribute("ID")) + "'/>";
            if (IsVoid)
            {
                uniqueIds += string.Concat(reservation.Elements("Ticketing").Select(t => "<UniqueID Type='30' ID='" + System.Security.SecurityElement.Escape((string)t.Attribute("TicketDocumentNbr")) + "'/>"));
            }
            return "<OTA_CancelRQ xmlns='http://www.opentravel.org/OTA/2003/05' EchoToken='50987' TimeStamp='" + SabreUtility.ToSabreDateTime(DateTime.Now)
                + "' Target='" + Shared.Value(Provider + "_Target") + "' Version='2.001' SequenceNmbr='1' PrimaryLangID='En-us' CancelType='" + CancelType + "'>"
                + "<POS><Source AirlineVendorID='" + AirlineVendorID + "' ISOCountry='IQ'><RequestorID Type='5' ID='" + Shared.Value(Provider + "_AgentID") + "'/></Source></POS>"
                + uniqueIds + "</OTA_CancelRQ>";
        }

        /// <summary>The amount the OTA_CancelRS refunds (its cancel rules' amounts); "0" when it names none.</summary>
        public static string RefundAmount(string Response)
        {
            XElement rs = XDocument.Parse(Response.Replace("xmlns=\"http://www.opentravel.org/OTA/2003/05\"", "")).Element("OTA_CancelRS");
            return rs.Descendants("CancelRule").Sum(r => (decimal?)r.Attribute("Amount") ?? 0m).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>True when the OTA_CancelRS reports Success and no Errors.</summary>
        public static bool Cancelled(string Response)
        {
            XElement rs = XDocument.Parse(Response.Replace("xmlns=\"http://www.opentravel.org/OTA/2003/05\"", "")).Element("OTA_CancelRS");
            return rs.Element("Success") != null && rs.Element("Errors") == null;
        }
    }
}
