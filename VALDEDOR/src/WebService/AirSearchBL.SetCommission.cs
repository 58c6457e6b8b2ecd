using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using VALDEDOR.Air;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// Applies the airline commission to each result that has none yet: the validating
        /// airline's (else the first segment's) domestic rate when every segment stays in one
        /// country, else its international rate (AirlinesBL.Fetch_Commision), on the result and on
        /// each of its price rows.
        /// </summary>
        public static void SetCommission(List<AirResult> lstAirResult)
        {
            List<Air_Airport> airports = OBVATOStaticData.ST_Airports ?? new List<Air_Airport>();
            foreach (AirResult airResult in lstAirResult.Where(a => a != null && !a.IsCommissionApplied && a.AirResultFromTo != null && a.AirResultFromTo.Count > 0))
            {
                List<FlightDetails> segments = airResult.AirResultFromTo.SelectMany(l => l.FlightDetails).ToList();
                string airline = !string.IsNullOrEmpty(airResult.VCAirLine) ? airResult.VCAirLine : segments.FirstOrDefault()?.AirlineCode;
                List<string> countries = segments.SelectMany(s => new[] { s.DepartureLocation, s.ArrivalLocation })
                    .Select(code => airports.FirstOrDefault(a => a.AirportCode == code)?.CountryName).ToList();
                bool domestic = countries.All(c => c != null) && countries.Distinct().Count() == 1;
                decimal commission = AirlinesBL.Fetch_Commision(airline, domestic);
                airResult.Commission_Percentage = commission;
                airResult.IsCommissionApplied = true;
                foreach (PriceInfo price in airResult.PriceInfo ?? new PriceInfo[0])
                {
                    price.Commission = commission;
                    price.CommissionPer = commission;
                    price.IsCommissionAdded = true;
                }
            }
        }
    }
}
