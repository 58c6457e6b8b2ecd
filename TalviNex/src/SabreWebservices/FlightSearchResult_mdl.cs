/*
 * Holds a string-keyed dictionary of untyped values, null until assigned.
 */
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class FlightSearchResult_mdl
    {
        public Dictionary<string, object> SupplierResult
        {
            get; set;
        }
    }
}
