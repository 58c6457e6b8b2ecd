using System;

namespace TalviNex
{
    /// <summary>The signed-in agent: agency, corporate, agent and customer ids and the agent's contact.</summary>
    public class INTLoginDetails
    {
        public int UserID { get; set; }
        public int AgencyID { get; set; }
        public int? AgentUniqueID { get; set; }
        public int CorporateID { get; set; }
        public string WLCorporateID { get; set; }
        public int? CustomerID_PK { get; set; }
        public string AgentPhone { get; set; }
        public string AgentEmailID { get; set; }
        /// <summary>True when the agent may book direct fares (no-markup searches then show prices).</summary>
        public bool IsDirectFareAgent { get; set; }
    }
}
