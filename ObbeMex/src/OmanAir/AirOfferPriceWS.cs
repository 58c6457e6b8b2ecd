using System;

namespace ObbeMex.Air.OmanAir
{
    public class AirOfferPriceWS
    {
        /// <summary>The amount rounded to the currency's number of decimals (away from zero).</summary>
        public static decimal SetdecimalPlace(decimal Amount, int Decimals)
        {
            return Math.Round(Amount, Decimals, MidpointRounding.AwayFromZero);
        }
    }
}
