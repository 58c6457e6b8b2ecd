using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_Sabre_TicketPricingMethodCode
    {
        GuaranteedUsingAirlinePrivateFare
    }
}
