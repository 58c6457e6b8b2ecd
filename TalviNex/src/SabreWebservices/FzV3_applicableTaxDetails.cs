/*
 * Holds one tax entry as three string properties, with a copy constructor that duplicates another
 * entry field by field.
 */
using System;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class FzV3_applicableTaxDetails
    {
        public string taxID { get; set; }
        public string Amt { get; set; }
        public string taxCode { get; set; }

        public FzV3_applicableTaxDetails()
        {
        }

        /// <summary>
        /// A null source throws NullReferenceException. Strings are immutable, so sharing them
        /// still gives an independent copy.
        /// </summary>
        public FzV3_applicableTaxDetails(FzV3_applicableTaxDetails objFzV3_applicableTaxDetails)
        {
            this.taxID = objFzV3_applicableTaxDetails.taxID;
            this.Amt = objFzV3_applicableTaxDetails.Amt;
            this.taxCode = objFzV3_applicableTaxDetails.taxCode;
        }
    }
}
