namespace TalviNex
{
    /// <summary>
    /// Keys for values kept in the per-user session during a booking. Members have no explicit
    /// values, so each one takes its position number; inserting or reordering shifts every later
    /// number, which matters wherever a key is stored or compared as an integer rather than by
    /// name.
    /// </summary>
    public enum En_Session
    {
        /// <summary>
        /// Names are used as written, including the spelling and casing of clientcode, ibosspass
        /// and HOtel_Locationsearch, so renaming a member changes the key it stands for.
        /// </summary>
        PaymentRequest,
        SessionInitialized,
        CheckISFlightReissue,
        clientcode,
        SAPOTPVerification,
        ibosspass,
        travelcard,
        PNRNo,
        IsMobile,
        IsMobileApp,
        IsCorporateMobileApp,
        MasterPNRNo,
        IsClearErrorTempData,
        IsSpecialRq,
        AirExternalSearchRequest,
        HotelExternalSearchRequest,
        MobileView,
        IsMainIndex,
        Is_IPAddress_Blocked,
        Is_CheckIPAddress,
        /// <summary>
        /// Supplier session, token and count entries are held per user, so each user keeps a
        /// separate supplier session rather than sharing one across the process.
        /// </summary>
        SabreSession,
        SabreTokenRQCount,
        SabreSession4Hotel,
        SabreSetting,
        AmadeusSession,
        AmadeusSession_Handler,
        AmadeusNDCSession_Handler,
        Amadeus_OfficeId,
        Amadeus_TransactionStatusCode,
        SuppliermultiOfficeId,
        LanguageId,
        SelectedModule,
        CustomerId,
        FareRules,
        SelectedStep,
        PassengerDetail,
        Dynamic_PassengerDetail,
        User,
        AutoLinkUser,
        UserGroup,
        AutoLinkUserGroup,
        OperatorUserName,
        OperatorPassword,
        SearchPCC,
        SearchPCCNormal,
        SearchPCCCalender,
        Error_LogIcon,
        FzFareRuleType,
        DefaultCountry,
        TravelFusion_LoginId,
        TravelFusion_RoutingId,
        TravelFusion_Supplier,
        Cancel_Error,
        /// <summary>
        /// Marks whether the final booking step already ran, so a repeated request can tell that
        /// the step is done.
        /// </summary>
        Is_LastStep_Processed,
        AirFareRulesRequest,
        IsExternalAccess,
        OriginUrl,
        Department,
        CreditCard_Detail,
        TBOResultList,
        TBOResult,
        UkraineResult,
        TBO_ReturnResult,
        TBOSSR,
        TBO_ReturnSSR,
        KiwiSearchId,
        NDCRefID,
        UkraineRefID,
        TBOTokenId,
        TBOTraceId,
        TBOResultIndex,
        AirResultList,
        MultiAirResultList,
        AirAvailabilityList,
        AirResult,
        AirSearch,
        ActivityServiceResult,
        ActivityServiceResultList,
        ActivitiesSearch,
        SAPTravelRequest,
        AirSearchFilter,
        PNR_Info,
        eTicket,
        /// <summary>
        /// Captcha counters are kept per product, so the count for one product does not affect
        /// another.
        /// </summary>
        AirCaptchaCount,
        Air_IssuedTicket,
        Air_Amount,
        BookingDetails,
        TRSearchId,
        TKT_Issue_StepNo,
        TKT_Issue_Status,
        WebService_Reponse_List,
        ProviderError,
        CreditRequest,
        ApprovalruleList,
        ApprovalruleListHotel,
        PNRForBookOnly,
        PNRForEmptyDBBookOnly,
        TempQuoteNo,
        TempQuotationDetailId,
        TempAgentFeeDetail,
        Amadeus_PriceReply,
        RestrictedSupplier,
        RalvanexRestrictedSupplier,
        ManipulatedCount,
        UnManipulatedCount,
        IsTravelPolicyChecked,
        ManualbookingHotelDetails,
        ManualBookingRoomDetails,
        SearchTemplate,
        SystemPnr,
        
        /// <summary>
        /// Insurance keys start here, and each product group below uses its own prefix so entries
        /// do not collide across products.
        /// </summary>
        Ins_SelectedStep,
        Ins_Quotation,
        Ins_Amount,
        Ins_Quotations,
        Ins_Search_RQ,
        Ins_PassengerDetail,
        Ins_PolicyId,
        Ins_CaptchaCount,
        SereneAirQuickRefID,
        TKNDC_Session,
        VisaIns_PassengerDetails,

