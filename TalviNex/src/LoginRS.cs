using System;
using System.Collections.Generic;

namespace TalviNex
{
    /// <summary>The signed-in agent and the customers the agent books for (session LOGIN_RESPONSE).</summary>
    public class LoginRS
    {
        public INTLoginDetails User { get; set; }
        public List<LoginCustomer> Customers { get; set; }

        public class LoginCustomer
        {
            public int? CustomerID_PK { get; set; }
            public int? CorporateID { get; set; }
            public int? AgencyID { get; set; }
        }
    }
}
