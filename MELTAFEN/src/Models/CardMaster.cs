/*
 * Holds a payment card type's name, optional charge, gateway text and a Payfort flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public class CardMaster
    {
        public int CardId { get; set; }
        public string CardName { get; set; }
        public decimal? CardCharges { get; set; }
        public string PaymentGateWay { get; set; }
        public bool Is_Payfort { get; set; }
    }
}
