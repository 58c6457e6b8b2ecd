using System;

namespace TalviNex
{
    /// <summary>
    /// The service fee per adult, child and infant from one kind of service rule, and the fee type.
    /// </summary>
    [Serializable]
    public class ServiceRuleFee
    {
        public decimal SF_Adult;
        public decimal SF_Child;
        public decimal SF_Infant;
        public string SF_Type;
    }
}
