/*
 * DispatchStatusUpdateRQ wraps one DispatchStatusUpdate under dispatchStatusUpdateRequest. That
 * update carries the doc and passport numbers, a status, remarks and a LoginRequest.
 */
namespace TalviNex.Visa
{
    public class DispatchStatusUpdateRQ
    {
        public DispatchStatusUpdate dispatchStatusUpdateRequest { get; set; }
    }

    public class DispatchStatusUpdate
    {
        public string VMSDocNumber { get; set; }
        public string PassportNumber { get; set; }      
        public string DispatchStatus { get; set; }
        public string Remarks { get; set; }
        public LoginRequest LoginRequest { get; set; }
    }
}