        Hotel_Search_RQ,
        Hotel_SelectedStep,
        Hotel_Result,
        Hotel_Location,
        Hotel_RoomDetail_Result,
        Hotel_SearchFilter,
        Hotel_CaptchaCount,
        Hotel_PassengerDetail,
        Hotel_Amount,
        Hotel_CancelCharge_Currency,
        Hotel_Quotation_RoomDetail,
        HOtel_Locationsearch,

        TBOHotel_TokenId,
        Sabre_Air_Hotel_Combine,
        Hotel_Result_LazyLoading,
        Hotel_Search_RQ_Template,
        Hotel_Result_Count,


        Car_Search_RQ,
        Car_CaptchaCount,

        TrustYouHotel,
        Hotel_RoomDetail_Result_Filter,
        RateTigerRoomAvailRes,

        Visa_Search_RQ,
        Visa_CaptchaCount,

        MeetGreet_Search_RQ,
        MeetGreet_Result,
        MeetGreet_SelectedStep,
        MeetGreet_PassengerDetail,
        MeetGreet_Amount,
        MeetGreet_CaptchaCount,

        Visa_PassengerDetail,
        Visa_Duplicate,
        Visa_SelectedStep,

        
        Package_Search_RQ,
        Package_SelectedStep,
        Package_Result,
        Package_ServiceDetail_Result,
        Package_PassengerDetail,
        Package_CaptchaCount,
        Package_For_Confirmation,
        Package_Amount,


        ConversionRate,
        CurrencyName,
        CurrancyRate,
        ParentSubagencyCurrancyRate,
        CurrencyDecimalFormat,
        HelpDeskLoginDetail,

        Itinerary_Cart,
        Itinerary_Item,
        TRRequestIds,
        TripPlannerSummary,
        TRRequestCart,
        VatDetail,
        TravelPolicy_CheckList,
        Travelpolicy_CityCountryZoneList,
        SearchDetailInserted,
        SearchTemplateDetailInserted,
       
        SMS_Verification_Code,
        CorporateId,
        SubagencyId,
        ParentSubagencyId,
        vw_SubAgency,
        vw_Corporate,
        Corporate,


        LoginFrom,
        SabreBlockTickting,
        TPBlockTickting,
        AmadeusBlockTickting,
        KamAirBlockTickting,


        CrediteBalance,
        BackOfficeRS,
        RoleName,
        UserName,
        UserId,
        LoginIsActive,
        LoginType,
        UserGroupType,
        Misc_UserGroupControllable,

        DashboardProducts,
        
        /// <summary>
        /// One response file path key per hotel supplier, kept separate from the shared
        /// ResponseFilePath entry.
        /// </summary>
        ResponseFilePath,
        WTS_ResponseFilePath,
        Yalago_ResponseFilePath,
        ViaCom_ResponseFilePath,
        HotelBeds_ResponseFilePath,
        HooJooZat_ResponseFilePath,
        Booking_ResponseFilePath,
        Restel_ResponseFilePath,
        RatesPro_ResponseFilePath,
        TravelGateX_ResponseFilePath,
        RezLive_ResponseFilePath,
        Expedia_ResponseFilePath,
        DidaTravel_ResponseFilePath,
        Sbravetec_ResponseFilePath,
        TBO_ResponseFilePath,

        /// <summary>
        /// One exchange rate key per supplier, so a rate fetched for one supplier is never reused
        /// for another.
        /// </summary>
        DOTW_Currency_Rate,
        LOH_Response,
        LOH_Currency_Rate,
        GTE_Currency_Rate,
        TA_Currency_Rate,
        HB_Currency_Rate,
        HooJoo_Currency_Rate,
        GTA_Currency_Rate,
        Booking_Currency_Rate,
        Restel_Currency_Rate,
        W2M_Currency_Rate,
        Irix_Currency_Rate,
        RatesPro_Currency_Rate,
        DWT_Currency_Rate,
        STP_Currency_Rate,
        TGX_Currency_Rate,
        MultireisenHotel_Currency_Rate,
        IrixHotel_Currency_Rate,
        RezLive_Currency_Rate,
        Expedia_Currency_Rate,
        DidaTravel_Currency_Rate,
        ITrip_Currency_Rate,
        Hotelaat_Currency_Rate,

        DidaTravel_cancellation_ConfirmID,

        WithinEarth_CancelCode,
        WithinEarth_bookingId,
        WithinEarth_BookingDetailId,
        WithinEarth_Details,

        TBO_Currency_Rate,
        TBOHotel_Details,
        TravelPortHotel_Details,
        TravelPortRes,

        RateTiger_Currency_Rate,
        RateTiger_Details,
        Lemonde_Currency_Rate,

        GRN_Currency_Rate,
        GRN_Details,

