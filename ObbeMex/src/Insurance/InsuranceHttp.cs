using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.Insurance;

namespace ObbeMex.Insurance
{
    /// <summary>
    /// The insurers' calls (SupplierJson, setting INSURER_URL): the passengers and the search request
    /// go to the insurer's operation; the reply's members (Quote_Id, SelectedProduct with the policy
    /// number, id and certificate, ...) are written onto the search request, which is put back in
    /// session for the booking step; a reply member "Error" carries the insurer's refusal.
    /// </summary>
    public static class InsuranceHttp
    {
        /// <summary>The insurer's error text, "" when the reply carries none.</summary>
        public static string Call(string Insurer, string Operation, PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            string reply = SupplierJson.Post(Insurer, Operation, new { PassengerDetails = objPassengerDetailsRequest, SearchRQ = objIns_Search_RQ });
            if (string.IsNullOrWhiteSpace(reply))
            {
                return Insurer + " " + Operation + ": empty reply";
            }
            JObject json = JObject.Parse(reply);
            string error = (string)json["Error"];
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }
            JsonConvert.PopulateObject(reply, objIns_Search_RQ);
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objIns_Search_RQ);
            return "";
        }

        /// <summary>A step whose caller goes on only on a non-empty answer: the reply text, or "" on an error.</summary>
        public static string Step(string Insurer, string Operation, PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            string reply = SupplierJson.Post(Insurer, Operation, new { PassengerDetails = objPassengerDetailsRequest, SearchRQ = objIns_Search_RQ });
            if (string.IsNullOrWhiteSpace(reply) || !string.IsNullOrEmpty((string)JObject.Parse(reply)["Error"]))
            {
                return "";
            }
            JsonConvert.PopulateObject(reply, objIns_Search_RQ);
            return reply;
        }

        /// <summary>The policy document (reply member Document, base64) for the booked search, written to wwwroot/InsurancePDF/SearchId_BookingId.pdf.</summary>
        public static bool SaveDocument(string Insurer, string Operation, Ins_Search_RQ objIns_Search_RQ)
        {
            byte[] document = Document(Insurer, Operation, new { SearchRQ = objIns_Search_RQ });
            if (document == null)
            {
                return false;
            }
            string folder = Path.Combine(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "InsurancePDF");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, objIns_Search_RQ.SearchId + "_" + objIns_Search_RQ.NewBookingId + ".pdf"), document);
            return true;
        }

        /// <summary>The reply member Document (base64) as bytes; null when absent.</summary>
        public static byte[] Document(string Insurer, string Operation, object Request)
        {
            string reply = SupplierJson.Post(Insurer, Operation, Request);
            string document = string.IsNullOrWhiteSpace(reply) ? null : (string)JObject.Parse(reply)["Document"];
            return string.IsNullOrEmpty(document) ? null : System.Convert.FromBase64String(document);
        }
    }
}
