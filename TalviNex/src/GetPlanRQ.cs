using System;

namespace TalviNex
{
    /// <summary>Asks the payment plans for a corporate or an agency, one item per traveller.</summary>
    public class GetPlanRQ
    {
        public int? CorporateId { get; set; }
        public int? AgencyId { get; set; }
        public Items Items { get; set; }
    }
}
