namespace TalviNex.AdminModel
{
    /// <summary>
    /// The web-service settings form; the card payment fee is what gets saved.
    /// </summary>
    public class WS_Detail
    {
        public decimal? CreditCard_PaymentFees { get; set; }
    }
}
