/*
 * Data classes for insurance quoting: a quotation for one product, the search request that asks
 * for quotes, the product a customer picked, and a one-field XML log status. Ins_Product_Quotation
 * is the only type with constructor logic. Its string constructor matches a product name, fills
 * per-product benefit option defaults and attaches a fixed adventure sport list. Its copy
 * constructor builds a new quotation from another one. Ins_Search_RQ carries validation attributes
 * and holds one Ins_Selected_Product, whose PolicyTypeId is computed from its Product; every other
 * member is a plain property holding whatever callers assign.
 */
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.Insurance
{
    /// <summary>
    /// One priced insurance product as offered for a search. The four option-type properties
    /// EmergencyMedicalType, TravelInconvenienceType, TerrorismCoverages and
    /// AdventureSportExtension describe what the product allows. The matching Selected* properties
    /// are a separate set that no constructor here writes.
    /// </summary>
    [Serializable]
    public class Ins_Product_Quotation
    {
        /// <summary>
        /// Leaves every member at its type default: ProductName and AdventureSport are null and
        /// every enum property holds its default value. Unlike the string constructor, it attaches
        /// no adventure sport list.
        /// </summary>
        public Ins_Product_Quotation()
        {
        }
        /// <summary>
        /// Compares the argument with the ToString() text of each En_Ins_Product member in turn,
        /// and the first match sets ProductName. If nothing matches, for example null or an unknown
        /// name, ProductName stays null and no option type is set, but the adventure sport list
        /// below is still attached.
        /// </summary>
        public Ins_Product_Quotation(string product)
        {
            // string == is an ordinal, case-sensitive comparison, so "travelsmart" matches no
            // branch.
            if (product == En_Ins_Product.TravelSmart.ToString())
            {
                // For this product each of the four option types is Optional.
                ProductName = En_Ins_Product.TravelSmart.ToString();
                TerrorismCoverages = En_Ins_BenifitOptionType.Optional;
                AdventureSportExtension = En_Ins_BenifitOptionType.Optional;
                EmergencyMedicalType = En_Ins_BenifitOptionType.Optional;
                TravelInconvenienceType = En_Ins_BenifitOptionType.Optional;
            }
            else if (product == En_Ins_Product.TravelSchengen.ToString())
            {
                // For this product only emergency medical cover applies, as Compulsary, and the
                // other three are NotApplicable.
                ProductName = En_Ins_Product.TravelSchengen.ToString();
                TerrorismCoverages = En_Ins_BenifitOptionType.NotApplicable;
                AdventureSportExtension = En_Ins_BenifitOptionType.NotApplicable;
                EmergencyMedicalType = En_Ins_BenifitOptionType.Compulsary;
                TravelInconvenienceType = En_Ins_BenifitOptionType.NotApplicable;
            }
            else if (product == En_Ins_Product.TravelInboundPlus.ToString())
            {
                // For this product terrorism cover is NotApplicable and the other three are
                // Compulsary.
                ProductName = En_Ins_Product.TravelInboundPlus.ToString();
                TerrorismCoverages = En_Ins_BenifitOptionType.NotApplicable;
                AdventureSportExtension = En_Ins_BenifitOptionType.Compulsary;
                EmergencyMedicalType = En_Ins_BenifitOptionType.Compulsary;
                TravelInconvenienceType = En_Ins_BenifitOptionType.Compulsary;
            }
            else if (product == En_Ins_Product.Oasis.ToString())
            {
                // This branch and the ones after it only set the name, so the four option types
                // keep their enum default.
                ProductName = En_Ins_Product.Oasis.ToString();
            }
            else if (product == En_Ins_Product.Family.ToString())
            {
                ProductName = En_Ins_Product.Family.ToString();
            }
            else if (product == En_Ins_Product.SchengenPlus.ToString())
            {
                ProductName = En_Ins_Product.SchengenPlus.ToString();
            }
            else if (product == En_Ins_Product.Schengen.ToString())
            {
                ProductName = En_Ins_Product.Schengen.ToString();

            }
            else if (product == En_Ins_Product.Safe.ToString())
            {
                ProductName = En_Ins_Product.Safe.ToString();
            }
            else if (product == En_Ins_Product.Secure.ToString())
            {
                ProductName = En_Ins_Product.Secure.ToString();
            }
            else if (product == En_Ins_Product.TravelSecurePlus.ToString())
            {
                ProductName = En_Ins_Product.TravelSecurePlus.ToString();
            }
            // Built after the if chain, so every instance from this constructor gets the same four
            // entries whatever the product. Each instance gets its own dictionary, so changing one
            // quotation's list leaves the others unchanged.
            Dictionary<string, string> AdventureSportdictionary = new Dictionary<string, string>();
            AdventureSportdictionary.Add("1", "Water Sport");
            AdventureSportdictionary.Add("2", "Winter Sport");
            AdventureSportdictionary.Add("3", "Trekking");
            AdventureSportdictionary.Add("4", "Safari");
            AdventureSport = AdventureSportdictionary;
        }
        /// <summary>
        /// Null when the string constructor found no match or the parameterless constructor was
        /// used.
        /// </summary>
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public string ProductCategory { get; set; }
        public string Service_Provider { get; set; }
        public string ProductGroup { get; set; }
        /// <summary>
        /// None of the price and amount properties below is derived from another one. Price,
        /// BasePrice and OriginalBasePrice each hold only what the caller sets.
        /// </summary>
        public decimal TuneProtect_TotalPremiumAmount { get; set; }
        public decimal TuneProtect_TotalAmount { get; set; }
        public decimal BasePrice { get; set; }
        public decimal OriginalBasePrice { get; set; }
        public decimal Oriental_Vatprice { get; set; }
        public decimal Price { get; set; }
        public decimal AdultPrice { get; set; }
        public decimal ChildrenPrice { get; set; }
        public decimal SeniorPrice { get; set; }
        public string Currency { get; set; }
        public string Duration { get; set; }
        public int DurationId { get; set; }
        public bool IsInsQuote { get; set; }
        public int QuotationDetailId { get; set; }
        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public bool IsOptionProduct { get; set; }
        public string PlanCode { get; set; }
        /// <summary>
        /// Null unless assigned; the copy constructor keeps a null list null rather than making an
        /// empty one.
        /// </summary>
        public List<Ins_Product_BenifitDetails> BenifitDetails { get; set; }
        public string CouponCode { get; set; }
        public decimal CouponAmount { get; set; }
        public Boolean isCouponCodeapplied { get; set; }
        public string CoverCode { get; set; }
        public string ProdName_Ar { get; set; }
        public string UpsellMinage { get; set; }
        public string UpsellMaxage { get; set; }
        public string UpsellPlanCode { get; set; }
        public decimal Oriental_TotalAmount { get; set; }
        public decimal Oriental_amount { get; set; }
        /// <summary>
        /// No constructor creates this dictionary; it is set by callers, and only the copy
        /// constructor duplicates it.
        /// </summary>
        public Dictionary<string, string> AreaOfCover { get; set; }
        public Dictionary<string, string> AdventureSport { get; set; }
        /// <summary>
        /// Only this group of four, out of the eight option types here, has values set by the
        /// string constructor.
        /// </summary>
        public En_Ins_BenifitOptionType EmergencyMedicalType { get; set; }
        public En_Ins_BenifitOptionType TravelInconvenienceType { get; set; }
        public En_Ins_BenifitOptionType TerrorismCoverages { get; set; }
        public En_Ins_BenifitOptionType AdventureSportExtension { get; set; }
        public En_Ins_BenifitOptionType LiabilityType { get; set; }
        public En_Ins_BenifitOptionType PersonalAccidentType { get; set; }
        public En_Ins_BenifitOptionType WintersportExtention { get; set; }
        public En_Ins_BenifitOptionType CovidExtention { get; set; }

        /// <summary>
        /// Kept apart from the option types above. The copy constructor does not carry these over,
        /// so a copy starts with their defaults.
        /// </summary>
        public En_Ins_BenifitOptionType SelectedEmergencyMedicalType { get; set; }
        public En_Ins_BenifitOptionType SelectedTravelInconvenienceType { get; set; }
        public En_Ins_BenifitOptionType SelectedTerrorismCoverages { get; set; }
        public En_Ins_BenifitOptionType SelectedAdventureSportExtension { get; set; }
        public En_Ins_BenifitOptionType SelectedLiabilityType { get; set; }
        public En_Ins_BenifitOptionType SelectedPersonalAccidentType { get; set; }
        public En_Ins_BenifitOptionType SelectedWintersportExtention { get; set; }
        public En_Ins_BenifitOptionType SelectedCovidExtention { get; set; }

        public string CoverageAreasId { get; set; }
        public string PeriodTypeId { get; set; }
        public string PeriodValueId { get; set; }
        public string Product_Id { get; set; }
        public string CumulativeDay { get; set; }
        public string PlanOTAChargeType { get; set; }
        public string GIG_EffectiveDate { get; set; }
        public string GIG_ExpirationDate { get; set; }
        /// <summary>
        /// Typed as object, so the copy constructor copies only the reference: the copy and the
        /// source point at the same object.
        /// </summary>
        public object GIG_Covers { get; set; }
        public string GroupName { get; set; }
        public decimal CommissionAMT { get; set; }

        /// <summary>
        /// Builds a new quotation from an existing one, which must not be null because its members
        /// are read straight away. Only the members assigned here are taken from the source, and
        /// any other property keeps its type default. A property added to the class is carried over
        /// only if it is also assigned in this constructor.
        /// </summary>
        public Ins_Product_Quotation(Ins_Product_Quotation objIns_Product_Quotation)
        {
            ProductName = objIns_Product_Quotation.ProductName;
            ProductCode = objIns_Product_Quotation.ProductCode;
            ProductCategory = objIns_Product_Quotation.ProductCategory;
            Service_Provider = objIns_Product_Quotation.Service_Provider;
            ProductGroup = objIns_Product_Quotation.ProductGroup;
            BasePrice = objIns_Product_Quotation.BasePrice;
            OriginalBasePrice = objIns_Product_Quotation.OriginalBasePrice;
            Price = objIns_Product_Quotation.Price;
            AdultPrice = objIns_Product_Quotation.AdultPrice;
            ChildrenPrice = objIns_Product_Quotation.ChildrenPrice;
            SeniorPrice = objIns_Product_Quotation.SeniorPrice;
            Currency = objIns_Product_Quotation.Currency;
            Duration = objIns_Product_Quotation.Duration;
            DurationId = objIns_Product_Quotation.DurationId;
            IsInsQuote = objIns_Product_Quotation.IsInsQuote;
            QuotationDetailId = objIns_Product_Quotation.QuotationDetailId;
            Is_InPolicy = objIns_Product_Quotation.Is_InPolicy;
            Is_OutPolicy = objIns_Product_Quotation.Is_OutPolicy;
            IsOptionProduct = objIns_Product_Quotation.IsOptionProduct;
            PlanCode = objIns_Product_Quotation.PlanCode;
            CouponCode = objIns_Product_Quotation.CouponCode;
            CouponAmount = objIns_Product_Quotation.CouponAmount;
            isCouponCodeapplied = objIns_Product_Quotation.isCouponCodeapplied;
            CoverageAreasId = objIns_Product_Quotation.CoverageAreasId;
            PeriodTypeId = objIns_Product_Quotation.PeriodTypeId;
            PeriodValueId = objIns_Product_Quotation.PeriodValueId;
            Product_Id = objIns_Product_Quotation.Product_Id;
            CumulativeDay = objIns_Product_Quotation.CumulativeDay;
            PlanOTAChargeType = objIns_Product_Quotation.PlanOTAChargeType;
            GIG_EffectiveDate = objIns_Product_Quotation.GIG_EffectiveDate;
            GIG_ExpirationDate = objIns_Product_Quotation.GIG_ExpirationDate;
            GIG_Covers = objIns_Product_Quotation.GIG_Covers;
            GroupName = objIns_Product_Quotation.GroupName;
            UpsellPlanCode = objIns_Product_Quotation.UpsellPlanCode;
            UpsellMaxage = objIns_Product_Quotation.UpsellMaxage;
            UpsellMinage = objIns_Product_Quotation.UpsellMinage;
            CommissionAMT = objIns_Product_Quotation.CommissionAMT;

            // A null source list stays null in the copy.
            if (objIns_Product_Quotation.BenifitDetails != null)
            {
                // Makes a new list with one new Ins_Product_BenifitDetails built from each source
                // entry, so adding or removing items in the copy's list leaves the source list
                // unchanged.
                BenifitDetails = objIns_Product_Quotation.BenifitDetails
                    .Select(benifit => new Ins_Product_BenifitDetails(benifit))
                    .ToList();
            }
            // The new dictionary gets the same key/value pairs, and later adds or removals on
            // either dictionary do not affect the other. The strings themselves are immutable, so
            // sharing them is harmless.
            if (objIns_Product_Quotation.AreaOfCover != null)
            {
                AreaOfCover = new Dictionary<string, string>(objIns_Product_Quotation.AreaOfCover);
            }
            if (objIns_Product_Quotation.AdventureSport != null)
            {
                AdventureSport = new Dictionary<string, string>(objIns_Product_Quotation.AdventureSport);
            }
            // An enum can hold an integer that names no declared member. Such a value is not
            // copied, and the copy keeps its default instead. This applies to each of the four
            // option types below.
            if (System.Enum.IsDefined(objIns_Product_Quotation.EmergencyMedicalType))
            {
                EmergencyMedicalType = objIns_Product_Quotation.EmergencyMedicalType;
            }
            if (System.Enum.IsDefined(objIns_Product_Quotation.TravelInconvenienceType))
            {
                TravelInconvenienceType = objIns_Product_Quotation.TravelInconvenienceType;
            }
            if (System.Enum.IsDefined(objIns_Product_Quotation.TerrorismCoverages))
            {
                TerrorismCoverages = objIns_Product_Quotation.TerrorismCoverages;
            }
            if (System.Enum.IsDefined(objIns_Product_Quotation.AdventureSportExtension))
            {
                AdventureSportExtension = objIns_Product_Quotation.AdventureSportExtension;
            }
        }
	}
    /// <summary>
    /// Search input bound from a request. [Required] marks the members that the data-annotation
    /// validation requires, and the rest are optional carriers for pricing, booking and coupon
    /// data.
    /// </summary>
    [Serializable]
    public class Ins_Search_RQ
    {
        /// <summary>
        /// Required fails for null, empty or whitespace-only strings under default settings.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public string RecidenceCountry { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string Destination { get; set; }
        public string DestinationName { get; set; }
        public string DestinationCode { get; set; }
        public string RecidenceCode { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public System.DateTime DepartureDate { get; set; }
        public System.DateTime WisBirthDate { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public System.DateTime ReturnDate { get; set; }
        public bool IsAnualTrip { get; set; }
        public bool IsAllowLPO { get; set; }
        public string GoogleCaptchaToken { get; set; }
        public string GoogleCaptchaAction { get; set; }
        /// <summary>
        /// Stored independently of DepartureDate and ReturnDate; nothing in this class computes one
        /// from the others.
        /// </summary>
        public int Duration { get; set; }
        public string NationalityCode { get; set; }
        /// <summary>
        /// The text counts here and the short counts below are separate properties and are not kept
        /// in sync.
        /// </summary>
        public string Adult { get; set; }
        public string Children { get; set; }
        public string Senior { get; set; }
        public short NumberOfAdult { get; set; }
        public short NumberOfChildren { get; set; }
        public short NumberOfInfants { get; set; }
        public short NumberOfSenior { get; set; }
        /// <summary>
        /// Remote makes client-side validation call the ValidateCaptcha action on the Home
        /// controller with the field value, and the given message is shown when that call reports a
        /// failure.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [Microsoft.AspNetCore.Mvc.Remote("ValidateCaptcha", "Home", ErrorMessage = "Captcha Code Mismatch.")]
        public string CaptchaValue { get; set; }

        /// <summary>
        /// Null until a caller assigns the product chosen from the quotations.
        /// </summary>
        public Ins_Selected_Product SelectedProduct { get; set; }

        public bool SendMailForItinerary { get; set; }
        public bool IsTRRequest { get; set; }
        public bool AddOnsInsInFlight { get; set; }
        public int NewBookingId { get; set; }
        public long NewSuperPNRNo { get; set; }
        public long TRNo { get; set; }
        public int SearchId { get; set; }
        public bool IsEmailSend { get; set; }
        public int TripTypeId { get; set; }

        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public bool IsFamilyPolicy { get; set; }
        public decimal minprice { get; set; }
        public decimal maxprice { get; set; }
        public string minpricedescription { get; set; }
        public string maxpricedescription { get; set; }
        public string QuotationNo { get; set; }
        public string PlanCode { get; set; }
        public string ISA_Product { get; set; }


        public string CoverageAreasId { get; set; }
        public string CoverageAreaValue { get; set; }
        public string PeriodTypeId { get; set; }
        public string PeriodValueId { get; set; }
        public string Product_Id { get; set; }
        public string CumulativeDay { get; set; }
        public string SearchFrom { get; set; }


        public string Insurance_CouponCode { get; set; }
        public decimal CouponAmount { get; set; }
        public Boolean isCouponCodeapplied { get; set; }
        public string TripCoverage { get; set; }
        public string Quote_Id { get; set; }
        public string PG_Provider { get; set; }
        public string WIS_Region { get; set; }
        public string Loyalty_DiscountApplied { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public string Supplier { get; set; }
        public string NationalityName { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string AreaCover { get; set; }
        public string NumberOfDays { get; set; }
        public decimal CommissionAMT { get; set; }
        public string BookingType { get; set; }
        public string VisaInsPlanCode { get; set; }
        public string InvoiceType { get; set; }
        public bool IsNoCreditLimitCheck { get; set; }
        public DateTime SeniorDOBs { get; set; }

        /// <summary>
        /// Nullable, so Required can reject a missing value; the second count below has no such
        /// rule.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public short? WIS_NumberOfSenior1 { get; set; }
        public short? WIS_NumberOfSenior2 { get; set; }


    }

    /// <summary>
    /// The product a customer chose, together with its fees, payment gateway results and issued
    /// policy data. Only PolicyTypeId is computed; every other member is a stored value.
    /// </summary>
    [Serializable]
    public class Ins_Selected_Product
    {
        public En_Ins_Product Product { get; set; }
        public string PlanCode { get; set; }
        public string SSRFeeCode { get; set; }
        public decimal Price { get; set; }
        public decimal OrignalPrice { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal NetPrice { get; set; }
        public decimal SubAgentFee { get; set; }
        public int PG_ReceiptId { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PG_TransactionNo { get; set; } //Transaction No 
        public string PG_CreditCardNo { get; set; }
        public decimal PG_Amount { get; set; }
        public DateTime? PG_CreatedOn { get; set; }
        public string PG_ReferenceID { get; set; }
        public string PG_TrackID { get; set; }
        public string PG_ResultCode { get; set; }
        public string PaymentStatus { get; set; }
        public int PolicyId { get; set; }
        public string CertificateNo { get; set; }
        public string PolicyNumber { get; set; }
        public string WIS_PolicyCertificate { get; set; }
        public string WIS_PolicyWording { get; set; }

        public string OrientalPolicyId { get; set; }
        public string ProductCode { get; set; }
        public Decimal BasePrice { get; set; }
        public decimal Oriental_TotalAmount { get; set; }
        public decimal Oriental_Amount { get; set; }
        /// <summary>
        /// A different property from Oriental_Amount above, because C# names are case-sensitive;
        /// each holds its own value.
        /// </summary>
        public decimal Oriental_amount { get; set; }
        public string CoverCode { get; set; }

        public int DurationId { get; set; }
        public int AdventureValue { get; set; }
        public En_Ins_AreaCovered AreaOfCover { get; set; }
        /// <summary>
        /// The nullable flags have three states (true, false, and null for unset), while the plain
        /// bool flags below default to false.
        /// </summary>
        public bool? Is_EmergencyMedicalType { get; set; }
        public bool? Is_TravelInconvenienceType { get; set; }
        public bool? Is_TerrorismCoverages { get; set; }
        public bool? Is_Covid19Protection { get; set; }
        public bool? Is_AdventureSportExtension { get; set; }
        public bool? Is_PersonalAccident { get; set; }
        public bool? Is_LiabilityType { get; set; }
        public bool Is_rentalCarExcessExtension { get; set; }
        public bool Is_GulfCover { get; set; }
        public bool Is_TerrorismExtension { get; set; }
        public bool Is_hazardousSports { get; set; }
        public bool Is_winterSports { get; set; }
        public bool Is_excessWaiver { get; set; }
        public bool Is_businessCover { get; set; }
        public bool Is_Covidextention { get; set; }
        public string GulfCoverId { get; set; }
        public string TerrorismExtensionId { get; set; }
        public string hazardousSportsId { get; set; }
        public string winterSportsId { get; set; }
        public string excessWaiverId { get; set; }
        public string businessCoverId { get; set; }
        public string AdventureName { get; set; }

        public string PolicyLookupURL { get; set; }
        public string TravelSecurePlus { get; set; }
        public string ProductDescription { get; set; }
        public string ProductAdditionalServiceDescription { get; set; }
        public string rentalCarExcessExtensionId { get; set; }
        public string covidextentionId { get; set; }
        public string UpsellProduct { get; set; }
        public string UpsellPlanCode { get; set; }
        public string Upsell { get; set; }
        public string MinAge { get; set; }
        public string MaxAge { get; set; }
        public string RentalCarExcessExtensionId { get; set; }
        public bool Is_InboundTravel { get; set; }
        /// <summary>
        /// Read-only and worked out from Product on every read, so it follows any change to
        /// Product. There is no setter, so serializers that write properties cannot set it.
        /// </summary>
        public short PolicyTypeId
        {
            get
            {
                // For example, Product = TravelSchengen skips this test, matches the next one and
                // returns 3. Any product not listed returns 0.
                if (Product == En_Ins_Product.TravelSmart)
                {
                    return 1;
                }
                else if (Product == En_Ins_Product.TravelSchengen)
                {
                    return 3;
                }
                else if (Product == En_Ins_Product.TravelInboundPlus)
                {
                    return 5;
                }
                else
                {
                    return 0;
                }
            }

        }
        public decimal GrossServiceFee { get; set; }
        public decimal OriginalGrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal ManualDiscount { get; set; }
        public decimal VATRate { get; set; }
        public decimal VATAmount { get; set; }
        public decimal InputVAT { get; set; }
        public int VATCode { get; set; }
        public decimal CouponAmount { get; set; }
        public string CouponCode { get; set; }
        public string TuneProtect_ItineraryID { get; set; }
        public string TuneProtect_ProposalState { get; set; }
        public decimal PassengerPremiumAmount { get; set; }
        public decimal TuneProtect_TotalAmount { get; set; }
        public decimal TuneProtect_TotalPremiumAmount { get; set; }
        public string PlanOTAChargeType { get; set; }

        public string PG_Provider { get; set; }
        public object GIG_Covers { get; set; }
        public decimal GIG_Price { get; set; }
        public decimal CommissionAMT { get; set; }
        public string Remark { get; set; }
        public decimal Qty { get; set; }
        public string ServiceRemark { get; set; }
        public decimal OriginalPrice { get; set; }
        public string ProductName { get; set; }
    }

    /// <summary>
    /// Maps to an XML document whose root element is TransactionLog, for use with XmlSerializer.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "TransactionLog")]
    public class TransactionLog
    {
        /// <summary>
        /// Bound to a child element named Status; the value is kept as raw text.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Status")]
        public string Status { get; set; }
    }
}
