/*
 * Pairs an AirSearch with a list of DealsResult entries, both null until set.
 */
using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.Deals
{
    public class Deals
    {
        public AirSearch AirSearch { get; set; }
        public List<DealsResult> DealsList { get; set; }
    }
}
