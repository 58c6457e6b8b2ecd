/*
 * Declares the FlightJourney type in this namespace, with no members.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class FlightJourney
    {
    }
}
