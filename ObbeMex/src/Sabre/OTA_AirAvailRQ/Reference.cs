/*
 * Plain data classes with no serializer attributes, filled element by element in OTA_AirAvailRQWS.
 * Each level holds the next, from the options wrapper down to a segment's booking classes.
 */
namespace ObbeMex.Sabre.Air.OTA_AirAvailRQ
{
    // The parts of Sabre's OTA_AirAvailRS that the callers read: the flight options found, each
    // with its segments (route, marketing airline, flight number, times, equipment) and the seats
    // left per booking class.

    public class OTA_AirAvailRS
    {
        /// <summary>
        /// Left null when the reply has no OriginDestinationOptions element, so callers must check
        /// it before reaching the option array.
        /// </summary>
        public OTA_AirAvailRSOriginDestinationOptions OriginDestinationOptions { get; set; }
    }

    public class OTA_AirAvailRSOriginDestinationOptions
    {
        /// <summary>
        /// Starts as an empty array, so a wrapper built without options still enumerates as zero
        /// items.
        /// </summary>
        public OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOption[] OriginDestinationOption { get; set; } = new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOption[0];
    }

    public class OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOption
    {
        /// <summary>
        /// Also starts empty, so an option with no segments enumerates safely.
        /// </summary>
        public OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegment[] FlightSegment { get; set; } = new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegment[0];
    }

    public class OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegment
    {
        /// <summary>
        /// The date-times keep the reply's text, unparsed.
        /// </summary>
        public string DepartureDateTime { get; set; }
        public string ArrivalDateTime { get; set; }
        public string FlightNumber { get; set; }
        public OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentLocation OriginLocation { get; set; }
        public OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentLocation DestinationLocation { get; set; }
        public OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentMarketingAirline MarketingAirline { get; set; }
        /// <summary>
        /// AirEquipType is "" rather than null when the reply gives no equipment.
        /// </summary>
        public OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentEquipment Equipment { get; set; }
        /// <summary>
        /// No default here, but ReadSegment always sets an array, which is empty when a segment
        /// lists no booking classes.
        /// </summary>
        public OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentBookingClassAvail[] BookingClassAvail { get; set; }
    }

    public class OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentLocation
    {
        public string LocationCode { get; set; }
    }

    public class OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentMarketingAirline
    {
        public string Code { get; set; }
    }

    public class OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentEquipment
    {
        public string AirEquipType { get; set; }
    }

    public class OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentBookingClassAvail
    {
        public string ResBookDesigCode { get; set; }
        /// <summary>
        /// Availability holds the seats-left value as text, and nothing here converts it to a
        /// number.
        /// </summary>
        public string Availability { get; set; }
    }
}
