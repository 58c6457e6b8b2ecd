/*
 * Holds one passenger fare record as string properties plus a list of tax entries, and offers a
 * copy constructor that makes a deep copy. The constructor copies each scalar field, then rebuilds
 * the tax list by calling the tax entry's own copy constructor for each element. Changes to the
 * copy's list or its entries therefore do not reach the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class FzV3_paxFareInfos
    {
        public List<FzV3_applicableTaxDetails> applicableTaxDetailsList { get; set; }
        public string fareID { get; set; }
        public string ID { get; set; }
        public string FBC { get; set; }
        public string fareClass { get; set; }
        public string cabin { get; set; }
        public string baseFare { get; set; }
        public string ruleID { get; set; }
        public string originalFare { get; set; }
        public string totalFare { get; set; }
        public string PTC { get; set; }
        public string seatAvailability { get; set; }
        public string infantAvailability { get; set; }
        public string secureHash { get; set; }
        public string fareCarrier { get; set; }

        public FzV3_paxFareInfos()
        {
        }

        /// <summary>
        /// A null source throws NullReferenceException at the first field read.
        /// </summary>
        public FzV3_paxFareInfos(FzV3_paxFareInfos objFzV3_paxFareInfos)
        {
            this.fareID = objFzV3_paxFareInfos.fareID;
            this.ID = objFzV3_paxFareInfos.ID;
            this.FBC = objFzV3_paxFareInfos.FBC;
            this.fareClass = objFzV3_paxFareInfos.fareClass;
            this.cabin = objFzV3_paxFareInfos.cabin;
            this.baseFare = objFzV3_paxFareInfos.baseFare;
            this.ruleID = objFzV3_paxFareInfos.ruleID;
            this.originalFare = objFzV3_paxFareInfos.originalFare;
            this.totalFare = objFzV3_paxFareInfos.totalFare;
            this.PTC = objFzV3_paxFareInfos.PTC;
            this.seatAvailability = objFzV3_paxFareInfos.seatAvailability;
            this.infantAvailability = objFzV3_paxFareInfos.infantAvailability;
            this.secureHash = objFzV3_paxFareInfos.secureHash;
            this.fareCarrier = objFzV3_paxFareInfos.fareCarrier;
            // A null source list leaves the copy's list null rather than empty, so readers of
            // either object must still handle null.
            if (objFzV3_paxFareInfos.applicableTaxDetailsList != null)
            {
                List<FzV3_applicableTaxDetails> LstFzV3_applicableTaxDetails = new List<FzV3_applicableTaxDetails>();
                // A null element in the source list makes the element copy constructor throw
                // NullReferenceException.
                for (int i = 0; i < objFzV3_paxFareInfos.applicableTaxDetailsList.Count(); i++)
                {
                    LstFzV3_applicableTaxDetails.Add(new FzV3_applicableTaxDetails(objFzV3_paxFareInfos.applicableTaxDetailsList[i]));
                }
                // The property is set only after every element is copied, so a failure midway
                // leaves it null.
                this.applicableTaxDetailsList = LstFzV3_applicableTaxDetails;
            }
        }
    }
}
