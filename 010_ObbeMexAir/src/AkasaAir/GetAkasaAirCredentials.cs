using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AkasaAir
{
    /// <summary>
    /// Akasa Air: the credentials (settings AkasaAir_URL, _Username, _Password, _Domain, _CarrierCode) for the organisation PCC (setting AkasaAir_OrganisationCode when empty), kept in the session (SessionAkasaAirCredentials).
    /// </summary>
    public partial class GetAkasaAirCredentials
    {
        public static void AkasaAirCredentials(string PCC)
        {
            AkasaAirCredentials credentials = new AkasaAirCredentials
            {
                AkasaAir_URL = Shared.Value("AkasaAir_URL"),
                AkasaAir_Username = Shared.Value("AkasaAir_Username"),
                AkasaAir_Password = Shared.Value("AkasaAir_Password"),
                AkasaAir_Domain = Shared.Value("AkasaAir_Domain"),
                AkasaAir_CarrierCode = Shared.Value("AkasaAir_CarrierCode"),
                AkasaAir_OrganisationCode = string.IsNullOrEmpty(PCC) ? Shared.Value("AkasaAir_OrganisationCode") : PCC,
                Supplier = En_Provider.AkasaAir.ToString(),
            };
            SessionHelper.SetObjectAsJson(En_Session.SessionAkasaAirCredentials.ToString(), credentials);
        }
    }
}
