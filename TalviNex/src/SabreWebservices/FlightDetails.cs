/*
 * Holds the data for one flight segment as a flat set of settable properties: route, times,
 * airline, seat, meal and baggage details, plus many supplier-prefixed keys and references. A copy
 * constructor builds a separate record from an existing one. It assigns the scalar properties it
 * names one by one. It then rebuilds each non-null list property as a new list whose elements come
 * from that element type's own copy constructor. TP_SegmentFlight is a smaller all-string record
 * with the same pair of constructors, and FlightDetails holds a list of it.
 */
using Newtonsoft.Json;
using TalviNex.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// [Serializable] lets the formatter-based serializers write this type's fields, including the
    /// fields behind its auto-properties. For a whole instance to serialize, each list's element
    /// type must also be serializable.
    /// </summary>
    [Serializable]
    public class FlightDetails
    {
        /// <summary>
        /// The property has no initializer, so it is null on a new instance. The copy constructor
        /// leaves it null when the source's list is null.
        /// </summary>
        public List<BookingClassAvail> BookingClassAvails { get; set; }
        public string RPHNo { get; set; }
        public string FlightNo { get; set; }
        public string FlightId { get; set; }
        public string SegmentCode { get; set; }
        /// <summary>
        /// Id is a short, so it holds -32768 to 32767. Like the other value-typed properties, the
        /// copy constructor copies its value.
        /// </summary>
        public short Id { get; set; }
        public string SegmentNo { get; set; }
        public string Status { get; set; }
        public string MarriageGrp { get; set; }
        public string DepartureCountryCode { get; set; }
        public string DepartureCountryName { get; set; }
        public string DepartureCity { get; set; }
        public string DepartureCityCode { get; set; }
        public string DepartureLocation { get; set; }
        public string DepartureAirportName { get; set; }
        /// <summary>
        /// DepartureDateTime and DepartureDateTimeGMT are two separate values. Nothing in this
        /// class derives one from the other, so whoever sets one must also set the other.
        /// </summary>
        public DateTime DepartureDateTime { get; set; }
        public DateTime DepartureDateTimeGMT { get; set; }
        public DateTime DepartureDuration { get; set; }
        /// <summary>
        /// DeptLTV and ArrvLTV are shorts copied by value. Nothing in this class reads or computes
        /// them.
        /// </summary>
        public short DeptLTV { get; set; }
        public DateTime ArrivalDuration { get; set; }
        public short ArrvLTV { get; set; }
        public string ArrivalLocation { get; set; }
        public string ArrivalAirportName { get; set; }
        public string ArrivalCountryName { get; set; }
        public string ArrivalCountryCode { get; set; }
        public string ArrivalCityCode { get; set; }
        public string ArrivalCity { get; set; }
        /// <summary>
        /// ArrivalDateTime and ArrivalDateTimeGMT, like the departure pair, are set independently.
        /// No code here checks that arrival follows departure.
        /// </summary>
        public DateTime ArrivalDateTime { get; set; }
        public DateTime ArrivalDateTimeGMT { get; set; }
        public string SeatXmlFile { get; set; }
        public string SeatNumber { get; set; }
        public string SeatNumberFormatted { get; set; }
        public string SeatStatusCode { get; set; }
        public string SeatStatus { get; set; }
        /// <summary>
        /// Duration is text, while ElapsedTime is a decimal. No code here converts one into the
        /// other, so changing one leaves the other as it was.
        /// </summary>
        public string Duration { get; set; }
        public decimal ElapsedTime { get; set; }
        /// <summary>
        /// TimeBetweenFlights is text and TimeBetweenFlightsInMinuts is an int. They are filled and
        /// copied separately, with no link kept between them.
        /// </summary>
        public string TimeBetweenFlights { get; set; }
        public int TimeBetweenFlightsInMinuts { get; set; }
        public int TechnicalStops { get; set; }
        public bool IsSelfTransfer { get; set; }
        public string AirCraft { get; set; }
        public string TP_Equipment { get; set; }
        public string AirCraftCode { get; set; }
        public string AirlineName { get; set; }
        public string AirlineCode { get; set; }
        public string OperatingAirlineCode { get; set; }
        public string OperatingAirlineName { get; set; }
        public string ResBookDesigCode { get; set; }
        public bool ETicket { get; set; }
        /// <summary>
        /// MealDataList and SeatDataList start null, like every list property here. The copy
        /// constructor gives a copy new lists only where the source's list is non-null.
        /// </summary>
        public List<MealData> MealDataList { get; set; }
        public List<SeatData> SeatDataList { get; set; }
        public string FlightClassCode { get; set; }
        public string FlightClass { get; set; }
        public string FareBasisCode { get; set; }
        public string SeatAvailability { get; set; }
        public string BaggageAllowance { get; set; }

        //Salam Air
        public string SalamAir_SSRCode { get; set; }

        /// <summary>
        /// The copy constructor assigns none of SalamAir_SSRCode, SalamAir_CategoryID or
        /// SalamAir_ServiceID, so a copy holds null in all three.
        /// </summary>
        public string SalamAir_CategoryID { get; set; }
        public string SalamAir_ServiceID { get; set; }

        //Flyadeal
        public string BaggageSize { get; set; }

        public string BaggageType { get; set; }
        public string FlayDealTimeDifferent { get; set; }

        //RTW

        public string IncludedBaggage { get; set; }
        public string CabinBaggage { get; set; }

        public string Rule_TP_FareInfoRef { get; set; }
        public string Rule_TP_ProviderCode { get; set; }
        public string Rule_TP_FareRuleKey { get; set; }

        public string BrandName { get; set; }
        public string Rule_TP_DealCode { get; set; }
        public string TP_SegmentKey { get; set; }

        //Started Used For Mystifly API to get Seat Flight Array
        public string MystiFly_SegmentRef { get; set; }

        public string TP_ObjAirSegment { get; set; }
        public string TP_SeatMapLog { get; set; }
        /// <summary>
        /// TP_Group is an int, so an unset instance reads 0 rather than null.
        /// </summary>
        public int TP_Group { get; set; }
        public string TP_DepartureTimeString { get; set; }
        public string TP_ArrivalTimeString { get; set; }
        public string TP_Original_Terminal { get; set; }
        public string TP_Destination_Terminal { get; set; }
        public string TP_HostTokenRef { get; set; }
        public string TP_HostToken { get; set; }
        /// <summary>
        /// The bool properties in this group default to false on a new instance. The copy
        /// constructor copies their current values.
        /// </summary>
        public bool TP_Connection_StopOver { get; set; }
        public string TP_Connection_Id { get; set; }
        public string TP_PolledAvailabilityOption { get; set; }
        public string TP_AvailabilitySource { get; set; }
        public bool TP_LinkAvailability { get; set; }
        public bool TP_OptionalServicesIndicator { get; set; }

        public string PC_SegmentKey { get; set; }
        public string EK_SegmentKey { get; set; }
        public string OmanAir_SegmentKey { get; set; }

        public string JM_SegmentSellKey { get; set; }

        public string Spicejet_SegmentSellKey { get; set; }
        public string GoFirst_SegmentSellKey { get; set; }
        public string GoFirst_FareSellKey { get; set; }
        public string Indigo_SegmentSellKey { get; set; }
        public string Indigo_FareSellKey { get; set; }
        /// <summary>
        /// Indigo_Is_International is a bool, so "not set" and false look the same to any code that
        /// reads it.
        /// </summary>
        public bool Indigo_Is_International { get; set; }
        public string Indigo_RuleNumber { get; set; }
        public string FN_SegmentSellKey { get; set; }
        public string ServiceBundleCode { get; set; }

        public string AJ_segmentKey { get; set; }

        public string F3_segmentKey { get; set; }
        public string Spicejet_FareSellKey { get; set; }
        public string Spicejet_JourneySellKey { get; set; }

        //Finish Used For Mystifly API to get Seat Flight Array
        public List<Air_ExtraService> listExtraServices { get; set; }

        /// <summary>
        /// The StopAirports property has the same name as its element type. Inside this class,
        /// List&lt;StopAirports&gt; and new StopAirports(...) still bind to the type, because only
        /// a type can stand there. The copy constructor writes this.StopAirports when it means the
        /// property.
        /// </summary>
        public List<StopAirports> StopAirports { get; set; }
        public string BagCode { get; set; }
        public string CodedStatus { get; set; }
        public string StatusCode { get; set; }
        public string FareBasis { get; set; }
        public string SystemPNRNo { get; set; }
        public string AirlinePNRNo { get; set; }

        //for showing meal status

        public string MealStatusCode { get; set; }
        public string MealStatus { get; set; }
        public string TF_SupplierClass { get; set; }
        public string DepartureTerminal { get; set; }
        public string ArrivalTerminal { get; set; }
        /// <summary>
        /// TP_FlightDetails is another property named after its element type. Type positions
        /// resolve to the class, and the copy constructor uses this.TP_FlightDetails for the
        /// property.
        /// </summary>
        public List<TP_FlightDetails> TP_FlightDetails { get; set; }

        public string AA_JourneyDuration { get; set; }
        public string AA_ArrivalDateTime { get; set; }
        public string AA_DepartureDateTime { get; set; }
        /// <summary>
        /// The element type TP_SegmentFlight is declared at the end of this file. Its copy
        /// constructor is what the FlightDetails copy constructor calls for each entry of this
        /// list.
        /// </summary>
        public List<TP_SegmentFlight> TP_SegmentFlight { get; set; }
        public string typeBaseAirSegment { get; set; }
        public string IRIX_SegmentKey { get; set; }
        public string FzV3_PFID { get; set; }
        public string FzV3_FareTypeID { get; set; }
        public string FzV3_FareTypeName { get; set; }
        public string FzV3_FareClass { get; set; }
        public string FzV3_FBCode { get; set; }
        public string AA_BunldedServiceId { get; set; }
        public string Myanmar_fareReferenceID { get; set; }
        public string Myanmar_fareInfo { get; set; }
        public string Myanmar_flightSegment { get; set; }
        public string JOURNEY_CODE { get; set; }
        public string CLASS_CODE { get; set; }
        public string AirSial_FareType { get; set; }
        public string Search_Key { get; set; }
        public string GetBrandedFares_Key { get; set; }
        public string Validate_Key { get; set; }
        public string Flyadeal_journeyKey { get; set; }
        public string Flyadeal_fareAvailabilityKey { get; set; }
        public string Flyadeal_reference { get; set; }
        public string Flyadeal_ssrReferences { get; set; }
        public string TP_ACHFareDetails { get; set; }
        public string FZ_DurationInMinutes { get; set; }
        public string PM_SegmentKey { get; set; }
        public string TouraBooking_SegmentKey { get; set; }
        public string AirIndiaExpress_SegmentSellKey { get; set; }
        /// <summary>
        /// The copy constructor has no line for AkasaAir_SegmentSellKey, so a copy holds null
        /// there.
        /// </summary>
        public string AkasaAir_SegmentSellKey { get; set; }
        /// <summary>
        /// SelectedSeatList is copied entry by entry through the SelectedSeat copy constructor,
        /// only when the source's list is non-null.
        /// </summary>
        public List<SelectedSeat> SelectedSeatList { get; set; }

        public string BilletBank_BrandCode { get; set; }

        public string fareRPH { get; set; }
        public string USBangla_Reference { get; set; }

        //FlyEgypt
        public string FlyEgypt_DepartureDateTime { get; set; }

        public string FN_FareSellKey { get; set; }

        public string BadrAir_Reference { get; set; }

        public string KamAir_fareReferenceID { get; set; }

        public string KamAir_fareInfo { get; set; }
        public string KamAir_flightSegment { get; set; }
        public string PIAHITIT_flightSegment { get; set; }
        public string PIAHITIT_fareReferenceID { get; set; }
        public string PIAHITIT_fareReferenceCode { get; set; }
        public string FN_SeatMapLog { get; set; }
        public string SupplierFareName { get; set; }

        public string PIAHITIT_resBookDesigQuantity { get; set; }
        public string PIAHITIT_FareInfo { get; set; }
        public string FN_FlightDetails_JourneySellKey { get; set; }
        public string Indigo_SeatMapLog { get; set; }
        public string fareref { get; set; }
        public string KplusSegmentRef { get; set; }
        public string FlyErbil_DepartureDateTime { get; set; }
        public string PKFares_SegmentId { get; set; }
        public string PKFares_arrivalDate { get; set; }
        public string PKFares_arrivalTime { get; set; }
        public string PKFares_departureDate { get; set; }
        public string PKFares_departureTime { get; set; }
        public string Verteil_SegmentKey { get; set; }
        public string Verteil_SegmentKey_FlightPrice { get; set; }

        public string Verteil_ClassOfService_ref { get; set; }
        public string Verteil_ClassOfService_code { get; set; }
        public string Verteil_ClassOfService_ref_FlightPrice { get; set; }
        public string Verteil_ClassOfService_code_FlightPrice { get; set; }

        public string Verteil_MarketingCarrier { get; set; }
        public string Verteil_OperatingCarrier { get; set; }
        public string Verteil_FlightDetail { get; set; }
        public string Verteil_SegmentKey_OrderCreate { get; set; }
        public string Babylon_PaxSegmentRefID { get; set; }
        /// <summary>
        /// CloudFares_fareFamilyname is not assigned by the copy constructor, so a copy holds null.
        /// </summary>
        public string CloudFares_fareFamilyname { get; set; }
        public string BookingagoraSegmentRef { get; set; }
        /// <summary>
        /// The full name TalviNex.Model.SeatInfo fixes the element type to the Model namespace's
        /// class, whatever other SeatInfo types are in scope.
        /// </summary>
        public List<TalviNex.Model.SeatInfo> seats { get; set; }
        public string TKNDC_SegmentKey { get; set; }
        /// <summary>
        /// CarbonEmission is kept as text. It is copied as a string reference, which is equivalent
        /// to copying the value because strings cannot be changed in place.
        /// </summary>
        public string CarbonEmission { get; set; }
        public string NesmaAirline_flightSegment { get; set; }
        public string NesmaAirline_fareInfo { get; set; }
        public string NesmaAirline_fareReferenceID { get; set; }
        public string NesmaAirline_resBookDesigQuantity { get; set; }

        /// <summary>
        /// C# supplies no parameterless constructor once another constructor is declared, so this
        /// empty one is what lets code write new FlightDetails() or use an object initializer. It
        /// leaves reference properties null and value properties at their defaults:
        /// DateTime.MinValue, 0 or false.
        /// </summary>
        public FlightDetails()
        {
        }

        /// <summary>
        /// Builds a copy of objflightDetails. The argument must not be null: the first line reads
        /// objflightDetails.RPHNo, which would throw a NullReferenceException. Scalars are copied
        /// first and the lists after. No step depends on another, so the order of the assignments
        /// does not change the result.
        /// </summary>
        public FlightDetails(FlightDetails objflightDetails)
        {
            // Each scalar assignment stands alone. Strings are shared between source and copy,
            // which is harmless because they cannot be modified. DateTime, short, int, decimal and
            // bool values are copied outright.
            RPHNo = objflightDetails.RPHNo;
            FlightNo = objflightDetails.FlightNo;
            FlightId = objflightDetails.FlightId;
            SegmentCode = objflightDetails.SegmentCode;
            Id = objflightDetails.Id;
            SegmentNo = objflightDetails.SegmentNo;
            Status = objflightDetails.Status;
            MarriageGrp = objflightDetails.MarriageGrp;
            DepartureCountryCode = objflightDetails.DepartureCountryCode;
            DepartureCountryName = objflightDetails.DepartureCountryName;
            DepartureCity = objflightDetails.DepartureCity;
            DepartureCityCode = objflightDetails.DepartureCityCode;
            DepartureLocation = objflightDetails.DepartureLocation;
            DepartureAirportName = objflightDetails.DepartureAirportName;
            DepartureDateTime = objflightDetails.DepartureDateTime;
            DepartureDateTimeGMT = objflightDetails.DepartureDateTimeGMT;
            DepartureDuration = objflightDetails.DepartureDuration;
            DeptLTV = objflightDetails.DeptLTV;
            ArrivalLocation = objflightDetails.ArrivalLocation;
            ArrivalAirportName = objflightDetails.ArrivalAirportName;
            ArrivalCountryName = objflightDetails.ArrivalCountryName;
            ArrivalCountryCode = objflightDetails.ArrivalCountryCode;
            ArrivalCityCode = objflightDetails.ArrivalCityCode;
            ArrivalCity = objflightDetails.ArrivalCity;
            ArrivalDateTime = objflightDetails.ArrivalDateTime;
            ArrivalDateTimeGMT = objflightDetails.ArrivalDateTimeGMT;
            ArrivalDuration = objflightDetails.ArrivalDuration;
            ArrvLTV = objflightDetails.ArrvLTV;
            SeatXmlFile = objflightDetails.SeatXmlFile;
            SeatNumber = objflightDetails.SeatNumber;
            SeatNumberFormatted = objflightDetails.SeatNumberFormatted;
            SeatStatusCode = objflightDetails.SeatStatusCode;
            SeatStatus = objflightDetails.SeatStatus;
            Duration = objflightDetails.Duration;
            ElapsedTime = objflightDetails.ElapsedTime;
            TimeBetweenFlights = objflightDetails.TimeBetweenFlights;
            // TechnicalStops is an int and IsSelfTransfer a bool. Both are copied by value, so
            // later changes on the source do not reach the copy.
            TechnicalStops = objflightDetails.TechnicalStops;
            IsSelfTransfer = objflightDetails.IsSelfTransfer;
            AirCraft = objflightDetails.AirCraft;
            TP_Equipment = objflightDetails.TP_Equipment;
            AirCraftCode = objflightDetails.AirCraftCode;
            AirlineName = objflightDetails.AirlineName;
            AirlineCode = objflightDetails.AirlineCode;
            OperatingAirlineCode = objflightDetails.OperatingAirlineCode;
            OperatingAirlineName = objflightDetails.OperatingAirlineName;
            ResBookDesigCode = objflightDetails.ResBookDesigCode;
            ETicket = objflightDetails.ETicket;
            FlightClassCode = objflightDetails.FlightClassCode;
            FlightClass = objflightDetails.FlightClass;
            FareBasisCode = objflightDetails.FareBasisCode;
            SeatAvailability = objflightDetails.SeatAvailability;
            BaggageAllowance = objflightDetails.BaggageAllowance;
            BaggageSize = objflightDetails.BaggageSize;
            BaggageType = objflightDetails.BaggageType;
            FlayDealTimeDifferent = objflightDetails.FlayDealTimeDifferent;
            IncludedBaggage = objflightDetails.IncludedBaggage;
            CabinBaggage = objflightDetails.CabinBaggage;

            Rule_TP_FareInfoRef = objflightDetails.Rule_TP_FareInfoRef;
            Rule_TP_ProviderCode = objflightDetails.Rule_TP_ProviderCode;
            Rule_TP_FareRuleKey = objflightDetails.Rule_TP_FareRuleKey;

            BrandName = objflightDetails.BrandName;
            Rule_TP_DealCode = objflightDetails.Rule_TP_DealCode;
            TP_SegmentKey = objflightDetails.TP_SegmentKey;
            TP_ObjAirSegment = objflightDetails.TP_ObjAirSegment;
            TP_SeatMapLog = objflightDetails.TP_SeatMapLog;
            TP_Group = objflightDetails.TP_Group;
            TP_DepartureTimeString = objflightDetails.TP_DepartureTimeString;
            TP_ArrivalTimeString = objflightDetails.TP_ArrivalTimeString;
            TP_Original_Terminal = objflightDetails.TP_Original_Terminal;
            TP_Destination_Terminal = objflightDetails.TP_Destination_Terminal;
            TP_HostTokenRef = objflightDetails.TP_HostTokenRef;
            TP_HostToken = objflightDetails.TP_HostToken;
            TP_Connection_StopOver = objflightDetails.TP_Connection_StopOver;
            TP_Connection_Id = objflightDetails.TP_Connection_Id;
            TP_PolledAvailabilityOption = objflightDetails.TP_PolledAvailabilityOption;
            TP_AvailabilitySource = objflightDetails.TP_AvailabilitySource;
            TP_LinkAvailability = objflightDetails.TP_LinkAvailability;
            TP_OptionalServicesIndicator = objflightDetails.TP_OptionalServicesIndicator;
            // The supplier-prefixed keys from here on are plain strings. The copy receives the
            // same text, and nothing here validates or transforms it.
            PC_SegmentKey = objflightDetails.PC_SegmentKey;
            EK_SegmentKey = objflightDetails.EK_SegmentKey;
            OmanAir_SegmentKey = objflightDetails.OmanAir_SegmentKey;
            JM_SegmentSellKey = objflightDetails.JM_SegmentSellKey;

            Spicejet_SegmentSellKey = objflightDetails.Spicejet_SegmentSellKey;
            GoFirst_SegmentSellKey = objflightDetails.GoFirst_SegmentSellKey;
            GoFirst_FareSellKey = objflightDetails.GoFirst_FareSellKey;
            Indigo_SegmentSellKey = objflightDetails.Indigo_SegmentSellKey;
            Indigo_FareSellKey = objflightDetails.Indigo_FareSellKey;
            Indigo_Is_International = objflightDetails.Indigo_Is_International;
            Indigo_RuleNumber = objflightDetails.Indigo_RuleNumber;
            FN_SegmentSellKey = objflightDetails.FN_SegmentSellKey;
            ServiceBundleCode = objflightDetails.ServiceBundleCode;
            AJ_segmentKey = objflightDetails.AJ_segmentKey;

            F3_segmentKey = objflightDetails.F3_segmentKey;

            BagCode = objflightDetails.BagCode;
            CodedStatus = objflightDetails.CodedStatus;
            StatusCode = objflightDetails.StatusCode;
            FareBasis = objflightDetails.FareBasis;
            SystemPNRNo = objflightDetails.SystemPNRNo;
            AirlinePNRNo = objflightDetails.AirlinePNRNo;

            //for showing meal status
            MealStatusCode = objflightDetails.MealStatusCode;
            MealStatus = objflightDetails.MealStatus;
            TF_SupplierClass = objflightDetails.TF_SupplierClass;
            DepartureTerminal = objflightDetails.DepartureTerminal;
            ArrivalTerminal = objflightDetails.ArrivalTerminal;

            AA_JourneyDuration = objflightDetails.AA_JourneyDuration;
            AA_ArrivalDateTime = objflightDetails.AA_ArrivalDateTime;
            AA_DepartureDateTime = objflightDetails.AA_DepartureDateTime;
            typeBaseAirSegment = objflightDetails.typeBaseAirSegment;
            IRIX_SegmentKey = objflightDetails.IRIX_SegmentKey;
            FzV3_PFID = objflightDetails.FzV3_PFID;
            FzV3_FareTypeID = objflightDetails.FzV3_FareTypeID;
            FzV3_FareTypeName = objflightDetails.FzV3_FareTypeName;
            FzV3_FareClass = objflightDetails.FzV3_FareClass;
            FzV3_FBCode = objflightDetails.FzV3_FBCode;
            AA_BunldedServiceId = objflightDetails.AA_BunldedServiceId;
            Myanmar_fareReferenceID = objflightDetails.Myanmar_fareReferenceID;
            Myanmar_fareInfo = objflightDetails.Myanmar_fareInfo;
            Myanmar_flightSegment = objflightDetails.Myanmar_flightSegment;
            JOURNEY_CODE = objflightDetails.JOURNEY_CODE;
            CLASS_CODE = objflightDetails.CLASS_CODE;
            AirSial_FareType = objflightDetails.AirSial_FareType;
            Search_Key = objflightDetails.Search_Key;
            GetBrandedFares_Key = objflightDetails.GetBrandedFares_Key;
            Validate_Key = objflightDetails.Validate_Key;
            Flyadeal_journeyKey = objflightDetails.Flyadeal_journeyKey;
            Flyadeal_fareAvailabilityKey = objflightDetails.Flyadeal_fareAvailabilityKey;
            Flyadeal_reference = objflightDetails.Flyadeal_reference;
            Flyadeal_ssrReferences = objflightDetails.Flyadeal_ssrReferences;
            // TimeBetweenFlightsInMinuts is copied on its own line, apart from TimeBetweenFlights.
            // A copy therefore carries whatever pair the source held, matching or not.
            TimeBetweenFlightsInMinuts = objflightDetails.TimeBetweenFlightsInMinuts;
            TP_ACHFareDetails = objflightDetails.TP_ACHFareDetails;
            FZ_DurationInMinutes = objflightDetails.FZ_DurationInMinutes;
            PM_SegmentKey = objflightDetails.PM_SegmentKey;
            TouraBooking_SegmentKey = objflightDetails.TouraBooking_SegmentKey;
            AirIndiaExpress_SegmentSellKey = objflightDetails.AirIndiaExpress_SegmentSellKey;

            BilletBank_BrandCode = objflightDetails.BilletBank_BrandCode;
            fareRPH = objflightDetails.fareRPH;
            FN_FareSellKey = objflightDetails.FN_FareSellKey;
            USBangla_Reference = objflightDetails.USBangla_Reference;
            BadrAir_Reference = objflightDetails.BadrAir_Reference;
            KamAir_fareReferenceID = objflightDetails.KamAir_fareReferenceID;
            KamAir_fareInfo = objflightDetails.KamAir_fareInfo;
            KamAir_flightSegment = objflightDetails.KamAir_flightSegment;
            PIAHITIT_flightSegment = objflightDetails.PIAHITIT_flightSegment;
            PIAHITIT_fareReferenceID = objflightDetails.PIAHITIT_fareReferenceID;
            PIAHITIT_fareReferenceCode = objflightDetails.PIAHITIT_fareReferenceCode;
            SupplierFareName = objflightDetails.SupplierFareName;
            FN_SeatMapLog = objflightDetails.FN_SeatMapLog;
            PIAHITIT_resBookDesigQuantity = objflightDetails.PIAHITIT_resBookDesigQuantity;
            PIAHITIT_FareInfo = objflightDetails.PIAHITIT_FareInfo;
            FN_FlightDetails_JourneySellKey = objflightDetails.FN_FlightDetails_JourneySellKey;
            Indigo_SeatMapLog = objflightDetails.Indigo_SeatMapLog;
            Spicejet_FareSellKey = objflightDetails.Spicejet_FareSellKey;
            Spicejet_JourneySellKey = objflightDetails.Spicejet_JourneySellKey;
            fareref = objflightDetails.fareref;
            KplusSegmentRef = objflightDetails.KplusSegmentRef;
            FlyErbil_DepartureDateTime = objflightDetails.FlyErbil_DepartureDateTime;
            PKFares_SegmentId = objflightDetails.PKFares_SegmentId;
            PKFares_arrivalDate = objflightDetails.PKFares_arrivalDate;
            PKFares_arrivalTime = objflightDetails.PKFares_arrivalTime;
            PKFares_departureDate = objflightDetails.PKFares_departureDate;
            PKFares_departureTime = objflightDetails.PKFares_departureTime;
            Verteil_SegmentKey = objflightDetails.Verteil_SegmentKey;
            Verteil_SegmentKey_FlightPrice = objflightDetails.Verteil_SegmentKey_FlightPrice;
            Verteil_ClassOfService_code = objflightDetails.Verteil_ClassOfService_code;
            Verteil_ClassOfService_ref = objflightDetails.Verteil_ClassOfService_ref;
            Verteil_MarketingCarrier = objflightDetails.Verteil_MarketingCarrier;
            Verteil_OperatingCarrier = objflightDetails.Verteil_OperatingCarrier;
            Verteil_FlightDetail = objflightDetails.Verteil_FlightDetail;
            Verteil_ClassOfService_code_FlightPrice = objflightDetails.Verteil_ClassOfService_code_FlightPrice;
            Verteil_ClassOfService_ref_FlightPrice = objflightDetails.Verteil_ClassOfService_ref_FlightPrice;
            Verteil_SegmentKey_OrderCreate = objflightDetails.Verteil_SegmentKey_OrderCreate;
            Babylon_PaxSegmentRefID = objflightDetails.Babylon_PaxSegmentRefID;
            TKNDC_SegmentKey = objflightDetails.TKNDC_SegmentKey;
            BookingagoraSegmentRef = objflightDetails.BookingagoraSegmentRef;
            CarbonEmission = objflightDetails.CarbonEmission;
            NesmaAirline_flightSegment = objflightDetails.NesmaAirline_flightSegment;
            NesmaAirline_fareInfo = objflightDetails.NesmaAirline_fareInfo;
            NesmaAirline_fareReferenceID = objflightDetails.NesmaAirline_fareReferenceID;
            // This is the last scalar assignment. Any property without a line in this block keeps
            // its default in the copy, for example MystiFly_SegmentRef and
            // FareSearchReferenceCode. A newly added property needs its own line here for its
            // value to reach copies.
            NesmaAirline_resBookDesigQuantity = objflightDetails.NesmaAirline_resBookDesigQuantity;
            //Here BookingClassAvails Overides
            if (objflightDetails.BookingClassAvails != null)
            {
                // A null source list skips this block, so the copy keeps null. An empty source
                // gives a new empty list. With three source entries, the loop builds a new list of
                // three new BookingClassAvail objects, made from entries 0, 1 and 2 in that order.
                var tempvar = new List<BookingClassAvail>();
                // Count() is the System.Linq extension method. On a List it returns the list's
                // Count. It is re-read from the source list on every pass of the loop.
                for (var i = 0; i < objflightDetails.BookingClassAvails.Count(); i++)
                {
                    tempvar.Add(new BookingClassAvail(objflightDetails.BookingClassAvails[i]));
                }
                // The property receives the newly built list, never the source's. Adding or
                // removing entries on either object's list afterwards does not show in the other.
                BookingClassAvails = tempvar;
            }
            //Here Meal Data List Overides
            if (objflightDetails.MealDataList != null)
            {
                // Follows the same rule as BookingClassAvails: null stays null, and empty becomes
                // a new empty list. Each MealData entry is passed to MealData's copy constructor
                // in source order.
                var tempvar = new List<MealData>();
                for (var i = 0; i < objflightDetails.MealDataList.Count(); i++)
                {
                    tempvar.Add(new MealData(objflightDetails.MealDataList[i]));
                }
                // MealDataList on the copy is a different list object from the source's, even when
                // both hold the same number of entries.
                MealDataList = tempvar;
            }

            //Here Seat Data List Overides
            if (objflightDetails.SeatDataList != null)
            {
                // SeatDataList is rebuilt the same way. With two source seats, the copy gets a new
                // list of two SeatData objects made from indexes 0 and 1.
                var tempvar = new List<SeatData>();
                for (var i = 0; i < objflightDetails.SeatDataList.Count(); i++)
                {
                    tempvar.Add(new SeatData(objflightDetails.SeatDataList[i]));
                }
                SeatDataList = tempvar;
            }
            //Here TP_FlightDetails Overides
            if (objflightDetails.TP_FlightDetails != null)
            {
                // new List<TP_FlightDetails>() and new TP_FlightDetails(...) name the type. The
                // assignment below uses this. to name the property that shares that name.
                var tempvar = new List<TP_FlightDetails>();
                for (var i = 0; i < objflightDetails.TP_FlightDetails.Count(); i++)
                {
                    tempvar.Add(new TP_FlightDetails(objflightDetails.TP_FlightDetails[i]));
                }
                // After this line, the copy's TP_FlightDetails list holds only objects created by
                // the loop, and none of the source's list instances.
                this.TP_FlightDetails = tempvar;
            }
            //Here Air_ExtraService Overides
            if (objflightDetails.listExtraServices != null)
            {
                // Extra services follow the same null and empty rules as the other lists. Entry
                // order is preserved because the loop walks indexes from 0 upward.
                var tempvar = new List<Air_ExtraService>();
                for (var i = 0; i < objflightDetails.listExtraServices.Count(); i++)
                {
                    tempvar.Add(new Air_ExtraService(objflightDetails.listExtraServices[i]));
                }
                listExtraServices = tempvar;
            }
            //Here StopAirports Overides
            if (objflightDetails.StopAirports != null)
            {
                // new StopAirports(...) binds to the element type's copy constructor, even though
                // the property has the same name.
                var tempvar = new List<StopAirports>();
                for (var i = 0; i < objflightDetails.StopAirports.Count(); i++)
                {
                    tempvar.Add(new StopAirports(objflightDetails.StopAirports[i]));
                }
                // this.StopAirports makes it plain that the property, not the type, receives the
                // new list.
                this.StopAirports = tempvar;
            }
            //Here TP_SegmentFlight Overides
            if (objflightDetails.TP_SegmentFlight != null)
            {
                // Each entry goes through the TP_SegmentFlight copy constructor further down this
                // file, which copies all eleven of its string properties.
                var tempvar = new List<TP_SegmentFlight>();
                for (var i = 0; i < objflightDetails.TP_SegmentFlight.Count(); i++)
                {
                    tempvar.Add(new TP_SegmentFlight(objflightDetails.TP_SegmentFlight[i]));
                }
                this.TP_SegmentFlight = tempvar;
            }

            //Here SelectedSeatList Overides
            if (objflightDetails.SelectedSeatList != null)
            {
                // SelectedSeatList is rebuilt only when the source's list is non-null. Otherwise
                // it stays null, as set by the parameterless state of a new object.
                var tempvar = new List<SelectedSeat>();
                for (var i = 0; i < objflightDetails.SelectedSeatList.Count(); i++)
                {
                    tempvar.Add(new SelectedSeat(objflightDetails.SelectedSeatList[i]));
                }
                SelectedSeatList = tempvar;
            }

            //Here seats Overides
            if (objflightDetails.seats != null)
            {
                // seats follows the same null and empty rules as the lists above. The new list is
                // what the copy exposes, never the source's list instance.
                var tempvar = new List<TalviNex.Model.SeatInfo>();
                for (var i = 0; i < objflightDetails.seats.Count(); i++)
                {
                    // The full type name TalviNex.Model.SeatInfo is written out here, matching the
                    // property's declared type. This keeps the element type fixed to the Model
                    // namespace's SeatInfo.
                    tempvar.Add(new TalviNex.Model.SeatInfo(objflightDetails.seats[i]));
                }
                seats = tempvar;
            }
        }
        /// <summary>
        /// FareSearchReferenceCode is declared after the constructors, and the copy constructor has
        /// no line for it, so a copy holds null here.
        /// </summary>
        public string FareSearchReferenceCode { get; set; }
    }

    /// <summary>
    /// TP_SegmentFlight is also marked [Serializable]. All its properties are strings, so its
    /// fields need nothing further to serialize.
    /// </summary>
    [Serializable]
    public class TP_SegmentFlight
    {
        /// <summary>
        /// In this class, FlightDetails is a string property that shares its name with the
        /// FlightDetails class above. Member accesses such as objTP_SegmentFlight.FlightDetails
        /// read this string.
        /// </summary>
        public string FlightDetails { get; set; }
        public string Key { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// DepartureTime, ArrivalTime, FlightTime and TravelTime are kept as text. Nothing in this
        /// class parses them or checks that they are consistent with each other.
        /// </summary>
        public string DepartureTime { get; set; }
        public string ArrivalTime { get; set; }
        public string FlightTime { get; set; }
        public string TravelTime { get; set; }
        public string Equipment { get; set; }
        public string OriginTerminal { get; set; }
        public string DestinationTerminal { get; set; }

        /// <summary>
        /// This empty constructor keeps new TP_SegmentFlight() and object initializers available,
        /// now that a copy constructor is declared. Every property starts null.
        /// </summary>
        public TP_SegmentFlight()
        {
        }

        /// <summary>
        /// Copies all eleven properties from objTP_SegmentFlight, which must not be null or the
        /// first line throws a NullReferenceException. The values are immutable strings, so sharing
        /// them gives the same result as copying them.
        /// </summary>
        public TP_SegmentFlight(TP_SegmentFlight objTP_SegmentFlight)
        {
            // Each assignment is independent, so the order of these eleven lines does not affect
            // the copy.
            FlightDetails = objTP_SegmentFlight.FlightDetails;
            Key = objTP_SegmentFlight.Key;
            Origin = objTP_SegmentFlight.Origin;
            Destination = objTP_SegmentFlight.Destination;
            DepartureTime = objTP_SegmentFlight.DepartureTime;
            ArrivalTime = objTP_SegmentFlight.ArrivalTime;
            FlightTime = objTP_SegmentFlight.FlightTime;
            TravelTime = objTP_SegmentFlight.TravelTime;
            Equipment = objTP_SegmentFlight.Equipment;
            OriginTerminal = objTP_SegmentFlight.OriginTerminal;
            DestinationTerminal = objTP_SegmentFlight.DestinationTerminal;
        }
    }
}
