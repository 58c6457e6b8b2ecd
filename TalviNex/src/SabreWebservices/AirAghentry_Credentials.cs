/*
 * Defines serializable data holders for flight booking work. They cover payment status flags,
 * extra and hand-bag services, ancillary offers with many prefixed reference fields, flight and
 * stop details, availability request shapes, a booking lookup, and three credential sets. The
 * classes contain only auto-properties and constructors, with no behaviour. Ten of the fourteen
 * classes pair a parameterless constructor with a copy constructor that assigns members one by
 * one. Scalars and strings therefore end up independent, but list, array and dictionary members
 * are shared unless rebuilt, which only Air_ExtraService does, for its baggage keys. Every copy
 * constructor reads its argument directly, so passing null throws a NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// Marks the class for .NET runtime serialization. It holds two payment type strings and five
    /// bool flags. Nothing here ties the flags together or keeps them consistent, so any
    /// combination can be stored, and every flag starts false.
    /// </summary>
    [Serializable()]
    public class Air_PNR_FiledInfo
    {
        public string PaymentType { get; set; }
        public string PrePaymentType { get; set; }
        public Boolean Is_Payment_Successed { get; set; }
        public Boolean Is_Migs_Success_UCCF_Failed { get; set; }
        public Boolean Is_UccfSupportOn { get; set; }
        public Boolean PG_Failed { get; set; }
        public Boolean UCCF_Failed { get; set; }
        /// <summary>
        /// Declaring any constructor removes the implicit parameterless one. This explicit empty
        /// constructor is what keeps new Air_PNR_FiledInfo() compiling, and it leaves strings null
        /// and flags false.
        /// </summary>
        public Air_PNR_FiledInfo()
        { }
        /// <summary>
        /// All seven members are strings or bools, so the new instance shares nothing mutable with
        /// the source. Later changes to either object do not show in the other.
        /// </summary>
        public Air_PNR_FiledInfo(Air_PNR_FiledInfo objAir_PNR_FiledInfo)
        {
            this.PaymentType = objAir_PNR_FiledInfo.PaymentType;
            this.PrePaymentType = objAir_PNR_FiledInfo.PrePaymentType;
            this.Is_Payment_Successed = objAir_PNR_FiledInfo.Is_Payment_Successed;
            this.Is_Migs_Success_UCCF_Failed = objAir_PNR_FiledInfo.Is_Migs_Success_UCCF_Failed;
            this.Is_UccfSupportOn = objAir_PNR_FiledInfo.Is_UccfSupportOn;
            this.PG_Failed = objAir_PNR_FiledInfo.PG_Failed;
            this.UCCF_Failed = objAir_PNR_FiledInfo.UCCF_Failed;
        }
    }
    /// <summary>
    /// Carries one selectable extra service. It keeps six decimal price fields (Amount,
    /// OriginalAmount, BasePrice, ServicePrice, ServiceFlatPrice, MerchantPrice) that this class
    /// never derives from one another, so each must be set by whoever fills it. It also holds
    /// prefixed PC_ and FZV3_ reference strings.
    /// </summary>
    [Serializable()]
    public class Air_ExtraService
    {
        public string PaxType { get; set; }
        /// <summary>
        /// An int code with no range check here; it defaults to 0 when the parameterless
        /// constructor is used.
        /// </summary>
        public int Service_Type { get; set; }
        public string SSRcode { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
        public string Size { get; set; }
        public string Type { get; set; }
        public decimal Amount { get; set; }
        public decimal OriginalAmount { get; set; }
        /// <summary>
        /// Indices, PassengerGroups and SelectedPassengerIndex are kept as raw strings; nothing in
        /// this class parses or validates their contents.
        /// </summary>
        public string Indices { get; set; }
        public string PassengerGroups { get; set; }
        /// <summary>
        /// Held as a string rather than a bool, so any test against it is a text comparison made
        /// elsewhere.
        /// </summary>
        public string IsPriority { get; set; }
        public decimal BasePrice { get; set; }
        public decimal ServicePrice { get; set; }
        public decimal ServiceFlatPrice { get; set; }
        public decimal MerchantPrice { get; set; }
        public int CategoryId { get; set; }
        public bool IsSelected { get; set; }
        public int ServiceID { get; set; }
        public string SelectedPassengerIndex { get; set; }
      
        /// <summary>
        /// Defaults to null, not an empty list. It is the only collection member that the copy
        /// constructor rebuilds element by element.
        /// </summary>
        public List<AljazeeraBaggageKey> AljazeeraBaggageKey { get; set; }
        public string PC_BaggageOfferItemID { get; set; }
        public string PC_BaggageServiceID { get; set; }
        public string PC_BaggageServiceDefinitionID { get; set; }
        public string PC_BaggageName { get; set; }
        public string PC_BaggageAllowanceRef { get; set; }
        public string PC_BaggageCode { get; set; }
        public string PC_BaggageCategory { get; set; }
        public string PC_BaggageValue { get; set; }
        public string PC_BaggageUOM { get; set; }

        public string FZV3_ruleId { get; set; }
        public string FZV3_offerCode { get; set; }
        public string FZV3_offerID { get; set; }
        public string FZV3_OverrideAmtReason { get; set; }
        public string FZV3_ExtPenaltyRule { get; set; }
        public string FZV3_hashCode { get; set; }
        public Air_ExtraService()
        { }
        /// <summary>
        /// Copies every scalar and string member first, then builds a separate baggage key list so
        /// the copy's list can be edited without touching the source.
        /// </summary>
        public Air_ExtraService(Air_ExtraService objAir_ExtraService)
        {
            this.PaxType = objAir_ExtraService.PaxType;
            this.Service_Type = objAir_ExtraService.Service_Type;
            this.SSRcode = objAir_ExtraService.SSRcode;
            this.Currency = objAir_ExtraService.Currency;
            this.Description = objAir_ExtraService.Description;
            this.Size = objAir_ExtraService.Size;
            this.Type = objAir_ExtraService.Type;
            this.Amount = objAir_ExtraService.Amount;
            this.OriginalAmount = objAir_ExtraService.OriginalAmount;
            this.Indices = objAir_ExtraService.Indices;
            this.PassengerGroups = objAir_ExtraService.PassengerGroups;
            this.IsPriority = objAir_ExtraService.IsPriority;
            this.BasePrice = objAir_ExtraService.BasePrice;
            this.ServicePrice = objAir_ExtraService.ServicePrice;
            this.ServiceFlatPrice = objAir_ExtraService.ServiceFlatPrice;
            this.MerchantPrice = objAir_ExtraService.MerchantPrice;
            this.CategoryId = objAir_ExtraService.CategoryId;
            this.IsSelected = objAir_ExtraService.IsSelected;
            this.ServiceID = objAir_ExtraService.ServiceID;
            this.SelectedPassengerIndex = objAir_ExtraService.SelectedPassengerIndex;

            this.PC_BaggageOfferItemID = objAir_ExtraService.PC_BaggageOfferItemID;
            this.PC_BaggageServiceID = objAir_ExtraService.PC_BaggageServiceID;
            this.PC_BaggageServiceDefinitionID = objAir_ExtraService.PC_BaggageServiceDefinitionID;
            this.PC_BaggageName = objAir_ExtraService.PC_BaggageName;
            this.PC_BaggageAllowanceRef = objAir_ExtraService.PC_BaggageAllowanceRef;
            this.PC_BaggageCode = objAir_ExtraService.PC_BaggageCode;
            this.PC_BaggageCategory = objAir_ExtraService.PC_BaggageCategory;
            this.PC_BaggageValue = objAir_ExtraService.PC_BaggageValue;
            this.PC_BaggageUOM = objAir_ExtraService.PC_BaggageUOM;

            this.FZV3_ruleId = objAir_ExtraService.FZV3_ruleId;
            this.FZV3_offerCode = objAir_ExtraService.FZV3_offerCode;
            this.FZV3_offerID = objAir_ExtraService.FZV3_offerID;
            this.FZV3_OverrideAmtReason = objAir_ExtraService.FZV3_OverrideAmtReason;
            this.FZV3_ExtPenaltyRule = objAir_ExtraService.FZV3_ExtPenaltyRule;
            this.FZV3_hashCode = objAir_ExtraService.FZV3_hashCode;
            // A null source list leaves the copy's property at its default null. An empty source
            // list yields a new empty list, so the null-versus-empty distinction survives the
            // copy.
            if (objAir_ExtraService.AljazeeraBaggageKey != null)
            {
                // A fresh list means adding or removing keys on the copy leaves the source's list
                // unchanged.
                List<AljazeeraBaggageKey> AljazeeraBaggageKeyList = new List<AljazeeraBaggageKey>();
                // Count() comes from System.Linq. Each element goes through the
                // AljazeeraBaggageKey copy constructor, so a null element in the source list
                // throws. For example, a source with two keys gives a copy with two new key
                // objects, and setting the copy's first AJ_Price to 10 leaves the source's first
                // price as it was.
                for (int i = 0; i < objAir_ExtraService.AljazeeraBaggageKey.Count(); i++)
                {
                    AljazeeraBaggageKeyList.Add(new AljazeeraBaggageKey(objAir_ExtraService.AljazeeraBaggageKey[i]));
                }
                this.AljazeeraBaggageKey = AljazeeraBaggageKeyList;
            }
        }

    }
    /// <summary>
    /// One record that places general ancillary fields next to groups of prefixed fields
    /// (FzV3/FZV3, AirIndiaExpress, AkasaAir, PKFares, TPNDC, SQNDC, Akbar, VerteilNDC and others).
    /// Nothing in the class checks which groups are filled or whether they agree with each other.
    /// </summary>
    [Serializable()]
    public class AncillaryServices
    {
        public int Id { get; set; }
        public string PaxType { get; set; }
        public string ServicesType { get; set; }
        public string SystemServicesType { get; set; }
        public string OptionalServiceKey { get; set; }
        public string BookingTravelerRef { get; set; }
        public string AirSegmentRef { get; set; }
        public string SegmentDetails { get; set; }
        public string SSRcode { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
        public string SequenceNumber { get; set; }
        public string SupplierCode { get; set; }
        public string IssuanceReason { get; set; }
        /// <summary>
        /// Quantity and TotalWeight are strings, so they are not numerically checked or summed
        /// here.
        /// </summary>
        public string Quantity { get; set; }
        public string TotalWeight { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal BasePrice { get; set; }
        public bool IsSelected { get; set; }

        public string OptionalService { get; set; }
        /// <summary>
        /// FzV3_ and FZV3_ spellings both appear as separate properties; each name must be used
        /// exactly as declared.
        /// </summary>
        public string FzV3_OfferID { get; set; }
        public string FzV3_RuleId { get; set; }
        public string FzV3_HashCode { get; set; }
        public decimal OriginalAmount { get; set; }
        public string FZV3_ExtPenaltyRule { get; set; }
        public string FZV3_OverrideAmtReason { get; set; }

        public string AirIndiaExpress_Key { get; set; }
        public string AirIndiaExpress_KeyRT { get; set; }
        public string AirIndiaExpress_PassengerKey { get; set; }

        public string AkasaAir_PassengerKey { get; set; }
        public string AkasaAir_Key { get; set; }
        public string AkasaAir_KeyRT { get; set; }

        public string MystiFly_Behavior { get; set; }
  
        public string EquipmentType { get; set; }
        public string EquipmentType_SUFFIX { get; set; }
        public string CompartmentDesignator { get; set; }
        public decimal Amount { get; set; }
        public string propertyVlue { get; set; }
        public string SeatNumber { get; set; }
        public string GroupCode { get; set; }
        public string propertyCode { get; set; }
        public string EquipmentTypeSuffix { get; set; }

        public string OfferItem { get; set; }
        public string PaxRefID { get; set; }
        public string PKFares_ancillaryKey { get; set; }
        /// <summary>
        /// These PKFares baggage fields are numeric and default to 0 and 0m; the class does not
        /// relate the piece count to the price.
        /// </summary>
        public int PKFares_payBaggageType { get; set; }
        public int PKFares_baggagePiece { get; set; }
        public decimal PKFares_baggagePrice { get; set; }
        public string PKFares_BagggageDescription { get; set; }

        public string TPNDC_ANVC_TravelerIdentifierRef { get; set; }
        public string TPNDC_ANVC_CatalogOfferingID { get; set; }
        public string TPNDC_ProductAncillaryID { get; set; }
        public string TPNDC_QuantityID { get; set; }
        public string ANVC_uniquenumber { get; set; }
        public string TPNDC_travelrefnumber { get; set; }
        /// <summary>
        /// An array reference; the copy constructor assigns it directly, so source and copy share
        /// the same array.
        /// </summary>
        public string[] SQNDC_PaxRefID { get; set; }
        public string SQNDC_OfferItem { get; set; }
        public string SQNDC_ServiceDefinitionRefID { get; set; }
        public decimal SQNDC_ANVCPrice { get; set; }


        /// <summary>
        /// Like the other dictionary and list members below, this starts null and is shared, not
        /// duplicated, by the copy constructor.
        /// </summary>
        public Dictionary<string, string> Akbar_AncillaryServices { get; set; }

        public string Seat { get; set; }
        public decimal Seat_Amount { get; set; }

        public string FZV3_PhysicalFlightID { get; set; }
        /// <summary>
        /// Maps a string key to a list of strings; both the outer dictionary and the inner lists
        /// are shared when the object is copied.
        /// </summary>
        public Dictionary<string, List<string>> Seat_OfferIteamMap { get; set; }
        public Dictionary<string, List<string>> PAXPTC { get; set; }
        public Dictionary<string, string> BookTravelRef { get; set; }

        public  List<TalviNex.Model.OmanAirPassengerOfferItem> OmanAirPassengerOfferItem { get; set; }

        public string AlJazeera_PassengerKey { get; set; }
        public string AlJazeera_Key { get; set; }

        public string VerteilNDC_Service_ObjectKey { get; set; }
        public string VerteilNDC_Service_Owner { get; set; }
        public string VerteilNDC_ServiceID_ObjectKey { get; set; }
        public string VerteilNDC_OfferExpiration_ObjectKey { get; set; }
        public string VerteilNDC_Services { get; set; }
        public string VerteilNDC_Service_ResponseID { get; set; }
        public decimal VerteilNDC_Service_Price { get; set; }
        /// <summary>
        /// A plain bool that defaults to false; nothing here sets it from VerteilNDC_Service_Price.
        /// </summary>
        public bool VerteilNDC_PricedInd { get; set; }
        public string VerteilNDC_FlightPrice_Service_ObjectKey { get; set; }
        public string VerteilNDC_SegmentReferences { get; set; }
        public string VerteilNDC_FlightPrice_Services { get; set; }

        public AncillaryServices()
        { }
        /// <summary>
        /// Assigns members one by one. Strings, numbers and bools become independent. The array,
        /// the three dictionaries, the string-to-list map and the OmanAirPassengerOfferItem list
        /// are the same objects in source and copy.
        /// </summary>
        public AncillaryServices(AncillaryServices objAncillaryServices)
        {
            this.Id = objAncillaryServices.Id;
            this.PaxType = objAncillaryServices.PaxType;
            this.ServicesType = objAncillaryServices.ServicesType;
            this.SystemServicesType = objAncillaryServices.SystemServicesType;
            this.OptionalServiceKey = objAncillaryServices.OptionalServiceKey;
            this.BookingTravelerRef = objAncillaryServices.BookingTravelerRef;
            this.AirSegmentRef = objAncillaryServices.AirSegmentRef;
            this.SegmentDetails = objAncillaryServices.SegmentDetails;
            this.SSRcode = objAncillaryServices.SSRcode;
            this.Currency = objAncillaryServices.Currency;
            this.Description = objAncillaryServices.Description;
            this.SequenceNumber = objAncillaryServices.SequenceNumber;
            this.SupplierCode = objAncillaryServices.SupplierCode;
            this.IssuanceReason = objAncillaryServices.IssuanceReason;
            this.Quantity = objAncillaryServices.Quantity;
            this.TotalWeight = objAncillaryServices.TotalWeight;
            this.TotalPrice = objAncillaryServices.TotalPrice;
            this.BasePrice = objAncillaryServices.BasePrice;
            this.IsSelected = objAncillaryServices.IsSelected;

            this.OptionalService = objAncillaryServices.OptionalService;
            this.FzV3_OfferID = objAncillaryServices.FzV3_OfferID;
            this.FzV3_RuleId = objAncillaryServices.FzV3_RuleId;
            this.FzV3_HashCode = objAncillaryServices.FzV3_HashCode;
            this.OriginalAmount = objAncillaryServices.OriginalAmount;
            this.FZV3_ExtPenaltyRule = objAncillaryServices.FZV3_ExtPenaltyRule;
            this.FZV3_OverrideAmtReason = objAncillaryServices.FZV3_OverrideAmtReason;
            this.AirIndiaExpress_Key = objAncillaryServices.AirIndiaExpress_Key;
            this.AirIndiaExpress_KeyRT = objAncillaryServices.AirIndiaExpress_KeyRT;
            this.AirIndiaExpress_PassengerKey = objAncillaryServices.AirIndiaExpress_PassengerKey;
            this.AkasaAir_Key = objAncillaryServices.AkasaAir_Key;
            this.AkasaAir_KeyRT = objAncillaryServices.AkasaAir_KeyRT;
            this.AkasaAir_PassengerKey = objAncillaryServices.AkasaAir_PassengerKey;
            this.MystiFly_Behavior = objAncillaryServices.MystiFly_Behavior;
            this.EquipmentType = objAncillaryServices.EquipmentType;
            this.EquipmentType_SUFFIX = objAncillaryServices.EquipmentType_SUFFIX;
            this.CompartmentDesignator = objAncillaryServices.CompartmentDesignator;
            this.Amount = objAncillaryServices.Amount;
            this.propertyVlue = objAncillaryServices.propertyVlue;
            this.SeatNumber = objAncillaryServices.SeatNumber;
            this.GroupCode = objAncillaryServices.GroupCode;

            this.propertyCode = objAncillaryServices.propertyCode;
            this.EquipmentTypeSuffix = objAncillaryServices.EquipmentTypeSuffix;
            this.OfferItem = objAncillaryServices.OfferItem;
            this.PaxRefID = objAncillaryServices.PaxRefID;
            this.PKFares_ancillaryKey = objAncillaryServices.PKFares_ancillaryKey;
            this.PKFares_payBaggageType = objAncillaryServices.PKFares_payBaggageType;
            this.PKFares_baggagePiece = objAncillaryServices.PKFares_baggagePiece;
            this.PKFares_baggagePrice = objAncillaryServices.PKFares_baggagePrice;
            this.PKFares_BagggageDescription = objAncillaryServices.PKFares_BagggageDescription;

            this.TPNDC_ANVC_TravelerIdentifierRef = objAncillaryServices.TPNDC_ANVC_TravelerIdentifierRef;
            this.TPNDC_ANVC_CatalogOfferingID = objAncillaryServices.TPNDC_ANVC_CatalogOfferingID;
            this.TPNDC_ProductAncillaryID = objAncillaryServices.TPNDC_ProductAncillaryID;
            this.TPNDC_QuantityID = objAncillaryServices.TPNDC_QuantityID;

            this.TPNDC_travelrefnumber = objAncillaryServices.TPNDC_travelrefnumber;
            this.ANVC_uniquenumber = objAncillaryServices.ANVC_uniquenumber;

            // Copying the reference means copy.SQNDC_PaxRefID[0] = "A" also changes the source's
            // first element. Assigning a new array to one object's property does not affect the
            // other.
            this.SQNDC_PaxRefID = objAncillaryServices.SQNDC_PaxRefID;
            this.SQNDC_OfferItem = objAncillaryServices.SQNDC_OfferItem;
            this.SQNDC_ServiceDefinitionRefID = objAncillaryServices.SQNDC_ServiceDefinitionRefID;
            this.SQNDC_ANVCPrice = objAncillaryServices.SQNDC_ANVCPrice;
            // Adding or removing an entry through either instance changes both, because the
            // dictionary object is shared.
            this.Akbar_AncillaryServices = objAncillaryServices.Akbar_AncillaryServices;

            this.Seat = objAncillaryServices.Seat;
            this.Seat_Amount = objAncillaryServices.Seat_Amount;
            this.Seat_OfferIteamMap = objAncillaryServices.Seat_OfferIteamMap;
            this.PAXPTC = objAncillaryServices.PAXPTC;
            this.BookTravelRef = objAncillaryServices.BookTravelRef;
            this.FZV3_PhysicalFlightID = objAncillaryServices.FZV3_PhysicalFlightID;

            // The list is shared, so items appended through the copy also appear in the source.
            this.OmanAirPassengerOfferItem = objAncillaryServices.OmanAirPassengerOfferItem;

            this.AlJazeera_PassengerKey = objAncillaryServices.AlJazeera_PassengerKey;
            this.AlJazeera_Key = objAncillaryServices.AlJazeera_Key;
            this.VerteilNDC_ServiceID_ObjectKey = objAncillaryServices.VerteilNDC_ServiceID_ObjectKey;
            this.VerteilNDC_Service_ObjectKey = objAncillaryServices.VerteilNDC_Service_ObjectKey;
            this.VerteilNDC_Service_Owner = objAncillaryServices.VerteilNDC_Service_Owner;
            this.VerteilNDC_OfferExpiration_ObjectKey = objAncillaryServices.VerteilNDC_OfferExpiration_ObjectKey;
            this.VerteilNDC_Services = objAncillaryServices.VerteilNDC_Services;
            this.VerteilNDC_Service_ResponseID = objAncillaryServices.VerteilNDC_Service_ResponseID;
            this.VerteilNDC_Service_Price = objAncillaryServices.VerteilNDC_Service_Price;
            this.VerteilNDC_PricedInd = objAncillaryServices.VerteilNDC_PricedInd;
            this.VerteilNDC_FlightPrice_Service_ObjectKey = objAncillaryServices.VerteilNDC_FlightPrice_Service_ObjectKey;
            this.VerteilNDC_SegmentReferences = objAncillaryServices.VerteilNDC_SegmentReferences;
            this.VerteilNDC_FlightPrice_Services = objAncillaryServices.VerteilNDC_FlightPrice_Services;

        }

        /// <summary>
        /// Price through ImageURL are declared after the copy constructor and are not assigned by
        /// it. A copy therefore gets defaults: a source with Price 25m yields a copy whose Price is
        /// 0m and whose strings are null.
        /// </summary>
        public decimal Price { get; set; }
        public string DepartAirportCode { get; set; }
        public string ArriveAirportCode { get; set; }
        public string OperatingAirlineCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string ServicesSubType { get; set; }
        /// <summary>
        /// TotalAmount, Price and Amount are separate decimals; no property here computes one from
        /// another.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public string CharacteristicCode { get; set; }
        public string QuantityId { get; set; }
        public string Size { get; set; }
        public string Size1 { get; set; }
        public string Size2 { get; set; }
        public string Size3 { get; set; }
        public string Size4 { get; set; }
        /// <summary>
        /// Seat position parts are separate strings, and no combined seat value is built from them
        /// here. SeatNumber is a different property.
        /// </summary>
        public string seatColumn { get; set; }
        public string seatRow { get; set; }
        public string seatType { get; set; }
        public string TravelerCode { get; set; }
        /// <summary>
        /// Error details are plain strings with no type or code mapping in this class.
        /// </summary>
        public string errorCode { get; set; }
        public string errorDesc { get; set; }
        public string Uren { get; set; }
        /// <summary>
        /// Stored as a string, so any retry counting needs conversion elsewhere.
        /// </summary>
        public string RetryAttempt { get; set; }
        public string ImageURL { get; set; }
    }


    /// <summary>
    /// Five members, all strings or a decimal. Air_ExtraService copies each list element through
    /// this type's copy constructor.
    /// </summary>
    [Serializable()]
    public class AljazeeraBaggageKey
    {
        public string AJ_PassengerKey { get; set; }
        public string AJ_BaggageKey { get; set; }
        public string AJ_SSRcode { get; set; }
        public decimal AJ_Price { get; set; }
        public string AJ_MealKey { get; set; }
        /// <summary>
        /// Reads its argument without a null check, so a null element passed in from a list throws
        /// here. Every member is immutable or a value type, so the result is fully independent.
        /// </summary>
        public AljazeeraBaggageKey(AljazeeraBaggageKey objAljazeeraBaggageKey)
        {
            this.AJ_PassengerKey = objAljazeeraBaggageKey.AJ_PassengerKey;
            this.AJ_BaggageKey = objAljazeeraBaggageKey.AJ_BaggageKey;
            this.AJ_SSRcode = objAljazeeraBaggageKey.AJ_SSRcode;
            this.AJ_Price = objAljazeeraBaggageKey.AJ_Price;
            this.AJ_MealKey = objAljazeeraBaggageKey.AJ_MealKey;
        }
        /// <summary>
        /// Needed alongside the copy constructor so new AljazeeraBaggageKey() still compiles; all
        /// members start at null or 0m.
        /// </summary>
        public AljazeeraBaggageKey()
        { }
    }
    /// <summary>
    /// Carries the same pricing and selection fields as Air_ExtraService, without the service type,
    /// category, collections or prefixed references. Values are not converted between the two
    /// classes here.
    /// </summary>
    [Serializable()]
    public class Air_HandBagService
    {
        public string SSRcode { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
        public string Size { get; set; }
        public string Type { get; set; }
        public decimal Amount { get; set; }
        public decimal OriginalAmount { get; set; }
        public string Indices { get; set; }
        public string PassengerGroups { get; set; }
        public string SelectedPassengerIndex { get; set; }
        public string IsPriority { get; set; }
        public decimal BasePrice { get; set; }
        public decimal ServicePrice { get; set; }
        public decimal ServiceFlatPrice { get; set; }
        public decimal MerchantPrice { get; set; }
        public bool IsSelected { get; set; }
        public int ServiceID { get; set; }
        public Air_HandBagService()
        { }
        /// <summary>
        /// Assigns all 17 members. All of them are strings, decimals, a bool or an int, so the copy
        /// shares nothing mutable with the source.
        /// </summary>
        public Air_HandBagService(Air_HandBagService objAir_HandBagService)
        {
            this.SSRcode = objAir_HandBagService.SSRcode;
            this.Currency = objAir_HandBagService.Currency;
            this.Description = objAir_HandBagService.Description;
            this.Size = objAir_HandBagService.Size;
            this.Type = objAir_HandBagService.Type;
            this.Amount = objAir_HandBagService.Amount;
            this.OriginalAmount = objAir_HandBagService.OriginalAmount;
            this.Indices = objAir_HandBagService.Indices;
            this.PassengerGroups = objAir_HandBagService.PassengerGroups;
            this.SelectedPassengerIndex = objAir_HandBagService.SelectedPassengerIndex;
            this.IsPriority = objAir_HandBagService.IsPriority;
            this.BasePrice = objAir_HandBagService.BasePrice;
            this.ServicePrice = objAir_HandBagService.ServicePrice;
            this.ServiceFlatPrice = objAir_HandBagService.ServiceFlatPrice;
            this.MerchantPrice = objAir_HandBagService.MerchantPrice;
            this.IsSelected = objAir_HandBagService.IsSelected;
            this.ServiceID = objAir_HandBagService.ServiceID;
        }
    }
    /// <summary>
    /// Departure and arrival are DateTime structs, so they start at DateTime.MinValue when unset
    /// and are copied by value, keeping their Kind.
    /// </summary>
    [Serializable()]
    public class TP_FlightDetails
    {
        public DateTime DepartureDateTime { get; set; }
        public DateTime ArrivalDateTime { get; set; }
        public string OriginCountry { get; set; }
        public string DestinationCountry { get; set; }
        public string TP_Original_Terminal { get; set; }
        public string TP_Destination_Terminal { get; set; }
        public TP_FlightDetails()
        { }
        /// <summary>
        /// Copies all six members. Neither DateTime is adjusted for time zone; terminals and
        /// countries are passed through as given.
        /// </summary>
        public TP_FlightDetails(TP_FlightDetails objTP_FlightDetails)
        {
            this.DepartureDateTime = objTP_FlightDetails.DepartureDateTime;
            this.ArrivalDateTime = objTP_FlightDetails.ArrivalDateTime;
            this.OriginCountry = objTP_FlightDetails.OriginCountry;
            this.DestinationCountry = objTP_FlightDetails.DestinationCountry;
            this.TP_Original_Terminal = objTP_FlightDetails.TP_Original_Terminal;
            this.TP_Destination_Terminal = objTP_FlightDetails.TP_Destination_Terminal;

        }
    }
    /// <summary>
    /// Has no copy constructor. TicketId and TripIndicator start at 0 and every string starts null
    /// until set.
    /// </summary>
    [Serializable()]
    public class AirGetBooking
    {
        public string BookingId { get; set; }
        public string PNRNo { get; set; }
        public string LastName { get; set; }
        public string Source { get; set; }
        public int TicketId { get; set; }
        public string TokenId { get; set; }
        public string TraceId { get; set; }
        public int TripIndicator { get; set; }
        public AirGetBooking()
        { }
    }
    /// <summary>
    /// ElapsedTime (int), Duration (string) and GMTOffset (float) are stored side by side, and none
    /// is derived from another here. A float holds offsets such as 5.5 or 5.75 exactly, since these
    /// are binary fractions.
    /// </summary>
    [Serializable()]
    public class StopAirports
    {
        public string AirlineCode { get; set; }
        public string LocationCode { get; set; }
        public string LocationCity { get; set; }
        public string LocationCountry { get; set; }

        public string LocationAirport { get; set; }
        public string Equipment { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public DateTime ArrivalDateTime { get; set; }
        public int ElapsedTime { get; set; }
        public string Duration { get; set; }
        public float GMTOffset { get; set; }

        public string RPH { get; set; }
        public string OriginCode { get; set; }
        public StopAirports()
        { }
        /// <summary>
        /// Copies all 13 members. Every one is a string or a value type, so the stop copy is
        /// independent of its source.
        /// </summary>
        public StopAirports(StopAirports objStopAirports)
        {
            this.AirlineCode = objStopAirports.AirlineCode;
            this.LocationCode = objStopAirports.LocationCode;
            this.LocationCity = objStopAirports.LocationCity;
            this.LocationCountry = objStopAirports.LocationCountry;
            this.LocationAirport = objStopAirports.LocationAirport;
            this.Equipment = objStopAirports.Equipment;
            this.DepartureDateTime = objStopAirports.DepartureDateTime;
            this.ArrivalDateTime = objStopAirports.ArrivalDateTime;
            this.ElapsedTime = objStopAirports.ElapsedTime;
            this.Duration = objStopAirports.Duration;
            this.GMTOffset = objStopAirports.GMTOffset;
            this.RPH = objStopAirports.RPH;
            this.OriginCode = objStopAirports.OriginCode;
        }
    }
    /// <summary>
    /// A flat record with no copy constructor. IsUsed starts false, and nothing here changes it or
    /// checks Id for uniqueness.
    /// </summary>
    [Serializable()]
    public class Amadeus_TSTFromPricingPsaList
    {
        public int Id { get; set; }
        public string paxType { get; set; }
        public decimal Price { get; set; }
        public string referenceType { get; set; }
        public string uniqueReference { get; set; }
        public bool IsUsed { get; set; }
        public Amadeus_TSTFromPricingPsaList()
        { }
    }
    /// <summary>
    /// AAS starts null rather than empty, and Adult, Child and Infant start at 0. No counts are
    /// validated or related to each other in this class.
    /// </summary>
    [Serializable()]
    public class Air_Availability
    {
        public List<Air_Availability_Segment> AAS { get; set; }
        public int Adult { get; set; }
        public int Child { get; set; }
        public int Infant { get; set; }
        public string Pricing { get; set; }
        public string SearchWaitlist { get; set; }
        public string ConfirmFor { get; set; }
        public Air_Availability()
        { }
    }
    /// <summary>
    /// Holds per-segment settings next to a list of results. DC and DF are plain bools that default
    /// to false, and the AirResult list starts null.
    /// </summary>
    [Serializable()]
    public class Air_Availability_Segment
    {
        public List<AirResult> AirResult { get; set; }
        public FareLocation FareLocation { get; set; }
        public string RBD { get; set; }
        public bool DC { get; set; }
        public string Prefer { get; set; }
        public bool DF { get; set; }
        public string Alliance { get; set; }
        public string AirLine { get; set; }
        public string Segment { get; set; }
        public Air_Availability_Segment()
        { }
    }
    /// <summary>
    /// Keeps connection settings as plain string properties plus one int,
    /// OBVATO_RecursionsCallAllow, which starts at 0 when the parameterless constructor is used.
    /// </summary>
    [Serializable()]
    public class OBVATOCredentials
    {
        public string OBVATO_AuthenticationKey { get; set; }
        public string OBVATO_BookFlighturl { get; set; }
        public string OBVATO_HoldBookingurl { get; set; }
        public string OBVATO_Password { get; set; }
        public string OBVATO_SearchFlighturl { get; set; }
        public string OBVATO_UserName { get; set; }
        public int OBVATO_RecursionsCallAllow { get; set; }
        public string OBVATO_SupplierName { get; set; }
        /// <summary>
        /// The parameter is named for a different supplier, but only OBVATO fields are read and
        /// written here. All members are strings or an int, so the copy is independent.
        /// </summary>
        public OBVATOCredentials(OBVATOCredentials objAirArabiaCredentials)
        {
            this.OBVATO_AuthenticationKey = objAirArabiaCredentials.OBVATO_AuthenticationKey;
            this.OBVATO_BookFlighturl = objAirArabiaCredentials.OBVATO_BookFlighturl;
            this.OBVATO_HoldBookingurl = objAirArabiaCredentials.OBVATO_HoldBookingurl;
            this.OBVATO_Password = objAirArabiaCredentials.OBVATO_Password;
            this.OBVATO_SearchFlighturl = objAirArabiaCredentials.OBVATO_SearchFlighturl;
            this.OBVATO_UserName = objAirArabiaCredentials.OBVATO_UserName;
            this.OBVATO_RecursionsCallAllow = objAirArabiaCredentials.OBVATO_RecursionsCallAllow;
            this.OBVATO_SupplierName = objAirArabiaCredentials.OBVATO_SupplierName;
        }
        /// <summary>
        /// Needed for new OBVATOCredentials() to compile, since the copy constructor above
        /// suppresses the implicit one.
        /// </summary>
        public OBVATOCredentials()
        { }
    }
    /// <summary>
    /// Credential and fare-filter settings. AkasaAir_Currency is an int while the other codes are
    /// strings. AkasaAir_Token is a plain string, so a copy carries the same token value as its
    /// source.
    /// </summary>
    [Serializable()]
    public class AkasaAirCredentials
    {

        public string AkasaAir_URL { get; set; }
        public string AkasaAir_Username { get; set; }

        public string AkasaAir_Password { get; set; }
        public string AkasaAir_Domain { get; set; }
        public string AkasaAir_CarrierCode { get; set; }

        public int AkasaAir_Currency { get; set; }

        public string AkasaAir_ProductClasses { get; set; }
        public string AkasaAir_FareTypes { get; set; }

        public string AkasaAir_StateCode { get; set; }
        public string AkasaAir_AccountNo { get; set; }
        public string AkasaAir_OrganisationCode { get; set; }
        public bool AkasaAir_IsCorporateFare { get; set; }
        public string Supplier { get; set; }
        public string AkasaAir_Token { get; set; }




        /// <summary>
        /// Assigns all 14 members. Every member is a string, an int or a bool, so editing the copy,
        /// for instance replacing its token, leaves the source unchanged.
        /// </summary>
        public AkasaAirCredentials(AkasaAirCredentials objAkasaAirCredentials)
        {
            this.AkasaAir_URL = objAkasaAirCredentials.AkasaAir_URL;
            this.AkasaAir_Username = objAkasaAirCredentials.AkasaAir_Username;
            this.AkasaAir_Password = objAkasaAirCredentials.AkasaAir_Password;
            this.AkasaAir_Domain = objAkasaAirCredentials.AkasaAir_Domain;
            this.AkasaAir_CarrierCode = objAkasaAirCredentials.AkasaAir_CarrierCode;
            this.AkasaAir_Currency = objAkasaAirCredentials.AkasaAir_Currency;
            this.AkasaAir_ProductClasses = objAkasaAirCredentials.AkasaAir_ProductClasses;
            this.AkasaAir_FareTypes = objAkasaAirCredentials.AkasaAir_FareTypes;
            this.AkasaAir_StateCode = objAkasaAirCredentials.AkasaAir_StateCode;
            this.AkasaAir_AccountNo = objAkasaAirCredentials.AkasaAir_AccountNo;
            this.AkasaAir_OrganisationCode = objAkasaAirCredentials.AkasaAir_OrganisationCode;
            this.AkasaAir_IsCorporateFare = objAkasaAirCredentials.AkasaAir_IsCorporateFare;
            this.Supplier = objAkasaAirCredentials.Supplier;
            this.AkasaAir_Token = objAkasaAirCredentials.AkasaAir_Token;
        }
        /// <summary>
        /// Keeps new AkasaAirCredentials() available alongside the copy constructor, with every
        /// string null, the currency 0 and the corporate flag false.
        /// </summary>
        public AkasaAirCredentials()
        { }
    }
    /// <summary>
    /// Eight channel and account settings. Bookingagora_MultiSupplierID is an int that defaults to
    /// 0; the rest are strings that default to null.
    /// </summary>
    [Serializable()]
    public class BookingagoraCredentials
    {
        public string Bookingagora_ChannelCode { get; set; }
        public string Bookingagora_ChannelPassword { get; set; }
        public string Bookingagora_CurrencyCode { get; set; }
        public string Bookingagora_LoginURL { get; set; }
        public string Bookingagora_NotificationEmail { get; set; }
        public string Bookingagora_PCC { get; set; }
        public string Bookingagora_CityCode { get; set; }

        public int Bookingagora_MultiSupplierID { get; set; }

        public BookingagoraCredentials()
        { }
        /// <summary>
        /// Copies all eight members. Being strings and one int, they leave the new instance fully
        /// independent of its source.
        /// </summary>
        public BookingagoraCredentials(BookingagoraCredentials objBookingagoraCredentials)
        {

            this.Bookingagora_ChannelCode = objBookingagoraCredentials.Bookingagora_ChannelCode;
            this.Bookingagora_ChannelPassword = objBookingagoraCredentials.Bookingagora_ChannelPassword;
            this.Bookingagora_CurrencyCode = objBookingagoraCredentials.Bookingagora_CurrencyCode;
            this.Bookingagora_LoginURL = objBookingagoraCredentials.Bookingagora_LoginURL;
            this.Bookingagora_NotificationEmail = objBookingagoraCredentials.Bookingagora_NotificationEmail;
            this.Bookingagora_PCC = objBookingagoraCredentials.Bookingagora_PCC;
            this.Bookingagora_CityCode = objBookingagoraCredentials.Bookingagora_CityCode;
            this.Bookingagora_MultiSupplierID = objBookingagoraCredentials.Bookingagora_MultiSupplierID;
        }
    }

}
