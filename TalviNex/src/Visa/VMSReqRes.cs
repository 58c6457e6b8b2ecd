/*
 * Shapes for updating VMS details of a booking. ReqUpdateVMSInfo carries an optional booking id, a
 * file number and per-passenger status rows keyed by passport number, and VMSUpdateResponse
 * reports the outcome.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class ReqUpdateVMSInfo
    {
        public int? Bookingid { get; set; }
        public string VMSFileNO { get; set; }
        public List<VMSpaxInfo> VMSPaxInfo { get; set; }

    }
    public class VMSpaxInfo
    {
        public string Status { get; set; }
        public string PassportNo { get; set; }
    }

    public class VMSUpdateResponse
    {
        public string Message { get; set; }
        public string Status { get; set; }
        public int StatusCode { get; set; }
        public int? BookingId { get; set; }
    }
}
