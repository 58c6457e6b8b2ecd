// The Sabre BargainFinderPlus reply types, with the members the search parser reads.
using System.Xml.Serialization;

namespace ObbeMex.Sabre.Air.BargainFinderPlusRQ
{
    /// <summary>
    /// The root name and namespace apply when XmlSerializer reads or writes this type.
    /// OTA_BargainFinderPlusWS.BargainFinderPlusRQ fills the type by hand from the reply instead,
    /// where these attributes play no part.
    /// </summary>
    [XmlRoot("OTA_AirLowFareSearchRS", Namespace = "http://www.opentravel.org/OTA/2003/05")]
    public class BargainFinderPlusRS
    {
        /// <summary>
        /// As XML this is a PricedItineraries element wrapping one PricedItinerary element per
        /// entry.
        /// </summary>
        [XmlArrayItem("PricedItinerary", IsNullable = false)]
        public BargainFinderPlusRSPricedItinerary[] PricedItineraries { get; set; }
    }

    public class BargainFinderPlusRSPricedItinerary
    {
        /// <summary>
        /// The property name is not used in XML. The array is an AirItinerary element wrapping
        /// FlightSegment elements, so every segment of the itinerary sits in one flat array.
        /// </summary>
        [XmlArray("AirItinerary")]
        [XmlArrayItem("FlightSegment", IsNullable = false)]
        public BargainFinderPlusRSPricedItineraryFlightSegment[] OriginDestinationOption { get; set; }

        /// <summary>
        /// There is no wrapper element: each AirItineraryPricingInfo sits directly in the itinerary
        /// and becomes one entry. In the hand-filled form there is one entry per passenger type.
        /// </summary>
        [XmlElement("AirItineraryPricingInfo")]
        public BargainFinderPlusRSPricedItineraryAirItineraryPricingInfo[] AirItineraryPricingInfo { get; set; }
    }

    public class BargainFinderPlusRSPricedItineraryFlightSegment
    {
        /// <summary>
        /// All attributes stay strings, numbers and date-times included (ElapsedTime, StopQuantity,
        /// FlightNumber), so any parsing is left to whoever reads the object.
        /// </summary>
        [XmlAttribute] public string ArrivalDateTime { get; set; }
        [XmlAttribute] public string DepartureDateTime { get; set; }
        [XmlAttribute] public string ConnectionInd { get; set; }
        [XmlAttribute] public string ElapsedTime { get; set; }
        [XmlAttribute] public string FlightNumber { get; set; }
        [XmlAttribute] public string MarketingCabin { get; set; }
        [XmlAttribute] public string ResBookDesigCode { get; set; }
        [XmlAttribute] public string RPH { get; set; }
        [XmlAttribute] public string StopQuantity { get; set; }
        public BargainFinderPlusRSLocation DestinationLocation { get; set; }
        public BargainFinderPlusRSLocation OriginLocation { get; set; }
        /// <summary>
        /// Equipment is an array of repeated elements, though the hand-filled form always holds
        /// exactly one.
        /// </summary>
        [XmlElement("Equipment")]
        public BargainFinderPlusRSEquipment[] Equipment { get; set; }
        public BargainFinderPlusRSCompany MarketingAirline { get; set; }
    }

    public class BargainFinderPlusRSLocation
    {
        [XmlAttribute] public string LocationCode { get; set; }
    }

    public class BargainFinderPlusRSEquipment
    {
        [XmlAttribute] public string AirEquipType { get; set; }
    }

    public class BargainFinderPlusRSCompany
    {
        [XmlAttribute] public string Code { get; set; }
    }

    /// <summary>
    /// The hand-filled form always sets all three members, with FareAdditionalInfo as a one-element
    /// array.
    /// </summary>
    public class BargainFinderPlusRSPricedItineraryAirItineraryPricingInfo
    {
        public BargainFinderPlusRSPassengerTypeQuantity PassengerTypeQuantity { get; set; }
        public BargainFinderPlusRSItinTotalFare ItinTotalFare { get; set; }
        [XmlElement("FareAdditionalInfo")]
        public BargainFinderPlusRSFareAdditionalInfo[] FareAdditionalInfo { get; set; }
    }

    public class BargainFinderPlusRSPassengerTypeQuantity
    {
        [XmlAttribute] public string Code { get; set; }
        [XmlAttribute] public string Quantity { get; set; }
    }

    public class BargainFinderPlusRSItinTotalFare
    {
        /// <summary>
        /// In the hand-filled form, EquivFare holds the reply's EquivFare, or its BaseFare when
        /// there is none.
        /// </summary>
        public BargainFinderPlusRSAmount EquivFare { get; set; }
        public BargainFinderPlusRSAmount TotalFare { get; set; }
    }

    public class BargainFinderPlusRSAmount
    {
        /// <summary>
        /// Amount stays text. The hand-filled form writes "0" when the reply has no amount, while
        /// CurrencyCode can stay null.
        /// </summary>
        [XmlAttribute] public string Amount { get; set; }
        [XmlAttribute] public string CurrencyCode { get; set; }
    }

    public class BargainFinderPlusRSFareAdditionalInfo
    {
        public BargainFinderPlusRSRetailerRules RetailerRules { get; set; }
    }

    public class BargainFinderPlusRSRetailerRules
    {
        /// <summary>
        /// This is the reply's Code attribute on FareBasis, or else that element's own text.
        /// </summary>
        [XmlAttribute] public string FareBasisCode { get; set; }
        [XmlAttribute] public string DepartureAirportCode { get; set; }
        [XmlAttribute] public string ArrivalAirportCode { get; set; }
    }
}
