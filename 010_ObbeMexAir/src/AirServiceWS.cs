using System;
using TalviNex;
using TalviNex.SabreWebservices;
using ObbeMex.Air.Babylon;

namespace ObbeMex
{
    /// <summary>
    /// The multi-supplier air engine: each call goes to the supplier adapter named by the
    /// AirResult's Supplier. A supplier with no adapter here fails the call, which the callers'
    /// catch blocks log and report.
    /// </summary>
    public static class AirServiceWS
    {
        public static AirResult GetFareQuote(AirResult objAirResult)
        {
            if (objAirResult.Supplier == En_Provider.Babylon.ToString())
            {
                return Babylon_OfferPrice.BabylonOfferPrice(objAirResult);
            }
            throw new NotSupportedException("No fare quote adapter for supplier " + objAirResult.Supplier);
        }
    }
}
