using System.Collections.Generic;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex
{
    /// <summary>Ancillaries, fare rules, queues and preferences.</summary>
    public static partial class AirServiceWS
    {
        /// <summary>Adds the extra services (baggage, meals) the supplier offers for the result.</summary>
        public static void Add_ExtraService(AirResult objAirResult)
        {
            throw NoAdapter("extra service", objAirResult.Supplier);
        }

        /// <summary>Adds the supplier's seat map to the result.</summary>
        public static void Add_SeatMap(AirResult objAirResult)
        {
            throw NoAdapter("seat map", objAirResult.Supplier);
        }

        /// <summary>Adds the baggage of each bundle fare to the result.</summary>
        public static void BundleFareBaggage(ref AirResult objAirResult)
        {
            throw NoAdapter("bundle baggage", objAirResult.Supplier);
        }

        /// <summary>The fare rules of one leg at the supplier the request names.</summary>
        public static List<AirFareRule> GetAirFareRules(AirFareRulesRequest objAirFareRulesRequest, bool IsFormatted)
        {
            throw NoAdapter("fare rules", objAirFareRulesRequest.Suplier);
        }

        /// <summary>Whether the PNR stands on the sub-agency's Travelport queue.</summary>
        public static bool GetQueuePNR(string QueueNo, string PNRNo, string RetrivalPCC, string PCC)
        {
            throw NoAdapter("queue", En_Provider.Travelport.ToString());
        }

        /// <summary>Loads the supplier's traveller preference lists.</summary>
        public static void GetPreferencesList()
        {
            throw NoAdapter("preferences", SessionSupplier());
        }
    }
}
