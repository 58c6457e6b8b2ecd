/*
 * Declares the shared enumerations of the TalviNex namespace. They cover insurance products and
 * suppliers, UI languages and resource groups, log activity, payment methods, gateways and their
 * response keys, passenger types, provider codes, quotation states, modules and service-fee rules.
 * The file holds no logic: each member is an integral constant, numbered by its initializer or,
 * when it has none, by adding one to the member before it. Many enums hold names that differ only
 * by letter case or spelling, such as Success, success and SUCCESS; each of these is its own
 * member with its own number. A few members carry a DescriptionAttribute, which is why
 * System.ComponentModel is imported.
 */
using System.ComponentModel;

namespace TalviNex
{
    #region "ENums"
    #region "Insurance"

    /// <summary>
    /// Members are numbered by position from 0, so TravelSmart is 0 and SaverInsurance, the 84th
    /// member, is 83. A zero-initialized field of this type reads as TravelSmart. Inserting or
    /// removing a member anywhere but at the end renumbers every later member, so a stored integer
    /// would then name a different product. Pairs such as InboundSingleEntry and
    /// Inbound_WIS_SINGLE_ENTRY are separate members with separate numbers.
    /// </summary>
    public enum En_Ins_Product
    {
        TravelSmart,
        TravelSchengen,
        TravelInboundPlus,
        TravelGuardPlatinum,
        TravelGuardGold,
        TravelGuardSilver,
        TravelGuardSilverSenior,
        SchengenPlus,
        Schengen,
        Safe,
        Oasis,
        Family,
        Secure,
        Platinum,
        Gold,
        Silver,
        Basic,
        Schengen_Visa,
        EliteTraveler,
        PremierTraveler,
        StandardTraveler,
        EliteTravelerAnnual,
        PremierTravelerAnnual,
        StandardTravelerAnnual,
        SingleEntry,
        MultipleEntry,
        Inbound200KMEDEXNOEXCESSMultipleEntry,
        Inbound200KMEDEXNOEXCESSSingleEntry,
        InboundCOVIDONLY150KWITHEXCESSSingleEntry,
        InboundMapfreSingleEntry,
        InboundMapfreMultipleEntry,
        SingleTrip,
        AnnualMultiTrip,
        TravelInboundGold,
        TravelSecurePlus,
        TravelSafePlus,
        TravelLitePlus,
        TravelFamilyPlus,
        TravelSeniorPlus,
        Covid19Cash,
        Covid19Cashconsecutivestay,
        Standard,
        Regular,
        TravelSmartEssentials,
        TravelSmartSchengen,
        StandardFamily,
        Regional,
        FlyEuropeTurkey,
        WorldwideExcludingUSACanada,
        Worldwide,
        TravelInboundPremiumPlus,
        TravelInboundPremium,
        Covid19Essential,
        Covid19UAEInbound,
        TravelInboundGoldSenior,
        InboundTravelSingleEntry,
        InboundTravelMultipleEntry,
        InboundTravelCOVID19SingleMultipleEntry,
        WisElitePlus,
        WisEliteAnnual,
        WisStandardPlus,
        WisStandardAnnual,
        WisPremierPlus,
        WisPremierAnnual,
        InboundSingleEntry,
        InboundCovidOnly,
        InboundMultiEntry,
        WisSingleEntryPlus,
        WisMultiEntryPlus,
        WIS_ELITE_TRAVELER,
        WIS_ELITE_TRAVELER_ANNUAL,
        WIS_STANDARD_TRAVELER,
        WIS_STANDARD_TRAVELER_ANNUAL,
        WIS_PREMIER_TRAVELER,
        WIS_PREMIER_TRAVELER_ANNUAL,
        Inbound_WIS_SINGLE_ENTRY,
        Inbound_WIS_COVID_ONLY,
        Inbound_WIS_MULTI_ENTRY,
        Inbound_MAPFRE_SINGLE_ENTRY,
        Inbound_MAPFRE_MULTIPLE_ENTRY,
        WIS_SINGLE_ENTRY,
        WIS_MULTI_ENTRY,
        TuneProtect_Essential,
        SaverInsurance
    }

    /// <summary>
    /// ProductName is the only member and has the value 0, so every default value of this type is
    /// ProductName.
    /// </summary>
    public enum En_Ins_ServiceRuleTypes
    {
        ProductName
    }

    /// <summary>
    /// AnnualTrip is the only member and is 0, so an unassigned value of this type already reads as
    /// AnnualTrip.
    /// </summary>
    public enum En_InsruanceTripType
    {
        AnnualTrip
    }

    /// <summary>
    /// Members are numbered by position from 0. Several names also appear in En_Provider (AXA, AIG,
    /// ISA, IxdalinTakaful, TuneProtect, WIS, GIG, Oriental, QIC), but the numbers differ between
    /// the two enums. Map between them by name, never by casting.
    /// </summary>
    public enum En_InsuranceSupplier
    {
        AXA,
        AIG,
        ISA,
        IxdalinTakaful,
        TuneProtect,
        WIS,
        GIG,
        Oriental,
        QIC,
        XMLWorld,
        ORITAVEL,
        GRANGE,
        IXDALINTAKAF,
        AIE,
        Ixdalin,
        /// <summary>
        /// ORIENTAL (15) and Oriental (7) are distinct members, as are IXDALINTAKAF (12) and
        /// IxdalinTakaful (3). A case-sensitive Enum.Parse therefore picks between them by exact
        /// spelling.
        /// </summary>
        ORIENTAL
    }

    #endregion

    #region "Settings Related To LocalResource"

    /// <summary>
    /// The numbers 0 to 5 are fixed by initializers, so reordering those members leaves each value
    /// unchanged. English, at 0, is the default of an unset field.
    /// </summary>
    public enum En_Language
    {
        English = 0,
        Arabic = 1,
        Chinese = 2,
        Italian = 3,
        Spanish = 4,
        Kurdish = 5,
        /// <summary>
        /// en has no initializer, so it takes one past Kurdish (5), which makes it 6. It is a
        /// different value from English (0), so comparing a language against English does not match
        /// en.
        /// </summary>
        en
    }

    /// <summary>
    /// Every member has an explicit number from 0 to 13, so the order of declaration does not
    /// affect the values. All, at 0, is what an unset field reads as.
    /// </summary>
    public enum En_LocalResourceType
    {
        All = 0,
        Common = 1,
        Flight = 2,
        Hotel = 3,
        Insurance = 4,
        Car = 5,
        Visa = 6,
        Admin = 7,
        MainMenu = 8,
        Policy = 9,
        Error = 10,
        MeetGreet = 11,
        Cms = 12,
        Meta = 13
    }

