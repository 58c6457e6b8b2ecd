/*
 * Holds the count and fare breakdown for one passenger type, with a copy constructor that assigns
 * every property from a source instance into a new one.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public partial class PaxType
    {
        public En_PaxType Type { get; set; }
        public int Qty { get; set; }
        /// <summary>
        /// The amounts and Manual_Qty are nullable, so an unset value reads as null rather than 0
        /// and must be null-checked before arithmetic.
        /// </summary>
        public decimal? BaseFare { get; set; }
        public decimal? BaggageAmt { get; set; }
        public string ExtraBaggage { get; set; }
        public decimal? Tax { get; set; }
        public decimal? VAT { get; set; }
        public int? Manual_Qty { get; set; }
        public decimal? Total { get; set; }
        public decimal? Penalty { get; set; }
        public En_ADTPaxType ADTPaxType { get; set; }
        public En_ChildPaxType ChildPaxType { get; set; }
        public string PaxFee { get; set; }
        public int SearchId { get; set; }

        public PaxType()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public PaxType(PaxType obj)
        {
            // A null source is accepted and leaves Qty 0, SearchId 0 and the nullable fields null.
            if (obj == null)
            {
                return;
            }
            // A new property needs a matching line below, or copies keep its default.
            Type = obj.Type;
            Qty = obj.Qty;
            BaseFare = obj.BaseFare;
            BaggageAmt = obj.BaggageAmt;
            ExtraBaggage = obj.ExtraBaggage;
            Tax = obj.Tax;
            VAT = obj.VAT;
            Manual_Qty = obj.Manual_Qty;
            Total = obj.Total;
            Penalty = obj.Penalty;
            ADTPaxType = obj.ADTPaxType;
            ChildPaxType = obj.ChildPaxType;
            PaxFee = obj.PaxFee;
            SearchId = obj.SearchId;
        }
    }
}
