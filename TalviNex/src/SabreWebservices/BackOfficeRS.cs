using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// Answer of the back-office calls: the billing transaction's code, status and remarks, and
    /// the credit limit and balance of an account.
    /// </summary>
    public class BackOfficeRS
    {
        public string TransCode { get; set; }
        public string TransStatus { get; set; }
        public string TransRemarks { get; set; }
        public Nullable<decimal> CreditLimit { get; set; }
        public Nullable<decimal> Balance { get; set; }
    }
}
