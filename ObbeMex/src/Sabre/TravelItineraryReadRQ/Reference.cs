/*
 * Plain containers for the hotel items of one PNR read, filled by
 * TravelItineraryWS.Read_TravelItinerary from the reply XML. A reply without an ItineraryInfo
 * element leaves ItineraryInfo null. A reply with one gets one ReservationItem per Item element,
 * and the item's Hotel is null when it has no Hotel child.
 */
namespace ObbeMex.Sabre.Air.TravelItineraryReadRQ
{
    // The parts of Sabre's TravelItineraryReadRS that the callers read: the hotel reservation
    // items of a PNR with their id, status, guarantee, rate and property details.

    public class TravelItineraryReadRS
    {
        /// <summary>
        /// Built up front so Read_TravelItinerary can set ItineraryInfo on it directly; it is not
        /// null on a new instance.
        /// </summary>
        public TravelItinerary TravelItinerary { get; set; } = new TravelItinerary();
    }

    public class TravelItinerary
    {
        public ItineraryInfo ItineraryInfo { get; set; }
    }

    public class ItineraryInfo
    {
        /// <summary>
        /// An empty array until the reader replaces it with one entry per Item element, so a filled
        /// info has no null array.
        /// </summary>
        public ReservationItem[] ReservationItems { get; set; } = new ReservationItem[0];
    }

    public class ReservationItem
    {
        public Hotel Hotel { get; set; }
    }

    public class Hotel
    {
        /// <summary>
        /// Filled from the Id attribute, or from ID when Id is absent.
        /// </summary>
        public string Id { get; set; }
        public string Status { get; set; }
        public string Guarantee { get; set; }
        public RoomRates RoomRates { get; set; }
        public BasicPropertyInfo BasicPropertyInfo { get; set; }
    }

    public class RoomRates
    {
        public Rate Rate { get; set; }
    }

    public class Rate
    {
        public string RoomTypeCode { get; set; }
        public HotelTotalPricing HotelTotalPricing { get; set; }
    }

    public class HotelTotalPricing
    {
        public ApproximateTotal ApproximateTotal { get; set; }
    }

    public class ApproximateTotal
    {
        public string AmountAndCurrency { get; set; }
    }

    public class BasicPropertyInfo
    {
        /// <summary>
        /// Holds the text of each direct ConfirmationNumber child in document order; it is empty,
        /// not null, when the property element exists but has none.
        /// </summary>
        public string[] ConfirmationNumber { get; set; }
        public ContactNumber[] ContactNumbers { get; set; }
    }

    public class ContactNumber
    {
        public string Phone { get; set; }
    }
}
