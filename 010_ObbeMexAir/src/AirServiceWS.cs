using System;
using TalviNex;
using TalviNex.SabreWebservices;
using ObbeMex.Air.Babylon;

namespace ObbeMex
{
    /// <summary>
    /// The multi-supplier air engine: each call goes to the supplier adapter named by the
    /// AirResult's Supplier. A supplier with no adapter here fails the call, which the callers'
    /// catch blocks log and report. The operations stand in pieces: AirServiceWS.2 (booking and
    /// ticketing), .3 (void and cancel), .4 (ancillaries, fare rules, queues, preferences).
    /// </summary>
    public static partial class AirServiceWS
    {
        public static AirResult GetFareQuote(AirResult objAirResult)
        {
            if (objAirResult.Supplier == En_Provider.Babylon.ToString())
            {
                return Babylon_OfferPrice.BabylonOfferPrice(objAirResult);
            }
            throw NoAdapter("fare quote", objAirResult.Supplier);
        }

        /// <summary>The failure of an operation no adapter here holds for the supplier.</summary>
        private static NotSupportedException NoAdapter(string Operation, string Supplier)
        {
            return new NotSupportedException("No " + Operation + " adapter for supplier " + Supplier);
        }

        /// <summary>The supplier of the result being booked (the session's AirResult).</summary>
        private static string SessionSupplier()
        {
            return STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString())?.Supplier;
        }
    }
}
