using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Newtonsoft.Json;
using ObbeMex.Air;
using TalviNex;
using TalviNex.Visa;

namespace ObbeMex.Visa
{
    /// <summary>
    /// Visa bookings made through the portal of the parent visa country (CountryPortalMapping):
    /// each call posts its JSON to the portal's URL and operation, with the portal's AuthKey in
    /// the APIAuthKey header.
    /// </summary>
    public static class BookVisa
    {
        private static string Post(CountryPortalMapping Portal, string Operation, string Request, string RequestName)
        {
            if (Portal == null || string.IsNullOrEmpty(Portal.URL))
            {
                return null;
            }
            var headers = new Dictionary<string, string> { { "APIAuthKey", Portal.AuthKey ?? "" } };
            return SupplierHttp.Post(Portal.URL.TrimEnd('/') + "/" + Operation, Request, "application/json", headers, En_Provider.ZaldarelVMS.ToString(), RequestName);
        }

        /// <summary>
        /// Books the visa on the parent country's portal (setting Zaldarel_ParentVisaBookingCountry, AE
        /// when unset); null when that portal is not set up or its reply is empty.
        /// </summary>
        public static BookVisaResponseRoot GetVisaBookingResponse(string Request, int SearchId)
        {
            string country = string.IsNullOrEmpty(Shared.Value("Zaldarel_ParentVisaBookingCountry")) ? "AE" : Shared.Value("Zaldarel_ParentVisaBookingCountry");
            CountryPortalMapping portal;
            using (STPEntities db = new STPEntities())
            {
                portal = db.CountryPortalMapping.Where(c => c.CountryCode == country && c.IsActive == true).FirstOrDefault();
            }
            string response = Post(portal, "BookVisa", Request, "BookVisa_" + SearchId);
            return string.IsNullOrEmpty(response) ? null : JsonConvert.DeserializeObject<BookVisaResponseRoot>(response);
        }

        /// <summary>Sends the booking's VMS file number and passenger statuses to the parent portal.</summary>
        public static string PushVMSInfoOutStationV1(string Request, int BookingId, CountryPortalMapping Portal)
        {
            return Post(Portal, "UpdateVMSInfo", Request, "UpdateVMSInfo_" + BookingId);
        }

        /// <summary>Sends a passenger's visa status to the parent portal.</summary>
        public static string PushStatusDetailsOutStation(string Request, int BookingId, CountryPortalMapping Portal)
        {
            return Post(Portal, "PushStatusDetails", Request, "PushStatusDetails_" + BookingId);
        }
    }
}
