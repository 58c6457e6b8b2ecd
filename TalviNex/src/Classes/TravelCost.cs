/*
 * Data holders for travel pricing: a collection pairs a list of TravelCost rows with one net row,
 * and each row carries fare, tax, VAT, quantity, payment-gateway and UCCF amounts plus display
 * flags. No arithmetic is done here; callers set every figure.
 */
using System.Collections.Generic;

namespace TalviNex.Classes
{
    public class TravelCostCollection
    {
        /// <summary>
        /// These are fields, not properties, initialised on construction, so a new collection never
        /// starts with a null list or net row.
        /// </summary>
        public List<TravelCost> TravelCostList = new List<TravelCost>();

        public TravelCost TravelNetCost = new TravelCost();
    }

    public class TravelCost
    {
        public int SrNo { get; set; }

        public string Passengertype { get; set; }

        public decimal FareAmount { get; set; }

        public decimal TaxFee { get; set; }

        public decimal VatRate { get; set; }

        public decimal VatAmount { get; set; }

        public decimal Qty { get; set; }

        public decimal TotalPrice { get; set; }

        public decimal PGServiceCharge { get; set; }

        public decimal GrandPrice { get; set; }


        public En_STP_Module ObvatoModule { get; set; }

        public bool IsApplyPaymentFee { get; set; }

        public bool IsVisibleVAT { get; set; }

        public bool Is_UCCF_Supported { get; set; }

        public decimal ServiceFee { get; set; }

        public decimal Net_Uccf_Amount { get; set; }

        public decimal PG_Uccf_Amount { get; set; }

        public decimal PG_NetPaid_Amount { get; set; }

        public string RefKeyId { get; set; }


    }

}
