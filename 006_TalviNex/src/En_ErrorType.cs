namespace TalviNex
{
    public enum En_ErrorType
    {
        /// <summary>
        /// Implicit values from 0; inserting a member renumbers every later type, for example
        /// VCCExport at 46.
        /// </summary>
        SabreSession,
        SabreService,
        SabreBlankResponse,
        SabreBookingCancel,
        Application,
        WebService,
        Database_Insert,
        Database_SearchInsert,
        HotelService,
        OrderApprovalEmail,
        MeetGreetService,
        SalesSlipEmail,
        ServiceVoucherEmail,
        BookingEmail,
        PaymentResponseStatus,
        Database_SearchInsert_AirSearchDetails,
        Database_SearchInsert_AirSearchDetails_Manual,
        Database_SearchUpdate_ManualSearchDetail,
        Database_ManualSearchInsert_AirManualSearchDetails,
        Database_SearchInsert_AirPNRSearchDetails,
        Database_SearchInsert_HotelSearchDetails,
        Database_SearchInsert_Package,
        Database_SearchInsert_HotelSearchDetails_Manual,
        Database_SearchInsert_InsSearchDetails,
        Database_Insert_AirBooking_TripPlannerFlight,
        Database_Insert_AirBooking_BookMaster,
        Database_Insert_AirBooking_BookPaxBaggage,
        Database_Insert_AirBooking_BookPaxDetails,
        Database_Insert_AirBooking,
        Database_Update_AirBooking,
        Database_Update_AirBooking_OnPNRCancel,
        Database_Update_AirBooking_UseingOrder,
        /// <summary>
        /// The members are not grouped by subsystem, so a new type is best appended after
        /// VCCExport.
        /// </summary>
        RNT_Object_Filling,
        Database_Insert_OrderApprove,
        Database_Insert_PGReceipt_Add,
        WebHookEmail,
        PassengerEmail,
        Whatsapp,
        Database_Insert_AirBooking_BookSeat,
        Reservation,
        VisaStatusChangeEmail,
        VCCRequestEmail,
        VccGenerateDetails,
        CRRequestEmail,
        RefundRequestEmail,
        SyncGenericData,
        OverstayEmail,
        VCCExport
    }
}