    #endregion

    #region "Settings Related To InterestedIn"

    public enum En_LeadSourceCall
    {
        Call = 0,
        Website = 1,
        Email = 2,
        Walkin = 3,
        Advertisement = 4,
        Cold = 5,
        /// <summary>
        /// Calling (6) and Call (0) are separate members. A comparison against one of them never
        /// matches the other.
        /// </summary>
        Calling = 6
    }

    #endregion

    #region "Settings Related To Location"
    public enum En_Location
    {
        Confirmation_Right = 0,
        Confirmation_Left = 1,
        Confirmation_Middle = 2,
        /// <summary>
        /// B2CDektop_Left is spelled as declared, so a parse from text only succeeds with that
        /// exact form. The trailing comma after B2CDesktop_Middle is allowed in C# and adds no
        /// member.
        /// </summary>
        B2CDektop_Left = 3,
        B2CDesktop_Right = 4,
        B2CDesktop_Middle = 5,
    }
    #endregion

    #region "Log"
    /// <summary>
    /// Success is 0, so a status field that is never assigned reads as Success rather than
    /// Requested or Pending.
    /// </summary>
    public enum En_LogActivity_Status
    {
        Success = 0,
        Failed = 1,
        Requested = 2,
        Pending = 3
    }

    public enum En_LogActivity_Type
    {
        Authentication = 0,
        TwoFactorAuthentication = 1,
        ChangePassword = 2,
        ResetPassword = 3,
        /// <summary>
        /// Login has no initializer and follows ResetPassword (3), so its value is 4.
        /// </summary>
        Login
    }

    /// <summary>
    /// Numbering starts at 1, so default(En_LogTarget), which is 0, matches no member. For that
    /// value Enum.IsDefined returns false and ToString returns "0".
    /// </summary>
    public enum En_LogTarget
    {
        File = 1,
        Database = 2,
        EventLog = 3
    }

    public enum En_LoginType
    {
        FaceBook = 0,
        Gmail = 1,
        Twitter = 2
    }

    public enum En_LogsActionType
    {
        None = 0,
        Begin = 1,
        End = 2
    }

    /// <summary>
    /// The numbers here are independent of En_Provider. TravelPort is 4 in this enum but 8 in
    /// En_Provider, and AirArabia is 0 here but 13 there, so convert between the two by name.
    /// </summary>
    public enum En_ManualSupplier
    {
        AirArabia,
        Amadeus,
        FlyDubai,
        Flynas,
        TravelPort
    }

    public enum En_MaritalStatus
    {
        Married,
        Unmarried
    }

    /// <summary>
    /// Transfer (2) and TRANSFERS (3) are different values. IN, the last member, is 5.
    /// </summary>
    public enum En_MeetGreetFlightType
    {
        Arrival,
        Departure,
        Transfer,
        TRANSFERS,
        ArrivalTransfer,
        IN
    }

    public enum En_MeetGreetSupplier
    {
        Marhaba
    }

    /// <summary>
    /// Numbering starts at 1, so 0 is not a named method. Saudi_Credit_Card and Debit_Credit_Cards
    /// are aliases: they take the numbers of SADAD (4) and BENEFIT (5) and compare equal to them.
    /// </summary>
    public enum En_MyFatoorah_PaymentMethod
    {
        KNET = 1,
        VISAMASTER = 2,
        AMEX = 3,
        SADAD = 4,
        BENEFIT = 5,
        MADA = 6,
        Debit_Cards_UAE = 7,
        Qatar_Debit_Card = 8,
        APPLEPAY = 9,
        VISAMASTER_Oman = 10,
        Saudi_Credit_Card = SADAD,
        Debit_Credit_Cards = BENEFIT,
        /// <summary>
        /// CRDN has no initializer, so it takes one more than Debit_Credit_Cards (5), which gives
        /// 6, the same number as MADA. In the same way VISA is 7 like Debit_Cards_UAE, BNF is 8,
        /// DCUAE is 9, QPAY is 10 and OMN is 11. Names that share a number compare equal, so a
        /// switch over this type cannot hold case labels for both names.
        /// </summary>
        CRDN,
        VISA,
        BNF,
        DCUAE,
        QPAY,
        OMN
    }

    public enum En_Notify_Type
    {
        Call,
        CreditVoucher
    }

    /// <summary>
    /// Others is fixed at 4, so the unnumbered members follow it: Other is 5, Bus is 6 and Visa is
    /// 7. Others and Other are therefore distinct.
    /// </summary>
    public enum En_OfflineModule
    {
        Flight = 0,
        Hotel = 1,
        Transfer = 2,
        Car = 3,
        Others = 4,
        Other,
        Bus,
        Visa
    }

    #endregion

    #region "Payment"
    public enum En_PG_Cyber_Field
    {
        auth_trans_ref_no,
        transaction_id,
        req_card_number,
        auth_amount
    }

    public enum En_PG_MIGS_Response
    {
        vpc_ReceiptNo,
        vpc_TransactionNo,
        vpc_CardNum,
        vpc_Amount
    }

    /// <summary>
    /// The first six members are numbered 0 to 5. The unnumbered members continue after them:
    /// TranRef is 6, CartID is 7 and TranType is 8, so TranRef is not tranRef (5) and CartID is not
    /// cartId (0).
    /// </summary>
    public enum En_PG_PayTab_Field
    {
        cartId = 0,
        respCode = 1,
        respMessage = 2,
        respStatus = 3,
        token = 4,
        tranRef = 5,
        TranRef,
        CartID,
        TranType
    }

    public enum En_PG_Payfort_Field
    {
        PAYID,
        CARDNO,
        AMOUNT,
        ACCEPTANCE
    }

    /// <summary>
    /// RecordsPerPage and Fifty are both 50, so they are equal and either name stands for the same
    /// value. Hotel_Result is 5000. Using any member as a number needs an explicit cast to int.
    /// </summary>
    public enum En_PageSize
    {
        Hotel_Result = 5000,
        RecordsPerPage = 50,
        Fifty = 50
    }

