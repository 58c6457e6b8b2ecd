/*
 * Describes baggage for a segment. Its copy constructor copies only SegmentCode and PaxBaggage, so
 * a copy has BaggageAmount 0, ISExtraservice false and BaggageKg, BaggCode, Origin and Destination
 * null until set.
 */
using System;

#nullable disable

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class PaxBaggageDetails
    {
        public string SegmentCode { get; set; }
        public string PaxBaggage { get; set; }

        public PaxBaggageDetails()
        { }

        public PaxBaggageDetails(PaxBaggageDetails objPaxBaggageDetails)
        {
            this.SegmentCode = objPaxBaggageDetails.SegmentCode;
            this.PaxBaggage = objPaxBaggageDetails.PaxBaggage;
        }
        public decimal BaggageAmount { get; set; }
        public string BaggageKg { get; set; }
        public string BaggCode { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public bool ISExtraservice { get; set; }
    }
}
