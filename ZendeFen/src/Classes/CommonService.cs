using TalviNex;

namespace ZendeFen.Classes
{
    public static class CommonService
    {
        /// <summary>
        /// The payment plans offered to the corporate or agency for these travellers: the request
        /// goes as JSON to PaymentPlan_URL/GetPGList with the agent; no plans when the reply is empty.
        /// </summary>
        public static GetPlanRS GetPGList(GetPlanRQ Request, LoginRS Login)
        {
            return ObbeMex.SupplierJson.Post<GetPlanRS>("PaymentPlan", "GetPGList", new { Plan = Request, Agent = Login?.User }) ?? new GetPlanRS();
        }
    }
}
