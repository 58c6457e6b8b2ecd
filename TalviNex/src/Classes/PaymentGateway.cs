/*
 * Holds one payment gateway's display and fee settings; the constructor sets an empty name, zero
 * fees and FeesType "p", leaving LogoUrl null.
 */
namespace TalviNex.Classes
{
    public class PaymentGateway
    {
        public string PaymentGatewayName { get; set; }
        public decimal ServiceFees { get; set; }
        public int DisplayIndex { get; set; }
        public bool Is_UCCF_Apply { get; set; }
        public string LogoUrl { get; set; }

        public string FeesType { get; set; }
        public PaymentGateway()
        {
            PaymentGatewayName = string.Empty;
            ServiceFees = 0;
            FeesType = "p";
        }
    }
}