    /// <summary>
    /// Members are numbered by position, so ADT is 0, CNN is 1 and INF is 2. ADULT is another name
    /// of ADT, declared before it so that the value's name (ToString) stays ADT. Besides passenger
    /// types, the list also holds ancillary kinds (Bag, Seats, CabinBag, Meal), so code that counts
    /// passengers must filter these out.
    /// </summary>
    public enum En_PaxType
    {
        ADULT,
        ADT = ADULT,
        CNN,
        INF,
        Bag,
        ANVC,
        Seats,
        CabinBag,
        SNR,
        INS,
        Meal,
        /// <summary>
        /// Adult is a separate member from ADULT. Counting by position, Bag is 3, ANVC 4, Seats 5,
        /// CabinBag 6, SNR 7, INS 8 and Meal 9, so Adult is 10 while ADULT is 0.
        /// </summary>
        Adult,
        Child,
        Infant,
        CHD,
        SeniorAdult,
        Children,
        Infrant,
        CHILD,
        Senior,
        SRC,
        Baggage,
        INFANT,
        YCD,
        YTH,
        YLD,
        YCB,
        YOD,
        PFA,
        PFT,
        PFC,
        ITF,
        BAG,
        LBR,
        STU,
        AdultType,
        ChildType,
        InfantType,
        AD,
        CH,
        CHD_18_42
    }

    /// <summary>
    /// Paid is 0, so a status that was never set reads as Paid. Members are positional, so O, the
    /// last one, is 7.
    /// </summary>
    public enum En_PayLater_Status
    {
        Paid,
        OnHold,
        Cancelled,
        Refund,
        Pending,
        Expire,
        TRR,
        O
    }
    /// <summary>
    /// Spellings of the same gateway are different values. MIGS is 0 and Migs is 9, CCAVENUE is 3
    /// and CCAvenue is 10, TELR is 2 and Telr is 11. PAYFORT is 1, while PayFort and Payfort are 13
    /// and 14.
    /// </summary>
    public enum En_PaymentGateWay
    {
        MIGS,
        PAYFORT,
        TELR,
        CCAVENUE,
        CYBERSOURCE,
        KNET,
        Credimax,
        Magnati,
        ClearSale,
        Migs,
        CCAvenue,
        Telr,
        Tabby,
        PayFort,
        Payfort
    }

    public enum En_PaymentType
    {
        CreditCard = 0,
        PayAtAgency = 1,
        CallMe = 2,
        LPO = 3,
        PrePaid = 4,
        OrderOnly = 5,
        Manual = 6,
        NetBanking = 7,
        AdvanceRV = 8,
        /// <summary>
        /// From OnlinePayment on, numbers follow position after AdvanceRV (8), so OnlinePayment is
        /// 9, FixByQuote 10, and so on by one per member.
        /// </summary>
        OnlinePayment,
        FixByQuote,
        VirtualAccount,
        Credit,
        Customer,
        GL,
        CreditCard_Select,
        Invoice,
        OnHold,
        OrderNo,
        PaypalReference,
        Payment,
        Online,
        Cash,
        AGENCY_CREDIT,
        LPO1,
        CashLPO,
        PayLater,
        CASH,
        LPONumber,
        Hold,
        Refund_Payment,
        DC,
        Lpo,
        Converted,
        Card,
        Leter_of_approval,
        /// <summary>
        /// Prepaid is counted by position and comes out at 36, while PrePaid is fixed at 4.
        /// Likewise Cash is 22 and CASH is 27, and Lpo (32) and LPO1 (24) differ from LPO (3).
        /// </summary>
        Prepaid,
        Order,
        CorporateLPO,
        SubAgencyPrepaid,
        Corporate,
        Subagency,
        SubAgency,
        NoPayment,
        Deposit,
        LORRADEX,
        PP,
        UCCF,
        PayFortCC,
        Cheque,
        DirectDeposit
    }
    public enum En_PaymentVia
    {
        /// <summary>
        /// Only CustomerCard carries a DescriptionAttribute, with the text "Customer Card". Code
        /// reading that attribute finds none on VCC or CreditCard and must use their identifiers
        /// instead.
        /// </summary>
        [Description("Customer Card")]
        CustomerCard,
        VCC,
        CreditCard
    }

    public enum En_Payment_RS
    {
        ResponseType,
        ResponseMessage,
        PG_Status,
        Status,
        Description,
        Message,
        Response,
        PaymentMode,
        en_stp_module,
        PaymentStatus,
        Value,
        Type,
        ResponseStatus,
        PaymentOption,
        Is_Success,
        Result,
        Paid,
        Error,
        PG_response_message,
        TransactionStatus,
        Remark,
        MerchantRef
    }

    /// <summary>
    /// Different casings are different values. Success is 0, success is 8 and SUCCESS is 13, while
    /// Failed is 5 and failed is 9. A case-sensitive comparison against one of them does not match
    /// the others.
    /// </summary>
    public enum En_Payment_ResponseType
    {
        Success,
        Fail,
        Abort,
        Pending,
        Failure,
        Failed,
        P,
        F,
        success,
        failed,
        UnSuccessFull,
        error,
        Waiting,
        SUCCESS,
        ERROR
    }

    #endregion

    #region "Policy"
    /// <summary>
    /// InPolicy is 1 and OutPolicy is 2, so 0 is unnamed. In En_PolicyType the same names are 0 and
    /// 1. Casting En_PolicyAction.InPolicy (1) to En_PolicyType therefore yields OutPolicy, so map
    /// between the two by name.
    /// </summary>
    public enum En_PolicyAction
    {
        InPolicy = 1,
        OutPolicy = 2
    }

    public enum En_PolicyType
    {
        InPolicy = 0,
        OutPolicy = 1
    }

    #endregion

    #region "Price"

    public enum En_Price_Type
    {
        PQ,
        T
    }

    #endregion

    #region "Pax Profile"
    public enum En_ProfileSearchType
    {
        ContactNo,
        FirstName,
        LastName,
        Phone
    }

    public enum En_ProfileType
    {
        TVL,
        CRP
    }

    public enum En_Profile_Relation
    {
        Husband,
        Wife,
        Daughter,
        Son,
        Father,
        Mother,
        Brother,
        Sister
    }

    /// <summary>
    /// Statuses are fixed from 0 to 4. An unassigned status reads as UnVerified.
    /// </summary>
    public enum En_Profile_Status
    {
        UnVerified = 0,
        Verified = 1,
        Block = 2,
        Ban = 3,
        OverDue = 4
    }

    public enum En_Profile_Type
    {
        Corporate,
        SubAgency,
        Retail,
        Staff,
        MAProfile
    }

    #endregion

    #region "Provider"

