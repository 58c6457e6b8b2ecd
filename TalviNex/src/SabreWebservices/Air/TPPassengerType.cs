/*
 * Holds the fare of one passenger type: key, code, quantity, several FareAmount breakdowns, and
 * lists of PGCommType and PGTaxType entries. Only AdultMarkup is nullable; NetFare reads zero when
 * unset.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class TPPassengerType
    {
        public string Key { get; set; }
        public int Quantity { get; set; }
        public string Code { get; set; }
        public string PassengerType1 { get; set; }
        public decimal? AdultMarkup { get; set; }
        public decimal NetFare { get; set; }
        public FareAmount Fare { get; set; }
        public FareAmount PFBaseFare { get; set; }
        public FareAmount PFFees { get; set; }
        public FareAmount PFTaxes { get; set; }
        public string ExtraMarkup { get; set; }
        public List<PGCommType> PGCommType { get; set; }
        public List<PGTaxType> PGTaxType { get; set; }
    }
}
