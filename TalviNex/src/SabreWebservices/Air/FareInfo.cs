/*
 * Carries one fare's issuing airline, reference and amounts. The amounts are strings, so any
 * arithmetic needs parsing first, and the tax details are a list of strings.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class FareInfo
    {
        public string IssuingAirl { get; set; }
        public string FareReference { get; set; }
        public string DisplayFareAmt { get; set; }
        public string DisplayTaxSum { get; set; }
        public string FareAmtInclTax { get; set; }
        public List<string> ApplicableTaxDetails { get; set; }
        public int PTCID { get; set; }
        public string PromotionID { get; set; }
    }
}
