/*
 * Booking summary returned to API callers: reference numbers, date, VMSFileNo and that file's
 * status as a string.
 */
namespace TalviNex.Visa
{
    public class VisaPassengerBookResponseApiModel
    {
        public int BookingRefrenceNo { get; set; }
        public string BookDate { get; set; }
        public int SuperPNR { get; set; }
        public int SearchId { get; set; }
        public string VMSFileNo { get; set; }
        public string VMSStatus { get; set; }
    }
}