        Almosafer_Currency_Rate,
        Almosafer_Token,
        Almosafer_Details,
        Almosafer_SearchId,
        Almosafer_PackageId,
        Almosafer_BookingId,

        Ibyta_Currency_Rate,

        MISC_IsLoadingPageExist,
        Order_Search,
        PaymentOption_CorporateOrderOnly,
        PaymentOption_SubAgencyOrderOnly,
        PaymentOption_GuestOrderOnly,

        TravelareId,
        GuarantorId,
        ApprovalRequestto,
        
        SubAgencyLogo,
        
        Quotation,
        Quotation_Cart,
        Quotation_Item,
        User_ExtNo,
        ManualService,
        OfflineServices,
        
        IsBookOnlyFromPNR,
        CRT_IsApprovalProcess,
        CorporateCount,
        TAMType,

        BranchPCC,
        RetrueveAndTicketing,
        Sabre_Countrycode,
        DisplayDealCodeMessage,

        /// <summary>
        /// Per-user TBO credentials and endpoint addresses are kept under separate keys.
        /// </summary>
        TBO_UserName,
        TBO_Password,
        TBO_EndUserIp,
        TBO_URL,
        TBO_IsActive,
        TBO_Preferredairline,
        TBO_AuthenticateUrl,
        TBO_SearchUrl,
        TBO_GetSSRUrl,
        TBO_FareQuoteUrl,
        TBO_FareRuleUrl,
        TBO_TicketUrl,
        TBO_GetBookingDetailURL,
        QCCheckAttributeList,
        TF_IsOnlyProcessTerm,
        TTS_Starttime,
        TTS_LastActionTime,

        TripBasket,
        TBPassengerDetail,
        TripBasketTemp,
        TBPassengerDetailTemp,
        ReceiptData,
        PaymentButtonShow,
        CheckOutTime,
        SabreSession_EnhaceAirBook,
        TBCheckOutTime,
        ISTBTravellerPage,
        AmadeusReTryCount,
        InsuranceList,
        ISA_AccessToken,
        DepatureCity,
        ArrivalCity,

        IA_Currency_Rate,
        CurrencyMasters,
        TPTraceId,
        TPDealTraceId,
        TPIsEmailAvailable,
        TPIsPhoneAvailable,
        TPCredentials,
        TPPCC,
        TPBranchCode,
        TPTravellerkey,
        TPExcRate,

        ViaComFlightExcRate,
        AkbarFlightExcRate,
        AmadeusFlightExcRate,
        AAFlightExcRate,
        UkraineFlightExcRate,

        TPADTUUID,
        TPCNNUUID,
        TPINFUUID,

        TPDealADTUUID,
        TPDealCNNUUID,
        TPDealINFUUID,

        TPANCSADT,
        TPANCSCNN,
        TPANCSINF,

        AA_pricXmlrespnce,

        TP_NetCCAmount,
        TP_CardCharges,
        TP_SelectedPQ,
        TP_SelectedPax,
        RntSupplier,
        Goldmedal_BookingType,

        GM_SessionId,
        DP_Signature,
        Jambojet_Signature,
        Flynas_Signature,
        GoFirst_Signature,
        Aljazeera_Signature,
        SereneAir_Signature,
        Spicejet_Signature,
        MultireisenFlight_AccessToken,
        MultireisenFlight_AWSALBCookie,
        MultireisenHotel_AccessToken,
        MultireisenHotel_AWSALBCookie,
        IrixHotel_AccessToken,
        Hotelaat_AccessToken,
        ReissueAndEMD,
        sessionsupplierremarks,
        WebServiceCall,
        lstAllTRHistory,
        ChangePwdRedirect,

        Brand,
        BrandImagePath,
        BrandID,
        Addons_selectedInsdiv,
        Addons_SelectedPax,

        PackageBooking,
        Tour_PassengerDetail,
        OTPCreateDate,
        OTP,
        Cms_IsDirectUrl,
        PreviousLanguageId,
        AmadeusQuickAccessToken,
        /// <summary>
        /// Holds the token lifetime in seconds; read together with AMDQAccessTokenGenrateTime to
        /// tell whether AmadeusQuickAccessToken is still usable.
        /// </summary>
        AMDQAccessTokenExSecond,
        AMDQAccessTokenGenrateTime,

        FlightCancelCharge,
        Flight_CancelCharge_Currency,

        EK_CancelPenaltyAmountCurrency,
        EK_CancelPenaltyAmount,
        EK_RefundAmountCurrency,
        EK_RefundAmount,
        Confirm_IssueByOTP,
        IsAleradyRegisterGoogleAuth,
        UniqueKey,
        VerificationModel,

