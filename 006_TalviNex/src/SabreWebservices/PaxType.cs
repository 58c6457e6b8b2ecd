using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class PaxType
    {
        public string Type { get; set; }
        public decimal Qty { get; set; }
        public string ADTPaxType { get; set; }
        public string ChildPaxType { get; set; }
        public decimal BaseFare { get; set; }
        public decimal BaggageAmt { get; set; }
        public string ExtraBaggage { get; set; }
        public decimal Tax { get; set; }
        public decimal VAT { get; set; }
        public int Manual_Qty { get; set; }
        public decimal Total { get; set; }
        public decimal Penalty { get; set; }
        public string PaxFee { get; set; }
        public int SearchId { get; set; }
        public string DepartureLocation { get; set; }
        public string ArrivalLocation { get; set; }
        public DateTime DepartureOn { get; set; }
        public string DepartureTime { get; set; }
        public string Segment { get; set; }
        public string AirLine { get; set; }
        public string ArrivalOn { get; set; }
        public string ArrivalTime { get; set; }
        public string ReturnSegment { get; set; }
        public string ReturnAirLine { get; set; }
        public DateTime? ArrivalDate { get; set; }
        public string ManualArrivalTime { get; set; }
        public string MinToNights { get; set; }
        public string MaxToNights { get; set; }
        public string FlightNo { get; set; }
        public string Baggage { get; set; }
        public string DurationMins { get; set; }
        public string ResBookDesigCode { get; set; }
        public string ManualFD { get; set; }
        public string MasterPNRNo { get; set; }

        public PaxType()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public PaxType(PaxType obj)
        {
            if (obj == null)
            {
                return;
            }
            Type = obj.Type;
            Qty = obj.Qty;
            ADTPaxType = obj.ADTPaxType;
            ChildPaxType = obj.ChildPaxType;
            BaseFare = obj.BaseFare;
            BaggageAmt = obj.BaggageAmt;
            ExtraBaggage = obj.ExtraBaggage;
            Tax = obj.Tax;
            VAT = obj.VAT;
            Manual_Qty = obj.Manual_Qty;
            Total = obj.Total;
            Penalty = obj.Penalty;
            PaxFee = obj.PaxFee;
            SearchId = obj.SearchId;
            DepartureLocation = obj.DepartureLocation;
            ArrivalLocation = obj.ArrivalLocation;
            DepartureOn = obj.DepartureOn;
            DepartureTime = obj.DepartureTime;
            Segment = obj.Segment;
            AirLine = obj.AirLine;
            ArrivalOn = obj.ArrivalOn;
            ArrivalTime = obj.ArrivalTime;
            ReturnSegment = obj.ReturnSegment;
            ReturnAirLine = obj.ReturnAirLine;
            ArrivalDate = obj.ArrivalDate;
            ManualArrivalTime = obj.ManualArrivalTime;
            MinToNights = obj.MinToNights;
            MaxToNights = obj.MaxToNights;
            FlightNo = obj.FlightNo;
            Baggage = obj.Baggage;
            DurationMins = obj.DurationMins;
            ResBookDesigCode = obj.ResBookDesigCode;
            ManualFD = obj.ManualFD;
            MasterPNRNo = obj.MasterPNRNo;
        }
    }
}
