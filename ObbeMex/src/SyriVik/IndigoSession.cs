/*
 * Clear reads the AirResult kept as JSON in the session and resolves the IndiGo version and URL
 * for its MultiSupplierId. It builds a logging BookingManager client through IndigoCommon and
 * blocks on ClearAsync with the stored signature.
 */
using System;
using System.ServiceModel;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    using Indigo = ObbeMex.Indigo.Air.BookingManager;

    /// <summary>The IndiGo booking state held under the session's signature.</summary>
    public partial class IndigoSession
    {
        /// <summary>Drops the booking in progress from the IndiGo session (BookingManager Clear) for the session's result.</summary>
        public static void Clear()
        {
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(Convert.ToString(En_Session.AirResult));
            string strVersion = Shared.Value("Indigo_Version", objAirResult.MultiSupplierId);
            // An empty or "0" version falls back to "452", e.g. "" gives 452, and Convert.ToInt32
            // later throws on non-numeric text.
            strVersion = string.IsNullOrEmpty(strVersion) || strVersion == "0" ? "452" : strVersion;
            Common_WSLog_Request dbutil = DBService.GenerateFileName("Clear", Convert.ToString(En_Provider.Indigo));
            // The binding timeout is the same seconds setting SupplierHttp uses, 60 when unset.
            BasicHttpBinding binding = Air.CommonServiceUtility.GetBasicHttpBinding(new TimeSpan(0, 0, Shared.Value<int>("MISC_FlightTimeoutSeconds", "60")));
            // The service path is appended to the configured base URL, e.g. a base of X gives
            // X/BookingManager.svc.
            EndpointAddress address = new EndpointAddress(Shared.Value("Indigo_URL", objAirResult.MultiSupplierId) + "/BookingManager.svc");
            // The binding is passed through CommonServiceUtility.ForAddress before the client is
            // built, as the ConnectPoint client does.
            Indigo.BookingManagerClient client = IndigoCommon.GetBookingManagerClient(Air.CommonServiceUtility.ForAddress(binding, address), address, dbutil);
            ((Indigo.IBookingManager)client).ClearAsync(new Indigo.ClearRequest { Signature = objAirResult.Indigo_Signature, ContractVersion = Convert.ToInt32(strVersion) }).Wait();
        }
    }
}