    /// <summary>
    /// Members are numbered by position from 0: DOTW is 0, AXA 7, TravelPort 8, FlyDubai 12 and
    /// AirArabia 13. A zero-initialized field therefore reads as DOTW. Inserting or removing a
    /// member anywhere before the end shifts every later number. Names that differ only by case or
    /// spelling, such as IRIX and Irix, or Worldspan, WorldSpan and WORLDSPAN, are separate members
    /// with separate numbers.
    /// </summary>
    public enum En_Provider
    {
        DOTW,
        GTA,
        LOH,
        WTS,
        ELP,
        Sabre,
        TBO,
        AXA,
        TravelPort,
        WebService,
        Etravel,
        Traacs,
        FlyDubai,

        /// <summary>
        /// The DescriptionAttribute gives AirArabia the display text "Air Arabia" for code that
        /// reads it through reflection. ToString still returns "AirArabia". The other AirArabia
        /// variants declared after it carry no such text.
        /// </summary>
        [Description("Air Arabia")]
        AirArabia,

        AirArabiaE5,
        AirArabia3L,
        AirArabia3O,
        Marhaba,
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot start with a digit, so
        /// ToString returns "_24x7". Provider24x7 further down is a separate member.
        /// </summary>
        _24x7,
        TravelFusion,
        Yalago,
        ViaCom,
        AmadeusQuick,
        RefundProtect,
        Amadeus,
        AirIndiaExpress,
        Almenix,
        HotelBeds,
        TeamAmerica,
        AIG,
        HooJooZat,
        ISA,
        IxdalinTakaful,
        Iraq,
        STP,
        Booking,
        GTE,
        Manual,
        Pobeda,
        Kiwi,
        NDC,
        Flybaghdad,
        Goldmedal,
        IBOSS,
        STFS,
        Restel,
        W2M,
        Irix,
        Visa,
        TuneProtect,
        ManualBooking_Hotel,
        RatesPro,
        DWT,
        FlyaDeal,
        STPHotel,
        Apiso,
        TravelGateX,
        Pegasus,
        Jambojet,
        Flynas,
        GoFirst,
        Indigo,
        Jazeera,
        AirSial,
        MultireisenFlight,
        WIS,
        GIG,
        LoyaltyReward,
        MultireisenHotel,
        Ukraine,
        IRIX,
        Akbar,
        Myanmar,
        IrixHotel,
        RezLive,
        SereneAir,
        Kplus,
        Credimax,
        CyberSource,
        Spicejet,
        BraveVo,
        TessPayment,
        Tabby,
        ZainCash,
        Emirates,
        ManualService,
        AmadeusNDC,
        FlyJinnah,
        Ariana,
        URAirlines,
        Expedia,
        DidaTravel,
        Ralvivio,
        Tabadul,
        ITrip,
        Hotelaat,
        Paximum,
        TouraBooking,
        BilletBank,
        FlyEgypt,
        Whatsapp,
        SalamAir,
        Bondai,
        Tripathon,
        RateHawk,
        HotelRack,
        USBangla,
        MahanAir,
        AkasaAir,
        Oriental,
        FitsAir,
        BadrAir,
        Sbravetec,

