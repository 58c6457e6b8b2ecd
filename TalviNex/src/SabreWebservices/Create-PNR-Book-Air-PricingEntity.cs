/*
 * Holds data for looking up air fare rules. AirFareRule carries one rule's route, title and text.
 * AirFareRulesRequest carries a lookup's flight, fare and session details, plus many fields named
 * for a particular carrier or supplier, and nothing in it checks which of those are set. The
 * request is marked [Serializable], which lets runtime serialization handle it.
 */
using System;
using System.Xml.Serialization;

namespace TalviNex.SabreWebservices
{
    public class AirFareRule
    {

        public string Origin { get; set; }
        public string Destination { get; set; }
        public string RuleTitle { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Copies the four strings from another rule. Passing null throws NullReferenceException at
        /// the first read.
        /// </summary>
        public AirFareRule(AirFareRule objAirFareRule)
        {
            this.Origin = objAirFareRule.Origin;
            this.Destination = objAirFareRule.Destination;
            this.RuleTitle = objAirFareRule.RuleTitle;
            this.Description = objAirFareRule.Description;
        }

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so this restores
        /// plain new AirFareRule() and object initializers.
        /// </summary>
        public AirFareRule()
        {
        }
    }

    [Serializable]
    public class AirFareRulesRequest
    {
        public string FareClass { get; set; }
        public string FareBasisCode { get; set; }
        public string Airline { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public DateTime DepartureDate { get; set; }
        public string Suplier { get; set; }
        public string SegmentKey { get; set; }
        public string SessionId { get; set; }
        public string GM_SearchId { get; set; }
        public string GM_tripid { get; set; }
        public string ViaComFlightKey { get; set; }
        public string TP_FareInfoRef { get; set; }
        public string TP_ProviderCode { get; set; }
        public string TP_FareRuleKey { get; set; }
        public string Multireisen_ItemId { get; set; }
        public string JM_ClassOfService { get; set; }
        public string Spicejet_ClassOfService { get; set; }
        public string GoFirst_ClassOfService { get; set; }
        public string Indigo_ClassOfService { get; set; }
        public string Indigo_RuleNumber { get; set; }
        public string FN_ClassOfService { get; set; }
        public string SearchResultCreateDate { get; set; }
        public string AirIndiaExpress_FareAvailabilityKey { get; set; }
        public string AkasaAir_FareAvailabilityKey { get; set; }
    }

}
