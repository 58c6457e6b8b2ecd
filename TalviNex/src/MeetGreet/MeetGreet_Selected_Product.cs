/*
 * Describes one product chosen for a meet-and-greet booking, with quantity, price, fee, discount
 * and VAT fields. Price and NetPrice are stored independently, and nothing here multiplies them by
 * Qty.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.MeetGreet
{
    public partial class MeetGreet_Selected_Product
    {
        public decimal NetPrice { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal ManualDiscount { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// Qty defaults to 0 when not set.
        /// </summary>
        public int Qty { get; set; }
        public decimal Price { get; set; }
        public decimal OriginalPrice { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal VATRate { get; set; }
        public decimal VATAmount { get; set; }
        public int VATCode { get; set; }
        public decimal InputVAT { get; set; }
    }
}