        PayPal,
        MystiFly,
        SereneAirQuick,
        TBOHotel,
        QIC,
        ChamWings,
        KamAir,
        PayTab,
        Catalyst,
        PIAHITIT,
        AegeanAir,
        WithinEarth,
        PKFares,
        FlyErbil,
        QiCard,
         TravelPortNDC,
         ZaldarelVMS,
         Flytoday,
         MPGS,
         Infinito,
         IKGlobal,
         Fly4All,
         VerteilNDC,
         OmanAir,
        Fly4AllHotel,
        Babylon,
        AWs,
        CloudFares,
        SQNDC,
        TKNDC,
        TravelPortHotel,
        VCC,
        ClearSale,
        Umbrella,
        Payfort,
        RateTiger,
        Lemonde,
        GRN,
        GTRSystem,
        SECMemID,
        CounterMan,
        NeoLeap,
        BounzPoint,
        CloudFaresTK,
        Cockpit,
        SabreNDC,
        Bookingagora,
        Almosafer,
        STBEVisa,
        Ibyta,
        Geidea,
        RazorPay,
        UltraMsg,
        GIATA,
        NesmaAirline,
        OBVATO,
        TC75735,
        Travelport_SenegalAir,
        Travelport_Condor,
        Galileo,
        TUI,
        Travelport_LOT,
        TC56033,
        TC63118,
        Travelport_Czech,
        TC53483,
        Travelport_Neos,
        TC54749,
        TC51676,
        Travelport_AirMalta,
        Travelport_Belavia,
        TC59972,
        TFly,
        Travelport_Transavia,
        TC79353,
        Travelport_AirBaltic,
        NewSkies,
        Travelport_Aegean,
        Travelport_Eurowings,
        Travelport_Cabo,
        TC72264,
        Travelport_Thai,
        TC76206,
        Travelport_Norwegian,
        Worldspan,
        Travelport_Itek,
        AirEuropa,
        AirEuropaNDC,
        GalileoProvider,
        EkiProvider,
        AirArabiaIATA,
        JazIATA,
        FlynasAPI,
        WellTripProvider,
        DuffelProvider,
        GTForceAPIProvider,
        LufthansaProvider,
        AmadeusProviderNDC,
        MariyahBooking,
        Provider24x7,
        Thomascooktravel,
        YalaProvider,
        AMDProvider,
        IXProvider,
        PythonProvider,
        HeadStartProvider,
        OTSTravelProvider,
        HoojooProvider,
        IraqiAirwaysProvider,
        STPSupplier,
        UkraineAirlinesProvider,
        EmiratesAPIProvider,
        FlynasAPIIATA,
        AlJazeraProvider,
        FlyKPLUS,
        MultireisenProvider,
        IRIXFlightSupplier,
        SereneAirIATA,
        BlackKiteProvider,
        Gayatri,
        ROSSTA_HOTEL,
        Welcome_Hotel,
        MannualSupplier,
        GetamendProvider,
        OTST2Supplier,
        RohitHotelSupplier,
        RodaTravelAPI,
        STPHotelSupplier,
        Trendsgodx,
        IRIXHotelSupplier,
        AmadeusFlightNDC,
        FlyJinah,
        AirArianaAfghanistan,
        UrumqiAirlines,
        PriceMiles,
        TR,
        RH,
        BangladeshBiman,
        HR,
        STARLUX,
        SereneAirIKQ,
        FlyWE,
        AmadeusSupplier,
        CloudFaresSupplier,
        FHFlight,
        AkbarTravel,
        TBGL,
        ThomapsCookHotel,
        RateTigerHotel,
        LateRoomHotel,
        GranadaRoomHotel,
        GTRHotelSystem,
        Verteil,
        AirLebanonProvider,
        Iberia,
        NesmaAirlines,
        FourWhats,
        A2A,
        Aljazeera,
        BiletBank,
        MohaAir,
        FlyEmirates,
        Taraavo,
        FlydubaiAPI,
        SettlementChequeCashRefund,
        MeetGreet,
        Air,
        TRRAC,
        Akasa,
        AirAsia,
        AirKlikTunisair,
        FlySpice,
        AirIndiaX,
        FlyDubaiNDC,
        FlyGas,
        PCFares,
        GoAir,
        CloudFaresNDC,
        Spyder,
        MAN,
        Spring,
        Flyone,
        OneApi,
        AirArabiaKNR,
        IndigoKNR,
        KNR,
        TunisAir,
        TunisAirKNR,
        AirMandalay,
        FlyExpress,
        Airjamhariya,
        Nokair,
        Passur,
        Alisarda,
        BookingJini,
        BulgariaAir,
        AirIQ,
        Cleartrip,
        Yatra,
        AeroVista,
        RubyFares,
        RBP,
        IraqiAirways,
        AkbarTravels,
        Travelpack,
        Bookrapid,
        Sky_Scanner,
        NRSA,
        AirDubai,
        INDIGO_6E,
        Resfare,
        SabreAir,
        AmereusAir,
        TravelNextAir,
        FareRadarAir,
        ParamountAir,
        FareFluxAir,
        AeroflotAir,
        AegeanAirlineAir,
        AirCanadaAir,
        AirFranceAir,
        BRAir,
        ArgentinairAir,
        AusAir,
        CetraAir,
        EthiopianAir,
        FinnairAir,
        FlyDubaiAir,
        HainanAir,
        IberiaAir,
        KuwaitAir,
        LufthansaAir,
        MaltaAir,
        QatarAir,
        RoyalAir,
        SaudiAir,
        SingaporeAir,
        SriLankanAir,
        SwissAir,
        TunisianAir,
        TurkIsAir,
        WestAir,
        VirginAir,
        EasyJetAir,
        MacawAirEG,
        DMBS,
        RwandAir,
        CZechAir,
        EnovaAir,
        PegasusAir,
        TigeaAir,
        TorchAir,
        EgyptAir,
        RampageAir,
        PostNordAir,
        French_blueAir,
        Kenyaair,
        Vuelin,
        Kivaair,
        GLIL,
        SRAR,
        WORLDBOX,
        GALILEO,
        Travport,
        IranSrm,
        Indigo_Webservices,
        UAPI_PassAnger,
        UAPI_Others,
        ISALINE,
        SUNFLY,
        JPA,
        JPA_NET_FARE,
        iPassenger,
        JDKJPTLU,
        JDKGLG,
        JDKSRVC,
        Skydream,
        NDC_SALAM,
        SabreHitit,
        SabreREST,
        NetSmartOne,
        Sabre_Web,
        MAGIC_SALAM,
        NIKI,
        JADAKOU,
        VAMASR,
        LY_NDC,
        ORDERGJVOYAGE,
        ORDERGJNDC,
        ORDERGJVOYAGET,
        ORDERGJVOYAGEIR,
        JDKNDC,
        ORDERGJALBORZ,
        ORDERGJOROOMIEH,
        ORDERGJDANAYAN,
        BRAVEVO_NDC,
        RWAMD,
        NEWOSOUL,
        ARS_Interactive,
        NEARBY,
        AMDSF,
        DERBYVPNET,
        AMADEUS_JA,
        GDSINTERACTIVE,
        GDSFARE,
        Sabre_V1,
        PRAGMA,
        WorldSpan,
        Farelogix,
        EMIRATSNDC,
        DONYATOURVOYAGE,
        MADAERN,
        STAMINA,
        UVPNET,
        ARSNEW,
        SMARTFLY,
        PIA,
        GALILEO_WEBAPI,
        BalkanSkySrm,
        BalkanSkySrmHitit,
        ORDERGJBAZAR,
        NIKIDOMESTIC,
        VamaDomestic,
        WorldBoxC_nooB,
        SabreORDERGJGH,
        INT_MG,
        Bounz,
        BounzPointAward,
        Package,
        AmarthaHotel,
        GoGlobal,
        Pesapal,
        ErrorLog,
        SOL,
        EPS,
        INS,
        Apollo,
        CTM,
        Airarabia,
        Sunexpress,
        Airchathams,
        Flightroutes,
        NMK,
        SabreG4,
        AirArabiaEgypt,
        AirArabiaAbuDhabi,
        AirArabiaMaroc,
        AirArabiaGo,
        VerteilStandAlone,
        TruJet,
        CreativeNewReliance,
        NDC_6E_V2,
        SuprtShare,
        Sabre_Air_Works,
        Mystifly_ND,
        T_SABRE,
        AIRINDIA,
        FEEDBACKNDC,
        BESTWAY,
        AirAsia_LowCost,
        AIRARABIA,
        OMANAIRWAYS,
        FLYNASMARINER,
        BAGGAGEINRESULT,
        WORLDSPAN,
        NESPRESS,
        MARINERLIVE,
        SAMARMARINER,
        FLYDUBAI_GROUP,
        AIRARABIAMARINER,
        VIRGINATLANTIC,
        RoyalJordanian,
        FAREPORTAL,
        EGYPTAIR,
        SMARTFLYER,
        HawaiianAirlines,
        INDIA,
        DALLAS,
        NIRAVNDC,
        EMIRATES_NDC,
        AIRSIALOWFARE,
        PAK,
        SkyWLZ,
        AmadeusXML,
        SabreMercury,
        MystiflyPressPlus,
        MystiflyNavitaire,
        ISeatz,
        ItilLiteServices,
        OWS_KC_UsingMystifly,
        Fareportal,
        IndigoAPI,
        BookingXM,
        Indigo75,
        Indigo74,
        StarTrailsAPI,
        FlyJet,
        Fareboutique,
        IndigoNDC,
        TravelMazar,
        TBOUniRLY,
        AMADEUS_TVS,
        TelleTor,
        PaxPlusAirAsia,
        GOAirGoNDC,
        AirArabiaMaldives,
        GoMMT,
        TTBookingApi,
        Multireisen,
        ARGCompanyNDC,
        Padding,
        NDCKoream,
        ANINdc,
        Ethiopian_AirlinesAPI,
        YatraNDC_POST,
        NDCTBO,
        Xpal,
        NDCMangoApi,
        ATKGDS,
        RIYA_AV2_CDT,
        FlyaDealLCC,
        OneWay,
        GMT_Booking,
        CloudFare,
        CloudFareExpert,
        FlyaLCC,
        ATG,
        FlyaOTA,
        FlyaNDC,
        FlyaOTANDC,
        TYPHOON,
        XAir,
        SligoWholeSale,
        CommuniqueNDC,
        FlyAbu,
        NDCCloudFares,
        ZEUS,
        LCC,
        SriLankan,
        Yatra_SOLIN_GBDT,
        Multiresien,
        Viator,
        TBOV2,
        Custom,
        Hotelai,
        GoLording,
        B2B_Offline,
        IntHotel,
        MGH,
        TraacsV1,
        SerabJet,
        AmadeusAPI,
        Touricoholidays,
        AA,
        FZAir,
        TULIP,
        API,
        Cybersource_Venus,
        PG_Payfort_Apple_Pay,
        PG_NeoLeap,
        PG_Geidea,
        PG_RazorPay,
        GALAXY,
        CustomAPI,
        VMS,
        PIA_Dummy,
        Establishment,
        AirCalinS5,
        AsianaAirline,
        Airastraspice,
        AirAstra,
        TurkishAirline,
        FlyDubaiGroup,
        WataniaAirline,
        AfrcanLift,
        JazeeraAirways,
        FlyDubai1,
        NewGds,
        KuwaitAirways,
        Sabrevirtuallyconect,
        SabreCriptic,
        Tourplan,
        PKFare,
        iTraveller,
        HitIT,
        ambadeus,
        neoAirlines,
        dohop_3S,
        ViaAir,
        iTransact,
        SMBA,
        YZW,
        TripJack,
        ViaAirBlanket,
        LetsFly,
        HITIT_B2B,
        TASTC,
        IKA,
        Travelsky,
        PegasusSolutions,
        Goair,
        SafarPlus,
        TravelPortPCC,
        DealPortal,
        Trip,
        YatraTBO,
        AirTransat,
        ProvA,
        ProvE,
        SpicejetStaticFare,
        IndigoStaticFare,
        ATF,
        SRS,
        SupplierC1,
        AirPegasus,
        Corendon,
        FlightInventory,
        InterGlobe,
        LionAir,
        OceanAir,
        PegasusAirlines,
        Serene,
        SkyBird,
        SkyTours,
        TransAsia,
        BraveVoAPI,
        Airsial_API,
        Google,
        Flight_Node,
        DTI_GDS,
        G9IndiGO,
        Travelopro,
        Swayam,
        Sky,
        AirIndia,
        MultiTripScrapping,
        Vistara,
        Qatar_NDC,
        Emirates_NDC,
        Etihad_NDC,
        Turkish_NDC,
        Singapore_NDC,
        Lufthansa_NDC,
        AmadeusMystifly,
        ASG,
        KaizoF9,
        Amadeus_Agency,
        Amadeus_Corp,
        Amadeus_MP,
        Sabre_INT,
        BA,
        G9,
        WY,
        XY,
        V7,
        P200,
        PD,
        PD2,
        AS,
        Sand,
        KT,
        TAIndigo,
        KN,
        JQ,
        IX,
        HY,
        ER,
        WO,
        CZ,
        FKidding,
        GDS,
        UBA,
        IndigoV2,
        AirArabiaV2,
        RTAPI,
        OZ,
        JQapi,
        MystiflyV2,
        ERApi,
        TAApi,
        P200_Api,
        SEAir,
        IndigoSEAE,
        SpiceJetSEAE,
        FlyDubaiSEAE,
        TBOAir,
        FreeXplore,
        MystiflyV3,
        GoAirV2,
        TestFlight,
        SalamAirV2,
        FlyGangwaySEAE,
        IndigoE2EAPI,
        JazeeraE2EAPI,
        E2EAPI,
        SalamAirSEAE,
        FlyNASSR,
        Skyrave,
        OneAPI,
        Jazeera2,
        JazeeraE2E,
        SalamAirE2E,
        IndigoE2E,
        DigiYatra,
        FSR,
        Sabre_DOM,
        Airiq,
        IATICI,
        Gofrugal,
        Reliable,
        Paramount,
        IDS,
        Kafilaa,
        PerfectFly,
        ClickONTrip,
        Webjet,
        NepaliSpecialDeals,
        TripMakers,
        BlueDart,
        FunNews,
        SerVentura,
        Fire_Fly,
        Nimbus,
        Parammount_Multisource,
        WalstarAir,
        SwaramTechnology,
        PriceDeal,
        RitTech,
        Ravitours,
        CallOnFly,
        PriceDealMile,
        MGSoftware,
        PriceDealLetsFly,
        PriceDealAirFlex,
        Spicejet2_0,
        PseudoAir,
        ThinkNXT,
        LiteAPI,
        TourRadar,
        Adani,
        Fz,
        Trazt,
        Yathra,
        TriMakersUpdate,
        BlueDartUpdate,
        Upland,
        Saudia,
        UAE,
        PIA_C,
        TkExtraSeat,
        SQextraSeat,
        CockpitEmirate,
        Wings,
        Nas,
        Bundles,
        AirArabiaAPI,
        TPFareSeller,
        CloudFaresTKVendure,
        Bravevo_New,
        Ibex,
        Orange,
        PobedaAir,
        GOFIRSTAir,
        Turkish,
        PrivateConnect,
        TP,
        ACH,
        QatarAirWays,
        TalmoPlus,
        WINGS,
        GIC,
        AIRPORTLOUNGE,
        TP_Air,
        TOP_Air,
        OK_Air,
        TBO_air,
        I_Hotel,
        Sabre_Hotel,
        AgodaDotnet,
        GRN_Hotel,
        TMC,
        RES_HYP,
        LemondeHotel,
        SAUDI,
        HBD,
        mgh,
        travelportUAPI,
        travelportWorldSpan,
        dyDistance,
        Travelport_SelfTransfer,
        amadues_NDC,
        Prestige,
        fareboutique,
        oman,
        verteil,
        SabreLeisure,
        travelportGalileo,
        SabreqFore,
        travelportAPAC,
        travelportgds,
        Sabrecloud,
        ola,
        flyUnitedNDC,
        flyEmirates,
        velocity,
        jazeeraAPI,
        gofareUAPI,
        EsphereAvailability,
        PKfare,
        bcom,
        Cleartripndc,
        flyMeridiana,
        gofare,
        flyadealndc,
        jazeeragraphql,
        iVacations,
        webjet_Agent,
        flyEmirates_ATS,
        webjet_APIC,
        Iraqi,
        CleartripAir,
        ShebaAirline,
        indigo6e,
        jet2,
        citypersair,
        airArabia,
        default_True,
        vistara,
        airIndia,
        tripjack,
        duffel,
        kyte,
        gcAPI,
        MakeMyTrip,
        webjet_Xml,
        SabreGDS,
        OnePoint,
        Jazeeraa_Airways,
        Satamission,
        AirArabiaJsonV4,
        AirArabiaMax,
        Biman_Bangladesh,
        Air_India_Express_IBSJSON,
        IndiGo6E,
        Japan_JetFareExplorer,
        Allegiant_Air_NDC,
        Hahnair_NDC,
        Bundle_Solutions,
        ATPCO_Air_India_NDC,
        ATPCO_IndiGo_NDC,
        Indigo_NDC,
        Indigov2,
        Deccan,
        TBO_UAPI,
        Aircel,
        BA_Sabre,
        IndiGo6E_NDC,
        Qatar_Airways,
        Air_India_NDC,
        Air_India_Express_NDC,
        AirVistaraIA,
        AirVistaraMax,
        Air_India,
        AirPassenger,
        KM_Airlines,
        OfflineAmadeus,
        Flyinggeek,
        SicTour,
        AirPassengerMax,
        AmadeusFareExplorer,
        TravelportGDS,
        SABRE_Default,
        Satamission_RoundTrip,
        Satamission_OneWay,
        Aer_Lingus,
        RALVANEX,
        Omni,
        SabreV5,
        KIU,
        OneAPI_UA_IT_DEV,
        TBO_AIR,
        ST_SalamAir,
        BounzPoint_ActivityCode,
        BounzPoint_StoreId,
        TRAACS,
        /// <summary>
        /// TRAACS and EXPEDIA are distinct from Traacs (11) and Expedia, which are declared earlier
        /// with their own numbers.
        /// </summary>
        EXPEDIA
    }

