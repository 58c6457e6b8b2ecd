/*
 * Holds up to seven FareAmount slots, Amount through Amount6, and is used as the items of
 * TPPassengerType.PGTaxType. Slots that are never set stay null.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class PGTaxType
    {
        public FareAmount Amount { get; set; }
        public FareAmount Amount1 { get; set; }
        public FareAmount Amount2 { get; set; }
        public FareAmount Amount3 { get; set; }
        public FareAmount Amount4 { get; set; }
        public FareAmount Amount5 { get; set; }
        public FareAmount Amount6 { get; set; }
    }
}
