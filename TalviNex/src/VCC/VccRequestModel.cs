/*
 * A request of seven strings. The Amount is text, so no numeric check is made here.
 */
namespace TalviNex.VCC
{
    public class VccRequestModel
    {
        public string RequestId { get; set; }
        public string GdsCode { get; set; }
        public string CountryCode { get; set; }
        public string Pcc { get; set; }
        public string AirlineCode { get; set; }
        public string Amount { get; set; }
        public string CurrencyCode { get; set; }
    }
}
