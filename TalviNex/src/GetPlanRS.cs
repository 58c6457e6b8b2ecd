using System.Collections.Generic;

namespace TalviNex
{
    /// <summary>The payment plans (forms of payment) offered for a booking.</summary>
    public class GetPlanRS
    {
        public PlanList Plans { get; set; } = new PlanList();

        public class PlanList
        {
            public List<Plan> Plan { get; set; } = new List<Plan>();
        }

        public class Plan
        {
            public string PlanId { get; set; }
        }
    }
}
