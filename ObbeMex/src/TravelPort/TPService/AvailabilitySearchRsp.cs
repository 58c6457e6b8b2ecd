using System.Collections.Generic;

namespace TPService.Air
{
    /// <summary>Travelport's availability reply: the seats left per booking class on each leg.</summary>
    public class AvailabilitySearchRsp
    {
        public List<TalviNex.SabreWebservices.AvailabilitySearchResult> AvailabilitySearchResult { get; set; }
    }
}
