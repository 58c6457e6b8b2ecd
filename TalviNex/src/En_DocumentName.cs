/*
 * Document kinds, numbered implicitly up to b2b_Htmlconfirmation at 14.
 */
namespace TalviNex
{
    public enum En_DocumentName
    {
        /// <summary>
        /// ServiceVoucher is 0.
        /// </summary>
        ServiceVoucher, SalesSlip, Itinerary, TravelRequest,
        /// <summary>
        /// Default is 4, not 0, so an unset value reads as ServiceVoucher.
        /// </summary>
        Default,
        AirFlightHotelItinerary,
        PaxInformationItinerary,
        VISA,
        NLS_Confirmation_Request,
        None,
        Confirmation,
        ManualPrice,
        ItineraryMasterConfirmation_Html,
        b2c_Htmlconfirmation,
        b2b_Htmlconfirmation
    }  
}
