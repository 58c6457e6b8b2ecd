/*
 * Pairs a service name with its nullable quote total.
 */
using System;

namespace MELTAFEN.Models
{
    public class spDashquotebyserviceResult
    {

        public string Service { get; set; }
        public Nullable<int> totalquote { get; set; }
    }
}
