using System;
using System.Net.Http;
using System.Text;
using ObbeMex;
using ZentaVik;

namespace CRMWebServices.BackOffice
{
    /// <summary>
    /// Client of the back-office web services (Etravel, TRAACS, Catalyst). The callers build the
    /// request bodies (EtravelDayaSync, TraacsInvoiceGenerator, CatalystServices); each method
    /// posts one to the URL its setting names and tells whether the back office accepted it.
    /// </summary>
    public static class BackOfficeWS
    {
        public static bool PushEtravelTicketDetails(string request, string bookingType, int bookingId, string module)
        {
            return Post(Shared.Value("BackOffice_XMLExport_URL"), request, "PushEtravelTicketDetails", bookingType, bookingId, module);
        }

        /// <summary>Sale invoices: hotel modules go to the hotel invoice URL, the rest to the flight one.</summary>
        public static bool PushTraacsTicketDetails(string request, string bookingType, int bookingId, string module, int paxId)
        {
            string url = module != null && module.StartsWith("Hotel", StringComparison.OrdinalIgnoreCase) ? Shared.Value("Traacs_Hotel_Invoice_URL") : Shared.Value("Traacs_Flight_Invoice_URL");
            return Post(url, request, "PushTraacsTicketDetails", bookingType, bookingId, module + " pax " + paxId);
        }

        public static bool RefundTraacsTicket(string request, string bookingType, int bookingId, string module, int paxId)
        {
            return Post(Shared.Value("Traacs_Flight_Invoice_URL"), request, "RefundTraacsTicket", bookingType, bookingId, module + " pax " + paxId);
        }

        public static bool HotelRefundTraacsTicket(string request, string bookingType, int bookingId, string module)
        {
            return Post(Shared.Value("Traacs_HotelRefund_URL"), request, "HotelRefundTraacsTicket", bookingType, bookingId, module);
        }

        /// <summary>Voids one ticket: the ticket number and booking go as a small JSON body.</summary>
        public static bool VoidTraacsTicket(string ticketNo, int bookingId)
        {
            string request = Newtonsoft.Json.JsonConvert.SerializeObject(new { str_ticket_no = ticketNo, int_booking_id = bookingId });
            return Post(Shared.Value("Traacs_Flight_Invoice_URL"), request, "VoidTraacsTicket", "V", bookingId, "FlightVoid");
        }

        public static bool Catalyst_VoidTicket(string request, int bookingId, string module)
        {
            return Post(Shared.Value("BackOffice_XMLExport_URL"), request, "Catalyst_VoidTicket", "V", bookingId, module);
        }

        private static bool Post(string url, string request, string operation, string bookingType, int bookingId, string module)
        {
            // Nothing is sent when the URL setting or the request is empty.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(request))
                return false;
            try
            {
                using var client = new HttpClient();
                using var content = new StringContent(request, Encoding.UTF8, "application/json");
                var response = client.PostAsync(url, content).Result;
                string body = response.Content.ReadAsStringAsync().Result;
                Log.Info(operation + " " + bookingType + " booking " + bookingId + " " + module + ": " + (int)response.StatusCode + " " + body);
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                Log.Error("Error in BackOfficeWS." + operation + " booking " + bookingId, ex);
                return false;
            }
        }
    }
}
