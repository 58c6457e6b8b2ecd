using System.Collections.Generic;
using System.Linq;
using TalviNex.SabreWebservices;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// After a repricing with extra services, converts the extra-service (baggage, meal) amounts
        /// of every leg, which the supplier quotes in its own currency, to the base currency.
        /// </summary>
        public static void SetCurrencyConvertToAirBaggage(List<AirResult> objAirResult)
        {
            foreach (AirResult airResult in objAirResult)
            {
                foreach (AirResultFromTo fromTo in (airResult.AirResultFromTo ?? new List<AirResultFromTo>()).Where(f => f.listExtraServices != null))
                {
                    foreach (Air_ExtraService service in fromTo.listExtraServices.Where(s => !string.IsNullOrEmpty(s.Currency)))
                    {
                        service.Amount = service.Amount * CurrencyMasterBL.FetchConversionRateFromBaseCurrency(service.Currency);
                    }
                }
            }
        }
    }
}
