/*
 * Holds the outcome of one flight search: the journeys found, the Moreurl and Lessurl strings, the
 * search id, whether a supplier was called and which one, a start and end time, an access-token
 * string and an NGSusers holder.
 */
using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.SabreModel
{
    public class EnSearchEngineResult
    {
        public List<FlightJourney> Journey { get; set; }
        public string Moreurl { get; set; }
        public string Lessurl { get; set; }
        public int CurrentSearchID { get; set; }
        public string  solutionsetglobalindexrecords { get; set; }
        public bool IsSuplierCalled { get; set; }        
        public string Supplier { get; set; }
        /// <summary>
        /// Start and end are stored separately, so any elapsed time has to be computed as End minus
        /// Start.
        /// </summary>
        public DateTime TimedifferenceStart { get; set; }
        public DateTime TimedifferenceEnd { get; set; }
        public string AkbarAccessToken { get; set; }
        public NGSusers NGSUsers { get; set; }
    }
    public class NGSusers
    {
        public string NGSU_SupplierConfigurations { get; set; } 
           
    }
}
