using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using MELTAFEN.Data;
using ObbeMex;
using ZentaVik;

namespace VALDEDOR.BackOffice
{
    /// <summary>
    /// Calls to the STFS back office at BackOffice_XMLExport_URL, signed with BackOffice_AccessCode
    /// (the same pair UpdateVoidStatusToStax uses). Each call answers the back office's reply text,
    /// or "" when the settings are empty or the call fails.
    /// </summary>
    public static partial class BackOfficeBL
    {
        /// <summary>
        /// Sends a customer profile (the XML ProfileBL.GetRQ builds); the reply is the back-office
        /// profile id.
        /// </summary>
        public static string SetProfile(string requestXml)
        {
            return Send("SetProfile", "", requestXml);
        }

        /// <summary>
        /// Books the other-purchase entry of an A2A template; the reply is the entry number.
        /// </summary>
        public static string A2AOtherPurcaseInSTFS(int manualSearchId)
        {
            return SendTemplate("A2AOtherPurchase", manualSearchId);
        }

        /// <summary>
        /// Books the split-PNR entry of an A2A template; the reply is the entry number.
        /// </summary>
        public static string A2ASplitPNRInSTFS(int manualSearchId)
        {
            return SendTemplate("A2ASplitPNR", manualSearchId);
        }

        /// <summary>
        /// Sends a passenger's visa details (the query VisaServiceBL.GetVisaDetailsUpdateRQ builds,
        /// access code included); the reply is the back-office code.
        /// </summary>
        public static string UpdateVisaDetails(string requestQuery)
        {
            return SendQuery("UpdateVisaDetails", requestQuery, "");
        }

        /// <summary>
        /// Sends a change of a visa booking's supplier, booking reference or passport number (the
        /// query VisaServiceBL.GetVisaBookingRefUpdateRQ / GetVisaPassportNoUpdateRQ builds) for the
        /// passenger PaxId; UpdateType names the change in the log.
        /// </summary>
        public static string UpdateVisaSupplierDetails(string requestQuery, int PaxId, string UpdateType)
        {
            return SendQuery("UpdateVisaSupplierDetails", requestQuery, "PaxId " + PaxId + " " + UpdateType);
        }

        /// <summary>
        /// Sends a booking's VCC number and supplier account (the query
        /// VCCServiceBL.GetUpdateVCCAndAccountRQ builds) for the booking BookingId.
        /// </summary>
        public static string UpdateVCCAndAccount(string requestQuery, int BookingId)
        {
            return SendQuery("UpdateVCCAndAccount", requestQuery, "BookingId " + BookingId);
        }

        private static string SendQuery(string operation, string query, string logNote)
        {
            string url = Shared.Value("BackOffice_XMLExport_URL");
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(query))
                return "";
            try
            {
                using var httpClient = new HttpClient();
                var response = httpClient.Send(new HttpRequestMessage(HttpMethod.Get, url + "/" + operation + "?" + query));
                string reply = response.Content.ReadAsStringAsync().Result;
                Log.Info("BackOfficeBL." + operation + " " + logNote + ": " + (int)response.StatusCode + " " + reply);
                return response.IsSuccessStatusCode ? reply.Trim() : "";
            }
            catch (Exception ex)
            {
                Log.Error("Error in BackOfficeBL." + operation + " " + logNote, ex);
                return "";
            }
        }

        private static string SendTemplate(string operation, int manualSearchId)
        {
            using (STPEntities db = new STPEntities())
            {
                var template = db.ManualSearchDetails.Where(m => m.ManualSearchId == manualSearchId).FirstOrDefault();
                if (template == null)
                    return "";
                string query = "PNR=" + Uri.EscapeDataString(template.PNRNo ?? "") + "&Amount=" + template.TotalCost + "&TemplateId=" + manualSearchId;
                return Send(operation, query, null);
            }
        }

        private static string Send(string operation, string query, string body)
        {
            string url = Shared.Value("BackOffice_XMLExport_URL");
            string accessCode = Shared.Value("BackOffice_AccessCode");
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(accessCode))
                return "";
            try
            {
                using var httpClient = new HttpClient();
                string requestUrl = url + "/" + operation + "?" + (string.IsNullOrEmpty(query) ? "" : query + "&") + "AccessCode=" + Uri.EscapeDataString(accessCode);
                var request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, requestUrl);
                if (body != null)
                    request.Content = new StringContent(body, Encoding.UTF8, "text/xml");
                var response = httpClient.Send(request);
                string reply = response.Content.ReadAsStringAsync().Result;
                Log.Info("BackOfficeBL." + operation + ": " + (int)response.StatusCode + " " + reply);
                return response.IsSuccessStatusCode ? reply.Trim() : "";
            }
            catch (Exception ex)
            {
                Log.Error("Error in BackOfficeBL." + operation, ex);
                return "";
            }
        }
    }
}
