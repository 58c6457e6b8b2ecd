/*
 * Holds the four columns of an approval-process row, each with its own type parameter, so callers
 * fix the column types when they build it.
 */
namespace VALDEDOR
{
    /// <summary>Approval process row, an anonymous type in the source: { ApprovalProcessId, ApprovalProcessName, Corporate, Type }.</summary>
    public class ApprovalProcessRow<TApprovalProcessId, TApprovalProcessName, TCorporate, TType>
    {
        /// <summary>
        /// The parameterless constructor lets callers create the row empty and set the properties
        /// one by one through their setters.
        /// </summary>
        public ApprovalProcessRow() { }

        public ApprovalProcessRow(TApprovalProcessId ApprovalProcessId, TApprovalProcessName ApprovalProcessName, TCorporate Corporate, TType Type)
        {
            this.ApprovalProcessId = ApprovalProcessId;
            this.ApprovalProcessName = ApprovalProcessName;
            this.Corporate = Corporate;
            this.Type = Type;
        }

        public TApprovalProcessId ApprovalProcessId { get; set; }
        public TApprovalProcessName ApprovalProcessName { get; set; }
        public TCorporate Corporate { get; set; }
        public TType Type { get; set; }
    }
}
