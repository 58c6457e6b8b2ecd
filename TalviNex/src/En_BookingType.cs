/*
 * Defines booking and product kinds, numbered implicitly from Flight at 0 to ServicesBooking at
 * 70, and a two-member En_BookingTypeQC.
 */
namespace TalviNex
{
    public enum En_BookingType
    {
        /// <summary>
        /// Implicit values; None is 14 and BackOffice is 15, so new members go at the end.
        /// </summary>
        Flight, Insurance, Hotel, MeetGreet, Package, DynamicPackage, ManualService, BookingInsurance, Visa, Tour, PaymentRequest, PaymentGateWay, TopUp, Activities,None, BackOffice,
        /// <summary>
        /// Bus is 16, the first value after BackOffice at 15.
        /// </summary>
        Bus,
        AppProduct,
        ServiceFee,
        MeetingGreeting,
        Air,
        MNG,
        AirTicketing,
        MEETGREET,
        TourBooking,
        NonMAC,
        Flights,
        Hotels,
        ManualEntry,
        Transfers,
        Book,
        Others,
        paynow,
        Manual,
        MG,
        RTTicketing,
        CorpPortalActivities,
        CorpPortalDynamicPackage,
        CorpPortalA2ATicket,
        CorpPortalOthers,
        PACKAGE,
        /// <summary>
        /// All is 41, not 0, so a zero value reads as Flight rather than All.
        /// </summary>
        All,
        Payment_Gateway,
        Booking,
        Ins,
        Air_CreditCard,
        H,
        MeetGreetSSR,
        ManualUtility,
        eWallet,
        Self,
        Subagent,
        MeetGreeting,
        ManualHotel,
        MeetAndGreet,
        ManualServices,
        Meetandgreet,
        Activites,
        VCC,
        flight,
        insurance,
        hotel,
        FLIGHTS,
        INSURANCE,
        HOTEL,
        FastTrack,
        /// <summary>
        /// FLIGHT (66), flight (59), Flights (26) and Flight (0) are separate members whose names
        /// differ only in case or a trailing letter, so name lookups must be case-sensitive to keep
        /// them apart.
        /// </summary>
        FLIGHT,
        FlightBooking,
        HotelBooking,
        VehicleBooking,
        ServicesBooking
    }

    /// <summary>
    /// BookOnly is 0 and Issue is 1.
    /// </summary>
    public enum En_BookingTypeQC
    {
        BookOnly,
        Issue
    }
}
