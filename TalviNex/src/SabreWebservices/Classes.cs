/*
 * Defines data-holder classes for flight search results. AirResultFromTo holds one result's route,
 * timing, fare-rule and price fields, plus a long run of carrier-prefixed keys. The smaller
 * classes pair a reference string with a passenger type or service code. Every class has a
 * parameterless constructor and a copy constructor that assigns member by member.
 * AirResultFromTo's copy constructor rebuilds its nested object lists from element copies made by
 * each element type's own copy constructor, including the two offer-item classes defined at the
 * end. Apart from the computed Stops property, nothing here validates, converts or links one value
 * to another.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// Flat record of one departure-to-arrival result. Nothing ties one property to another except
    /// Stops, which is computed. Every other property is a plain auto-property that stays null,
    /// zero, false or DateTime.MinValue until something assigns it. Most carrier-prefixed keys
    /// therefore stay at their defaults on any one instance, and the copy constructor below is the
    /// one place that must name every stored property.
    /// </summary>
    [Serializable]
    public class AirResultFromTo
    {
        #region Properties

        public string DepartureLocation { get; set; }
        /// <summary>
        /// Stored separately from DepartureLocation and never derived from it, so code that wants
        /// both filled has to set both; the same holds for Orgine_ArrivalLocation.
        /// </summary>
        public string Orgine_DepartureLocation { get; set; }
        public string DepartureAirportName { get; set; }
        public string DepartureCityCode { get; set; }
        public string DepartureCity { get; set; }
        public DateTime DepartureDateTime { get; set; }
        /// <summary>
        /// Kept apart from DepartureDateTime with no conversion between them. DateTime itself
        /// carries no offset, so the GMT meaning exists only in how callers fill it.
        /// </summary>
        public DateTime DepartureDateTimeGMT { get; set; }
        /// <summary>
        /// DepartureDuration and ArrivalDuration are DateTime values, not TimeSpan. Unset, they
        /// equal DateTime.MinValue, which any arithmetic on them has to allow for.
        /// </summary>
        public DateTime DepartureDuration { get; set; }
        public DateTime DepartureTime { get; set; }
        public string ArrivalCityCode { get; set; }
        public string ArrivalCity { get; set; }
        public string ArrivalAirportName { get; set; }
        public string ArrivalLocation { get; set; }
        public string Orgine_ArrivalLocation { get; set; }
        public DateTime ArrivalDateTime { get; set; }
        public DateTime ArrivalDateTimeGMT { get; set; }
        public DateTime ArrivalDuration { get; set; }
        public DateTime ArrivalTime { get; set; }
        public string ArrivalTerminal { get; set; }
        public string DepartureTerminal { get; set; }
        public string Rule_FareReference { get; set; }
        public string Rule_FilingAirline { get; set; }
        public string Rule_DepartureLocation { get; set; }
        public string Rule_ArrivalLocation { get; set; }
        public string Rule_Description { get; set; }
        public string Rule_TP_FareInfoRef { get; set; }
        public string Rule_TP_ProviderCode { get; set; }
        public string Rule_TP_FareRuleKey { get; set; }
        /// <summary>
        /// Amount and flag are independent: IsFlexiFare is not set from FlexiFareAmount, so a
        /// non-zero amount can sit beside false and the reverse.
        /// </summary>
        public decimal FlexiFareAmount { get; set; }
        public string JourneyType { get; set; }
        public bool IsFlexiFare { get; set; }
        /// <summary>
        /// TimeInMins, Duration and DurationInMinutes are three separate stores of a trip length,
        /// an int and two strings. Nothing keeps them in step, so updating one leaves the others as
        /// they were.
        /// </summary>
        public int TimeInMins { get; set; }
        public string Duration { get; set; }
        public string DurationInMinutes { get; set; }
        public string AkasaAir_BundleCode { get; set; }
        public string PIAHITIT_internalID { get; set; }
        
        /// <summary>
        /// Read-only and computed on each read, so it always reflects the current FlightDetails
        /// list and is never copied or stored.
        /// </summary>
        public int Stops
        {
            get
            {
                // With no segment list assigned the result is 0, the same value a single-segment
                // result gives.
                if (FlightDetails != null)
                {
                    // One segment per list entry, so stops are segments minus one. Three segments
                    // give 3 - 1 = 2 and one segment gives 0. An empty, non-null list gives -1,
                    // which callers comparing against 0 should expect.
                    return FlightDetails.Count - 1;
                }

                return 0;
            }
        }
        /// <summary>
        /// A stored count kept apart from the computed Stops. The two can disagree, since neither
        /// is ever set from the other.
        /// </summary>
        public int FlightStops { get; set; }
        public string AirlineName { get; set; }
        public string AirlineCode { get; set; }
        public string ValidatingAirlineCode { get; set; }
        public bool HasMultipleAirlines { get; set; }
        /// <summary>
        /// Drives Stops, so replacing or editing this list changes the stop count seen by every
        /// later read.
        /// </summary>
        public List<FlightDetails> FlightDetails { get; set; }
        public List<HotelDetails> HotelDetails { get; set; }

        /// <summary>
        /// Integer ids default to 0, so an id that was never assigned reads the same as a real id
        /// of 0; the same holds for the other int ids in this class.
        /// </summary>
        public int fzFareInfoId { get; set; }
        public int SereneAir_FareInfoId { get; set; }        
        
        public int LFID { get; set; }        
        public string FareId { get; set; }

        public string JM_JourneySellKey { get; set; }
        public string JM_FareSellKey { get; set; }

        public string Spicejet_JourneySellKey { get; set; }
        public string Spicejet_FareSellKey { get; set; }
        
        public string GoFirst_JourneySellKey { get; set; }
        public string GoFirst_FareSellKey { get; set; }

        public string Indigo_JourneySellKey { get; set; }
        public string Indigo_FareSellKey { get; set; }
        public bool Indigo_Is_International { get; set; }

        public string DepartureCountryCode { get; set; }
        public string ArrivalCountryCode{ get; set; }
        public string FN_JourneySellKey { get; set; }
        public string FN_FareSellKey { get; set; }
        public string FN_ClassOfService { get; set; }
        /// <summary>
        /// These three service lists, like FlightDetails and HotelDetails, start as null, not
        /// empty. Code must null-check before calling Count or enumerating.
        /// </summary>
        public List<Air_ExtraService> listExtraServices { get; set; }
        public List<AncillaryServices> listAncillaryServices { get; set; }
        public List<Air_HandBagService> listHandBagServices { get; set; }        
        
        public string DealCodeType { get; set; }
        public string DealCode { get; set; }
        
        public string OfferID { get; set; }
        /// <summary>
        /// Decimal, so prices keep exact base-10 cents; unset it reads 0m.
        /// </summary>
        public decimal OriginalNetPrice { get; set; }

        public string ViaBaggageKeys { get; set; }
        public string AJ_journeyKey { get; set; }
        public string AJ_fareAvailabilityKey { get; set; }
        public string AkasaAir_journeyKey { get; set; }
        public string AkasaAir_fareAvailabilityKey { get; set; }        
        public string JourneyRefID { get; set; }
        public string IRIX_key { get; set; }
        public string FzV3_LFID { get; set; }
        public string FzV3_FlightNo { get; set; }
        public string AA_BunldedServiceId { get; set; }
        public string AirSial_FlightNo { get; set; }
        public string AirSial_JOURNEY_CODE { get; set; }
        public string AirSial_CLASS_CODE { get; set; }
        public string Search_key { get; set; }
        public string GetBrandedFares_key { get; set; }
        public string Validate_key { get; set; }

        // Flyadeal Key
        public string Flyadeal_journeyKey { get; set; }
        public string Flyadeal_fareAvailabilityKey { get; set; }
        public string Flyadeal_reference { get; set; }
        public string Flyadeal_ssrReferences { get; set; }

        // BraveVo OLC Key
        public string BraveVo_OriginDestinationOptions { get; set; }
        public string BraveVo_Baggage { get; set; }

        public string Ariana_OriginDestinationOptions { get; set; }
        public string Ariana_Baggage { get; set; }

        // Emirates Private Market
        public string PM_OfferId { get; set; }

        public string TB_OfferId { get; set; }

        // BilletBank ProductId
        public string BilletBank_ProductId { get; set; }

        public string BilletBank_DepartureProductId { get; set; }
        public string BilletBank_ReturnProductId { get; set; }

        public string AirIndiaExpress_JourneySellKey { get; set; }
        public string AirIndiaExpress_FareSellKey { get; set; }
        public string BilletBank_guid { get; set; }

        public string Flyadeal_serviceBundleCodes { get; set; }

        public int SalamAir_FareInfoId { get; set; }
        public string SalamAir_BundleCode { get; set; }

        /// <summary>
        /// AkasaAir_FareAvailabilityKey and AkasaAir_JourneyKey differ from
        /// AkasaAir_fareAvailabilityKey and AkasaAir_journeyKey only by letter case. C# treats them
        /// as four separate properties, so a value written to one spelling is not visible through
        /// the other; the copy constructor copies all four.
        /// </summary>
        public string AkasaAir_FareAvailabilityKey { get; set; }
        public string AkasaAir_serviceBundleCodes { get; set; }
        public string AkasaAir_JourneyKey { get; set; }
        public string USBangla_RefSegment { get; set; }
        public string BadrAir_RefSegment { get; set; }
        public string MystiFly_FareSourceCode { get; set; }

        // SereneAirQuick
        public string SereneAirQuick_OfferID { get; set; }
        public string SereneAirQuick_OfferItemID { get; set; }
        public string AegeanAir_OfferID { get; set; }
        public string fareref { get; set; }
        public string KplusSegmentRef { get; set; }

        /// <summary>
        /// Elements are AegeanAir_OfferItemID, declared in this file; the copy constructor rebuilds
        /// this list from per-element copies.
        /// </summary>
        public List<AegeanAir_OfferItemID> ListOfferItemID { get; set; }
        public string PKFares_JourneyKey { get; set; }
        public string PKFares_JourneyValue { get; set; }
        public string TPNDC_BrandProductIDs { get; set; }
        
        public string CatalogProductIdentifierID { get; set; }
        public string CatalogProductIdentifier { get; set; }
        public string IKGlobal_FareKey { get; set; }

        public string ODKey { get; set; }
        /// <summary>
        /// Same pattern as ListOfferItemID but with TKNDC_OfferItemID elements. The property shares
        /// its name with that type's OfferItemIDs field apart from the final letter.
        /// </summary>
        public List<TKNDC_OfferItemID> OfferItemID { get; set; }

        public int AirFromToCount { get; set; }
        #endregion

        #region Addition fields

        public string FlightNo { get; set; }
        public string FlightClass { get; set; }
        public string RBD { get; set; }
        public string Baggage { get; set; }
        #endregion
        #region Indigo
        public string Indigo_BundleCode { get; set; }
        #endregion

        public string CounterMan_refnumber { get; set; }

        public string Cockpit_id { get; set; }
        /// <summary>
        /// A list of strings that the copy constructor assigns by reference, so a copy and its
        /// source share one list object.
        /// </summary>
        public List<string> Verteil_Service_ObjectKey { get; set; }

        public string BookingagoraSegmentRef { get; set; }

        public string FlyErbil_OriginDestinationOptions { get; set; }
        public string TotalCarbonEmission { get; set; }
        /// <summary>
        /// Like Verteil_Service_ObjectKey, both string lists here are shared, not rebuilt, when an
        /// instance is copied.
        /// </summary>
        public List<string> Pegasus_Description { get; set; }
        public List<string> PriceClassReference { get; set; }

        #region constructor

        /// <summary>
        /// Leaves all references null and value types at their defaults, so Stops reads 0 and every
        /// list must be created by the caller before use.
        /// </summary>
        public AirResultFromTo()
        {
            
           
        }

        /// <summary>
        /// Builds an independent copy of another result. The argument must not be null: the first
        /// member access on it would throw NullReferenceException. Each stored property is
        /// reassigned here, so a new property added to the class is not carried over by copies
        /// until a line for it is added below.
        /// </summary>
        public AirResultFromTo(AirResultFromTo objAirResultFromTo)
        {            
            // Plain assignment is enough for strings, because they are immutable, and for
            // DateTime, decimal, int and bool, because they are value types; only the list
            // properties need extra work.
            DepartureLocation = objAirResultFromTo.DepartureLocation;
            DepartureCountryCode = objAirResultFromTo.DepartureCountryCode;
            Orgine_DepartureLocation = objAirResultFromTo.Orgine_DepartureLocation;
            DepartureAirportName = objAirResultFromTo.DepartureAirportName;            
            DepartureCityCode = objAirResultFromTo.DepartureCityCode;
            DepartureCity = objAirResultFromTo.DepartureCity;
            DepartureDateTime = objAirResultFromTo.DepartureDateTime;
            DepartureDateTimeGMT = objAirResultFromTo.DepartureDateTimeGMT;
            DepartureDuration = objAirResultFromTo.DepartureDuration;
            DepartureTime = objAirResultFromTo.DepartureTime;
            ArrivalCityCode = objAirResultFromTo.ArrivalCityCode;
            ArrivalCity = objAirResultFromTo.ArrivalCity;
            ArrivalAirportName = objAirResultFromTo.ArrivalAirportName;
            ArrivalLocation = objAirResultFromTo.ArrivalLocation;
            ArrivalCountryCode = objAirResultFromTo.ArrivalCountryCode;
            Orgine_ArrivalLocation = objAirResultFromTo.Orgine_ArrivalLocation;
            ArrivalDateTime = objAirResultFromTo.ArrivalDateTime;
            ArrivalDateTimeGMT = objAirResultFromTo.ArrivalDateTimeGMT;
            ArrivalDuration = objAirResultFromTo.ArrivalDuration;
            ArrivalTime = objAirResultFromTo.ArrivalTime;
            ArrivalTerminal = objAirResultFromTo.ArrivalTerminal;
            DepartureTerminal = objAirResultFromTo.DepartureTerminal;
            Rule_FareReference = objAirResultFromTo.Rule_FareReference;
            Rule_FilingAirline = objAirResultFromTo.Rule_FilingAirline;
            Rule_DepartureLocation = objAirResultFromTo.Rule_DepartureLocation;
            Rule_ArrivalLocation = objAirResultFromTo.Rule_ArrivalLocation;
            Rule_Description = objAirResultFromTo.Rule_Description;
            Rule_TP_FareInfoRef = objAirResultFromTo.Rule_TP_FareInfoRef;
            Rule_TP_ProviderCode = objAirResultFromTo.Rule_TP_ProviderCode;
            Rule_TP_FareRuleKey = objAirResultFromTo.Rule_TP_FareRuleKey;
            FlexiFareAmount = objAirResultFromTo.FlexiFareAmount;
            JourneyType = objAirResultFromTo.JourneyType;
            IsFlexiFare = objAirResultFromTo.IsFlexiFare;
            TimeInMins = objAirResultFromTo.TimeInMins;
            Duration = objAirResultFromTo.Duration;
            DurationInMinutes = objAirResultFromTo.DurationInMinutes;
            AkasaAir_BundleCode = objAirResultFromTo.AkasaAir_BundleCode;
            FlightStops = objAirResultFromTo.FlightStops;
            AirlineName = objAirResultFromTo.AirlineName;
            AirlineCode = objAirResultFromTo.AirlineCode;
            ValidatingAirlineCode = objAirResultFromTo.ValidatingAirlineCode;
            HasMultipleAirlines = objAirResultFromTo.HasMultipleAirlines;
            fzFareInfoId = objAirResultFromTo.fzFareInfoId;
            SereneAir_FareInfoId = objAirResultFromTo.SereneAir_FareInfoId;
            LFID = objAirResultFromTo.LFID;
            FareId = objAirResultFromTo.FareId;

            JM_JourneySellKey = objAirResultFromTo.JM_JourneySellKey;
            JM_FareSellKey = objAirResultFromTo.JM_FareSellKey;

            Spicejet_JourneySellKey = objAirResultFromTo.Spicejet_JourneySellKey;
            Spicejet_FareSellKey = objAirResultFromTo.Spicejet_FareSellKey;

            GoFirst_JourneySellKey = objAirResultFromTo.GoFirst_JourneySellKey;
            GoFirst_FareSellKey = objAirResultFromTo.GoFirst_FareSellKey;


            Indigo_JourneySellKey = objAirResultFromTo.Indigo_JourneySellKey;            
            Indigo_FareSellKey = objAirResultFromTo.Indigo_FareSellKey;
            Indigo_Is_International = objAirResultFromTo.Indigo_Is_International;

            FN_JourneySellKey = objAirResultFromTo.FN_JourneySellKey;
            FN_FareSellKey = objAirResultFromTo.FN_FareSellKey;
            FN_ClassOfService = objAirResultFromTo.FN_ClassOfService;

            // Each object list is handled the same way. A null source stays null on the copy, an
            // empty source becomes a new empty list, and otherwise each element is passed to its
            // type's copy constructor. For example, two source services yield a fresh list of two
            // new objects, so adding to or removing from the copy's list leaves the source's list
            // untouched.
            if (objAirResultFromTo.listExtraServices != null)
            {
                List<Air_ExtraService> ObjList = new List<Air_ExtraService>();
                // Count() is the LINQ extension, which is why System.Linq is imported; the index
                // loop keeps elements in their source order.
                for (int i = 0; i < objAirResultFromTo.listExtraServices.Count(); i++)
                {
                    ObjList.Add(new Air_ExtraService(objAirResultFromTo.listExtraServices[i]));
                }

                listExtraServices = ObjList;
            }
             
           
            if (objAirResultFromTo.listAncillaryServices != null)
            { 
                List<AncillaryServices> ObjList = new List<AncillaryServices>();
                 
                for (int i = 0; i < objAirResultFromTo.listAncillaryServices.Count(); i++)
                { 
                    ObjList.Add(new AncillaryServices(objAirResultFromTo.listAncillaryServices[i]));
                }
                 
                listAncillaryServices = ObjList;
            }


            if (objAirResultFromTo.listHandBagServices != null)
            {
                List<Air_HandBagService> ObjList = new List<Air_HandBagService>();

                for (int i = 0; i < objAirResultFromTo.listHandBagServices.Count(); i++)
                {
                    ObjList.Add(new Air_HandBagService(objAirResultFromTo.listHandBagServices[i]));
                }

                listHandBagServices = ObjList;
            }

            // Copying FlightDetails element for element keeps the count, so the copy's computed
            // Stops matches the source's. A source with three segments gives a copy whose Stops
            // reads 2.
            if (objAirResultFromTo.FlightDetails != null)
            {
                List<FlightDetails> ObjList = new List<FlightDetails>();
                for (int i = 0; i < objAirResultFromTo.FlightDetails.Count(); i++)
                {
                    ObjList.Add(new FlightDetails(objAirResultFromTo.FlightDetails[i]));
                }

                this.FlightDetails = ObjList;
            }


            // Same null-preserving rebuild as the service lists, applied to hotel entries through
            // HotelDetails' copy constructor.
            if (objAirResultFromTo.HotelDetails != null)
            {
                List<HotelDetails> ObjList = new List<HotelDetails>();
              
                for (int i = 0; i < objAirResultFromTo.HotelDetails.Count(); i++)
                {
                  
                    ObjList.Add(new HotelDetails(objAirResultFromTo.HotelDetails[i]));
                }

                this.HotelDetails = ObjList;
            }


            DealCodeType = objAirResultFromTo.DealCodeType;
            DealCode = objAirResultFromTo.DealCode;
            
            OfferID = objAirResultFromTo.OfferID;
            OriginalNetPrice = objAirResultFromTo.OriginalNetPrice;

            
            ViaBaggageKeys = objAirResultFromTo.ViaBaggageKeys;
            AJ_journeyKey = objAirResultFromTo.AJ_journeyKey;
            AJ_fareAvailabilityKey = objAirResultFromTo.AJ_fareAvailabilityKey;
            JourneyRefID = objAirResultFromTo.JourneyRefID;
            IRIX_key = objAirResultFromTo.IRIX_key;
            FzV3_LFID = objAirResultFromTo.FzV3_LFID;
            FzV3_FlightNo = objAirResultFromTo.FzV3_FlightNo;
            AA_BunldedServiceId = objAirResultFromTo.AA_BunldedServiceId;

            AirSial_FlightNo = objAirResultFromTo.AirSial_FlightNo;
            AirSial_JOURNEY_CODE = objAirResultFromTo.AirSial_JOURNEY_CODE;
            AirSial_CLASS_CODE = objAirResultFromTo.AirSial_CLASS_CODE;

            Ariana_Baggage = objAirResultFromTo.Ariana_Baggage;
            Ariana_OriginDestinationOptions = objAirResultFromTo.Ariana_OriginDestinationOptions;

            Search_key = objAirResultFromTo.Search_key;
            GetBrandedFares_key = objAirResultFromTo.GetBrandedFares_key;
            Validate_key = objAirResultFromTo.Validate_key;
            Flyadeal_journeyKey = objAirResultFromTo.Flyadeal_journeyKey;
            Flyadeal_fareAvailabilityKey = objAirResultFromTo.Flyadeal_fareAvailabilityKey;
            Flyadeal_reference = objAirResultFromTo.Flyadeal_reference;
            Flyadeal_ssrReferences = objAirResultFromTo.Flyadeal_ssrReferences;

            BraveVo_OriginDestinationOptions = objAirResultFromTo.BraveVo_OriginDestinationOptions;
            BraveVo_Baggage = objAirResultFromTo.BraveVo_Baggage;

            PM_OfferId = objAirResultFromTo.PM_OfferId;
            TB_OfferId = objAirResultFromTo.TB_OfferId;

            BilletBank_ProductId = objAirResultFromTo.BilletBank_ProductId;
            BilletBank_DepartureProductId = objAirResultFromTo.BilletBank_DepartureProductId;
            BilletBank_ReturnProductId = objAirResultFromTo.BilletBank_ReturnProductId;
            BilletBank_guid = objAirResultFromTo.BilletBank_guid;

            AirIndiaExpress_FareSellKey = objAirResultFromTo.AirIndiaExpress_FareSellKey;
            AirIndiaExpress_JourneySellKey = objAirResultFromTo.AirIndiaExpress_JourneySellKey;


            // Both case variants of each Akasa key are copied one by one, because the class treats
            // them as different properties.
            AkasaAir_JourneyKey = objAirResultFromTo.AkasaAir_JourneyKey;
            AkasaAir_FareAvailabilityKey = objAirResultFromTo.AkasaAir_FareAvailabilityKey;
            AkasaAir_journeyKey = objAirResultFromTo.AkasaAir_journeyKey;
            AkasaAir_fareAvailabilityKey = objAirResultFromTo.AkasaAir_fareAvailabilityKey;
            AkasaAir_serviceBundleCodes = objAirResultFromTo.AkasaAir_serviceBundleCodes;
            Flyadeal_serviceBundleCodes = objAirResultFromTo.Flyadeal_serviceBundleCodes;

            SalamAir_FareInfoId = objAirResultFromTo.SalamAir_FareInfoId;
            SalamAir_BundleCode = objAirResultFromTo.SalamAir_BundleCode;

            USBangla_RefSegment = objAirResultFromTo.USBangla_RefSegment;
            BadrAir_RefSegment = objAirResultFromTo.BadrAir_RefSegment;
            MystiFly_FareSourceCode = objAirResultFromTo.MystiFly_FareSourceCode;

            SereneAirQuick_OfferID = objAirResultFromTo.SereneAirQuick_OfferID;
            SereneAirQuick_OfferItemID = objAirResultFromTo.SereneAirQuick_OfferItemID;
            AegeanAir_OfferID = objAirResultFromTo.AegeanAir_OfferID;
            fareref = objAirResultFromTo.fareref;
            KplusSegmentRef = objAirResultFromTo.KplusSegmentRef;


            // The local list is named like the property, so the property must be reached through
            // this at the assignment below. Dropping that qualifier would assign the local to
            // itself and leave the copy's property null.
            if (objAirResultFromTo.ListOfferItemID != null)
            {
                List<AegeanAir_OfferItemID> ListOfferItemID = new List<AegeanAir_OfferItemID>();

                for (int i = 0; i < objAirResultFromTo.ListOfferItemID.Count(); i++)
                {

                    ListOfferItemID.Add(new AegeanAir_OfferItemID(objAirResultFromTo.ListOfferItemID[i]));
                }

                this.ListOfferItemID = ListOfferItemID;
            }

            PKFares_JourneyKey = objAirResultFromTo.PKFares_JourneyKey;
            PKFares_JourneyValue = objAirResultFromTo.PKFares_JourneyValue;

            TPNDC_BrandProductIDs = objAirResultFromTo.TPNDC_BrandProductIDs;
            CatalogProductIdentifierID = objAirResultFromTo.CatalogProductIdentifierID;
            CatalogProductIdentifier = objAirResultFromTo.CatalogProductIdentifier;

            IKGlobal_FareKey = objAirResultFromTo.IKGlobal_FareKey;

      

            ODKey = objAirResultFromTo.ODKey;
            // ODKey is a plain string copy; the OfferItemID list then follows the same
            // local-shadows-property pattern, and needs this. for the same reason as
            // ListOfferItemID.
            if (objAirResultFromTo.OfferItemID != null)
            {
                List<TKNDC_OfferItemID> OfferItemID = new List<TKNDC_OfferItemID>();

                for (int i = 0; i < objAirResultFromTo.OfferItemID.Count(); i++)
                {

                    OfferItemID.Add(new TKNDC_OfferItemID(objAirResultFromTo.OfferItemID[i]));
                }

                this.OfferItemID = OfferItemID;
            }

            AirFromToCount = objAirResultFromTo.AirFromToCount;

            FlightNo = objAirResultFromTo.FlightNo;
            FlightClass = objAirResultFromTo.FlightClass;
            RBD = objAirResultFromTo.RBD;
            Baggage = objAirResultFromTo.Baggage;

            Indigo_BundleCode = objAirResultFromTo.Indigo_BundleCode;

            PIAHITIT_internalID = objAirResultFromTo.PIAHITIT_internalID;

            CounterMan_refnumber = objAirResultFromTo.CounterMan_refnumber;
            Cockpit_id = objAirResultFromTo.Cockpit_id;
            // Assigned by reference, unlike the object lists above, so adding or removing keys
            // through either instance changes what both see.
            Verteil_Service_ObjectKey = objAirResultFromTo.Verteil_Service_ObjectKey;
            
            
            BookingagoraSegmentRef = objAirResultFromTo.BookingagoraSegmentRef;
            FlyErbil_OriginDestinationOptions = objAirResultFromTo.FlyErbil_OriginDestinationOptions;

            TotalCarbonEmission = objAirResultFromTo.TotalCarbonEmission;

            // Both string lists are shared with the source instance, not copied.
            Pegasus_Description = objAirResultFromTo.Pegasus_Description;
            PriceClassReference =objAirResultFromTo.PriceClassReference;
        }

        
        #endregion
    }

    /// <summary>
    /// Pairs one key string with a passenger type string. Nothing checks either value, and the copy
    /// constructor copies both as they are.
    /// </summary>
    [Serializable]
    public class AljazeeraPassengerKey
    {
        public string Key { get; set; }
        public string PaxType { get; set; }

       

        /// <summary>
        /// Leaves Key and PaxType null.
        /// </summary>
        public AljazeeraPassengerKey() { }

        /// <summary>
        /// The argument must not be null; both strings are shared, which is harmless because
        /// strings are immutable.
        /// </summary>
        public AljazeeraPassengerKey(AljazeeraPassengerKey objAljazeeraPassengerKey)
        {
           
            Key = objAljazeeraPassengerKey.Key;         
            PaxType = objAljazeeraPassengerKey.PaxType;
        }
    }

    /// <summary>
    /// Same shape and copy rules as AljazeeraPassengerKey, but a distinct type, so instances of one
    /// cannot be used where the other is expected.
    /// </summary>
    [Serializable]
    public class FlyaDealPassengerKey
    {
        public string Key { get; set; }
        public string PaxType { get; set; }

        public FlyaDealPassengerKey() { }

        public FlyaDealPassengerKey(FlyaDealPassengerKey objFlyaDealPassengerKey)
        {

            Key = objFlyaDealPassengerKey.Key;
            PaxType = objFlyaDealPassengerKey.PaxType;
        }
    }

    /// <summary>
    /// Pairs a reference id with a passenger type; the copy constructor requires a non-null
    /// argument.
    /// </summary>
    [Serializable]
    public class BilletBank_paxreferenceid
    {
        public string paxreferenceid { get; set; }
        public string PaxType { get; set; }

        public BilletBank_paxreferenceid() { }

        public BilletBank_paxreferenceid(BilletBank_paxreferenceid objBilletBank_paxreferenceid)
        {

            paxreferenceid = objBilletBank_paxreferenceid.paxreferenceid;
            PaxType = objBilletBank_paxreferenceid.PaxType;
        }
    }



    /// <summary>
    /// Holds a passenger reference id and passenger type; the parameterless constructor leaves both
    /// null.
    /// </summary>
    public class SereneAirQuickPaxRefID
    {
        public string PaxRefID { get; set; }
        public string PaxType { get; set; }


        public SereneAirQuickPaxRefID() { }

        /// <summary>
        /// Both PaxRefID and PaxType are assigned here.
        /// </summary>
        public SereneAirQuickPaxRefID(SereneAirQuickPaxRefID objSereneAirQuickPaxRefID)
        {
            
            PaxRefID = objSereneAirQuickPaxRefID.PaxRefID;
            PaxType = objSereneAirQuickPaxRefID.PaxType;
        }
    }

    /// <summary>
    /// Same two-field key-plus-passenger-type shape as the other passenger key classes; its copy
    /// constructor needs a non-null source.
    /// </summary>
    [Serializable]
    public class JambojetPassengerKey
    {
        public string Key { get; set; }
        public string PaxType { get; set; }

        public JambojetPassengerKey() { }

        public JambojetPassengerKey(JambojetPassengerKey objFlyaDealPassengerKey)
        {

            Key = objFlyaDealPassengerKey.Key;
            PaxType = objFlyaDealPassengerKey.PaxType;
        }
    }


    /// <summary>
    /// Holds two reference strings and a passenger type, all copied as they are by the copy
    /// constructor.
    /// </summary>
    [Serializable]
    public class USBanglaPAXReferenceKey
    {
        public string Ref { get; set; }
        public string RefClient { get; set; }
        public string PaxType { get; set; }

        public USBanglaPAXReferenceKey() { }

        public USBanglaPAXReferenceKey(USBanglaPAXReferenceKey ObjUSBanglaPAXReferenceKey)
        {
            Ref = ObjUSBanglaPAXReferenceKey.Ref;
            RefClient = ObjUSBanglaPAXReferenceKey.RefClient;
            PaxType = ObjUSBanglaPAXReferenceKey.PaxType;
        }
    }

    /// <summary>
    /// Links a service code to a passenger reference string. Nothing here checks that the reference
    /// matches any passenger.
    /// </summary>
    [Serializable]
    public class SpecialServices
    {
        public string RefPassenger { get; set; }
        public string Code { get; set; }

        public SpecialServices() { }

        /// <summary>
        /// Copies both strings; passing null throws on the first member access.
        /// </summary>
        public SpecialServices(SpecialServices ObjSpecialServices)
        {
            RefPassenger = ObjSpecialServices.RefPassenger;
            Code = ObjSpecialServices.Code;
        }
    }

    /// <summary>
    /// Same three fields as USBanglaPAXReferenceKey, but a separate type, so values must be copied
    /// field by field to move between the two.
    /// </summary>
    [Serializable]
    public class BadrAirPAXReferenceKey
    {
        public string Ref { get; set; }
        public string RefClient { get; set; }
        public string PaxType { get; set; }

        public BadrAirPAXReferenceKey() { }

        public BadrAirPAXReferenceKey(BadrAirPAXReferenceKey ObjBadrAirPAXReferenceKey)
        {
            Ref = ObjBadrAirPAXReferenceKey.Ref;
            RefClient = ObjBadrAirPAXReferenceKey.RefClient;
            PaxType = ObjBadrAirPAXReferenceKey.PaxType;
        }
    }
    /// <summary>
    /// Element type of AirResultFromTo.ListOfferItemID. Its copy constructor is what that list's
    /// rebuild calls for each entry.
    /// </summary>
    public class AegeanAir_OfferItemID
    {
        public string OfferItemID { get; set; }
        public string PaxType { get; set; }

        public AegeanAir_OfferItemID() { }

        /// <summary>
        /// Copies both strings; needs a non-null argument, as the list rebuild in AirResultFromTo
        /// passes each element straight in.
        /// </summary>
        public AegeanAir_OfferItemID(AegeanAir_OfferItemID ObjAegeanAir_OfferItemID)
        {
            OfferItemID = ObjAegeanAir_OfferItemID.OfferItemID;
            PaxType = ObjAegeanAir_OfferItemID.PaxType;
        }
    }

    /// <summary>
    /// Element type of AirResultFromTo.OfferItemID. Despite the plural name, OfferItemIDs holds a
    /// single string, and any splitting of it happens outside this class.
    /// </summary>
    public class TKNDC_OfferItemID
    {
        public string OfferItemIDs { get; set; }
        public string PaxType { get; set; }

        public TKNDC_OfferItemID() { }

        /// <summary>
        /// Called once per element when AirResultFromTo copies its OfferItemID list, so a null
        /// element there would throw here.
        /// </summary>
        public TKNDC_OfferItemID(TKNDC_OfferItemID ObjTKNDC_OfferItemID)
        {
            OfferItemIDs = ObjTKNDC_OfferItemID.OfferItemIDs;

            PaxType = ObjTKNDC_OfferItemID.PaxType;
        }
    }
}
