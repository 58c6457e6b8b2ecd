using System.Collections.Generic;
using System.Linq;
using TalviNex.SabreWebservices;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Quotations.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// The baggage lines of the quotation text: one per leg with the allowance of its first
        /// flight that names one, or the fare's baggage text when no flight names any.
        /// </summary>
        private string GetIncludeBaggageAllowance(List<AirResultFromTo> legs, string baggageDetails)
        {
            string baggageLines = "";
            foreach (var leg in legs ?? new List<AirResultFromTo>())
            {
                string allowance = leg.FlightDetails?.Select(f => f.BaggageAllowance).FirstOrDefault(b => !string.IsNullOrEmpty(b));
                if (!string.IsNullOrEmpty(allowance))
                    baggageLines += " \n Baggage " + leg.DepartureLocation + "-" + leg.ArrivalLocation + " : " + allowance;
            }
            if (baggageLines == "" && !string.IsNullOrEmpty(baggageDetails))
                baggageLines = " \n Baggage : " + baggageDetails;
            return baggageLines;
        }
    }
}
