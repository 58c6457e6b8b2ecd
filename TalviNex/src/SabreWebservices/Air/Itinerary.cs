using System;

namespace TalviNex.SabreWebservices.Air
{
    /// <summary>
    /// Custom class Itinerary: the itinerary a booking is made for.
    /// </summary>
    [Serializable]
    public partial class Itinerary
    {
    }
}
