/*
 * One row of spGetWebServiceUsage: a web service usage record for a company, with provider,
 * service, creator and creation time.
 */
using System;

namespace ELVALIO
{
    public partial class spGetWebServiceUsage_Result
    {
        public string PCC { get; set; }
        public string CompanyType { get; set; }
        public string CompanyName { get; set; }
        public Nullable<int> WS_Usage_Id { get; set; }
        public string ProviderName { get; set; }
        public string ServiceType { get; set; }
        public string ServiceName { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// ResponseTime is a nullable int and ResponseStatus is text, so a NULL time reads as null
        /// rather than 0.
        /// </summary>
        public Nullable<int> ResponseTime { get; set; }
        public string ResponseStatus { get; set; }
    }
}
