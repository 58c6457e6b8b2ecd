/*
 * Four module names, numbered 0 to 3 in declaration order.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_Module
    {
        FlightRefund,
        EtravelFlightRefund,
        Flight,
        TraacsFlightVoid
    }
}
