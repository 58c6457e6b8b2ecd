// The fare-quote reply of the ConnectPoint pricing service (FlyDubai and SalamAir), with the
// members the pricing parsers read.
using System;

namespace ObbeMex.FzFareQuote.Pricing.Response
{
    /// <summary>
    /// Top of the fare-quote reply: the flights and their fare options are in FlightSegments,
    /// beside separate lists of tax, segment and leg details. Array members stay null until
    /// assigned.
    /// </summary>
    public class ViewFareQuote
    {
        public FlightSegment[] FlightSegments { get; set; }
        public TaxDetail[] TaxDetails { get; set; }
        public SegmentDetail[] SegmentDetails { get; set; }
        public LegDetail[] LegDetails { get; set; }
    }

    /// <summary>
    /// LFID and DepartureDate are the members this class shares with SegmentDetail; FareTypes holds
    /// the fare options for the flight.
    /// </summary>
    public class FlightSegment
    {
        public int LFID { get; set; }
        public DateTime DepartureDate { get; set; }
        public FareType[] FareTypes { get; set; }
        public FlightLegDetail[] FlightLegDetails { get; set; }
    }

    /// <summary>
    /// Carries PFID, FlightLegDetailsID and DepartureDate, which LegDetail also has, but none of
    /// the leg's places or times.
    /// </summary>
    public class FlightLegDetail
    {
        public int PFID { get; set; }
        public int FlightLegDetailsID { get; set; }
        public DateTime DepartureDate { get; set; }
    }

    public class FareType
    {
        public int FareTypeID { get; set; }
        public string FareTypeName { get; set; }
        public FareInfo[] FareInfos { get; set; }
    }

    /// <summary>
    /// One priced fare option with decimal amounts. ApplicableTaxDetails lists per-tax amounts
    /// whose TaxID and TaxTypeID also appear on TaxDetail, which holds the tax code and
    /// description.
    /// </summary>
    public class FareInfo
    {
        public int FareID { get; set; }
        public string Cabin { get; set; }
        public string FCCode { get; set; }
        public string FBCode { get; set; }
        public string BundleCode { get; set; }
        public int SeatsAvailable { get; set; }
        public int PTCID { get; set; }
        public int PromotionID { get; set; }
        public decimal DisplayFareAmt { get; set; }
        public decimal DisplayTaxSum { get; set; }
        public decimal FareAmtInclTax { get; set; }
        public ApplicableTaxDetail[] ApplicableTaxDetails { get; set; }
    }

    public class ApplicableTaxDetail
    {
        public int TaxID { get; set; }
        public int TaxTypeID { get; set; }
        public decimal Amt { get; set; }
    }

    public class TaxDetail
    {
        public int TaxID { get; set; }
        public int TaxTypeID { get; set; }
        public string TaxCode { get; set; }
        public string TaxDesc { get; set; }
    }

    public class SegmentDetail
    {
        public int LFID { get; set; }
        public DateTime DepartureDate { get; set; }
        public DateTime ArrivalDate { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string CarrierCode { get; set; }
        public string AircraftType { get; set; }
        public int FlightTime { get; set; }
    }

    /// <summary>
    /// One flown leg with flight number, operating carrier and terminals. An unset DateTime holds
    /// DateTime.MinValue and an unset int 0, so an absent value cannot be told from a default one.
    /// </summary>
    public class LegDetail
    {
        public int PFID { get; set; }
        public int FlightLegDetailsID { get; set; }
        public DateTime DepartureDate { get; set; }
        public DateTime ArrivalDate { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string FlightNum { get; set; }
        public string OperatingCarrier { get; set; }
        public string FromTerminal { get; set; }
        public string ToTerminal { get; set; }
        public string AircraftType { get; set; }
        public int FlightTime { get; set; }
    }
}
