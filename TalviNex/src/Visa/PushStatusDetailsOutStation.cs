/*
 * Request and response for pushing a visa status. The request pairs a VMSFileNo and booking id
 * with one VisaStatusModel, and the response returns a message, status, code and passport number.
 */
namespace TalviNex.Visa
{
    public class PushStatusDetailsOutStationRQ
    {
        public string VMSFileNo { get; set; }
        public int Bookingid { get; set; }
        public VisaStatusModel VisaDetails { get; set; }
    }
    public class PushStatusDetailsOutStationRS
    {
        public string Message { get; set; }
        public string Status { get; set; }
        public int StatusCode { get; set; }
        public string PassportNo { get; set; }
    }
}
