/*
 * Sixty-one supplier names valued 0 to 60 in declaration order, so inserting a member shifts every
 * later value. The leading underscore on _24x7 is needed because a C# identifier cannot start with
 * a digit. Several pairs differ only in letter case and are still distinct values, such as 10 and
 * 48, 19 and 50, and 22 and 52.
 */
namespace TalviNex
{
    public enum En_HotelSupplier
    {
        DOTW,GTA,LOH,Sabre,WTS,_24x7,Yalago,ViaCom,ELP,TBO,HotelBeds,TeamAmerica,HooJooZat,Booking
        ,GTE,Restel, W2M,Irix
        ,ManualBooking_Hotel,
        RatesPro,
        DWT, STPHotel,
        TravelGateX,
        MultireisenHotel,
        IrixHotel,
        RezLive,
        Expedia,
        DidaTravel,
        ITrip,
        Hotelaat,
        Bondai,
        Tripathon,
        RateHawk,
        HotelRack,
        Sbravetec,
        WithinEarth,
        TBOHotel,
        Fly4AllHotel,
        TravelPortHotel,
        RateTiger,
        Lemonde,
        GRN,        
        Almosafer,
        Ibyta,
        Giata,
        SabreHotel,
        Attiko,
        ViaComHotel,
        Hotelbeds,
        Hotelsell,
        RATESPRO,
        OBVATO,
        TravelGatex,
        Multireisen,
        IRIXHotels,
        Manual,
        Amartha,
        Offline,
        Internal,
        TravelPort,
        Yatra

    }
}
