/*
 * Lists trip, flight and hotel attribute keys, numbered implicitly in one sequence across all
 * lines from TripType at 0 to PerNightRateWithoutTax at 100.
 */
namespace TalviNex
{
    public enum En_CommonAttributes
    {
        /// <summary>
        /// Values are implicit across every line, so inserting a member on any line renumbers all
        /// later ones, for example PerNightPriceWithTax.
        /// </summary>
        TripType, DestinationZone, DestinationCountry, DestinationCity, MaxAdults, MaxChildren, MaxInfants, AdvanceDay, MaxAmount, PriceComparewithLowest, PricePercentComparewithLowest, PriceCompareinGroup, PricePercentCompareinGroup, Services, Department, PolicyGroup, AlwaysTrue
        ,AuthorizeZone,AuthorizeCountry,AuthorizeCity, AnyAirline, AllAirline, AnyClass, AllClass, AnyAirlineOutward, AllAirlineOutward, AnyClassOutward, AllClassOutward, AnyAirlineInward, AllAirlineInward, AnyClassInward, AllClassInward

        , NumberOfStop, TravelTime,TravelTimeInward, TravelTimeOutward, InFlightTime,InFlightTimeInward,InFlightTimeOutward, OvernightTravel, OvernightTravelInward, OvernightTravelOutward, OnlyforInward, PrefDeptTime, PrefArrivalTime
        , HotelStarRating, HotelMaximumNight, HotelName, HotelCode, HotelRefundable
        , PerNightPriceWithTax, PerNightPriceWithoutTax
        ,AllAircraft, AnyAircraft, AllAircraftInward, AnyAircraftInward, AllAircraftOutward,  AnyAircraftOutward,
        /// <summary>
        /// FlightClass is 58, following AnyAircraftOutward at 57 on the last comma-separated line.
        /// </summary>
        FlightClass,
        AnyFlightClass,
        InboundClass,
        AnyInboundClass,
        OutBoundClass,
        AnyOutBoundClass,
        /// <summary>
        /// Stops (64) and NumberOfStop (32) are separate members with separate values.
        /// </summary>
        Stops,
        AllAirlines,
        InboundAirline,
        AnyInboundAirline,
        OutBoundAirline,
        AnyOutBoundAirline,
        /// <summary>
        /// AnyAircrafts (70) and AnyAircraft (53) differ by one letter and are distinct values.
        /// </summary>
        AnyAircrafts,
        InboundAircraft,
        AnyInboundAircraft,
        OutBoundAircraft,
        AnyOutBoundAircraft,
        FareEqualOrLessThan,
        FlightTime,
        OutBoundFlightTime,
        InboundFlightTime,
        ElapsedTime,
        OutBoundElapsedTime,
        InboundElapsedTime,
        DepartBetweenTime,
        OutBoundDepartBetweenTime,
        /// <summary>
        /// OverNight (84) is separate from OvernightTravel (39), as the names differ in case and
        /// suffix.
        /// </summary>
        OverNight,
        OverNightAnyOnAnyOutBound,
        OverNightAnyOnRecommondedOutbound,
        PercentageSaving,
        FareSaving,
        GroupWisePercentageSaving,
        GroupWiseFareSaving,
        MarkupAmount,
        MarkupPercentage,
        PricePercentCompare,
        MaxAmountWith,
        MaxAmountWithPer,
        MaxAmountWithLess,
        MaxAmountWithLessPer,
        IsRefundable,
        /// <summary>
        /// PerNightRateWithTax (99) and PerNightRateWithoutTax (100) are distinct from
        /// PerNightPriceWithTax (50) and PerNightPriceWithoutTax (51).
        /// </summary>
        PerNightRateWithTax,
        PerNightRateWithoutTax
    }
}