        Is_RegisteredWithLoyalty,
        Available_loyaltyPoint,
        AlternatePCC,
        Is_2FAVerifiedByMachine,

        Spotii_Token,
        IRIX_Token,
        AkbarAccessToken,
        AirSial_Token,
        SearchKey,
        GIG_AccessToken,
        FlyaDeal_Token,
        Paximum_Token,
        TouraBooking_Token,
        Jambojet_Token,
        AkasaAir_Token,
        AkasaAirCorporateFare_Token,
        MystiFly_Session,
        QueMessageMenuData,

        ReadPNRFromQue,
        HotelConfirmBookingCode,
        AmadeusNDC_TransactionStatusCode,
        MultipleSTPSupplierCred,
        BilletBank_Token,
        BilletBank_ID,
        PackageSearch,
        AirIndiaExpress_Token,
        KplusCredentials,

        Bondai_AccessToken,
        Bondai_Currency_Rate,
        Bondai_ResponseFilePath,
        SalamAir_Signature,

        MahanAir_Token,
        MahanAirFlightExcRate,
        AkasaAir_Signature,
        AkasaAir_PaymentKey,

        WalletId,
        VW_WalletMaster,
        Tripathon_Currency_Rate,
        Tripathon_ResponseFilePath,

        RateHawk_Currency_Rate,

        HotelRack_Currency_Rate,
        HotelRack_ResponseFilePath,
        Oriental_AccessToken,
        Oriental_TokenURL,
        Sbravetec_Currency_Rate,

        All_BenifitDetails,
        MystiFly_Signature,
        AkasaAirCredentials,
        ChamWings_Token,
        ChamWingsFlightExcRate,
        FlynasFlightExcRate,
        IQD_CurrencyCode,
        Catalyst_Token,
        Catalyst_Authenticate,
        HotelCityData,

        A3_CancelPenaltyAmountCurrency,
        A3_CancelPenaltyAmount,
        A3_RefundAmountCurrency,
        A3_RefundAmount,

        WithinEarth_Currency_Rate,
        TPV3_Token,
        TPNDC_OfferID,
        Babylon_Token,

        VerteilNDC_Token,
        VerteilNDC_TokenExpiryTime,
        DynamicPackage_OrderNumber,

        AkasaAirToken,
        Traacs_Hotel_VOUCHER_NO,

        TPNDC_Payment_Identifier_Value,
        IsMultiCurrencySupplier,
        IsStaxImportPNR,

        AmadeusNDCx_RefundAmountCurrency,
        AmadeusNDCx_RefundAmount,
        AmadeusNDCx_CancelPenaltyAmount,
        AmadeusNDCx_CancelPenaltyAmountCurrency,
        
        /// <summary>
        /// The space before the comma does not affect the member name.
        /// </summary>
        Flytoday_SessionID ,
        
        IKGlobal_Session,

        OmanAir_CancelPenaltyAmountCurrency,
        OmanAir_CancelPenaltyAmount,
        OmanAir_RefundAmountCurrency,
        OmanAir_RefundAmount,
        A2ASearch,
        Fly4AllHotel_Currency_Rate,

        CloudFares_Token,
        SQNDCSession_Handler,
        SQNDC_TransactionStatusCode,
        SQNDC_RefundAmountCurrency,

        Verteil_RefundAmount,
        Verteil_RefundAmountCurrency,

        TravelPortHotel_Currency_Rate,

        TKNDC_RefundID,
        TKNDC_RefundAmount,
        Cockpit_RefundIND,
        IsWithoutPrice,

        TKNDC_CorrelationID,
        clearSaleCreditcardDetails,
        SQNDCFlightExcRate,
        IsTravelPolicyActivated,
        MultiSupplierInfo,
        FixedServiceFeeOnTraveller,

        BookingType,

        WS_VisaSearchId,
        SSOGUID,
        GetVisaDetails,
        AdvancePassengerDetailsRequest,

        CloudFaresTK_Token,
        AccessToken,
        Cockpit_RefundId,
        VerteilNDC_FlightExcRate,
        BookingagoraCredentials,
        /// <summary>
        /// No trailing comma follows this member, so add one before appending a new member after
        /// it.
        /// </summary>
        SalamAirFlightExcRate,
        CurrencyFormat,
        CurrentCurrencyRate,
        Currency,
        ManualServices_Search_RQ,
        Activities_Search_RQ,
        UserGrp,
        LanguageCulture,
        AIR_SRCH_RQ,
        AIR_SRCH_RQTTT,
        SamAdminGroup,
        SamAdminUser,
        SamCRTUser

        }
}
