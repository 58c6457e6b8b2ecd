namespace TalviNex.SabreWebservices.Air
{
    public partial class PQ
    {
        /// <summary>The part of the quote's total that carries no VAT (from the price row).</summary>
        public decimal VATNotApplicable { get; set; }
        /// <summary>The K7 (VAT) tax of the quote (from the price row).</summary>
        public decimal K7 { get; set; }
    }
}
