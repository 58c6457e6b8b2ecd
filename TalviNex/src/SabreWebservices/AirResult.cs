/*
 * Holds one flight search result as it moves through pricing, booking and ticketing: its legs in
 * AirResultFromTo, prices, passenger and document data, payment and loyalty fields, and many
 * supplier-specific keys and prices. Two read-only properties derive from the legs:
 * TotalFlightElapsedTime sums their DurationInMinutes and skips text that is not an integer, and
 * MaxFlightStopBySegment takes the largest Stops value. The copy constructor copies scalar values
 * and rebuilds some arrays and lists, while dictionaries, nested objects and several other lists
 * stay shared with the source.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public partial class AirResult
    {
        /// <summary>
        /// Holds the legs of the result. The derived elapsed time and stop count read this list and
        /// return 0 when it is null. For example, DurationInMinutes values of "95", "120" and null
        /// give a TotalFlightElapsedTime of 215.
        /// </summary>
        public List<AirResultFromTo> AirResultFromTo { get; set; }
        public bool Airavail_IsLastResult { get; set; }
        public string Airavail_PricingType { get; set; }
        public string STPSuppCode { get; set; }
        public string STPURL { get; set; }
        public string Supplier { get; set; }
        public string Amadeus_PriceType { get; set; }
        /// <summary>
        /// A plain int that reads 0 when unset, whereas ParentAirResultId and the other parent ids
        /// further down are nullable and can therefore hold no value.
        /// </summary>
        public int AirResultId { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// This is an array, not a list; the copy constructor builds a new array by passing each
        /// element through PriceInfo's constructor.
        /// </summary>
        public PriceInfo[] PriceInfo { get; set; }
        public decimal NetPrice { get; set; }
        public int NewBookingId { get; set; }
        public string RefundRules { get; set; }
        public string FirstName { get; set; }
        public string SurName { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string DocumentIssueCountry { get; set; }
        public string DocumentNationalityCountry { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentType { get; set; }
        /// <summary>
        /// DocumentIssueDate, DocumentExpireDate and DateOfBirth are non-nullable DateTime values,
        /// so a missing date reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DocumentIssueDate { get; set; }
        public string MembershipID { get; set; }
        public string TravelingCarrierCode { get; set; }
        public DateTime DocumentExpireDate { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string Gender { get; set; }
        public string Email { get; set; }
        public string PhoneCountryCode { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// TotalPrice, NetPrice and the other decimal amounts read zero when unset; nothing in this
        /// class sums them or checks them against each other.
        /// </summary>
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// The Bounz fields form one group: two contact strings, two membership strings, and
        /// decimal point and amount values. No logic here checks the applied points against the
        /// minimum and maximum, or derives the total amount from the points and the rate.
        /// </summary>
        public string BounzMobileCountrycode { get; set; }
        public string BounzMobileNumber { get; set; }
        public string BounzMembershipName { get; set; }
        public string BounzMembershipNo { get; set; }
        public decimal BounzTotalPoint { get; set; }
        public decimal BounzPointRate { get; set; }
        public decimal BounzTotalAmount { get; set; }
        public decimal BounzMinAllowPoint { get; set; }
        public decimal BounzMaxAllowPoint { get; set; }
        /// <summary>
        /// BounzAppliedAmount and BounzAppliedPoint are stored independently of the totals above;
        /// setting one never updates another.
        /// </summary>
        public decimal BounzAppliedAmount { get; set; }
        public decimal BounzAppliedPoint { get; set; }
        public decimal Commission_Percentage { get; set; }
        public int QuotationDetailId { get; set; }
        /// <summary>
        /// The baggage arrays come in pairs, the second member having a 1 suffix, with amounts as
        /// decimal[] and codes as string[]. Nothing here keeps the members of a pair the same
        /// length or matches amounts to codes by index.
        /// </summary>
        public decimal[] BagAmount { get; set; }
        public decimal[] BagAmount1 { get; set; }
        public string[] PreSelectedBagCode { get; set; }
        public string[] PreSelectedBagCode1 { get; set; }
        /// <summary>
        /// IsBaggae and IsCabinBaggae are separate flags beside their arrays, so filling an array
        /// does not set its flag.
        /// </summary>
        public bool IsBaggae { get; set; }
        public decimal[] CabinBagAmount { get; set; }
        public decimal[] CabinBagAmount1 { get; set; }
        public string[] PreSelectedCabinBagCode { get; set; }
        public string[] PreSelectedCabinBagCode1 { get; set; }
        public bool IsCabinBaggae { get; set; }
        public bool Is_UCCF_Supported { get; set; }
        public bool IsFlyDubai { get; set; }
        public string Ticket_VendorPrefCode { get; set; }
        public decimal OfflineAllPaxBankCharge { get; set; }
        public string SelectedPQ { get; set; }
        public string PNRNo { get; set; }
        public bool IsNoCreditLimitCheck { get; set; }
        public string BookCurrency { get; set; }
        /// <summary>
        /// Nullable, unlike CurrencyRate and the other rate fields, so it can stay unset instead of
        /// reading zero.
        /// </summary>
        public decimal? BookCurrencyRate { get; set; }
        public string VCAirLine { get; set; }
        public decimal ServiceFee { get; set; }
        public string TicketType { get; set; }
        public decimal NetRemitAmount { get; set; }
        public bool IsForBookingOnly { get; set; }
        public bool IsGDSissue { get; set; }
        /// <summary>
        /// The payment-gateway card number, receipt number and transaction number are text, while
        /// PG_Amount, PG_ServiceFee and PG_ReceiptId are numeric fields stored alongside them.
        /// </summary>
        public string PG_CreditCardNo { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PG_TransactionNo { get; set; }
        public decimal PG_Amount { get; set; }
        public bool IsAllowLPO { get; set; }
        /// <summary>
        /// This flat bundle-fare list sits beside GroupedBundleFares, a dictionary of lists keyed
        /// by string; nothing here builds one from the other.
        /// </summary>
        public List<BundleFareDetails> BundleFareDetailsList { get; set; }
        public bool IsStaticFareRule { get; set; }
        public string GM_ForReqBook { get; set; }
        public string GM_TotalFare { get; set; }
        public string GM_tripid { get; set; }
        public string GM_BookingReferenceID { get; set; }
        /// <summary>
        /// The copy constructor copies only this reference, so a copy and its source share one
        /// credentials object.
        /// </summary>
        public AkasaAirCredentials AkasaAirCredentials { get; set; }
        /// <summary>
        /// A dictionary of string lists that the copy constructor shares with the source rather
        /// than rebuilding.
        /// </summary>
        public Dictionary<string, List<string>> FlyDubai_FareBaggage { get; set; }
        public string Manual_MasterPNRNo { get; set; }
        public string ManualSupplier { get; set; }
        public int ManualId { get; set; }
        public int ManualIdRT { get; set; }
        public bool IsVCNGenrated { get; set; }
        public string AirlinePNRNo { get; set; }
        public decimal AirIndiaExpress_Price { get; set; }
        public decimal TotalBaggageAmt { get; set; }
        public string BraveVo_StatusCode { get; set; }
        public string A3_StatusCode { get; set; }
        public string Airavail_PaxDetail { get; set; }
        /// <summary>
        /// IsFailed, IsFlightSegmentBooked and Booking_Is_HK_Status are independent flags; none is
        /// derived from another.
        /// </summary>
        public bool IsFailed { get; set; }
        public decimal AvgPrice { get; set; }
        public decimal TaxFee { get; set; }
        public decimal EquivPrice { get; set; }
        public bool IsFlightSegmentBooked { get; set; }
        public bool Booking_Is_HK_Status { get; set; }
        /// <summary>
        /// The copy constructor makes this a new list, so adding or removing entries on a copy
        /// leaves the source list unchanged.
        /// </summary>
        public List<AvailabilitySearchResult> AvailabilitySearchResult { get; set; }
        public string TP_ProviderCode { get; set; }
        public bool Is_GetBrandedFaresCall { get; set; }
        public string GTRSystem_branded_fare { get; set; }
        /// <summary>
        /// An int with no named values in this class, so 0 is its unset default.
        /// </summary>
        public int ResultType { get; set; }
        public Dictionary<string, List<BundleFareDetails>> GroupedBundleFares { get; set; }
        public bool Is_EmiratesConversation { get; set; }
        public decimal TotalCabinBaggageAmt { get; set; }
        /// <summary>
        /// ANVCPrice and SeatsPrice are ints while the other prices are decimals, so these two hold
        /// whole amounts only.
        /// </summary>
        public int ANVCPrice { get; set; }
        public int SeatsPrice { get; set; }
        public string GrossTaxOpration { get; set; }
        public decimal GrossTaxFee { get; set; }
        public decimal CancelAmount { get; set; }
        public int MultiSupplierId { get; set; }
        public string Indigo_Signature { get; set; }
        public string EK_StatusCode { get; set; }
        public List<string> ClassList { get; set; }
        public bool IsA2A { get; set; }
        public string PIAHITIT_referenceID { get; set; }
        public decimal PIAHITIT_Price { get; set; }
        public bool HasMultipleAirlines { get; set; }
        public int AiravailSegmentId { get; set; }
        public string Cockpit_fareId { get; set; }
        public string FareFamilyname { get; set; }
        public string BaggageDetails { get; set; }
        public int fzFareTypeId { get; set; }
        public string fzFareType { get; set; }
        public bool Is_Refundable { get; set; }
        public string DealCode { get; set; }
        public string OrderID { get; set; }
        public decimal PC_Price { get; set; }
        public string ViaComitinKey { get; set; }
        public decimal Indigo_Price { get; set; }
        /// <summary>
        /// A string array that the copy constructor shares rather than clones, unlike the baggage
        /// arrays.
        /// </summary>
        public string[] AvailableAncillaryServices { get; set; }
        public string MultiSupplierName { get; set; }
        public string Indigo_ProductClass { get; set; }
        public bool KamAir_WithoutBeyondFare { get; set; }
        public string KamAir_InternalID { get; set; }
        public string KamAir_bookingReferenceID { get; set; }
        public string KamAir_referenceID { get; set; }
        public string KamAir_CRSPNR { get; set; }
        public string Myanmar_bookingReferenceID { get; set; }
        public string Myanmar_referenceID { get; set; }
        public string Flybaghdad_ItinTotalFare { get; set; }
        public string Flybaghdad_OriginDestinationOptions { get; set; }
        /// <summary>
        /// The document and passport requirement flags are separate bools, each false unless set;
        /// nothing here makes one imply another.
        /// </summary>
        public bool IsDocumentInfoReqOnHold { get; set; }
        public bool IsDocumentFullInfoReq { get; set; }
        public bool IsDocumentFullDetailRequiredAtBook { get; set; }
        public bool IsDocumentInfoReqOnTicket { get; set; }
        public bool IsPassportInfoReqOnHold { get; set; }
        public bool IsPassportFullInfoReq { get; set; }
        public bool IsBaggageChanged { get; set; }
        public bool IsPassportFullDetailRequiredAtBook { get; set; }
        public bool IsPassportInfoReqOnTicket { get; set; }
        /// <summary>
        /// LastTicketDate is a string, not a DateTime, so nothing in this class parses or compares
        /// it.
        /// </summary>
        public string LastTicketDate { get; set; }
        /// <summary>
        /// VATAmount and VATPercentage are stored independently; the amount is not computed from
        /// the percentage here.
        /// </summary>
        public decimal VATAmount { get; set; }
        public decimal VATPercentage { get; set; }
        public int SalamAir_FareTypeId { get; set; }
        public string SalamAir_FareType { get; set; }
        public List<string> EKOrderItems { get; set; }
        public List<Babylon_Pax> Babylon_ListPax { get; set; }
        public string Babylon_OfferID { get; set; }
        public string Babylon_ShoppingResponseID { get; set; }
        public string Babylon_OwnerCode { get; set; }
        public List<Babylon_OfferItemID> Babylon_ListOfferItemID { get; set; }
        public bool Babylon_HoldPNR { get; set; }
        public string RePriceOfferID { get; set; }
        public bool TF_IsProcessTermsExecuted { get; set; }
        public string ResultIndex { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public string TBOSessionId { get; set; }
        public string GM_CreationDate { get; set; }
        public string GTRSystem_flight_key { get; set; }
        public string GTRSystem_tracking_id { get; set; }
        public string URAirlines_ItinTotalFare { get; set; }
        public string URAirlines_OriginDestinationOptions { get; set; }
        public List<string> AirlineRemark { get; set; }
        public string IRIX_AvailabilityToken { get; set; }
        public string IRIX_srk { get; set; }
        public string IRIX_ID { get; set; }
        public int PreferedNo { get; set; }
        /// <summary>
        /// Is_InPolicy and Is_OutPolicy are two separate flags, so this class allows both to be
        /// true or both to be false.
        /// </summary>
        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public bool IsStaxImportPNR { get; set; }
        public string EmployeeID { get; set; }
        /// <summary>
        /// Holds another AirResult of the same type. The copy constructor copies only this
        /// reference, so the nested result is shared and is not copied in turn.
        /// </summary>
        public AirResult TBO_ReturnAirResult { get; set; }
        public string TPTraceId { get; set; }
        public string TPADTUUID { get; set; }
        public string TPCNNUUID { get; set; }
        public string TPINFUUID { get; set; }
        public decimal ParentSubagencyServiceFee { get; set; }
        public decimal NetDiscount { get; set; }
        public decimal CouponAmount { get; set; }
        public decimal EK_Price { get; set; }
        public string Class { get; set; }
        public string OfferIDRound { get; set; }
        public string OfferID_MultiCity_2 { get; set; }
        public string OfferID { get; set; }
        public string ResponseID { get; set; }
        public decimal FN_Price { get; set; }
        public string FN_ServiceBundleCode { get; set; }
        public decimal F3_Price { get; set; }
        public string GTRSystem_brand_option { get; set; }
        /// <summary>
        /// AS_Price is a string, unlike the other per-supplier prices beside it, which are
        /// decimals.
        /// </summary>
        public string AS_Price { get; set; }
        public decimal Spicejet_Price { get; set; }
        public string Spicejet_ProductClass { get; set; }
        public decimal OmanAir_Price { get; set; }
        public decimal BraveVo_Price { get; set; }
        public string FlyErbil_ItinTotalFare { get; set; }
        public string CatalogProductIdentifier { get; set; }
        public List<string> TPNDC_CombinabilityCode { get; set; }
        public decimal SQNDC_Price { get; set; }
        public decimal AkasaAir_Price { get; set; }
        public decimal CloudFares_Price { get; set; }
        public string CloudFares_fareFamilyname { get; set; }
        public string OfferItemID { get; set; }
        /// <summary>
        /// Verteil_FareGroup_ListKey and Verteil_PriceMetadata are lists that the copy constructor
        /// shares with the source rather than rebuilding.
        /// </summary>
        public List<string> Verteil_FareGroup_ListKey { get; set; }
        public string Verteil_OfferID { get; set; }
        public string AirlineOffer_refs { get; set; }
        public List<string> Verteil_PriceMetadata { get; set; }
        public string Verteil_SHOPPING_RESPONSE_ID { get; set; }
        public string Verteil_OwnerCode { get; set; }
        public string PKFares_solutionId { get; set; }
        public string PKFares_Tag { get; set; }
        public bool AJ_IsINFRePrice { get; set; }
        public bool AkasaAir_IsINFRePrice { get; set; }
        public string Myanmar_FlightSector { get; set; }
        public string PseudoCityCode { get; set; }
        public string OBVATOMainURL { get; set; }
        /// <summary>
        /// The four parent ids are nullable ints, so null, not zero, is their unset value.
        /// </summary>
        public int? ParentAirResultId { get; set; }
        public int? ParentBCAirResultId { get; set; }
        public int? ParentRoundTripAirResultId { get; set; }
        public int? ParentAirResultIdByFlightNo { get; set; }
        /// <summary>
        /// CurrencyRate, AJ_CurrancyRate and BilletBank_CurrancyRate are decimals that read zero
        /// when unset, so multiplying by an unset rate gives zero.
        /// </summary>
        public decimal CurrencyRate { get; set; }
        /// <summary>
        /// The penalty amounts and their PA and PR variants are strings, so they must be parsed
        /// before they can be combined with the decimal prices.
        /// </summary>
        public string CancelPenaltyAmount { get; set; }
        public string ChangePenaltyAmount { get; set; }
        public string CancelPenaltyPA { get; set; }
        public string CancelPenaltyPR { get; set; }
        public string ChangePenaltyPA { get; set; }
        public string ChangePenaltyPR { get; set; }
        public decimal AJ_CurrancyRate { get; set; }
        public decimal BilletBank_CurrancyRate { get; set; }
        public bool IsDisableSFInResellFlight { get; set; }
        public string EmdType { get; set; }
        public string Manual_AirlinePNRNo { get; set; }
        public string BounzLockID { get; set; }
        public bool BounzRedeemStatus { get; set; }
        /// <summary>
        /// A nested object that the copy constructor shares with the source.
        /// </summary>
        public Air_PNR_FiledInfo Air_PNR_FiledInfo { get; set; }
        public string Vcn_PublicToken { get; set; }
        /// <summary>
        /// A nullable short, so an unset request status is null rather than zero.
        /// </summary>
        public short? CRRequestStatus { get; set; }
        public bool ISAdditionalFeeInServiceFee { get; set; }
        public string CouponCode { get; set; }
        /// <summary>
        /// IssueDate is a non-nullable DateTime and TRNo is a long; the copy constructor copies
        /// both by value.
        /// </summary>
        public DateTime IssueDate { get; set; }
        public long TRNo { get; set; }
        public bool DoNotPrintTicketNumber { get; set; }
        /// <summary>
        /// A list the copy constructor copies by reference, so a copy and its source share one
        /// insurance list.
        /// </summary>
        public List<Travel_Insurance> Travel_Insurance { get; set; }
        public string TP_AccountingCode { get; set; }
        public string TourCode { get; set; }
        public string OldTourCode { get; set; }
        public bool IsSeatIssue { get; set; }
        public bool isRT { get; set; }
        public int PG_ReceiptId { get; set; }
        public string TBOSegmentKey { get; set; }
        public string FlyaDealSearchFileCreateDate { get; set; }
        public string GM_SearchId { get; set; }
        public string JM_ClassOfService { get; set; }
        public string ViaComFlightKey { get; set; }
        public string Multireisen_ItemId { get; set; }
        public string Spicejet_ClassOfService { get; set; }
        public string GoFirst_ClassOfService { get; set; }
        public string Indigo_ClassOfService { get; set; }
        public string Emirates_FareRefKey { get; set; }
        public string OmanAir_FareRefKey { get; set; }
        public string PurchaseId { get; set; }
        /// <summary>
        /// The SQNDCFareRules and FareRules lists are shared with the source by the copy
        /// constructor.
        /// </summary>
        public List<string> SQNDCFareRules { get; set; }
        public List<string> FareRules { get; set; }
        public int ManualTemplateGroupID { get; set; }
        public bool isCouponCodeapplied { get; set; }
        public bool IsCommissionApplied { get; set; }
        public string FlightStopForMinPrice { get; set; }

        public bool IsServiceFeeApplied { get; set; }
        public bool IsLCC { get; set; }
        /// <summary>
        /// TraceId is a separate string from TPTraceId; neither is filled from the other here.
        /// </summary>
        public string TraceId { get; set; }
        /// <summary>The number of surface (arrival unknown) gaps in the itinerary.</summary>
        public int ARNK { get; set; }
        /// <summary>The flying time of the whole itinerary in minutes: the sum of its legs' DurationInMinutes.</summary>
        public int TotalFlightElapsedTime => AirResultFromTo == null ? 0 : AirResultFromTo.Sum(f => int.TryParse(f?.DurationInMinutes, out int minutes) ? minutes : 0);
        public bool IsBestWorkAway { get; set; }
        /// <summary>
        /// Returns 0 for a null or empty list of legs and counts a null leg as 0 stops. For
        /// example, legs with 0, 1 and 2 stops give 2.
        /// </summary>
        public int MaxFlightStopBySegment => AirResultFromTo == null || AirResultFromTo.Count == 0 ? 0 : AirResultFromTo.Max(f => f == null ? 0 : f.Stops);

        /// <summary>
        /// Leaves every property at its default: null references, zero numbers, false flags and
        /// DateTime.MinValue dates.
        /// </summary>
        public AirResult()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public AirResult(AirResult obj)
        {
            // A null source leaves the new object exactly as the parameterless constructor would,
            // and no exception is thrown.
            if (obj == null)
            {
                return;
            }
            // Creates a new List holding the same elements, so adding or removing legs on one
            // object does not change the other's list. The copy's derived elapsed time and stop
            // count then read this new list.
            AirResultFromTo = obj.AirResultFromTo == null ? null : new List<AirResultFromTo>(obj.AirResultFromTo);
            // Each assignment reads only from obj, so the order of these lines does not matter. A
            // property added to the class needs its own line here, or copies will hold its default
            // value.
            Supplier = obj.Supplier;
            Airavail_IsLastResult = obj.Airavail_IsLastResult;
            Airavail_PricingType = obj.Airavail_PricingType;
            STPSuppCode = obj.STPSuppCode;
            STPURL = obj.STPURL;
            Amadeus_PriceType = obj.Amadeus_PriceType;
            AirResultId = obj.AirResultId;
            Currency = obj.Currency;
            // Builds a new array of the same length. Each non-null element goes through a
            // PriceInfo constructor that takes a PriceInfo, and null elements stay null.
            PriceInfo = obj.PriceInfo == null ? null : Array.ConvertAll(obj.PriceInfo, p => p == null ? null : new PriceInfo(p));
            NetPrice = obj.NetPrice;
            NewBookingId = obj.NewBookingId;
            RefundRules = obj.RefundRules;
            FirstName = obj.FirstName;
            SurName = obj.SurName;
            Title = obj.Title;
            Type = obj.Type;
            DocumentIssueCountry = obj.DocumentIssueCountry;
            DocumentNationalityCountry = obj.DocumentNationalityCountry;
            DocumentNumber = obj.DocumentNumber;
            DocumentType = obj.DocumentType;
            // The DateTime values and the decimal amounts that follow are copied by value.
            DocumentIssueDate = obj.DocumentIssueDate;
            MembershipID = obj.MembershipID;
            TravelingCarrierCode = obj.TravelingCarrierCode;
            DocumentExpireDate = obj.DocumentExpireDate;
            DateOfBirth = obj.DateOfBirth;
            Gender = obj.Gender;
            Email = obj.Email;
            PhoneCountryCode = obj.PhoneCountryCode;
            PhoneNumber = obj.PhoneNumber;
            TotalPrice = obj.TotalPrice;
            BounzMobileCountrycode = obj.BounzMobileCountrycode;
            BounzMobileNumber = obj.BounzMobileNumber;
            BounzMembershipName = obj.BounzMembershipName;
            BounzMembershipNo = obj.BounzMembershipNo;
            BounzTotalPoint = obj.BounzTotalPoint;
            BounzPointRate = obj.BounzPointRate;
            BounzTotalAmount = obj.BounzTotalAmount;
            BounzMinAllowPoint = obj.BounzMinAllowPoint;
            BounzMaxAllowPoint = obj.BounzMaxAllowPoint;
            BounzAppliedAmount = obj.BounzAppliedAmount;
            BounzAppliedPoint = obj.BounzAppliedPoint;
            Commission_Percentage = obj.Commission_Percentage;
            QuotationDetailId = obj.QuotationDetailId;
            // Clone gives a new array with the same length and values, so editing a baggage amount
            // on the copy leaves the source unchanged. The code arrays and the cabin arrays below
            // follow the same pattern.
            BagAmount = obj.BagAmount == null ? null : (decimal[])obj.BagAmount.Clone();
            BagAmount1 = obj.BagAmount1 == null ? null : (decimal[])obj.BagAmount1.Clone();
            PreSelectedBagCode = obj.PreSelectedBagCode == null ? null : (string[])obj.PreSelectedBagCode.Clone();
            PreSelectedBagCode1 = obj.PreSelectedBagCode1 == null ? null : (string[])obj.PreSelectedBagCode1.Clone();
            IsBaggae = obj.IsBaggae;
            CabinBagAmount = obj.CabinBagAmount == null ? null : (decimal[])obj.CabinBagAmount.Clone();
            CabinBagAmount1 = obj.CabinBagAmount1 == null ? null : (decimal[])obj.CabinBagAmount1.Clone();
            PreSelectedCabinBagCode = obj.PreSelectedCabinBagCode == null ? null : (string[])obj.PreSelectedCabinBagCode.Clone();
            PreSelectedCabinBagCode1 = obj.PreSelectedCabinBagCode1 == null ? null : (string[])obj.PreSelectedCabinBagCode1.Clone();
            IsCabinBaggae = obj.IsCabinBaggae;
            Is_UCCF_Supported = obj.Is_UCCF_Supported;
            IsFlyDubai = obj.IsFlyDubai;
            Ticket_VendorPrefCode = obj.Ticket_VendorPrefCode;
            OfflineAllPaxBankCharge = obj.OfflineAllPaxBankCharge;
            SelectedPQ = obj.SelectedPQ;
            PNRNo = obj.PNRNo;
            IsNoCreditLimitCheck = obj.IsNoCreditLimitCheck;
            BookCurrency = obj.BookCurrency;
            // A null rate stays null on the copy.
            BookCurrencyRate = obj.BookCurrencyRate;
            VCAirLine = obj.VCAirLine;
            ServiceFee = obj.ServiceFee;
            TicketType = obj.TicketType;
            NetRemitAmount = obj.NetRemitAmount;
            IsForBookingOnly = obj.IsForBookingOnly;
            IsGDSissue = obj.IsGDSissue;
            PG_CreditCardNo = obj.PG_CreditCardNo;
            PG_ReceiptNo = obj.PG_ReceiptNo;
            PG_TransactionNo = obj.PG_TransactionNo;
            PG_Amount = obj.PG_Amount;
            IsAllowLPO = obj.IsAllowLPO;
            // Creates a new list, but passes each element through as it is, without building a new
            // BundleFareDetails for it.
            BundleFareDetailsList = obj.BundleFareDetailsList == null ? null : new List<BundleFareDetails>(obj.BundleFareDetailsList);
            IsStaticFareRule = obj.IsStaticFareRule;
            GM_ForReqBook = obj.GM_ForReqBook;
            GM_TotalFare = obj.GM_TotalFare;
            GM_tripid = obj.GM_tripid;
            GM_BookingReferenceID = obj.GM_BookingReferenceID;
            // Assigned directly, so both objects refer to the same credentials object.
            AkasaAirCredentials = obj.AkasaAirCredentials;
            // The dictionary itself is shared, so a key added through either object shows in both.
            FlyDubai_FareBaggage = obj.FlyDubai_FareBaggage;
            Manual_MasterPNRNo = obj.Manual_MasterPNRNo;
            ManualSupplier = obj.ManualSupplier;
            ManualId = obj.ManualId;
            ManualIdRT = obj.ManualIdRT;
            IsVCNGenrated = obj.IsVCNGenrated;
            AirlinePNRNo = obj.AirlinePNRNo;
            AirIndiaExpress_Price = obj.AirIndiaExpress_Price;
            TotalBaggageAmt = obj.TotalBaggageAmt;
            BraveVo_StatusCode = obj.BraveVo_StatusCode;
            A3_StatusCode = obj.A3_StatusCode;
            Airavail_PaxDetail = obj.Airavail_PaxDetail;
            IsFailed = obj.IsFailed;
            AvgPrice = obj.AvgPrice;
            TaxFee = obj.TaxFee;
            EquivPrice = obj.EquivPrice;
            IsFlightSegmentBooked = obj.IsFlightSegmentBooked;
            Booking_Is_HK_Status = obj.Booking_Is_HK_Status;
            // Creates a new list holding the same entries, as AirResultFromTo does above.
            AvailabilitySearchResult = obj.AvailabilitySearchResult == null ? null : new List<AvailabilitySearchResult>(obj.AvailabilitySearchResult);
            TP_ProviderCode = obj.TP_ProviderCode;
            Is_GetBrandedFaresCall = obj.Is_GetBrandedFaresCall;
            GTRSystem_branded_fare = obj.GTRSystem_branded_fare;
            ResultType = obj.ResultType;
            // A shared dictionary, unlike BundleFareDetailsList, which is rebuilt.
            GroupedBundleFares = obj.GroupedBundleFares;
            Is_EmiratesConversation = obj.Is_EmiratesConversation;
            TotalCabinBaggageAmt = obj.TotalCabinBaggageAmt;
            ANVCPrice = obj.ANVCPrice;
            SeatsPrice = obj.SeatsPrice;
            GrossTaxOpration = obj.GrossTaxOpration;
            GrossTaxFee = obj.GrossTaxFee;
            CancelAmount = obj.CancelAmount;
            MultiSupplierId = obj.MultiSupplierId;
            Indigo_Signature = obj.Indigo_Signature;
            EK_StatusCode = obj.EK_StatusCode;
            // ClassList, EKOrderItems, AirlineRemark and TPNDC_CombinabilityCode are string lists
            // rebuilt as new lists.
            ClassList = obj.ClassList == null ? null : new List<string>(obj.ClassList);
            IsA2A = obj.IsA2A;
            PIAHITIT_referenceID = obj.PIAHITIT_referenceID;
            PIAHITIT_Price = obj.PIAHITIT_Price;
            HasMultipleAirlines = obj.HasMultipleAirlines;
            AiravailSegmentId = obj.AiravailSegmentId;
            Cockpit_fareId = obj.Cockpit_fareId;
            FareFamilyname = obj.FareFamilyname;
            BaggageDetails = obj.BaggageDetails;
            fzFareTypeId = obj.fzFareTypeId;
            fzFareType = obj.fzFareType;
            Is_Refundable = obj.Is_Refundable;
            DealCode = obj.DealCode;
            OrderID = obj.OrderID;
            PC_Price = obj.PC_Price;
            ViaComitinKey = obj.ViaComitinKey;
            Indigo_Price = obj.Indigo_Price;
            // A shared string array that is not cloned, unlike the baggage arrays.
            AvailableAncillaryServices = obj.AvailableAncillaryServices;
            MultiSupplierName = obj.MultiSupplierName;
            Indigo_ProductClass = obj.Indigo_ProductClass;
            KamAir_WithoutBeyondFare = obj.KamAir_WithoutBeyondFare;
            KamAir_InternalID = obj.KamAir_InternalID;
            KamAir_bookingReferenceID = obj.KamAir_bookingReferenceID;
            KamAir_referenceID = obj.KamAir_referenceID;
            KamAir_CRSPNR = obj.KamAir_CRSPNR;
            Myanmar_bookingReferenceID = obj.Myanmar_bookingReferenceID;
            Myanmar_referenceID = obj.Myanmar_referenceID;
            Flybaghdad_ItinTotalFare = obj.Flybaghdad_ItinTotalFare;
            Flybaghdad_OriginDestinationOptions = obj.Flybaghdad_OriginDestinationOptions;
            IsDocumentInfoReqOnHold = obj.IsDocumentInfoReqOnHold;
            IsDocumentFullInfoReq = obj.IsDocumentFullInfoReq;
            IsDocumentFullDetailRequiredAtBook = obj.IsDocumentFullDetailRequiredAtBook;
            IsDocumentInfoReqOnTicket = obj.IsDocumentInfoReqOnTicket;
            IsPassportInfoReqOnHold = obj.IsPassportInfoReqOnHold;
            IsPassportFullInfoReq = obj.IsPassportFullInfoReq;
            IsBaggageChanged = obj.IsBaggageChanged;
            IsPassportFullDetailRequiredAtBook = obj.IsPassportFullDetailRequiredAtBook;
            IsPassportInfoReqOnTicket = obj.IsPassportInfoReqOnTicket;
            LastTicketDate = obj.LastTicketDate;
            VATAmount = obj.VATAmount;
            VATPercentage = obj.VATPercentage;
            SalamAir_FareTypeId = obj.SalamAir_FareTypeId;
            SalamAir_FareType = obj.SalamAir_FareType;
            EKOrderItems = obj.EKOrderItems == null ? null : new List<string>(obj.EKOrderItems);
            // Both Babylon lists are rebuilt as new lists that hold the source's elements.
            Babylon_ListPax = obj.Babylon_ListPax == null ? null : new List<Babylon_Pax>(obj.Babylon_ListPax);
            Babylon_OfferID = obj.Babylon_OfferID;
            Babylon_ShoppingResponseID = obj.Babylon_ShoppingResponseID;
            Babylon_OwnerCode = obj.Babylon_OwnerCode;
            Babylon_ListOfferItemID = obj.Babylon_ListOfferItemID == null ? null : new List<Babylon_OfferItemID>(obj.Babylon_ListOfferItemID);
            Babylon_HoldPNR = obj.Babylon_HoldPNR;
            RePriceOfferID = obj.RePriceOfferID;
            TF_IsProcessTermsExecuted = obj.TF_IsProcessTermsExecuted;
            ResultIndex = obj.ResultIndex;
            PG_ServiceFee = obj.PG_ServiceFee;
            TBOSessionId = obj.TBOSessionId;
            GM_CreationDate = obj.GM_CreationDate;
            GTRSystem_flight_key = obj.GTRSystem_flight_key;
            GTRSystem_tracking_id = obj.GTRSystem_tracking_id;
            URAirlines_ItinTotalFare = obj.URAirlines_ItinTotalFare;
            URAirlines_OriginDestinationOptions = obj.URAirlines_OriginDestinationOptions;
            AirlineRemark = obj.AirlineRemark == null ? null : new List<string>(obj.AirlineRemark);
            IRIX_AvailabilityToken = obj.IRIX_AvailabilityToken;
            IRIX_srk = obj.IRIX_srk;
            IRIX_ID = obj.IRIX_ID;
            PreferedNo = obj.PreferedNo;
            Is_InPolicy = obj.Is_InPolicy;
            Is_OutPolicy = obj.Is_OutPolicy;
            IsStaxImportPNR = obj.IsStaxImportPNR;
            EmployeeID = obj.EmployeeID;
            // Copies only the reference; the nested AirResult does not pass through this
            // constructor, so both objects share it.
            TBO_ReturnAirResult = obj.TBO_ReturnAirResult;
            TPTraceId = obj.TPTraceId;
            TPADTUUID = obj.TPADTUUID;
            TPCNNUUID = obj.TPCNNUUID;
            TPINFUUID = obj.TPINFUUID;
            ParentSubagencyServiceFee = obj.ParentSubagencyServiceFee;
            NetDiscount = obj.NetDiscount;
            CouponAmount = obj.CouponAmount;
            EK_Price = obj.EK_Price;
            Class = obj.Class;
            OfferIDRound = obj.OfferIDRound;
            OfferID_MultiCity_2 = obj.OfferID_MultiCity_2;
            OfferID = obj.OfferID;
            ResponseID = obj.ResponseID;
            FN_Price = obj.FN_Price;
            FN_ServiceBundleCode = obj.FN_ServiceBundleCode;
            F3_Price = obj.F3_Price;
            GTRSystem_brand_option = obj.GTRSystem_brand_option;
            AS_Price = obj.AS_Price;
            Spicejet_Price = obj.Spicejet_Price;
            Spicejet_ProductClass = obj.Spicejet_ProductClass;
            OmanAir_Price = obj.OmanAir_Price;
            BraveVo_Price = obj.BraveVo_Price;
            FlyErbil_ItinTotalFare = obj.FlyErbil_ItinTotalFare;
            CatalogProductIdentifier = obj.CatalogProductIdentifier;
            TPNDC_CombinabilityCode = obj.TPNDC_CombinabilityCode == null ? null : new List<string>(obj.TPNDC_CombinabilityCode);
            SQNDC_Price = obj.SQNDC_Price;
            AkasaAir_Price = obj.AkasaAir_Price;
            CloudFares_Price = obj.CloudFares_Price;
            CloudFares_fareFamilyname = obj.CloudFares_fareFamilyname;
            OfferItemID = obj.OfferItemID;
            // A shared list that is not rebuilt; the same holds for Verteil_PriceMetadata below.
            Verteil_FareGroup_ListKey = obj.Verteil_FareGroup_ListKey;
            Verteil_OfferID = obj.Verteil_OfferID;
            AirlineOffer_refs = obj.AirlineOffer_refs;
            Verteil_PriceMetadata = obj.Verteil_PriceMetadata;
            Verteil_SHOPPING_RESPONSE_ID = obj.Verteil_SHOPPING_RESPONSE_ID;
            Verteil_OwnerCode = obj.Verteil_OwnerCode;
            PKFares_solutionId = obj.PKFares_solutionId;
            PKFares_Tag = obj.PKFares_Tag;
            AJ_IsINFRePrice = obj.AJ_IsINFRePrice;
            // IsBestWorkAway is copied here among the supplier fields, although it is declared
            // near the end of the class.
            IsBestWorkAway = obj.IsBestWorkAway;
            AkasaAir_IsINFRePrice = obj.AkasaAir_IsINFRePrice;
            Myanmar_FlightSector = obj.Myanmar_FlightSector;
            PseudoCityCode = obj.PseudoCityCode;
            OBVATOMainURL = obj.OBVATOMainURL;
            // The nullable parent ids are copied as they are, nulls included.
            ParentAirResultId = obj.ParentAirResultId;
            ParentBCAirResultId = obj.ParentBCAirResultId;
            ParentRoundTripAirResultId = obj.ParentRoundTripAirResultId;
            ParentAirResultIdByFlightNo = obj.ParentAirResultIdByFlightNo;
            CurrencyRate = obj.CurrencyRate;
            CancelPenaltyAmount = obj.CancelPenaltyAmount;
            ChangePenaltyAmount = obj.ChangePenaltyAmount;
            CancelPenaltyPA = obj.CancelPenaltyPA;
            CancelPenaltyPR = obj.CancelPenaltyPR;
            ChangePenaltyPA = obj.ChangePenaltyPA;
            ChangePenaltyPR = obj.ChangePenaltyPR;
            AJ_CurrancyRate = obj.AJ_CurrancyRate;
            BilletBank_CurrancyRate = obj.BilletBank_CurrancyRate;
            IsDisableSFInResellFlight = obj.IsDisableSFInResellFlight;
            EmdType = obj.EmdType;
            Manual_AirlinePNRNo = obj.Manual_AirlinePNRNo;
            BounzLockID = obj.BounzLockID;
            BounzRedeemStatus = obj.BounzRedeemStatus;
            // A shared nested object, so changes to its fields show through both results.
            Air_PNR_FiledInfo = obj.Air_PNR_FiledInfo;
            Vcn_PublicToken = obj.Vcn_PublicToken;
            // A null request status stays null on the copy.
            CRRequestStatus = obj.CRRequestStatus;
            ISAdditionalFeeInServiceFee = obj.ISAdditionalFeeInServiceFee;
            CouponCode = obj.CouponCode;
            IssueDate = obj.IssueDate;
            TRNo = obj.TRNo;
            DoNotPrintTicketNumber = obj.DoNotPrintTicketNumber;
            // A shared list, so adding insurance to the copy also adds it to the source.
            Travel_Insurance = obj.Travel_Insurance;
            TP_AccountingCode = obj.TP_AccountingCode;
            TourCode = obj.TourCode;
            OldTourCode = obj.OldTourCode;
            IsSeatIssue = obj.IsSeatIssue;
            isRT = obj.isRT;
            PG_ReceiptId = obj.PG_ReceiptId;
            TBOSegmentKey = obj.TBOSegmentKey;
            FlyaDealSearchFileCreateDate = obj.FlyaDealSearchFileCreateDate;
            GM_SearchId = obj.GM_SearchId;
            JM_ClassOfService = obj.JM_ClassOfService;
            ViaComFlightKey = obj.ViaComFlightKey;
            Multireisen_ItemId = obj.Multireisen_ItemId;
            Spicejet_ClassOfService = obj.Spicejet_ClassOfService;
            GoFirst_ClassOfService = obj.GoFirst_ClassOfService;
            Indigo_ClassOfService = obj.Indigo_ClassOfService;
            Emirates_FareRefKey = obj.Emirates_FareRefKey;
            OmanAir_FareRefKey = obj.OmanAir_FareRefKey;
            PurchaseId = obj.PurchaseId;
            // Both fare rule lists are shared with the source rather than rebuilt.
            SQNDCFareRules = obj.SQNDCFareRules;
            FareRules = obj.FareRules;
            ManualTemplateGroupID = obj.ManualTemplateGroupID;
            isCouponCodeapplied = obj.isCouponCodeapplied;
            IsCommissionApplied = obj.IsCommissionApplied;
            FlightStopForMinPrice = obj.FlightStopForMinPrice;
            IsServiceFeeApplied = obj.IsServiceFeeApplied;
            IsLCC = obj.IsLCC;
            TraceId = obj.TraceId;
            // ARNK is the last field copied. TotalFlightElapsedTime and MaxFlightStopBySegment
            // need no line here because they are computed from AirResultFromTo on each read.
            ARNK = obj.ARNK;
        }
    }
}
