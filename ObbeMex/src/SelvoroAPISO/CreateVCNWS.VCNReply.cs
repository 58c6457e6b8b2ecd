using Newtonsoft.Json;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.SelvoroAPISO
{
    public partial class CreateVCNWS
    {
        /// <summary>The virtual card of an APISO create-VCN reply (JSON); null for an empty reply.</summary>
        public static CreditCard CRAETE_VCN_RS(string Response)
        {
            return string.IsNullOrWhiteSpace(Response) ? null : JsonConvert.DeserializeObject<CreditCard>(Response);
        }
    }
}
