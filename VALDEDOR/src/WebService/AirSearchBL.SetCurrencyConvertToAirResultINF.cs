using System.Collections.Generic;
using System.Linq;
using TalviNex.SabreWebservices;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// After a fare quote in which the supplier repriced the infant fare, converts the infant
        /// price lines (which come back in the supplier's currency) to the base currency, field by
        /// field as SetCurrencyConvertToAirResult does; the other lines keep their converted amounts.
        /// </summary>
        public static void SetCurrencyConvertToAirResultINF(List<AirResult> objAirResult)
        {
            foreach (AirResult airResult in objAirResult)
            {
                foreach (PriceInfo priceInfo in airResult.PriceInfo.Where(p => p.IsInfantPrice && !string.IsNullOrEmpty(p.Currency)))
                {
                    decimal mult = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(priceInfo.Currency);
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
