/*
 * Holds a VAT setting: an on or off flag, an integer code and a decimal rate.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class VATDetail
    {
        public bool IsVatActive { get; set; }
        public int VatCode { get; set; }
        public decimal VatRate { get; set; }
    }
}