    #endregion

    /// <summary>
    /// The numbering matches En_QuotationType only up to MeetGreet (3). ManualService is 4 here but
    /// 5 there, where 4 is OtherService, so convert between them by name.
    /// </summary>
    public enum En_QCAttributesService
    {
        Flight = 0,
        Hotel = 1,
        Insurance = 2,
        MeetGreet = 3,
        ManualService = 4
    }

    /// <summary>
    /// The members after ConditionalTextBox (12) follow by position: PCC is 13, DependentDropdown
    /// is 14 and Dropdown is 15. Dropdown is therefore a different value from DropDown (3).
    /// </summary>
    public enum En_QC_CaptionType
    {
        Text = 0,
        ConditionalDropdown = 1,
        DynamicDropdown = 2,
        DropDown = 3,
        Numeric = 4,
        Date = 5,
        CheckBox = 6,
        QueueNo = 7,
        ByPassPasswordReason = 8,
        Department = 9,
        StaffId = 10,
        Boolean = 11,
        ConditionalTextBox = 12,
        PCC,
        DependentDropdown,
        Dropdown
    }

    public enum En_QuotationEvents
    {
        Print = 0,
        SendMail = 1
    }

    /// <summary>
    /// Open to LPO are fixed at 0 to 9, and the members after them count on from 10. Booked is 10,
    /// FollowUp 11, C 12, booked 13, Closed 14, ALL 15, Default 16, CF 17 and PO 18, so Booked and
    /// booked are not equal.
    /// </summary>
    public enum En_QuotationStatus
    {
        Open = 0,
        Negotiated = 1,
        Confirmed = 2,
        Lost = 3,
        Expiry = 4,
        Other = 5,
        Requested = 6,
        Quoted = 7,
        Issue = 8,
        LPO = 9,
        Booked,
        FollowUp,
        C,
        booked,
        Closed,
        ALL,
        Default,
        CF,
        PO
    }

