/*
 * A flat card response record. Every field is a string, including the amount and all three dates,
 * so no number or date parsing happens here.
 */
namespace TalviNex.VCC
{
    public class CreditCardResponse_mdl
    {
        public string responseId { get; set; }
        public string cardNo { get; set; }
        public string cardAmount { get; set; }
        public string cardStartDate { get; set; }
        public string cardEndDate { get; set; }
        public string cardSecurityKey { get; set; }
        public string cardExpiryDate { get; set; }
        public string cardVendor { get; set; }
        public string cardProvider { get; set; }
    }

}
