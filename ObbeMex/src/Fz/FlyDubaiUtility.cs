using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Fz
{
    /// <summary>FlyDubai baggage helpers.</summary>
    public class FlyDubaiUtility
    {
        /// <summary>
        /// Gives every flight without an allowance the one its journey names, and each result the
        /// allowances of its journeys joined by " + " (e.g. "20kg + 30kg").
        /// </summary>
        public static void SetBaggageAllowance(List<AirResult> AirResults)
        {
            foreach (AirResult objAirResult in AirResults)
            {
                List<string> allowances = new List<string>();
                foreach (AirResultFromTo objFromTo in objAirResult.AirResultFromTo)
                {
                    string allowance = objFromTo.FlightDetails.Select(f => f.BaggageAllowance).FirstOrDefault(b => !string.IsNullOrEmpty(b));
                    foreach (FlightDetails objFlight in objFromTo.FlightDetails.Where(f => string.IsNullOrEmpty(f.BaggageAllowance)))
                    {
                        objFlight.BaggageAllowance = allowance;
                    }
                    if (!string.IsNullOrEmpty(allowance))
                    {
                        allowances.Add(allowance);
                    }
                }
                objAirResult.BaggageDetails = string.Join(" + ", allowances);
            }
        }

        /// <summary>
        /// The weight a baggage SSR code names (e.g. "BG20" gives "20kg"); a code without a number
        /// is looked up in the setting Fz_Baggage_{code}, else returned as given.
        /// </summary>
        public static string GetFzBaggageWeight(string SSRCode)
        {
            Match m = Regex.Match(SSRCode ?? "", @"\d+");
            if (m.Success)
            {
                return m.Value + "kg";
            }
            string configured = ObbeMex.Shared.Value("Fz_Baggage_" + SSRCode);
            return string.IsNullOrEmpty(configured) ? SSRCode : configured;
        }
    }
}
