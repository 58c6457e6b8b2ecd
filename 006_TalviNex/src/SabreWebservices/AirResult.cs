using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class AirResult
    {
        public List<AirResultFromTo> AirResultFromTo { get; set; }
        public string Supplier { get; set; }
        public string Amadeus_PriceType { get; set; }

        public AirResult()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public AirResult(AirResult obj)
        {
            if (obj == null)
            {
                return;
            }
            AirResultFromTo = obj.AirResultFromTo == null ? null : new List<AirResultFromTo>(obj.AirResultFromTo);
            Supplier = obj.Supplier;
            Amadeus_PriceType = obj.Amadeus_PriceType;
        }
    }
}
