/*
 * Holds a single FareAmount and is used as the items of TPPassengerType.PGCommType.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class PGCommType
    {
        public FareAmount Amount { get; set; }
    }
}
