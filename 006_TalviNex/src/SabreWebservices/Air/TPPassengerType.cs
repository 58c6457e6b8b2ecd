using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class TPPassengerType
    {
        public string Key { get; set; }
        public string Quantity { get; set; }
        public string Code { get; set; }
        public string PassengerType1 { get; set; }
        public string AdultMarkup { get; set; }
        public decimal NetFare { get; set; }
        public string Fare { get; set; }
        public string PFBaseFare { get; set; }
        public string PFFees { get; set; }
        public string PFTaxes { get; set; }
        public string ExtraMarkup { get; set; }
        public string PGCommType { get; set; }
        public string PGTaxType { get; set; }
    }
}
