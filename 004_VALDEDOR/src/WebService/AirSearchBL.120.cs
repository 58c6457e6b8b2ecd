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

        /// <summary>
        /// Converts the fare bundles (fare families) of every result, which come back in the
        /// supplier's currency, to the base currency: the bundle's prices and its price lines, as
        /// SetCurrencyConvertToAirResult does for the fare itself.
        /// </summary>
        public static void SetCurrencyConvertToAirResultBundleFare(List<AirResult> objAirResult)
        {
            foreach (AirResult airResult in objAirResult.Where(a => a.BundleFareDetailsList != null))
            {
                foreach (BundleFareDetails bundle in airResult.BundleFareDetailsList)
                {
                    string currency = string.IsNullOrEmpty(bundle.Currency) ? airResult.Currency : bundle.Currency;
                    if (string.IsNullOrEmpty(currency))
                    {
                        continue;
                    }
                    decimal mult = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(currency);
                    bundle.NetPrice = bundle.NetPrice * mult;
                    bundle.AvgPrice = bundle.AvgPrice * mult;
                    bundle.Price = bundle.Price * mult;
                    foreach (PriceInfo priceInfo in bundle.PriceInfo ?? new PriceInfo[0])
                    {
                        priceInfo.TaxFee = priceInfo.TaxFee * mult;
                        priceInfo.YQ = priceInfo.YQ * mult;
                        priceInfo.K7 = priceInfo.K7 * mult;
                        priceInfo.ServiceFee = priceInfo.ServiceFee * mult;
                        priceInfo.NetPrice = priceInfo.NetPrice * mult;
                        priceInfo.TotalPrice = priceInfo.TotalPrice * mult;
                        priceInfo.EquivPrice = priceInfo.EquivPrice * mult;
                    }
                }
            }
        }
    }
}