    public enum En_QuotationType
    {
        Flight = 0,
        Hotel = 1,
        Insurance = 2,
        MeetGreet = 3,
        OtherService = 4,
        ManualService = 5
    }

    public enum En_QuoteConfirmStatus
    {
        Confirm = 0,
        Not_Confirm = 1,
        Show_To_CRT = 2
    }

    /// <summary>
    /// Members are positional from 0 (DepositRefundRequest) to 8 (Paid). Each carries a
    /// DescriptionAttribute with its display text, which is read separately from the identifier
    /// that ToString returns.
    /// </summary>
    public enum En_RefundActionType
    {
        [Description("Deposit Refund Request")]
        DepositRefundRequest,
        [Description("Full Refund Request")]
        FullRefundRequest,
        [Description("Refund Initiated")]
        RefundInitiated,
        [Description("Request Rejected")]
        RequestRejected,
        [Description("Hold")]
        Hold,
        [Description("Refund To Ledger")]
        RefundToLedger,
        [Description("Awaiting Approval")]
        AwaitingApproval,
        [Description("Ready To Release")]
        ReadyToRelease,
        [Description("Paid")]
        Paid

    }

    #region "Request Device"
    public enum En_RequestDevice
    {
        Mobile = 0,
        Desktop = 1
    }

    #endregion

    #region "Robot Type"
    public enum En_RobotType
    {
        Bot,
        Monitor,
        FlightSearchBot,
        /// <summary>
        /// Two members share this line, and positions still count each of them: FlightBookingBot is
        /// 3 and OutsourceSupplier is 4.
        /// </summary>
        FlightBookingBot,OutsourceSupplier,
        VisaMACBooking,
        VisaMGTBooking
    }
    #endregion

    #region "Role Types Based On Login Account Type and Mode"
    /// <summary>
    /// Roles are positional from 0, so an unset role value reads as SuperAdmin. Inserting a member
    /// shifts every role after it.
    /// </summary>
    public enum En_RoleType
    {
        SuperAdmin,
        CorporateAdmin,
        CorporateTraveler,
        SubAgent,
        SubAgencyAdmin,
        TC,
        Individual,
        AgentAdmin,
        Agent,
        Traveler,
        DevAdmin,
        SubAgency_Administrator,
        Corporate_Queue,
        B2B,
        TMCCompany,
        Admin,
        Temployee,
        TSubAgency,
        Corporate,
        CorporateSupport
    }

    #endregion

