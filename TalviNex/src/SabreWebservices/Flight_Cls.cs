/*
 * Plain data classes for one passenger's insurance choice, the options sent to price insurance,
 * and a priced flight itinerary with its segments, pricing entries and passenger references. Most
 * classes pair a parameterless constructor with a copy constructor, and the copy constructors
 * chain: TP_Air_PricingSolution rebuilds its lists from cloned items, each TP_Air_PricingInfo
 * rebuilds its own lists, and each TP_Air_Airsegment clones its codeshare info and flights. Every
 * copy constructor reads the source without a null check, so the source must exist, while nested
 * objects or lists that are null on the source stay null. TP_FeeInfo and TPCredentials have no
 * copy constructor, so fee entries are left null in copied pricing entries and credentials are
 * never copied here.
 */
using TalviNex.Insurance;
using System;
using System.Collections.Generic;
namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// Insurance choice for one passenger, matched to that passenger by PaxType and PaxIndex.
    /// </summary>
    [Serializable]
    public class Travel_Insurance
    {
        public string PaxType { get; set; }
        public int PaxIndex { get; set; }
        /// <summary>
        /// A DateTime is a value type, so when it is never set it holds DateTime.MinValue rather
        /// than null, and the copy constructor carries that default over unchanged.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        /// <summary>
        /// Price and InsPlanPrice are separate decimals; nothing in this class derives one from the
        /// other or keeps them in step, so each must be set by the caller.
        /// </summary>
        public decimal Price { get; set; }
        public decimal InsPlanPrice { get; set; }
        public bool IsFamilyPlan { get; set; }
        /// <summary>
        /// The quotation type comes from the TalviNex.Insurance namespace imported at the top, and
        /// it is the only reason that import is needed.
        /// </summary>
        public Ins_Product_Quotation SelectedQuotation { get; set; }
        /// <summary>
        /// The property shares its type's name; by the C# rule for a member named like its type,
        /// the copy constructor's new GetPriceParameter(...) still resolves to the type, not to
        /// this property.
        /// </summary>
        public GetPriceParameter GetPriceParameter { get; set; }

        /// <summary>
        /// Leaves strings and objects null, numbers zero and the flag false; object initializers
        /// and serializers that need a parameterless constructor use this one.
        /// </summary>
        public Travel_Insurance()
        {
        }

        /// <summary>
        /// The source must not be null. Value fields are copied, and the quotation and price
        /// parameters are cloned only when present, so null stays null.
        /// </summary>
        public Travel_Insurance(Travel_Insurance objTravel_Insurance)
        {
            // Strings are immutable and the other scalars are value types, so plain assignment
            // already gives the copy its own values.
            this.PaxType = objTravel_Insurance.PaxType;
            this.PaxIndex = objTravel_Insurance.PaxIndex;
            this.DateOfBirth = objTravel_Insurance.DateOfBirth;
            this.Price = objTravel_Insurance.Price;
            this.InsPlanPrice = objTravel_Insurance.InsPlanPrice;
            this.IsFamilyPlan = objTravel_Insurance.IsFamilyPlan;
            if (objTravel_Insurance.SelectedQuotation != null)
                this.SelectedQuotation = new TalviNex.Insurance.Ins_Product_Quotation(objTravel_Insurance.SelectedQuotation);
            if (objTravel_Insurance.GetPriceParameter != null)
                this.GetPriceParameter = new GetPriceParameter(objTravel_Insurance.GetPriceParameter);
        }
    }
    /// <summary>
    /// Options sent to ask for an insurance price, mostly as string flags, plus an agent fee held
    /// as a decimal.
    /// </summary>
    [Serializable]
    public class GetPriceParameter
    {
        /// <summary>
        /// Names mix lower-case and Pascal-case; any serializer that writes values under property
        /// names will use these exact spellings, so renaming one changes its serialized key.
        /// </summary>
        public string selectedProduct { get; set; }
        public string areaOfCover { get; set; }
        /// <summary>
        /// Cover options such as this one are strings, not booleans, and the class neither parses
        /// nor validates them, so whatever text the caller sets is what gets copied and sent.
        /// </summary>
        public string emergencyMedical { get; set; }
        public string travelInconvenience { get; set; }
        public string terrorism { get; set; }
        public string adventureSport { get; set; }
        public string selectedAdventuresport { get; set; }
        /// <summary>
        /// AgentFee is the one numeric property, so it defaults to zero when unset, while every
        /// string option defaults to null.
        /// </summary>
        public decimal AgentFee { get; set; }
        public string Opration { get; set; }
        public string txtdata { get; set; }
        /// <summary>
        /// Held as a string even though AgentFee is a decimal; no conversion between the two
        /// happens in this class.
        /// </summary>
        public string basePrice { get; set; }
        public string Policy { get; set; }
        public string Provider { get; set; }
        public string Covid19Protection { get; set; }
        public string GolfCover { get; set; }
        public string TerrorismExtension { get; set; }
        public string HazardousSports { get; set; }
        public string WinterSports { get; set; }
        public string ExcessWaiver { get; set; }
        public string BusinessCover { get; set; }
        public string Worldwide { get; set; }
        public string RentalCarExcess { get; set; }
        public string Standard { get; set; }
        public string Regular { get; set; }
        public string Covid19Cash { get; set; }
        public string Covid19Cashconsecutivestay { get; set; }
        public string PersonalAccidentCover { get; set; }
        public string LiabilityTypeCover { get; set; }
        public string covid19extension { get; set; }
        public string winterSportsExtension { get; set; }

        /// <summary>
        /// Every option starts null and AgentFee starts at zero until the caller fills them in.
        /// </summary>
        public GetPriceParameter()
        {
        }

        /// <summary>
        /// Every property is carried over to the copy. Add any new property here, or its value
        /// will be lost when the object is copied.
        /// </summary>
        public GetPriceParameter(GetPriceParameter objGetPriceParameter)
        {
            // Thirty assignments cover the thirty properties: twenty-nine strings plus AgentFee.
            // They run in a slightly different order from the declarations, which is harmless
            // because each assignment is independent.
            this.selectedProduct = objGetPriceParameter.selectedProduct;
            this.areaOfCover = objGetPriceParameter.areaOfCover;
            this.emergencyMedical = objGetPriceParameter.emergencyMedical;
            this.travelInconvenience = objGetPriceParameter.travelInconvenience;
            this.terrorism = objGetPriceParameter.terrorism;
            this.adventureSport = objGetPriceParameter.adventureSport;
            this.selectedAdventuresport = objGetPriceParameter.selectedAdventuresport;
            this.AgentFee = objGetPriceParameter.AgentFee;
            this.Opration = objGetPriceParameter.Opration;
            this.txtdata = objGetPriceParameter.txtdata;
            this.basePrice = objGetPriceParameter.basePrice;
            this.Policy = objGetPriceParameter.Policy;
            this.Provider = objGetPriceParameter.Provider;
            this.Covid19Protection = objGetPriceParameter.Covid19Protection;
            this.GolfCover = objGetPriceParameter.GolfCover;
            this.TerrorismExtension = objGetPriceParameter.TerrorismExtension;
            this.HazardousSports = objGetPriceParameter.HazardousSports;
            this.WinterSports = objGetPriceParameter.WinterSports;
            this.ExcessWaiver = objGetPriceParameter.ExcessWaiver;
            this.BusinessCover = objGetPriceParameter.BusinessCover;
            this.Worldwide = objGetPriceParameter.Worldwide;
            // PersonalAccidentCover and LiabilityTypeCover are copied ahead of RentalCarExcess
            // here; keep the assignment count matched to the property count when adding or moving
            // entries.
            this.PersonalAccidentCover = objGetPriceParameter.PersonalAccidentCover;
            this.LiabilityTypeCover = objGetPriceParameter.LiabilityTypeCover;
            this.RentalCarExcess = objGetPriceParameter.RentalCarExcess;
            this.Standard = objGetPriceParameter.Standard;
            this.Regular = objGetPriceParameter.Regular;
            this.Covid19Cash = objGetPriceParameter.Covid19Cash;
            this.Covid19Cashconsecutivestay = objGetPriceParameter.Covid19Cashconsecutivestay;
            this.covid19extension = objGetPriceParameter.covid19extension;
            this.winterSportsExtension = objGetPriceParameter.winterSportsExtension;
        }
    }
    /// <summary>
    /// Wraps a single string Key, with a copy constructor so a copy can be changed without
    /// affecting the source.
    /// </summary>
    [Serializable]
    public class TPPassengerType
    {
        /// <summary>
        /// Null until set; the class does not check its format or uniqueness.
        /// </summary>
        public string Key { get; set; }

        public TPPassengerType()
        {
        }

        /// <summary>
        /// Copies the single key; the source must not be null.
        /// </summary>
        public TPPassengerType(TPPassengerType objTPPassengerType)
        {
            this.Key = objTPPassengerType.Key;
        }
    }
    /// <summary>
    /// Four strings copied as they stand; the class stores them without parsing the locations or
    /// the code.
    /// </summary>
    [Serializable]
    public class Verteil_ClassOfService
    {
        public string refs { get; set; }
        public string code { get; set; }
        /// <summary>
        /// Spelled as declared; any serializer that uses property names writes this exact spelling,
        /// so callers and mappings must match it.
        /// </summary>
        public string DepatureLocation { get; set; }
        public string ArrivalLocation { get; set; }

        public Verteil_ClassOfService()
        {
        }

        /// <summary>
        /// Field-by-field copy; the source must not be null.
        /// </summary>
        public Verteil_ClassOfService(Verteil_ClassOfService objVerteil_ClassOfService)
        {
            this.refs = objVerteil_ClassOfService.refs;
            this.code = objVerteil_ClassOfService.code;
            this.DepatureLocation = objVerteil_ClassOfService.DepatureLocation;
            this.ArrivalLocation = objVerteil_ClassOfService.ArrivalLocation;
        }
    }
    /// <summary>
    /// One air segment with its times, distances and codes kept as raw strings. Group is the one
    /// integer field.
    /// </summary>
    [Serializable]
    public class TP_Air_Airsegment
    {
        public string key { get; set; }
        /// <summary>
        /// The one integer field defaults to zero when unset, so an unset Group cannot be told
        /// apart from group zero.
        /// </summary>
        public int Group { get; set; }
        public string Carrier { get; set; }
        public string CabinClass { get; set; }
        public string FlightNumber { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// Times, durations and distances are raw strings, so the class does no date or number
        /// parsing and any comparison on them is textual.
        /// </summary>
        public string DepartureTime { get; set; }
        public string ArrivalTime { get; set; }
        public string FlightTime { get; set; }
        public string TravelTime { get; set; }
        public string Distance { get; set; }
        public string Equipment { get; set; }
        public string ProviderCode { get; set; }
        public string PolledAvailabilityOption { get; set; }
        public string AvailabilityDisplayType { get; set; }
        public string ClassOfService { get; set; }
        public string AvailabilitySource { get; set; }
        public string HostTokenRef { get; set; }
        public string SupplierCode { get; set; }
        /// <summary>
        /// Boolean flags default to false and are copied as plain values.
        /// </summary>
        public bool ChangeOfPlane { get; set; }
        public string APISRequirementsRef { get; set; }
        public string Status { get; set; }
        public bool OptionalServicesIndicator { get; set; }
        public bool TP_Connection { get; set; }
        /// <summary>
        /// Cloned through TP_CodeshareInfo's copy constructor, which copies both its field sets, so
        /// edits to the copy's codeshare data never reach the source.
        /// </summary>
        public TP_CodeshareInfo TP_CodeshareInfo { get; set; }
        /// <summary>
        /// The property has the same name as its element type; inside this class, new
        /// TP_SegFlight(...) still resolves to the type's constructor.
        /// </summary>
        public List<TP_SegFlight> TP_SegFlight { get; set; }

        public TP_Air_Airsegment()
        {
        }

        /// <summary>
        /// The source must not be null. Scalars are copied first, then the codeshare info and the
        /// flight list are cloned, and each one that is null on the source stays null on the copy.
        /// </summary>
        public TP_Air_Airsegment(TP_Air_Airsegment objTP_Air_Airsegment)
        {
            // Scalars are assigned directly; strings are immutable, so sharing them between source
            // and copy is harmless.
            this.key = objTP_Air_Airsegment.key;
            this.Group = objTP_Air_Airsegment.Group;
            this.Carrier = objTP_Air_Airsegment.Carrier;
            this.CabinClass = objTP_Air_Airsegment.CabinClass;
            this.FlightNumber = objTP_Air_Airsegment.FlightNumber;
            this.Origin = objTP_Air_Airsegment.Origin;
            this.Destination = objTP_Air_Airsegment.Destination;
            this.DepartureTime = objTP_Air_Airsegment.DepartureTime;
            this.ArrivalTime = objTP_Air_Airsegment.ArrivalTime;
            this.FlightTime = objTP_Air_Airsegment.FlightTime;
            this.TravelTime = objTP_Air_Airsegment.TravelTime;
            this.Distance = objTP_Air_Airsegment.Distance;
            this.Equipment = objTP_Air_Airsegment.Equipment;
            this.ProviderCode = objTP_Air_Airsegment.ProviderCode;
            this.PolledAvailabilityOption = objTP_Air_Airsegment.PolledAvailabilityOption;
            this.AvailabilityDisplayType = objTP_Air_Airsegment.AvailabilityDisplayType;
            this.ClassOfService = objTP_Air_Airsegment.ClassOfService;
            this.AvailabilitySource = objTP_Air_Airsegment.AvailabilitySource;
            this.HostTokenRef = objTP_Air_Airsegment.HostTokenRef;
            this.SupplierCode = objTP_Air_Airsegment.SupplierCode;
            this.ChangeOfPlane = objTP_Air_Airsegment.ChangeOfPlane;
            this.APISRequirementsRef = objTP_Air_Airsegment.APISRequirementsRef;
            this.Status = objTP_Air_Airsegment.Status;
            this.OptionalServicesIndicator = objTP_Air_Airsegment.OptionalServicesIndicator;
            this.TP_Connection = objTP_Air_Airsegment.TP_Connection;
            if (objTP_Air_Airsegment.TP_CodeshareInfo != null)
                this.TP_CodeshareInfo = new TP_CodeshareInfo(objTP_Air_Airsegment.TP_CodeshareInfo);
            if (objTP_Air_Airsegment.TP_SegFlight != null)
            {
                // A fresh list is built instead of reusing the source's reference. For example, a
                // source with two flights yields a copy holding two new TP_SegFlight objects, so
                // changing the copy's first Origin or removing an item leaves the source
                // unchanged.
                List<TP_SegFlight> LstTP_SegFlight = new List<TP_SegFlight>();
                // The flights are cloned in their original order, so index positions in the copy
                // match the source.
                for (int i = 0; i < objTP_Air_Airsegment.TP_SegFlight.Count; i++)
                {
                    LstTP_SegFlight.Add(new TP_SegFlight(objTP_Air_Airsegment.TP_SegFlight[i]));
                }
                this.TP_SegFlight = LstTP_SegFlight;
            }
        }
    }
    /// <summary>
    /// Holds both the lower-case ...Field names and the Pascal-case names; the copy constructor
    /// carries over both sets separately.
    /// </summary>
    [Serializable]
    public class TP_CodeshareInfo
    {
        /// <summary>
        /// The lower-case ...Field set and the Pascal-case set are not linked: setting
        /// OperatingCarrier leaves operatingCarrierField as it was, so a reader must know which set
        /// the writer filled.
        /// </summary>
        public string operatingCarrierField { get; set; }
        public string operatingFlightNumberField { get; set; }
        public string valueField { get; set; }
        public string OperatingCarrier { get; set; }
        public string OperatingFlightNumber { get; set; }
        public string Value { get; set; }

        public TP_CodeshareInfo()
        {
        }

        /// <summary>
        /// Six assignments carry both field sets over unchanged; the source must not be null.
        /// </summary>
        public TP_CodeshareInfo(TP_CodeshareInfo objTP_CodeshareInfo)
        {
            this.operatingCarrierField = objTP_CodeshareInfo.operatingCarrierField;
            this.operatingFlightNumberField = objTP_CodeshareInfo.operatingFlightNumberField;
            this.valueField = objTP_CodeshareInfo.valueField;
            this.OperatingCarrier = objTP_CodeshareInfo.OperatingCarrier;
            this.OperatingFlightNumber = objTP_CodeshareInfo.OperatingFlightNumber;
            this.Value = objTP_CodeshareInfo.Value;
        }
    }
    /// <summary>
    /// One flight inside a segment, with its own origin, destination, times and terminals; none of
    /// these values come from the parent TP_Air_Airsegment.
    /// </summary>
    [Serializable]
    public class TP_SegFlight
    {
        public string Key { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string DepartureTime { get; set; }
        public string ArrivalTime { get; set; }
        public string FlightTime { get; set; }
        public string TravelTime { get; set; }
        public string Equipment { get; set; }
        /// <summary>
        /// Terminals appear only on this flight level, not on the segment itself.
        /// </summary>
        public string OriginTerminal { get; set; }
        public string DestinationTerminal { get; set; }
        public string Distance { get; set; }

        public TP_SegFlight()
        {
        }

        /// <summary>
        /// Field-by-field copy of one flight inside a segment; the source must not be null.
        /// </summary>
        public TP_SegFlight(TP_SegFlight objTP_SegFlight)
        {
            this.Key = objTP_SegFlight.Key;
            this.Origin = objTP_SegFlight.Origin;
            this.Destination = objTP_SegFlight.Destination;
            this.DepartureTime = objTP_SegFlight.DepartureTime;
            this.ArrivalTime = objTP_SegFlight.ArrivalTime;
            this.FlightTime = objTP_SegFlight.FlightTime;
            this.TravelTime = objTP_SegFlight.TravelTime;
            this.Equipment = objTP_SegFlight.Equipment;
            this.OriginTerminal = objTP_SegFlight.OriginTerminal;
            this.DestinationTerminal = objTP_SegFlight.DestinationTerminal;
            this.Distance = objTP_SegFlight.Distance;
        }
    }
    /// <summary>
    /// Unlike its neighbours, this class has no [Serializable] attribute, so binary or session
    /// serialization that needs the attribute will reject it.
    /// </summary>
    public class TravelFusionSeatOption
    {
        public string SeatAttribute { get; set; }
        public string Description { get; set; }
        public string SeatSelectionCode { get; set; }
        /// <summary>
        /// Defaults to false when unset; the copy constructor carries the flag over as it is.
        /// </summary>
        public bool IsValid { get; set; }

        public TravelFusionSeatOption()
        {
        }

        /// <summary>
        /// Copies all four properties; the source must not be null.
        /// </summary>
        public TravelFusionSeatOption(TravelFusionSeatOption objTravelFusionSeatOption)
        {
            this.SeatAttribute = objTravelFusionSeatOption.SeatAttribute;
            this.Description = objTravelFusionSeatOption.Description;
            this.SeatSelectionCode = objTravelFusionSeatOption.SeatSelectionCode;
            this.IsValid = objTravelFusionSeatOption.IsValid;
        }
    }
    /// <summary>
    /// Priced itinerary holding two pricing-info lists (TP_PricingInfo and TPTKT_PricingInfo), fare
    /// notes, host tokens and segments. The price totals are strings, with only QuoteDate typed.
    /// </summary>
    [Serializable]
    public class TP_Air_PricingSolution
    {
        /// <summary>
        /// Both pricing lists hold the same element type, and the copy constructor clones them into
        /// two separate lists.
        /// </summary>
        public List<TP_Air_PricingInfo> TP_PricingInfo { get; set; }
        public List<TP_Air_PricingInfo> TPTKT_PricingInfo { get; set; }
        public string AirPricingSolution { get; set; }
        public List<TP_Air_FareNote> TP_Air_FareNote { get; set; }
        public List<TP_Air_HostToken> TP_Air_HostToken { get; set; }
        public string key { get; set; }
        public List<TP_Air_Airsegment> TP_Air_Airsegment { get; set; }
        /// <summary>
        /// Prices and taxes are strings and no arithmetic happens here, so nothing checks that
        /// TotalPrice matches BasePrice plus Taxes plus Fees.
        /// </summary>
        public string ApproximateBasePrice { get; set; }
        public string ApproximateTaxes { get; set; }
        public string ApproximateTotalPrice { get; set; }
        public string BasePrice { get; set; }
        public string EquivalentBasePrice { get; set; }
        /// <summary>
        /// The only typed value among the totals; when unset it holds DateTime.MinValue, and that
        /// default is copied as is.
        /// </summary>
        public DateTime QuoteDate { get; set; }
        public string Taxes { get; set; }
        public string Fees { get; set; }
        public string TotalPrice { get; set; }

        public TP_Air_PricingSolution()
        {
        }

        /// <summary>
        /// Deep copy: every nested list is rebuilt from cloned items, so a copy can be repriced or
        /// edited without touching the cached source. A list that is null on the source stays null.
        /// </summary>
        public TP_Air_PricingSolution(TP_Air_PricingSolution objTP_Air_PricingSolution)
        {
            // Scalars are copied first and the lists afterwards; the order does not matter because
            // no list copy reads these values.
            this.AirPricingSolution = objTP_Air_PricingSolution.AirPricingSolution;
            this.key = objTP_Air_PricingSolution.key;
            this.ApproximateBasePrice = objTP_Air_PricingSolution.ApproximateBasePrice;
            this.ApproximateTaxes = objTP_Air_PricingSolution.ApproximateTaxes;
            this.ApproximateTotalPrice = objTP_Air_PricingSolution.ApproximateTotalPrice;
            this.BasePrice = objTP_Air_PricingSolution.BasePrice;
            this.EquivalentBasePrice = objTP_Air_PricingSolution.EquivalentBasePrice;
            this.QuoteDate = objTP_Air_PricingSolution.QuoteDate;
            this.Taxes = objTP_Air_PricingSolution.Taxes;
            this.Fees = objTP_Air_PricingSolution.Fees;
            this.TotalPrice = objTP_Air_PricingSolution.TotalPrice;
            if (objTP_Air_PricingSolution.TP_PricingInfo != null)
            {
                // Each entry passes through TP_Air_PricingInfo's copy constructor. For example, a
                // source with three pricing entries gives three new entries, and each has a null
                // TP_FeeInfo, so copying a pricing solution drops fee info from every entry.
                List<TP_Air_PricingInfo> LstTP_PricingInfo = new List<TP_Air_PricingInfo>();
                for (int i = 0; i < objTP_Air_PricingSolution.TP_PricingInfo.Count; i++)
                {
                    LstTP_PricingInfo.Add(new TP_Air_PricingInfo(objTP_Air_PricingSolution.TP_PricingInfo[i]));
                }
                this.TP_PricingInfo = LstTP_PricingInfo;
            }
            // The second pricing list is cloned on its own, so the copy never shares pricing
            // entries with the first list or with the source.
            if (objTP_Air_PricingSolution.TPTKT_PricingInfo != null)
            {
                List<TP_Air_PricingInfo> LstTPTKT_PricingInfo = new List<TP_Air_PricingInfo>();
                for (int i = 0; i < objTP_Air_PricingSolution.TPTKT_PricingInfo.Count; i++)
                {
                    LstTPTKT_PricingInfo.Add(new TP_Air_PricingInfo(objTP_Air_PricingSolution.TPTKT_PricingInfo[i]));
                }
                this.TPTKT_PricingInfo = LstTPTKT_PricingInfo;
            }
            // Each fare note is passed to its own type's copy constructor, so the new list holds
            // new objects rather than the source's references.
            if (objTP_Air_PricingSolution.TP_Air_FareNote != null)
            {
                List<TP_Air_FareNote> LstTP_Air_FareNote = new List<TP_Air_FareNote>();
                for (int i = 0; i < objTP_Air_PricingSolution.TP_Air_FareNote.Count; i++)
                {
                    LstTP_Air_FareNote.Add(new TP_Air_FareNote(objTP_Air_PricingSolution.TP_Air_FareNote[i]));
                }
                this.TP_Air_FareNote = LstTP_Air_FareNote;
            }
            // Host tokens are rebuilt the same way, one constructor call per item in source order.
            if (objTP_Air_PricingSolution.TP_Air_HostToken != null)
            {
                List<TP_Air_HostToken> LstTP_Air_HostToken = new List<TP_Air_HostToken>();
                for (int i = 0; i < objTP_Air_PricingSolution.TP_Air_HostToken.Count; i++)
                {
                    LstTP_Air_HostToken.Add(new TP_Air_HostToken(objTP_Air_PricingSolution.TP_Air_HostToken[i]));
                }
                this.TP_Air_HostToken = LstTP_Air_HostToken;
            }
            // Segments copy three levels deep: each TP_Air_Airsegment copy also clones its
            // codeshare info and its flight list.
            if (objTP_Air_PricingSolution.TP_Air_Airsegment != null)
            {
                List<TP_Air_Airsegment> LstTP_Air_Airsegment = new List<TP_Air_Airsegment>();
                for (int i = 0; i < objTP_Air_PricingSolution.TP_Air_Airsegment.Count; i++)
                {
                    LstTP_Air_Airsegment.Add(new TP_Air_Airsegment(objTP_Air_PricingSolution.TP_Air_Airsegment[i]));
                }
                this.TP_Air_Airsegment = LstTP_Air_Airsegment;
            }
        }
    }
    /// <summary>
    /// One pricing entry, with fare, tax, penalty, baggage and passenger lists. Its price values
    /// are strings and Refundable and IncludesVAT are the only booleans.
    /// </summary>
    [Serializable]
    public class TP_Air_PricingInfo
    {
        public string Key { get; set; }
        public string PlatingCarrier { get; set; }
        public string LatestTicketingTime { get; set; }
        public string TotalNetPrice { get; set; }
        public string ApproximateBasePrice { get; set; }
        public string Taxes { get; set; }
        public string ApproximateTotalPrice { get; set; }
        public string EquivalentBasePrice { get; set; }
        public string ApproximateTaxes { get; set; }
        public string BasePrice { get; set; }
        public string PricingMethod { get; set; }
        public string ETicketability { get; set; }
        /// <summary>
        /// Defaults to false, so an entry whose refund status was never set reads as
        /// non-refundable.
        /// </summary>
        public bool Refundable { get; set; }
        public string TotalPrice { get; set; }
        public string ProviderCode { get; set; }
        public bool IncludesVAT { get; set; }
        /// <summary>
        /// Plain strings, so copying the list's elements is enough to make it independent.
        /// </summary>
        public List<string> PaxType { get; set; }
        public List<TP_Air_BookInfo> TP_Air_BookInfo { get; set; }
        public List<TP_Air_FareInfo> TP_Air_FareInfo { get; set; }
        public List<TP_Air_TaxInfo> TP_Air_TaxInfo { get; set; }
        /// <summary>
        /// A single string rather than a list, so it is copied with the scalars.
        /// </summary>
        public string TP_Air_FareCalc { get; set; }
        public List<TP_Air_ChangePenalty> TP_Air_ChangePenalty { get; set; }
        public List<TP_Air_CancelPenalty> TP_Air_CancelPenalty { get; set; }
        public List<TP_Air_BaggageAllowance> TP_Air_BaggageAllowance { get; set; }
        /// <summary>
        /// Holds passenger references as TPCode and TPPassengerKey pairs, cloned item by item on
        /// copy.
        /// </summary>
        public List<TP_Passenger> TP_Passenger { get; set; }
        public List<TP_FeeInfo> TP_FeeInfo { get; set; }

        public TP_Air_PricingInfo()
        {
        }

        /// <summary>
        /// The source must not be null. Every list except TP_FeeInfo is rebuilt from cloned items.
        /// TP_FeeInfo is not assigned, so it is always null on the copy.
        /// </summary>
        public TP_Air_PricingInfo(TP_Air_PricingInfo objTP_Air_PricingInfo)
        {
            // All string and boolean fields are assigned before any list is rebuilt; no list copy
            // depends on these values.
            this.Key = objTP_Air_PricingInfo.Key;
            this.PlatingCarrier = objTP_Air_PricingInfo.PlatingCarrier;
            this.LatestTicketingTime = objTP_Air_PricingInfo.LatestTicketingTime;
            this.TotalNetPrice = objTP_Air_PricingInfo.TotalNetPrice;
            this.ApproximateBasePrice = objTP_Air_PricingInfo.ApproximateBasePrice;
            this.Taxes = objTP_Air_PricingInfo.Taxes;
            this.ApproximateTotalPrice = objTP_Air_PricingInfo.ApproximateTotalPrice;
            this.EquivalentBasePrice = objTP_Air_PricingInfo.EquivalentBasePrice;
            this.ApproximateTaxes = objTP_Air_PricingInfo.ApproximateTaxes;
            this.BasePrice = objTP_Air_PricingInfo.BasePrice;
            this.PricingMethod = objTP_Air_PricingInfo.PricingMethod;
            this.ETicketability = objTP_Air_PricingInfo.ETicketability;
            this.Refundable = objTP_Air_PricingInfo.Refundable;
            this.TotalPrice = objTP_Air_PricingInfo.TotalPrice;
            this.ProviderCode = objTP_Air_PricingInfo.ProviderCode;
            this.IncludesVAT = objTP_Air_PricingInfo.IncludesVAT;
            this.TP_Air_FareCalc = objTP_Air_PricingInfo.TP_Air_FareCalc;
            if (objTP_Air_PricingInfo.PaxType != null)
            {
                // A new list is needed even though strings are immutable, so that adding to or
                // removing from the copy's list does not change the source.
                List<string> LstPaxType = new List<string>();
                for (int i = 0; i < objTP_Air_PricingInfo.PaxType.Count; i++)
                {
                    LstPaxType.Add(objTP_Air_PricingInfo.PaxType[i]);
                }
                this.PaxType = LstPaxType;
            }
            // Booking info entries are cloned one by one, so the copy's list and items are
            // separate from the source's.
            if (objTP_Air_PricingInfo.TP_Air_BookInfo != null)
            {
                List<TP_Air_BookInfo> LstTP_Air_BookInfo = new List<TP_Air_BookInfo>();
                for (int i = 0; i < objTP_Air_PricingInfo.TP_Air_BookInfo.Count; i++)
                {
                    LstTP_Air_BookInfo.Add(new TP_Air_BookInfo(objTP_Air_PricingInfo.TP_Air_BookInfo[i]));
                }
                this.TP_Air_BookInfo = LstTP_Air_BookInfo;
            }
            if (objTP_Air_PricingInfo.TP_Air_FareInfo != null)
            {
                List<TP_Air_FareInfo> LstTP_Air_FareInfo = new List<TP_Air_FareInfo>();
                for (int i = 0; i < objTP_Air_PricingInfo.TP_Air_FareInfo.Count; i++)
                {
                    LstTP_Air_FareInfo.Add(new TP_Air_FareInfo(objTP_Air_PricingInfo.TP_Air_FareInfo[i]));
                }
                this.TP_Air_FareInfo = LstTP_Air_FareInfo;
            }
            if (objTP_Air_PricingInfo.TP_Air_TaxInfo != null)
            {
                List<TP_Air_TaxInfo> LstTP_Air_TaxInfo = new List<TP_Air_TaxInfo>();
                for (int i = 0; i < objTP_Air_PricingInfo.TP_Air_TaxInfo.Count; i++)
                {
                    LstTP_Air_TaxInfo.Add(new TP_Air_TaxInfo(objTP_Air_PricingInfo.TP_Air_TaxInfo[i]));
                }
                this.TP_Air_TaxInfo = LstTP_Air_TaxInfo;
            }
            // Change and cancel penalties are cloned into separate lists the same way, keeping
            // source order.
            if (objTP_Air_PricingInfo.TP_Air_ChangePenalty != null)
            {
                List<TP_Air_ChangePenalty> LstTP_Air_ChangePenalty = new List<TP_Air_ChangePenalty>();
                for (int i = 0; i < objTP_Air_PricingInfo.TP_Air_ChangePenalty.Count; i++)
                {
                    LstTP_Air_ChangePenalty.Add(new TP_Air_ChangePenalty(objTP_Air_PricingInfo.TP_Air_ChangePenalty[i]));
                }
                this.TP_Air_ChangePenalty = LstTP_Air_ChangePenalty;
            }
            if (objTP_Air_PricingInfo.TP_Air_CancelPenalty != null)
            {
                // This local list has a different naming style from the others but follows the
                // same clone-and-assign pattern.
                List<TP_Air_CancelPenalty> TP_Air_CancelPenaltys = new List<TP_Air_CancelPenalty>();
                for (int i = 0; i < objTP_Air_PricingInfo.TP_Air_CancelPenalty.Count; i++)
                {
                    TP_Air_CancelPenaltys.Add(new TP_Air_CancelPenalty(objTP_Air_PricingInfo.TP_Air_CancelPenalty[i]));
                }
                this.TP_Air_CancelPenalty = TP_Air_CancelPenaltys;
            }
            // Baggage allowances are rebuilt item by item through their own type's copy
            // constructor.
            if (objTP_Air_PricingInfo.TP_Air_BaggageAllowance != null)
            {
                List<TP_Air_BaggageAllowance> LstTP_Air_BaggageAllowance = new List<TP_Air_BaggageAllowance>();
                for (int i = 0; i < objTP_Air_PricingInfo.TP_Air_BaggageAllowance.Count; i++)
                {
                    LstTP_Air_BaggageAllowance.Add(new TP_Air_BaggageAllowance(objTP_Air_PricingInfo.TP_Air_BaggageAllowance[i]));
                }
                this.TP_Air_BaggageAllowance = LstTP_Air_BaggageAllowance;
            }
            // This is the last list copied; fee info has no copy constructor and is skipped
            // entirely.
            if (objTP_Air_PricingInfo.TP_Passenger != null)
            {
                List<TP_Passenger> LstTP_Passenger = new List<TP_Passenger>();
                for (int i = 0; i < objTP_Air_PricingInfo.TP_Passenger.Count; i++)
                {
                    LstTP_Passenger.Add(new TP_Passenger(objTP_Air_PricingInfo.TP_Passenger[i]));
                }
                this.TP_Passenger = LstTP_Passenger;
            }
        }
    }

    /// <summary>
    /// Two strings linking a pricing entry to a passenger; copied field by field when a
    /// TP_Air_PricingInfo is copied.
    /// </summary>
    [Serializable]
    public class TP_Passenger
    {
        public string TPCode { get; set; }
        public string TPPassengerKey { get; set; }

        public TP_Passenger()
        {
        }

        /// <summary>
        /// Copies both strings; the source must not be null, since no check is made.
        /// </summary>
        public TP_Passenger(TP_Passenger objTP_Passenger)
        {
            this.TPCode = objTP_Passenger.TPCode;
            this.TPPassengerKey = objTP_Passenger.TPPassengerKey;
        }
    }

    /// <summary>
    /// Fee entry with no copy constructor; TP_Air_PricingInfo copies leave the fee list null.
    /// </summary>
    [Serializable]
    public class TP_FeeInfo
    {
        public string SupplierCode { get; set; }
        public string ProviderCode { get; set; }
        public string Text { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Amount is a string, so the class does no numeric conversion and keeps no currency.
        /// </summary>
        public string Amount { get; set; }
        public string Key { get; set; }

        /// <summary>
        /// The only constructor, so all six strings start null and a fee copy has to be built by
        /// setting each property.
        /// </summary>
        public TP_FeeInfo()
        {

        }
    }

    /// <summary>
    /// Supplier login settings, including a user name and password, held as plain properties.
    /// Marking the class [Serializable] means these values are included wherever the object is
    /// serialized.
    /// </summary>
    [Serializable]
    public class TPCredentials
    {
        public string TravelPort_Air_PseudoCityCode { get; set; }
        public string TravelPort_BranchCode { get; set; }
        public string TravelPort_CityCode { get; set; }
        public string TravelPort_Currency { get; set; }
        public string TravelPort_Password { get; set; }
        public string TravelPort_UserName { get; set; }
        public string TravelPort_AutoPreferairline { get; set; }
        public string TravelPort_ProviderCode { get; set; }
        public string TravelPort_CredRuleName { get; set; }
        public string TravelPort_RULA { get; set; }
        /// <summary>
        /// The one integer setting defaults to zero when unset; every other setting starts null.
        /// </summary>
        public int TravelPort_MultiSupplierId { get; set; }

        /// <summary>
        /// Leaves every setting null or zero; values must be assigned one by one, since no copy
        /// constructor exists.
        /// </summary>
        public TPCredentials()
        {
        }
    }
}
