using STPSessionHelper;
using TalviNex;
using TalviNex.Classes;

namespace ObbeMex.Air.AkasaAir
{
    /// <summary>Akasa Air credentials for a call on an existing booking.</summary>
    public class GetAkasaAirCredentials
    {
        /// <summary>
        /// Puts the AkasaAir_* settings for the booking's PCC into session: the corporate-fare set
        /// (AkasaAir_CorporateFare_*) when it is active and the PCC is its organisation code, else
        /// the main set. Stored under SessionAkasaAirCredentials and AirSearchAkasaCredentials,
        /// the two keys the callers read.
        /// </summary>
        public static void AkasaAirCredentials(string PCC)
        {
            bool corporate = Shared.GetBoolConfigValue(Const_AkasaAir.AkasaAir_CorporateFare_IsActive)
                && !string.IsNullOrEmpty(PCC) && PCC == Shared.Value(Const_AkasaAir.AkasaAir_CorporateFare_OrganisationCode);
            int.TryParse(Shared.Value(Const_AkasaAir.AkasaAir_Currency), out int currency);
            var credentials = new TalviNex.SabreWebservices.AkasaAirCredentials
            {
                AkasaAir_URL = Shared.Value(corporate ? Const_AkasaAir.AkasaAir_CorporateFare_URL : Const_AkasaAir.AkasaAir_URL),
                AkasaAir_Username = Shared.Value(corporate ? Const_AkasaAir.AkasaAir_CorporateFare_Username : Const_AkasaAir.AkasaAir_Username),
                AkasaAir_Password = Shared.Value(corporate ? Const_AkasaAir.AkasaAir_CorporateFare_Password : Const_AkasaAir.AkasaAir_Password),
                AkasaAir_OrganisationCode = Shared.Value(corporate ? Const_AkasaAir.AkasaAir_CorporateFare_OrganisationCode : Const_AkasaAir.AkasaAir_OrganisationCode),
                AkasaAir_ProductClasses = Shared.Value(corporate ? Const_AkasaAir.AkasaAir_CorporateFare_ProductClasses : Const_AkasaAir.AkasaAir_ProductClasses),
                AkasaAir_FareTypes = Shared.Value(corporate ? Const_AkasaAir.AkasaAir_CorporateFare_FareTypes : Const_AkasaAir.AkasaAir_FareTypes),
                AkasaAir_IsCorporateFare = corporate,
                AkasaAir_Domain = Shared.Value(Const_AkasaAir.AkasaAir_Domain),
                AkasaAir_CarrierCode = Shared.Value(Const_AkasaAir.AkasaAir_CarrierCode),
                AkasaAir_Currency = currency,
                AkasaAir_StateCode = Shared.Value(Const_AkasaAir.AkasaAir_StateCode),
                AkasaAir_AccountNo = Shared.Value(Const_AkasaAir.AkasaAir_AccountNo),
                Supplier = En_Provider.AkasaAir.ToString()
            };
            SessionHelper.SetObjectAsJson(En_Session.SessionAkasaAirCredentials.ToString(), credentials);
            SessionHelper.SetObjectAsJson(En_Session.AirSearchAkasaCredentials.ToString(), credentials);
        }
    }
}
