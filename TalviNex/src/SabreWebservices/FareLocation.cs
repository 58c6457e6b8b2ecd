/*
 * Carries one flight leg's route, timing, carrier and per-passenger fare figures as settable
 * values, plus a copy constructor that duplicates them into a new instance. The fields hold data
 * only; none is computed from another, so durations, arrival values and Total must be filled in by
 * whoever builds the object. Because every member is a string, number, bool or DateTime, the copy
 * shares nothing that can be changed through the source.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class FareLocation
    {
        public string DepartureLocation { get; set; }
        public string ArrivalLocation { get; set; }
        /// <summary>
        /// Non-nullable, so an unset departure reads as DateTime.MinValue, while ArrivalOn,
        /// ArrivalTime and ArrivalDate are nullable and read as null when unset.
        /// </summary>
        public DateTime DepartureOn { get; set; }
        public DateTime? ArrivalOn { get; set; }
        public string Segment { get; set; }
        /// <summary>
        /// Hrs and Mins are ints defaulting to 0, whereas DurationMins is a separate string that
        /// nothing derives from them.
        /// </summary>
        public int Hrs { get; set; }
        public int Mins { get; set; }
        public string DepartureTime { get; set; }
        public string AirLine { get; set; }
        public DateTime? ArrivalTime { get; set; }
        public string ReturnSegment { get; set; }
        public string ReturnAirLine { get; set; }
        public string FlightNo { get; set; }
        public string Baggage { get; set; }
        public string DurationMins { get; set; }
        public string MasterPNRNo { get; set; }
        public string ResBookDesigCode { get; set; }
        public DateTime? ArrivalDate { get; set; }
        public int ArrivalHrs { get; set; }
        public int ArrivalMins { get; set; }
        public bool ManualFD { get; set; }
        public string SegmentNew { get; set; }
        public int ArrivalHrsNew { get; set; }
        public int ArrivalMinsNew { get; set; }
        public string FromTerminal { get; set; }
        public string ToTerminal { get; set; }
        public string ManualArrivalTime { get; set; }
        public int SearchId { get; set; }
        public string Search { get; set; }
        public string MinToNights { get; set; }
        public string MaxToNights { get; set; }
        public string ADTPaxType { get; set; }
        public string Manual_Qty { get; set; }
        public decimal BaseFare { get; set; }
        public decimal Tax { get; set; }
        public string ExtraBaggage { get; set; }
        public decimal BaggageAmt { get; set; }
        public decimal VAT { get; set; }
        /// <summary>
        /// Total is a string while BaseFare, Tax, VAT and the other amounts are decimals; no code
        /// here parses or sums them.
        /// </summary>
        public string Total { get; set; }
        public decimal Penalty { get; set; }
        public string ChildPaxType { get; set; }

        public FareLocation()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public FareLocation(FareLocation obj)
        {
            // A null source leaves every property at its default, e.g. SearchId 0 and all strings
            // null, instead of throwing.
            if (obj == null)
            {
                return;
            }
            // Each property is assigned one by one, so a new property added to the class stays at
            // its default in copies until a line is added here.
            DepartureLocation = obj.DepartureLocation;
            ArrivalLocation = obj.ArrivalLocation;
            DepartureOn = obj.DepartureOn;
            ArrivalOn = obj.ArrivalOn;
            Segment = obj.Segment;
            Hrs = obj.Hrs;
            Mins = obj.Mins;
            DepartureTime = obj.DepartureTime;
            AirLine = obj.AirLine;
            ArrivalTime = obj.ArrivalTime;
            ReturnSegment = obj.ReturnSegment;
            ReturnAirLine = obj.ReturnAirLine;
            FlightNo = obj.FlightNo;
            Baggage = obj.Baggage;
            DurationMins = obj.DurationMins;
            MasterPNRNo = obj.MasterPNRNo;
            ResBookDesigCode = obj.ResBookDesigCode;
            ArrivalDate = obj.ArrivalDate;
            ArrivalHrs = obj.ArrivalHrs;
            ArrivalMins = obj.ArrivalMins;
            ManualFD = obj.ManualFD;
            SegmentNew = obj.SegmentNew;
            ArrivalHrsNew = obj.ArrivalHrsNew;
            ArrivalMinsNew = obj.ArrivalMinsNew;
            FromTerminal = obj.FromTerminal;
            ToTerminal = obj.ToTerminal;
            ManualArrivalTime = obj.ManualArrivalTime;
            SearchId = obj.SearchId;
            Search = obj.Search;
            MinToNights = obj.MinToNights;
            MaxToNights = obj.MaxToNights;
            ADTPaxType = obj.ADTPaxType;
            Manual_Qty = obj.Manual_Qty;
            BaseFare = obj.BaseFare;
            Tax = obj.Tax;
            ExtraBaggage = obj.ExtraBaggage;
            BaggageAmt = obj.BaggageAmt;
            VAT = obj.VAT;
            Total = obj.Total;
            Penalty = obj.Penalty;
            ChildPaxType = obj.ChildPaxType;
        }
    }
}
