/*
 * Defines the serializable request models for air search and booking, chiefly AirSearch, which
 * carries route, passenger, supplier, credential, fee and manual-booking settings for one search.
 * The classes hold data and have no other behaviour than copying. The AirSearch copy constructor
 * assigns its scalar values and rebuilds the non-null lists, arrays, dictionaries and nested
 * credential or account-code objects through each type's instance-taking constructor.
 * DatePriceList, the credential classes, TpAccountCode and MultiSupplierInfo follow that same
 * pattern. Data annotations on a few AirSearch properties take effect only when a validator or
 * model binder checks the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MELTAFEN;
namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// One search request with its supplier, fee and manual-booking settings; as a Serializable
    /// type, runtime serialization visits every field, so the nested types it holds must be
    /// serializable too for that to succeed.
    /// </summary>
    [Serializable]
    public class AirSearch
    {
        public bool IsReturnToDifferentLocation { get; set; }
        public string Country { get; set; }
        public string TranslationList { get; set; }
        public string AmadeusOID { get; set; }
        public List<FareLocation> FareLocations { get; set; }
        /// <summary>
        /// Nullable, so null means no return date was set, unlike a non-nullable date that would
        /// read DateTime.MinValue when unset.
        /// </summary>
        public DateTime? ReturnOn { get; set; }
        /// <summary>
        /// An array of passenger-type objects; the copy constructor rebuilds it element by element,
        /// so a copy's array has the same length as the source's.
        /// </summary>
        public PaxType[] PaxType { get; set; }
        public string Class { get; set; }
        public string SelectedMonth { get; set; }
        public string ResBookDesigCode { get; set; }
        public bool DirectFlightsOnly { get; set; }
        public bool NearbyAirports { get; set; }
        public bool IsAlternateDate { get; set; }
        public bool IsAirAvailability { get; set; }
        public bool IsAD3 { get; set; }
        public bool IsAD7 { get; set; }
        public string FlightType { get; set; }
        public bool IsRetrieveTicketing { get; set; }
        public bool IsScheduleOnly { get; set; }
        public string IncludeAirlines { get; set; }
        public string DealCode { get; set; }
        public string IncludeAirlinesName { get; set; }
        public string ExcludeAirlines { get; set; }

        /// <summary>
        /// Required fails on null, empty or whitespace-only values, so validating a bound AirSearch
        /// reports this message when no captcha text was entered; it has no effect on an object
        /// built in code and never validated.
        /// </summary>
        [Required(ErrorMessage = "Please Enter Captcha.")]
        public string CaptchaValue { get; set; }

        /// <summary>
        /// Same Required rule as CaptchaValue: a null, empty or blank DepartureLocation fails
        /// validation with this message.
        /// </summary>
        [Required(ErrorMessage = "Please Enter DepartureLocation.")]
        public string DepartureLocation { get; set; }

        /// <summary>
        /// A byte, so the value is limited to 0 through 255; storing a larger int needs an explicit
        /// cast, which wraps in an unchecked context, e.g. 300 becomes 44.
        /// </summary>
        public byte MaxResults { get; set; }
        public int SearchId { get; set; }
        public int ManualSearchId { get; set; }
        public int ResellFlightSearchId { get; set; }
        public int TripTypeId { get; set; }
        public int SAPTravelRequestID { get; set; }
        /// <summary>
        /// Copied through fzCredential's own copy constructor, so a copied AirSearch gets a
        /// separate credential object; IX and AA below are handled the same way.
        /// </summary>
        public fzCredential fz { get; set; }
        public IXCredential IX { get; set; }
        public AACredential AA { get; set; }
        public string DepartureCityName { get; set; }
        /// <summary>
        /// Each entry is copied through TpAccountCode's copy constructor, giving a copy its own
        /// list and its own entries.
        /// </summary>
        public List<TpAccountCode> listAccountCode { get; set; }
        public string Select_Supplier { get; set; }
        public string Select_Distribution { get; set; }
        public string SelectedSupplier { get; set; }
        public bool OnlyPublishfare { get; set; }
        /// <summary>
        /// Price bounds as decimals, each 0 when unset; the minpricedescription and
        /// maxpricedescription strings below are separate values and are not derived from these
        /// numbers.
        /// </summary>
        public decimal minprice { get; set; }
        public decimal maxprice { get; set; }
        public string minpricedescription { get; set; }
        public string maxpricedescription { get; set; }
        public string Remark { get; set; }
        public bool IsSabre4TB { get; set; }
        public long NewSuperPNRNo { get; set; }
        public bool SendMailForItinerary { get; set; }
        public bool IsTRRequest { get; set; }
        public bool IsTBFlightwithHotel { get; set; }
        public bool IsEmailSend { get; set; }
        public string QuotationNo { get; set; }
        public string SearchFrom { get; set; }
        public string SearchCurrency { get; set; }
        public bool IsManualBooking_Flight { get; set; }
        public bool IsManualEntry_Flight { get; set; }
        public string Count { get; set; }
        public string ManualSearch { get; set; }
        /// <summary>
        /// The attribute requires the whole value to match: zero to three ASCII digits, so "7" and
        /// "120" pass while "1000" and "12a" fail; a null or empty value also passes, since
        /// RegularExpression accepts those.
        /// </summary>
        [RegularExpression(@"^[0-9]{0,3}$")]
        public string ManualMaxPax { get; set; }
        /// <summary>
        /// The RegularExpression attribute counts a value as valid only when the match starts at
        /// index 0 and spans the whole string, so this accepts 1 to 10 ASCII letters or digits:
        /// "AB12CD" passes, "AB-12" fails, and an 11-character code fails because its match starts
        /// at index 1.
        /// </summary>
        [RegularExpression(@"[a-zA-Z0-9]{1,10}$")]
        public string ManualPNRNo { get; set; }
        public string ManualSupplier { get; set; }
        public bool ManualAccess { get; set; }
        public string EmdType { get; set; }
        public string TransactionType { get; set; }
        public string Flight_CouponCode { get; set; }
        public string GoogleCaptchaToken { get; set; }
        public string GoogleCaptchaAction { get; set; }
        /// <summary>
        /// Per-date price list, copied entry by entry through DatePriceList's copy constructor; the
        /// dates inside are strings.
        /// </summary>
        public List<DatePriceList> PriceListPerDate { get; set; }
        public DateTime? CalendarFromDate { get; set; }
        public DateTime? CalendarToDate { get; set; }
        public string CalendarType { get; set; }
        public int NoOfStops { get; set; }
        public decimal Strikethrough_Amount { get; set; }
        public bool IsDisableServiceFee { get; set; }
        public bool IsVisibleForPackage { get; set; }
        public bool IsPublish { get; set; }
        /// <summary>
        /// An int despite the Is prefix, so it can hold any integer rather than only a true or
        /// false state.
        /// </summary>
        public int IsIssueTicket { get; set; }
        public int NoOfDays { get; set; }
        public AirArabiaCredentials AirArabiaCredentials { get; set; }

        public string AkbarAccessToken { get; set; }
        public OBVATOCredentials OBVATOCredentials { get; set; }
       
        public AkasaAirCredentials AkasaAirCredentials { get; set; }
       
        public bool IsCallRePricing { get; set; }
        public bool IsCallSell { get; set; }
        public bool IsCallTripSell { get; set; }
        public string TemplateType { get; set; }
        /// <summary>
        /// String arrays; the copy constructor gives a copy its own arrays of the same length, so
        /// replacing an element in one does not change the other.
        /// </summary>
        public string[] AirlineCodeList { get; set; }
        public string[] SupplierList { get; set; }
        public int ManualFlightId { get; set; }
        public bool DoNotPrintTicketNumber { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal AgencyFee { get; set; }
        public bool PassDealCodeInSearch { get; set; }
        public string[] ManualFlightList { get; set; }
        public string AuthorityOfficeId { get; set; }
        public string StaxRes { get; set; }
        public string SECMemberID { get; set; }


        public Dictionary<string, string> SupplierWiseIncludeAirlines { get; set; }

        public Dictionary<string, string> SupplierWiseExcludeAirlines { get; set; }

        public string AllowedBookingDays { get; set; }
        public string CancellationTimeline { get; set; }
        public string RequiredPassengerInfoDays { get; set; }
        /// <summary>
        /// Nullable int: null means not set, which is distinct from 0.
        /// </summary>
        public int? CorporateAgencyGroupId { get; set; }
        public decimal TotalCost { get; set; }
        public decimal CreditAmount { get; set; }
        public decimal PenaltyCharges { get; set; }
        public int UnsoldTickets { get; set; }
        public int ManualTemplateGroupID { get; set; }
        public bool Lock { get; set; }
        public bool SplitPNR { get; set; }
        public string UtilizedPNR { get; set; }
        public decimal UtilizedAmount { get; set; }
        public string NewPNR { get; set; }
        public string OtherPurchaseEnterNo { get; set; }
        public string UccfAuthCode { get; set; }
        public string Fz_BundleFareType { get; set; }
        public List<string> SupplierResult { get; set; }
        public int MultiSupplierId { get; set; }
        /// <summary>
        /// Lists of strings; the copy constructor gives a copy new lists holding the same strings,
        /// while IsExcludedMultiSupplier below is a separate flag copied as a plain value.
        /// </summary>
        public List<string> ActivatedMultiSupplierId { get; set; }
        public List<string> ExcludedMultiSupplierId { get; set; }
        public bool IsExcludedMultiSupplier { get; set; }
        public string InvoiceType { get; set; }

        /// <summary>
        /// Builds an independent copy of objAirSearch, which must not be null, since its first
        /// property read would throw NullReferenceException. Value types and strings are assigned
        /// directly; strings are immutable, so sharing them links nothing. Lists, arrays,
        /// dictionaries and nested credential or account objects get new containers and new
        /// instances, so a caller can change the copy's collections without touching the source. A
        /// property not assigned here keeps its default (null, 0 or false) in the copy, so a newly
        /// added property must also be assigned here to carry over.
        /// </summary>
        public AirSearch(AirSearch objAirSearch)
        {
            IsReturnToDifferentLocation = objAirSearch.IsReturnToDifferentLocation;
            Country = objAirSearch.Country;
            TranslationList = objAirSearch.TranslationList;
            AmadeusOID = objAirSearch.AmadeusOID;
            // A null source list leaves FareLocations null, and an empty one gives a new empty
            // list; e.g. two source locations yield a new two-item list of new FareLocation
            // objects, built through the constructor that takes a FareLocation.
            if (objAirSearch.FareLocations != null)
            {
                var FareLocationsList = new List<FareLocation>();
                for (int i = 0; i < objAirSearch.FareLocations.Count; i++)
                {
                    FareLocationsList.Add(new FareLocation(objAirSearch.FareLocations[i]));
                }
                this.FareLocations = FareLocationsList;
            }
            ReturnOn = objAirSearch.ReturnOn;
            // Built in a List and turned into an array once filled; a source array of three
            // PaxType entries yields a new three-entry array of new PaxType objects.
            if (objAirSearch.PaxType != null)
            {
                var PaxTypeList = new List<PaxType>();
                for (int i = 0; i < objAirSearch.PaxType.Length; i++)
                {
                    PaxTypeList.Add(new PaxType(objAirSearch.PaxType[i]));
                }
                this.PaxType = PaxTypeList.ToArray();
            }
            Class = objAirSearch.Class;
            SelectedMonth = objAirSearch.SelectedMonth;
            ResBookDesigCode = objAirSearch.ResBookDesigCode;
            DirectFlightsOnly = objAirSearch.DirectFlightsOnly;
            NearbyAirports = objAirSearch.NearbyAirports;
            IsAlternateDate = objAirSearch.IsAlternateDate;
            IsAirAvailability = objAirSearch.IsAirAvailability;
            IsAD3 = objAirSearch.IsAD3;
            IsAD7 = objAirSearch.IsAD7;
            FlightType = objAirSearch.FlightType;
            IsRetrieveTicketing = objAirSearch.IsRetrieveTicketing;
            IsScheduleOnly = objAirSearch.IsScheduleOnly;
            IncludeAirlines = objAirSearch.IncludeAirlines;
            DealCode = objAirSearch.DealCode;
            IncludeAirlinesName = objAirSearch.IncludeAirlinesName;
            ExcludeAirlines = objAirSearch.ExcludeAirlines;
            CaptchaValue = objAirSearch.CaptchaValue;
            DepartureLocation = objAirSearch.DepartureLocation;
            MaxResults = objAirSearch.MaxResults;
            SearchId = objAirSearch.SearchId;
            ManualSearchId = objAirSearch.ManualSearchId;
            ResellFlightSearchId = objAirSearch.ResellFlightSearchId;
            TripTypeId = objAirSearch.TripTypeId;
            SAPTravelRequestID = objAirSearch.SAPTravelRequestID;
            IsTBFlightwithHotel = objAirSearch.IsTBFlightwithHotel;
            IsCallRePricing = objAirSearch.IsCallRePricing;
            IsCallSell = objAirSearch.IsCallSell;
            IsCallTripSell = objAirSearch.IsCallTripSell;
            // Each credential is copied only when present; a null source credential leaves the
            // copy's property null rather than holding an empty credential object.
            if (objAirSearch.fz != null)
            {
                this.fz = new fzCredential(objAirSearch.fz);
            }
            if (objAirSearch.IX != null)
            {
                this.IX = new IXCredential(objAirSearch.IX);
            }
            if (objAirSearch.AA != null)
            {
                this.AA = new AACredential(objAirSearch.AA);
            }
            DepartureCityName = objAirSearch.DepartureCityName;
            if (objAirSearch.listAccountCode != null)
            {
                var listAccountCodeList = new List<TpAccountCode>();
                for (int i = 0; i < objAirSearch.listAccountCode.Count; i++)
                {
                    listAccountCodeList.Add(new TpAccountCode(objAirSearch.listAccountCode[i]));
                }
                this.listAccountCode = listAccountCodeList;
            }
            Select_Supplier = objAirSearch.Select_Supplier;
            Select_Distribution = objAirSearch.Select_Distribution;
            SelectedSupplier = objAirSearch.SelectedSupplier;
            minprice = objAirSearch.minprice;
            maxprice = objAirSearch.maxprice;
            minpricedescription = objAirSearch.minpricedescription;
            Remark = objAirSearch.Remark;
            IsSabre4TB = objAirSearch.IsSabre4TB;
            NewSuperPNRNo = objAirSearch.NewSuperPNRNo;
            SendMailForItinerary = objAirSearch.SendMailForItinerary;
            IsTRRequest = objAirSearch.IsTRRequest;
            IsEmailSend = objAirSearch.IsEmailSend;
            QuotationNo = objAirSearch.QuotationNo;
            SearchFrom = objAirSearch.SearchFrom;
            IsManualBooking_Flight = objAirSearch.IsManualBooking_Flight;
            IsManualEntry_Flight = objAirSearch.IsManualEntry_Flight;
            Count = objAirSearch.Count;
            ManualSearch = objAirSearch.ManualSearch;
            ManualMaxPax = objAirSearch.ManualMaxPax;
            ManualPNRNo = objAirSearch.ManualPNRNo;
            ManualSupplier = objAirSearch.ManualSupplier;
            ManualAccess = objAirSearch.ManualAccess;
            EmdType = objAirSearch.EmdType;
            TransactionType = objAirSearch.TransactionType;
            Flight_CouponCode = objAirSearch.Flight_CouponCode;
            GoogleCaptchaToken = objAirSearch.GoogleCaptchaToken;
            GoogleCaptchaAction = objAirSearch.GoogleCaptchaAction;
            IsVisibleForPackage = objAirSearch.IsVisibleForPackage;
            DoNotPrintTicketNumber = objAirSearch.DoNotPrintTicketNumber;
            AllowedBookingDays = objAirSearch.AllowedBookingDays;
            CancellationTimeline = objAirSearch.CancellationTimeline;
            RequiredPassengerInfoDays = objAirSearch.RequiredPassengerInfoDays;
            CorporateAgencyGroupId = objAirSearch.CorporateAgencyGroupId;
            // Same pattern as FareLocations: null stays null, and each DatePriceList entry is
            // rebuilt, so editing a TotalPrice in the copy leaves the source's entry unchanged.
            if (objAirSearch.PriceListPerDate != null)
            {
                var PriceListPerDateList = new List<DatePriceList>();
                for (int i = 0; i < objAirSearch.PriceListPerDate.Count; i++)
                {
                    PriceListPerDateList.Add(new DatePriceList(objAirSearch.PriceListPerDate[i]));
                }
                this.PriceListPerDate = PriceListPerDateList;
            }
            CalendarFromDate = objAirSearch.CalendarFromDate;
            CalendarToDate = objAirSearch.CalendarToDate;
            CalendarType = objAirSearch.CalendarType;
            NoOfStops = objAirSearch.NoOfStops;
            Strikethrough_Amount = objAirSearch.Strikethrough_Amount;
            IsDisableServiceFee = objAirSearch.IsDisableServiceFee;
            IsIssueTicket = objAirSearch.IsIssueTicket;
            NoOfDays = objAirSearch.NoOfDays;
            SearchCurrency = objAirSearch.SearchCurrency;
            TemplateType = objAirSearch.TemplateType;
            ManualFlightId = objAirSearch.ManualFlightId;

            SubAgentFee = objAirSearch.SubAgentFee;
            AgencyFee = objAirSearch.AgencyFee;
            PenaltyCharges = objAirSearch.PenaltyCharges;
            CreditAmount = objAirSearch.CreditAmount;
            TotalCost = objAirSearch.TotalCost;
            Lock = objAirSearch.Lock;
            ManualTemplateGroupID = objAirSearch.ManualTemplateGroupID;
            UnsoldTickets = objAirSearch.UnsoldTickets;
            UtilizedPNR = objAirSearch.UtilizedPNR;
            UtilizedAmount = objAirSearch.UtilizedAmount;
            NewPNR = objAirSearch.NewPNR;
            SplitPNR = objAirSearch.SplitPNR;
            OtherPurchaseEnterNo = objAirSearch.OtherPurchaseEnterNo;
            Fz_BundleFareType = objAirSearch.Fz_BundleFareType;
            InvoiceType = objAirSearch.InvoiceType;
            IsPublish = objAirSearch.IsPublish;
            IsExcludedMultiSupplier = objAirSearch.IsExcludedMultiSupplier;
            // Each element passes through new string(...) and the collected list becomes a fresh
            // array; SupplierList and ManualFlightList below are copied the same way.
            if (objAirSearch.AirlineCodeList != null)
            {
                var AirlineCodeListList = new List<string>();
                for (int i = 0; i < objAirSearch.AirlineCodeList.Length; i++)
                {
                    AirlineCodeListList.Add(new string(objAirSearch.AirlineCodeList[i]));
                }
                this.AirlineCodeList = AirlineCodeListList.ToArray();
            }
            if (objAirSearch.SupplierList != null)
            {
                var SupplierListList = new List<string>();
                for (int i = 0; i < objAirSearch.SupplierList.Length; i++)
                {
                    SupplierListList.Add(new string(objAirSearch.SupplierList[i]));
                }
                this.SupplierList = SupplierListList.ToArray();
            }
            // The three credential objects here and below are copied through constructors of their
            // own types that take an instance, and only when the source has one.
            if (objAirSearch.AirArabiaCredentials != null)
            {
                this.AirArabiaCredentials = new AirArabiaCredentials(objAirSearch.AirArabiaCredentials);
            }
            AkbarAccessToken = objAirSearch.AkbarAccessToken;
            if (objAirSearch.OBVATOCredentials != null)
            {
                this.OBVATOCredentials = new OBVATOCredentials(objAirSearch.OBVATOCredentials);
            }
            if (objAirSearch.AkasaAirCredentials != null)
            {
                this.AkasaAirCredentials = new AkasaAirCredentials(objAirSearch.AkasaAirCredentials);
            }
            PassDealCodeInSearch = objAirSearch.PassDealCodeInSearch;
            if (objAirSearch.ManualFlightList != null)
            {
                var ManualFlightListList = new List<string>();
                for (int i = 0; i < objAirSearch.ManualFlightList.Length; i++)
                {
                    ManualFlightListList.Add(new string(objAirSearch.ManualFlightList[i]));
                }
                this.ManualFlightList = ManualFlightListList.ToArray();
            }
            OnlyPublishfare = objAirSearch.OnlyPublishfare;
            AuthorityOfficeId = objAirSearch.AuthorityOfficeId;
            StaxRes = objAirSearch.StaxRes;
            SECMemberID = objAirSearch.SECMemberID;
            // Keys are enumerated from the source and each value is fetched by key; the copy is a
            // separate Dictionary built with the default case-sensitive string comparer, whatever
            // comparer the source used, so lookups in the copy match keys exactly.
            if (objAirSearch.SupplierWiseIncludeAirlines != null)
            {
                var SupplierWiseIncludeAirlinesList = new Dictionary<string, string>();
                foreach (var item in objAirSearch.SupplierWiseIncludeAirlines.Keys)
                {
                    SupplierWiseIncludeAirlinesList.Add(item, objAirSearch.SupplierWiseIncludeAirlines[item]);
                }
                this.SupplierWiseIncludeAirlines = SupplierWiseIncludeAirlinesList;
            }
            if (objAirSearch.SupplierWiseExcludeAirlines != null)
            {
                var SupplierWiseExcludeAirlinesList = new Dictionary<string, string>();
                foreach (var item in objAirSearch.SupplierWiseExcludeAirlines.Keys)
                {
                    SupplierWiseExcludeAirlinesList.Add(item, objAirSearch.SupplierWiseExcludeAirlines[item]);
                }
                this.SupplierWiseExcludeAirlines = SupplierWiseExcludeAirlinesList;
            }
            // A new list receives the same strings in the same order, so adding or removing
            // entries on the copy leaves the source list as it was; the two lists below follow the
            // same steps.
            if (objAirSearch.SupplierResult != null)
            {
                var SupplierResultList = new List<string>();
                foreach (var item in objAirSearch.SupplierResult)
                {
                    SupplierResultList.Add(item);
                }
                this.SupplierResult = SupplierResultList;
            }
            MultiSupplierId = objAirSearch.MultiSupplierId;
            if (objAirSearch.ActivatedMultiSupplierId != null)
            {
                var ActivatedMultiSupplierIdList = new List<string>();
                foreach (var item in objAirSearch.ActivatedMultiSupplierId)
                {
                    ActivatedMultiSupplierIdList.Add(item);
                }
                this.ActivatedMultiSupplierId = ActivatedMultiSupplierIdList;
            }
            if (objAirSearch.ExcludedMultiSupplierId != null)
            {
                var ExcludedMultiSupplierIdList = new List<string>();
                foreach (var item in objAirSearch.ExcludedMultiSupplierId)
                {
                    ExcludedMultiSupplierIdList.Add(item);
                }
                this.ExcludedMultiSupplierId = ExcludedMultiSupplierIdList;
            }
        }

        /// <summary>
        /// C# supplies no parameterless constructor once another is declared, so this one is needed
        /// for new AirSearch() and for serializers or model binders that create the object before
        /// setting its properties.
        /// </summary>
        public AirSearch()
        {
        }
    }
    /// <summary>
    /// One calendar price entry: Date is a string, so no date parsing or format check happens here,
    /// and TotalPrice is a decimal defaulting to 0.
    /// </summary>
    [Serializable]
    public class DatePriceList
    {
        public string Date { get; set; }
        public decimal TotalPrice { get; set; }

        /// <summary>
        /// Copies both values from a non-null source; with a string and a decimal there is nothing
        /// nested to rebuild.
        /// </summary>
        public DatePriceList(DatePriceList objDatePriceList)
        {
            Date = objDatePriceList.Date;
            TotalPrice = objDatePriceList.TotalPrice;
        }

        public DatePriceList()
        {
        }
    }

    /// <summary>
    /// Result-filtering settings made of price bounds, airline, airport, stop and flight-number
    /// lists, refund and policy flags, and four time strings; it has no copy constructor, so code
    /// that needs a separate copy must build one itself.
    /// </summary>
    [Serializable]
    public class AirSearchFilter
    {
        /// <summary>
        /// A public field, not a property, so serializers that read properties only, such as
        /// System.Text.Json with default options, skip it.
        /// </summary>
        public int Approvalruleid;
        public decimal FromPrice { get; set; }
        public decimal ToPrice { get; set; }
        public List<string> AirlineList { get; set; }
        public List<string> ExcludeAirlineList { get; set; }
        public List<string> AirportList { get; set; }
        public List<string> ViaAirportList { get; set; }
        public bool Refundable { get; set; }
        public bool Air_DirectFlight { get; set; }
        public bool NonRefundable { get; set; }
        public bool IsInPolicy { get; set; }
        public bool IsOutPolicy { get; set; }
        public bool Air_Considerinpolicylowestfare { get; set; }
        public int Air_MinTravelTime { get; set; }
        public int TripTypeId { get; set; }
        public decimal Air_PerMarginfromlowestfare { get; set; }
        public string Class { get; set; }
        public string CountryCode { get; set; }
        public string CityCode { get; set; }
        public List<string> Prefered { get; set; }
        public List<string> SuplierList { get; set; }
        public decimal EXSF { get; set; }
        public int preference { get; set; }
        public int Air_MaxTravelTime { get; set; }
        public List<string> StopList { get; set; }
        public bool IsAirlinesManageable { get; set; }
        public bool IsAirMatrixFilter { get; set; }
        public List<string> AirMatrixAirlineWithStop { get; set; }
        /// <summary>
        /// The four time limits are strings, so their format is whatever the caller supplies;
        /// nothing here parses them.
        /// </summary>
        public string OneWayDepartureTime { get; set; }
        public string OneWayArrivalTime { get; set; }
        public string ReturnDepartureTime { get; set; }
        public string ReturnArrivalTime { get; set; }
        public int TimeBeetweenFlights { get; set; }
        public List<string> FlightNo { get; set; }
    }

    /// <summary>
    /// Five credential values, and the copy constructor below copies all five; IXCredential has the
    /// same shape, but its third member is named IATANum rather than IATAN_No and the two types
    /// share no base, so one cannot stand in for the other.
    /// </summary>
    [Serializable]
    public class fzCredential
    {
        public string LoginName { get; set; }
        public string LoginPwd { get; set; }
        public string IATAN_No { get; set; }
        public string SecurityGUID { get; set; }
        public decimal ReservationAmt { get; set; }

        public fzCredential(fzCredential objfzCredential)
        {
            LoginName = objfzCredential.LoginName;
            LoginPwd = objfzCredential.LoginPwd;
            IATAN_No = objfzCredential.IATAN_No;
            SecurityGUID = objfzCredential.SecurityGUID;
            ReservationAmt = objfzCredential.ReservationAmt;
        }

        public fzCredential()
        {
        }
    }

    /// <summary>
    /// Copied field for field by the constructor below, which the AirSearch copy constructor calls
    /// for its IX property.
    /// </summary>
    [Serializable]
    public class IXCredential
    {
        public string LoginName { get; set; }
        public string LoginPwd { get; set; }
        public string IATANum { get; set; }
        public string SecurityGUID { get; set; }
        public decimal ReservationAmt { get; set; }

        public IXCredential(IXCredential objIXCredential)
        {
            LoginName = objIXCredential.LoginName;
            LoginPwd = objIXCredential.LoginPwd;
            IATANum = objIXCredential.IATANum;
            SecurityGUID = objIXCredential.SecurityGUID;
            ReservationAmt = objIXCredential.ReservationAmt;
        }

        public IXCredential()
        {
        }
    }

    /// <summary>
    /// An account-code entry that AirSearch copies through the constructor below; IsOnlyPCC is a
    /// nullable bool, so null is distinct from false.
    /// </summary>
    [Serializable]
    public class TpAccountCode
    {
        public string Code { get; set; }
        public string SupplierCode { get; set; }
        public string Type { get; set; }
        public string PCC { get; set; }
        public string PCCCurrency { get; set; }
        public string BranchCode { get; set; }
        public string DealCodeRemark { get; set; }
        public bool? IsOnlyPCC { get; set; }
        public string Provider { get; set; }
        public string CouponCode { get; set; }
        public int MultiSupplierId { get; set; }
        public bool ExcludeInSearch { get; set; }

        /// <summary>
        /// Assigns the source's values one by one from a non-null instance; the members are
        /// strings, bools, a nullable bool and an int, so nothing nested needs rebuilding.
        /// </summary>
        public TpAccountCode(TpAccountCode objTpAccountCode)
        {
            Code = objTpAccountCode.Code;
            SupplierCode = objTpAccountCode.SupplierCode;
            Type = objTpAccountCode.Type;
            PCC = objTpAccountCode.PCC;
            BranchCode = objTpAccountCode.BranchCode;
            DealCodeRemark = objTpAccountCode.DealCodeRemark;
            IsOnlyPCC = objTpAccountCode.IsOnlyPCC;
            Provider = objTpAccountCode.Provider;
            CouponCode = objTpAccountCode.CouponCode;
            MultiSupplierId = objTpAccountCode.MultiSupplierId;
            ExcludeInSearch = objTpAccountCode.ExcludeInSearch;
        }

        public TpAccountCode() { }
    }

    /// <summary>
    /// Three string credential values with the same copy pattern; the AirSearch AA property is
    /// copied through this constructor.
    /// </summary>
    [Serializable]
    public class AACredential
    {
        public string LoginUserId { get; set; }
        public string LoginPwd { get; set; }
        public string AgentCode { get; set; }
        public AACredential(AACredential objAACredential)
        {
            LoginUserId = objAACredential.LoginUserId;
            LoginPwd = objAACredential.LoginPwd;
            AgentCode = objAACredential.AgentCode;
        }
        public AACredential() { }
    }


    /// <summary>
    /// External search request with flight number, airline code, supplier, an int search id
    /// defaulting to 0, a click-id string and a currency, and no logic.
    /// </summary>
    [Serializable]
    public class AirExternalSearchRequest
    {
		public string FlightNo{get;set;}
		public string AirlineCode{get;set;}
		public string Supplier{get;set;}
		public int ApiSearchId{get;set;}

        public string Ralvanex_Click_Id { get; set; }

        public string Currency { get; set; }
    }

    /// <summary>
    /// From here on the classes lack [Serializable], so runtime serialization that requires that
    /// attribute rejects them even though it accepts the classes above; the three passenger counts
    /// are separate ints.
    /// </summary>
    public class BookManualFlight
    {
        public int ManualFlightID { get; set; }
        public int InBoundId { get; set; }
        public int ADTPaxCount { get; set; }
        public int CHDPaxCount { get; set; }
        public int INFPaxCount { get; set; }
        public string Type { get; set; }
    }
	/// <summary>
	/// Two file-name strings and two flags; the flags are separate values, and nothing in this
	/// class sets them from the file names.
	/// </summary>
	public class Common_WSLog_Request
    {
        public string RQFileName { get; set; }
        public string RSFileName { get; set; }
        public string RequestName { get; set; }
        public string Supplier { get; set; }
        public bool IsReqGenerated { get; set; }
        public bool IsResGenerated { get; set; }
    }

	public class A2ASearchModel
    {
        public string DepartureLocation { get; set; }
        public string ArrivalLocation { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value reads DateTime.MinValue; the three passenger
        /// counts below are separate ints defaulting to 0.
        /// </summary>
        public DateTime DepartureOn { get; set; }
        public int ADTCount { get; set; }
        public int CHDCount { get; set; }
        public int INFCount { get; set; }
    }

    /// <summary>
    /// Carries one supplier entry with an optional string-to-string settings dictionary; the copy
    /// constructor below gives a copy its own dictionary.
    /// </summary>
    public class MultiSupplierInfo
    {
        public MultiSupplierInfo(MultiSupplierInfo objMultiSupplierInfo)
        {
            Id = objMultiSupplierInfo.Id;
            OriginalSupplier = objMultiSupplierInfo.OriginalSupplier;
            DisplaySupplierName = objMultiSupplierInfo.DisplaySupplierName;
            BackOfficeId = objMultiSupplierInfo.BackOfficeId;
            BackofficeType = objMultiSupplierInfo.BackofficeType;
            if (objMultiSupplierInfo.ConfigSetting != null)
            {
                // The Dictionary constructor copies the pairs into a new dictionary with the
                // default comparer, so settings added to the copy don't appear in the source; a
                // null source dictionary leaves ConfigSetting null.
                ConfigSetting = new Dictionary<string, string>(objMultiSupplierInfo.ConfigSetting);
            }
        }


        public MultiSupplierInfo()
        {
        }

        public int Id { get; set; }
        public string OriginalSupplier { get; set; }
        public string DisplaySupplierName { get; set; }
        public int BackOfficeId { get; set; }
        public string BackofficeType { get; set; }
        public Dictionary<string,string> ConfigSetting { get; set; }

    }
    /// <summary>
    /// Ticketing request values: an int passenger count, a payment type of type En_PaymentType and
    /// a validation-carrier string.
    /// </summary>
    public class AirTicket_Request
    {
        public int PaxCount { get; set; }
        public En_PaymentType PaymentType { get; set; }
        public string ValidationCarrier { get; set; }
    }

   
}