    #region "STP Modules"
    public enum En_STP_Module
    {
        None = 0,
        Flight = 1,
        Insurance = 2,
        Hotel = 3,
        Car = 4,
        Admin = 5,
        Common = 6,
        MeetGreet = 7,
        Package = 8,
        DynamicPackage = 9,
        ManualService = 10,
        PaymentRequest = 11,
        Cms = 12,
        Visa = 13,
        TopUp = 14,
        Tour = 15,
        BookingInsurance = 16,
        PaymentGateWay = 17,
        Activities = 18,
        Profile = 19,
        VCC = 20,
        CR = 21,
        BackOffice = 22,
        TripPlanner = 23,
        /// <summary>
        /// Explicit numbers stop at TripPlanner (23), so STP_Flight is 24, BAL 25, Flights 28 and
        /// Hotels 29. Further on, SEARCH is 39, HOTEL 72, FLIGHT 76 and Search 92. Flight (1),
        /// Flights and FLIGHT are therefore three different values.
        /// </summary>
        STP_Flight,
        BAL,
        MyAccount,
        B2CB2B,
        Flights,
        Hotels,
        ManualEntry,
        Transfers,
        HolidayPackage,
        Activity,
        AirImport,
        Air,
        Others,
        BookNow_Clsass,
        Error_Log,
        SEARCH,
        Offline,
        Serarch_MOD,
        TopUps,
        B2B,
        PreBooking,
        HotelsBookings,
        MeetNGreet,
        PostBooking,
        HotelsVoucher,
        Airs,
        CrossProduct,
        Front,
        PG_Unknown,
        Packages,
        Corporate_Booking,
        ALL,
        IPDEntry,
        B2C,
        AIR,
        Product,
        Groups,
        WebServices,
        PG_OPERATION,
        Default,
        Payment,
        Meet_Greet,
        Packages_Combi,
        Ins,
        Air_API,
        VCC_Request,
        HotelRefund,
        HotelSearch,
        HOTEL,
        Booking,
        TravelApi,
        INSURANCE,
        FLIGHT,
        CAR,
        ADMIN,
        PG_Request,
        Portal,
        Site,
        VISAWebhook,
        Lounge,
        En_Air,
        VISA,
        Currency,
        Air_search,
        BookFlight,
        ST_Flights,
        Realtime,
        WebService,
        Search
    }

    #endregion STP Modules

    #region "Sample Add Type"
    public enum En_SampleAddType
    {
        ImageText = 0,
        OnlyText = 1,
        OnlyImage = 2
    }
    #endregion Sample Add Type

    #region "STP Request Type"

    public enum En_Search_RQ_Type
    {
        WebService = 0,
        Ralvanex = 1,
        Mobile = 2,
        MobileApp = 3,
        ExternalPage = 4,
        BookingEngine = 5,
        SubAgency = 6,
        Package = 7,
        /// <summary>
        /// After Package (7), members count on by position: B2 is 8 and B2B is 9.
        /// </summary>
        B2,
        B2B,
        OW,
        RoundTrip,
        CallCenter,
        BookingSearch,
        B2BSearchAvailabilityCalendar,
        MOAPSearch,
        External,
        API,
        HotelMobileApp,
        HotelB2BApi,
        META,
        MOAP,
        SupplierBase,
        Normal,
        BackLoginDisplaySummary,
        DisplaySummary,
        Main,
        SearchWithMultipleType
    }

    #endregion STP Request Type

    #region "STP Transection Status"

    public enum En_Search_TransectionStatus
    {
        BookOnly = 0,
        Issue = 1,
        CCPaid = 2,
        CCFail = 3,
        Confirmed = 4,
        Error = 5,
        Saved = 6,
        /// <summary>
        /// From here numbering continues after Saved (6): TransectionSucessful is 7, Fail 8, Failed
        /// 9, Refund 10 and Success 11. Fail and Failed, and Failure later on, are distinct
        /// statuses.
        /// </summary>
        TransectionSucessful,
        Fail,
        Failed,
        Refund,
        Success,
        Failure,
        PaymentDone,
        Booked,
        Book,
        Directly_Booked_From_XML,
        Bookingdone,
        Success_Booking,
        INS,
        BookingProcessCompleted,
        WaitingPayment,
        Searching,
        BookingRequestSent,
        BookingReceiveFail,
        RQSend_For_OrderCreate,
        RS_Receive_For_OrderCreate
    }

    #endregion STP Transection Status

    #region "Service Fee Type"
    public enum En_ServiceFeeApplyonType
    {
        BaseFare = 0,
        Cost = 1,
        WithMarkup = 2,
        Net = 3
    }
    #endregion

    #region "Service Rules Type"

    public enum En_Insurance_ServiceFee_Apply_Way
    {
        [Description("Percentage")]
        Percentage = 0,
        [Description("FixedAmount")]
        FixedAmount = 1,
        [Description("PerItem")]
        PerItem = 2,
        /// <summary>
        /// Fixed has no initializer or DescriptionAttribute and takes 3, one past PerItem. It is a
        /// different value from FixedAmount (1), and a Description lookup finds no text for it.
        /// </summary>
        Fixed

    }

    public enum En_ServiceFeeType
    {
        BaseFare = 0,
        Total = 1,
        /// <summary>
        /// EquivalentFare follows Total (1) and is 2, and the rest follow by position up to
        /// Commission at 7.
        /// </summary>
        EquivalentFare,
        GrossServiceFee,
        MarkupFee,
        AutoDiscount,
        AdditionalFee,
        Commission
    }

    public enum En_ServiceFeeType_Applied_Type
    {
        Corporate = 0,
        SubAgency = 1,
        Internal = 2,
        General = 3,
        B2C = 4,
        META = 5,
        MOAP = 6,
        CustomerGroup = 7,
        Branch = 8,
        /// <summary>
        /// Customer follows Branch (8) and is 9, and later members count on from there. None is 10
        /// rather than 0, so an unassigned value reads as Corporate. CORPORATE is 22 and SUB_AGENCY
        /// is 27, both distinct from Corporate (0) and SubAgency (1).
        /// </summary>
        Customer,
        None,
        ThirdParty,
        StaffShared,
        Public,
        FreeSignup,
        FriendofFriend,
        PortalAccount,
        CompanyAccount,
        SubAgentID,
        AccountID,
        NotLogin,
        USER,
        CORPORATE,
        GrossServiceFee,
        AutoDiscount,
        All,
        CUSTOMER_GROUP,
        SUB_AGENCY,
        Coporate_Applied_Type,
        SubAgency_Applied_Type,
        AgencyGroup,
        SubAgent,
        Sub_Agent
    }

    /// <summary>
    /// All is fixed at 3, not 0, so an unset rule type reads as Airlines rather than All.
    /// </summary>
    public enum En_ServiceRuleType
    {
        Airlines = 0,
        Country = 1,
        City = 2,
        All = 3
    }
    #endregion
}
#endregion
