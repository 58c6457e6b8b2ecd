/*
 * Models one priced rate option together with its day-by-day prices, cancellation and amendment
 * rules, rate comments and supplements. RateBasis keeps these in five lists of the small classes
 * declared after it. It works out GrossTotalTax on each read from Price, GrossTaxOpration and
 * GrossTaxFee. Each class has a parameterless constructor and a copy constructor that takes
 * another instance of the same class. The RateBasis copy constructor builds new lists, but the
 * list items, the amenity dictionary and the image collection stay shared with the source, so
 * edits to them show through both objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.Hotel
{
    /// <summary>
    /// [Serializable] marks the type for runtime serialization. DayPrice, CancellationRule,
    /// RateCommentRule and Supplements below carry the same mark.
    /// </summary>
    [Serializable]
    public class RateBasis
    {
        /// <summary>
        /// These five lists are public fields, not properties, and they start as null. In this
        /// class only the copy constructor creates them, and only when the source list is non-null,
        /// so callers must check for null before iterating.
        /// </summary>
        public List<DayPrice> DayPrice_List;
        public List<CancellationRule> CancellationRule_List;
        /// <summary>
        /// Amendment rules reuse the CancellationRule shape, so amendment entries carry the same
        /// date range, charge and AmendCharge members as cancellation entries.
        /// </summary>
        public List<CancellationRule> Amendment_List;
        public List<RateCommentRule> RateComment_List;
        public List<Supplements> Supplements_List;
        #region Rate Basis Details
        public bool isexternalccpayment { get; set; }
        public Int16 RateBasisId { get; set; }
        public Int16 Id { get; set; }
        public int SmokingPreference { get; set; }
        public string Status { get; set; }
        public string RateBasisName { get; set; }
        public Int16 MinimumStay { get; set; }
        public string AllocationDetails { get; set; }
        public string TariffNotes { get; set; }
        public string RoomTypeSpecialOffer { get; set; }
        public decimal ResponsePrice { get; set; }
        /// <summary>
        /// Price is the base that the percentage forms of GrossTotalTax apply to, so changing it
        /// changes that derived amount on the next read.
        /// </summary>
        public decimal Price { get; set; }
        public decimal Tax { get; set; }
        public decimal Base { get; set; }
        public decimal AtHotelPay { get; set; }//SERVICE FEE FOR MASTER
        public string HotelPayCurrency { get; set; }//SERVICE FEE CURRENCY CODE FOR MASTER        
        public decimal ELP_Final_Price { get; set; }
        public decimal TBO_Discount { get; set; }//For TBO
        public decimal OrignalPrice { get; set; }//FOR ADMIN
        public decimal OfferPrice { get; set; }
        public decimal OrignalServiceFee { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal ServiceFee_TBO { get; set; }
        public decimal NetPrice { get; set; } //FOR ADMIN
        public decimal MinimumSellingPrice { get; set; }
        public decimal OrignalNetPrice { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal PriceOrigin { get; set; }
        public decimal TA_AvgNightRate { get; set; }
        public bool IsBookable { get; set; }
        public bool IsOnRequest { get; set; }
        public bool Allow_Extra_Meals { get; set; }
        public bool Allow_Special_Request { get; set; }
        public bool FamilyPlan { get; set; }
        public Int16 NumberOfRooms { get; set; }
        public bool PassengerNameChange { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal OriginalGrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AdditionalFee { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal AgencyFee_TBO { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal ManualDiscount { get; set; }
        public decimal VATRate { get; set; }
        public decimal VATAmount { get; set; }
        public decimal TBO_Tax { get; set; }//For TBO
        public int VATCode { get; set; }
        public decimal InputVAT { get; set; }
        public int ApprovalRuleId { get; set; }
        public int PreferedNo { get; set; }
        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public string Sabre_Payment_StatusCode { get; set; }
        public string Sabre_Payment_Status { get; set; }
        public string Sabre_Hotel_Currency { get; set; }
        public string Sabre_Hotel_Amount { get; set; }
        public bool IsHotelQuote { get; set; }
        public decimal RoomPrice { get; set; }//For Sabre
        public decimal ExtraGuestCharge { get; set; }//For Sabre
        public decimal ChildCharge { get; set; }//For Sabre
        public decimal OtherCharges { get; set; }//For Sabre
        public decimal ServiceTax { get; set; }//For Sabre
        public decimal TDS { get; set; }//For Sabre
        public decimal TotalGSTAmount { get; set; }//For Sabre
        public decimal PriceRoundoff { get; set; }
        public decimal OrignalPriceRoundoff { get; set; }
        public string ClassUniqueId { get; set; }//For TBO Class Id
        public string Sabre_RateSource { get; set; }
        public bool PassportMandatory { get; set; }
        public string OBVATOPrice { get; set; }
        public bool Is_Refundable { get; set; }//For WTX
        public bool PackageSelected { get; set; }//For Hotelaat
        #endregion
        /// <summary>
        /// Selects how GrossTotalTax applies GrossTaxFee: "+" adds the fee, "-" subtracts it, "%"
        /// adds that percent of Price and "-%" subtracts it. Matching is exact, so any other text
        /// yields 0, including padded forms such as " +".
        /// </summary>
        public string GrossTaxOpration { get; set; }//Gross Tax - RoomKey
        /// <summary>
        /// Expected as a positive amount because the operator supplies the sign. A zero or negative
        /// fee makes GrossTotalTax 0 whatever the operator is.
        /// </summary>
        public decimal GrossTaxFee { get; set; }//Gross Tax Amount for RoomKey
        /// <summary>
        /// Has no setter and no backing value, so each read reflects the current Price,
        /// GrossTaxOpration and GrossTaxFee.
        /// </summary>
        public decimal GrossTotalTax
        {
            get
            {
                // Both guards must pass; otherwise the else branch returns 0 without looking at
                // the operator.
                if (!string.IsNullOrEmpty(GrossTaxOpration) && GrossTaxFee > 0)
                {
                    // Stays 0 when the operator is none of the four recognised strings, so an
                    // unknown operator behaves like no gross tax at all.
                    decimal GrossAmount = 0;
                    if (GrossTaxOpration == "+")
                    {
                        GrossAmount = GrossTaxFee;
                    }
                    else if (GrossTaxOpration == "-")
                    {
                        GrossAmount = 0 - GrossTaxFee;
                    }
                    else if (GrossTaxOpration == "%")
                    {
                        // Multiplies before dividing in decimal arithmetic. For example, Price 250
                        // and GrossTaxFee 8 give 250 * 8 / 100 = 20.
                        GrossAmount = (Price * GrossTaxFee) / 100;
                    }
                    else if (GrossTaxOpration == "-%")
                    {
                        // Same percentage with the sign flipped: Price 250 and fee 8 give -20.
                        // With "-", the same fee would give -8 whatever the Price.
                        GrossAmount = 0 - (Price * GrossTaxFee) / 100;
                    }
                    return GrossAmount;
                }
                else
                {
                    return 0;
                }
            }
        }
        public string Tripathon_SectionUniqueId { get; set; }//For TripathonRoomAvailability SectionUniqueId
        public decimal SupplierResponsePrice { get; set; }//For Hotel BotxWeb Calculated Price
        /// <summary>
        /// Held as text, not as a DateTime, so no date format is enforced here.
        /// </summary>
        public string DeadLineDate { get; set; }//For Hotel BotxWeb DeadLine Date
        public string CancellationChargeDescription { get; set; }//To Store Cancellation Charge Description for Hotel BotxWeb
        public string PerNightPriceElement { get; set; }
        public Dictionary<string, string> RoomTypeAmenitiesList { get; set; }

        public List<ImageData> RoomImageCollection { get; set; }

        public string OtherInclusion { get; set; }
        #region Constructor
        /// <summary>
        /// Leaves all lists, dictionaries and strings null, and numeric and bool properties at
        /// their defaults. The object is then filled in by assignment.
        /// </summary>
        public RateBasis()
        {
        }
        /// <summary>
        /// Dereferences ObjRateBasis straight away, so a null argument throws
        /// NullReferenceException. Strings and value-type properties are copied by plain
        /// assignment.
        /// </summary>
        public RateBasis(RateBasis ObjRateBasis)
        {
            isexternalccpayment = ObjRateBasis.isexternalccpayment;
            RateBasisId = ObjRateBasis.RateBasisId;
            Id = ObjRateBasis.Id;
            SmokingPreference = ObjRateBasis.SmokingPreference;
            Status = ObjRateBasis.Status;
            RateBasisName = ObjRateBasis.RateBasisName;
            MinimumStay = ObjRateBasis.MinimumStay;
            AllocationDetails = ObjRateBasis.AllocationDetails;
            TariffNotes = ObjRateBasis.TariffNotes;
            RoomTypeSpecialOffer = ObjRateBasis.RoomTypeSpecialOffer;
            ResponsePrice = ObjRateBasis.ResponsePrice;
            Price = ObjRateBasis.Price;
            ELP_Final_Price = ObjRateBasis.ELP_Final_Price;
            TBO_Discount = ObjRateBasis.TBO_Discount;
            OrignalPrice = ObjRateBasis.OrignalPrice;
            OfferPrice = ObjRateBasis.OfferPrice;
            OrignalServiceFee = ObjRateBasis.OrignalServiceFee;
            ServiceFee = ObjRateBasis.ServiceFee;
            ServiceFee_TBO = ObjRateBasis.ServiceFee_TBO;
            NetPrice = ObjRateBasis.NetPrice;
            MinimumSellingPrice = ObjRateBasis.MinimumSellingPrice;
            OrignalNetPrice = ObjRateBasis.OrignalNetPrice;
            SubAgentFee = ObjRateBasis.SubAgentFee;
            PriceOrigin = ObjRateBasis.PriceOrigin;
            TA_AvgNightRate = ObjRateBasis.TA_AvgNightRate;
            IsBookable = ObjRateBasis.IsBookable;
            IsOnRequest = ObjRateBasis.IsOnRequest;
            Allow_Extra_Meals = ObjRateBasis.Allow_Extra_Meals;
            Allow_Special_Request = ObjRateBasis.Allow_Special_Request;
            FamilyPlan = ObjRateBasis.FamilyPlan;
            NumberOfRooms = ObjRateBasis.NumberOfRooms;
            Tax = ObjRateBasis.Tax;
            Base = ObjRateBasis.Base;
            AtHotelPay = ObjRateBasis.AtHotelPay;
            PackageSelected = ObjRateBasis.PackageSelected;
            HotelPayCurrency = ObjRateBasis.HotelPayCurrency;
            // These three reference-type properties are assigned, not cloned, so adding an image
            // or amenity through either object changes both.
            RoomImageCollection = ObjRateBasis.RoomImageCollection;
            RoomTypeAmenitiesList = ObjRateBasis.RoomTypeAmenitiesList;
            OtherInclusion = ObjRateBasis.OtherInclusion;

            // A null source list leaves this list null instead of creating an empty one, so the
            // copy keeps the source's null-versus-empty distinction.
            if (ObjRateBasis.DayPrice_List != null)
            {
                List<DayPrice> LObjDayPrice = new List<DayPrice>();
                // Count() here is the System.Linq extension over the list. The loop copies element
                // references in order, so the new list has the same length and ordering,
                // duplicates and null entries included.
                for (int i = 0; i < ObjRateBasis.DayPrice_List.Count(); i++)
                {
                    // Adds the same DayPrice object rather than a new one, so editing Date or
                    // DatePrice on an item changes it in both rates. Only adding or removing items
                    // is independent.
                    LObjDayPrice.Add(ObjRateBasis.DayPrice_List[i]);
                }
                DayPrice_List = LObjDayPrice;
            }
            // The remaining four lists follow the same null check and element-sharing copy as
            // DayPrice_List.
            if (ObjRateBasis.CancellationRule_List != null)
            {
                List<CancellationRule> LObjCancellationRule = new List<CancellationRule>();
                for (int i = 0; i < ObjRateBasis.CancellationRule_List.Count(); i++)
                {
                    LObjCancellationRule.Add(ObjRateBasis.CancellationRule_List[i]);
                }
                CancellationRule_List = LObjCancellationRule;
            }
            if (ObjRateBasis.Amendment_List != null)
            {
                List<CancellationRule> LObjAmendment = new List<CancellationRule>();
                for (int i = 0; i < ObjRateBasis.Amendment_List.Count(); i++)
                {
                    LObjAmendment.Add(ObjRateBasis.Amendment_List[i]);
                }
                Amendment_List = LObjAmendment;
            }
            if (ObjRateBasis.RateComment_List != null)
            {
                List<RateCommentRule> LObjRateCommentRule = new List<RateCommentRule>();
                for (int i = 0; i < ObjRateBasis.RateComment_List.Count(); i++)
                {
                    LObjRateCommentRule.Add(ObjRateBasis.RateComment_List[i]);
                }
                RateComment_List = LObjRateCommentRule;
            }
            if (ObjRateBasis.Supplements_List != null)
            {
                List<Supplements> LObjSupplements = new List<Supplements>();
                for (int i = 0; i < ObjRateBasis.Supplements_List.Count(); i++)
                {
                    LObjSupplements.Add(ObjRateBasis.Supplements_List[i]);
                }
                Supplements_List = LObjSupplements;
            }
            PassengerNameChange = ObjRateBasis.PassengerNameChange;
            GrossServiceFee = ObjRateBasis.GrossServiceFee;
            OriginalGrossServiceFee = ObjRateBasis.OriginalGrossServiceFee;
            MarkupFee = ObjRateBasis.MarkupFee;
            AdditionalFee = ObjRateBasis.AdditionalFee;
            AgencyFee = ObjRateBasis.AgencyFee;
            AgencyFee_TBO = ObjRateBasis.AgencyFee_TBO;
            AutoDiscount = ObjRateBasis.AutoDiscount;
            ManualDiscount = ObjRateBasis.ManualDiscount;
            VATRate = ObjRateBasis.VATRate;
            VATAmount = ObjRateBasis.VATAmount;
            TBO_Tax = ObjRateBasis.TBO_Tax;
            VATCode = ObjRateBasis.VATCode;
            InputVAT = ObjRateBasis.InputVAT;
            ApprovalRuleId = ObjRateBasis.ApprovalRuleId;
            PreferedNo = ObjRateBasis.PreferedNo;
            Is_InPolicy = ObjRateBasis.Is_InPolicy;
            Is_OutPolicy = ObjRateBasis.Is_OutPolicy;
            Sabre_Payment_StatusCode = ObjRateBasis.Sabre_Payment_StatusCode;
            Sabre_Payment_Status = ObjRateBasis.Sabre_Payment_Status;
            Sabre_Hotel_Currency = ObjRateBasis.Sabre_Hotel_Currency;
            Sabre_Hotel_Amount = ObjRateBasis.Sabre_Hotel_Amount;
            IsHotelQuote = ObjRateBasis.IsHotelQuote;
            RoomPrice = ObjRateBasis.RoomPrice;
            ExtraGuestCharge = ObjRateBasis.ExtraGuestCharge;
            ChildCharge = ObjRateBasis.ChildCharge;
            OtherCharges = ObjRateBasis.OtherCharges;
            ServiceTax = ObjRateBasis.ServiceTax;
            TDS = ObjRateBasis.TDS;
            TotalGSTAmount = ObjRateBasis.TotalGSTAmount;
            PriceRoundoff = ObjRateBasis.PriceRoundoff;
            OrignalPriceRoundoff = ObjRateBasis.OrignalPriceRoundoff;
            ClassUniqueId = ObjRateBasis.ClassUniqueId;
            Sabre_RateSource = ObjRateBasis.Sabre_RateSource;
            PassportMandatory = ObjRateBasis.PassportMandatory;
            OBVATOPrice = ObjRateBasis.OBVATOPrice;
            Is_Refundable = ObjRateBasis.Is_Refundable;
            // Copying both the operator and the fee, together with Price above, makes the copy's
            // GrossTotalTax equal to the source's.
            GrossTaxOpration = ObjRateBasis.GrossTaxOpration;
            GrossTaxFee = ObjRateBasis.GrossTaxFee;
            Tripathon_SectionUniqueId = ObjRateBasis.Tripathon_SectionUniqueId;
            DeadLineDate = ObjRateBasis.DeadLineDate;
            SupplierResponsePrice = ObjRateBasis.SupplierResponsePrice;
            CancellationChargeDescription = ObjRateBasis.CancellationChargeDescription;
            PerNightPriceElement = ObjRateBasis.PerNightPriceElement;
        }
        #endregion
    }

    /// <summary>
    /// One dated price entry. Date is free text, so its format is whatever the code that fills it
    /// supplies.
    /// </summary>
    [Serializable]
    public class DayPrice
    {
        public string Date { get; set; }
        public decimal DatePrice { get; set; }
        #region Constructor
        public DayPrice()
        {
        }
        /// <summary>
        /// Copies both values. A null argument throws NullReferenceException, as in the other copy
        /// constructors.
        /// </summary>
        public DayPrice(DayPrice ObjDayPrice)
        {
            Date = ObjDayPrice.Date;
            DatePrice = ObjDayPrice.DatePrice;
        }
        #endregion
    }

    /// <summary>
    /// One date-bounded rule with a charge. RateBasis uses this type for both its cancellation list
    /// and its amendment list.
    /// </summary>
    [Serializable]
    public class CancellationRule
    {
        /// <summary>
        /// Display form of the range start: returns FromDate unchanged, or the literal "Today" when
        /// it is null or empty. No date parsing happens, so any non-empty text, even whitespace,
        /// comes back as is.
        /// </summary>
        public string FromDateValue
        {
            get
            {
                if (!string.IsNullOrEmpty(FromDate))
                    return FromDate;
                else
                    return "Today";
            }
        }

        /// <summary>
        /// Same fallback for the end: a null or empty ToDate reads as "Onward", so a rule with
        /// neither date shows as Today to Onward.
        /// </summary>
        public string ToDateValue
        {
            get
            {
                if (!string.IsNullOrEmpty(ToDate))
                    return ToDate;
                else
                    return "Onward";
            }
        }
        /// <summary>
        /// FromDate and ToDate are the stored values. The two *Value properties above are read-only
        /// views over them, so the copy constructor needs to copy only these.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public bool NoShow { get; set; }
        public decimal Charge { get; set; }
        public decimal AmendCharge { get; set; }
        public bool IsCancellationRestricted { get; set; }
        public string Description { get; set; }
        public int Night { get; set; }
        public double PercentPrice { get; set; }
        public int ChargeType { get; set; }
        /// <summary>
        /// Nullable, so a rule can exist without either deadline, and copying keeps null as null.
        /// </summary>
        public DateTime? Cancel_Before { get; set; }
        public DateTime? Cancel_BeforeBySupplier { get; set; }
        #region Constructor
        public CancellationRule()
        {
        }
        public CancellationRule(CancellationRule ObjCancellationRule)
        {
            FromDate = ObjCancellationRule.FromDate;
            ToDate = ObjCancellationRule.ToDate;
            NoShow = ObjCancellationRule.NoShow;
            Charge = ObjCancellationRule.Charge;
            AmendCharge = ObjCancellationRule.AmendCharge;
            IsCancellationRestricted = ObjCancellationRule.IsCancellationRestricted;
            Description = ObjCancellationRule.Description;
            Night = ObjCancellationRule.Night;
            PercentPrice = ObjCancellationRule.PercentPrice;
            ChargeType = ObjCancellationRule.ChargeType;
            Cancel_Before = ObjCancellationRule.Cancel_Before;
            Cancel_BeforeBySupplier = ObjCancellationRule.Cancel_BeforeBySupplier;
        }
        #endregion

    }
    /// <summary>
    /// A text comment valid over a date range. It has the same Today and Onward fallbacks as
    /// CancellationRule but no charge members.
    /// </summary>
    [Serializable]
    public class RateCommentRule
    {
        public string FromDateValue
        {
            get
            {
                if (!string.IsNullOrEmpty(FromDate))
                    return FromDate;
                else
                    return "Today";
            }
        }

        public string ToDateValue
        {
            get
            {
                if (!string.IsNullOrEmpty(ToDate))
                    return ToDate;
                else
                    return "Onward";
            }
        }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Description { get; set; }
        #region Constructor
        public RateCommentRule()
        {
        }
        /// <summary>
        /// Copies the two stored dates and the description. FromDateValue and ToDateValue then
        /// follow automatically.
        /// </summary>
        public RateCommentRule(RateCommentRule ObjRateCommentRule)
        {
            FromDate = ObjRateCommentRule.FromDate;
            ToDate = ObjRateCommentRule.ToDate;
            Description = ObjRateCommentRule.Description;
        }
        #endregion
    }

    /// <summary>
    /// An extra charge with its own currency. Its Price is separate from RateBasis.Price, and
    /// GrossTotalTax does not use it.
    /// </summary>
    [Serializable]
    public class Supplements
    {
        public string Type { get; set; }
        public int SuppID { get; set; }
        public string SuppName { get; set; }
        /// <summary>
        /// Only stored here; nothing in this class adds mandatory supplements to any total.
        /// </summary>
        public bool SuppIsMandatory { get; set; }
        public string SuppChargeType { get; set; }

        public decimal Price { get; set; }
        public string CurrencyCode { get; set; }
        #region Constructor
        public Supplements()
        {
        }
        /// <summary>
        /// Copies all seven properties. The result shares nothing mutable with the source, because
        /// each member is a string, int, bool or decimal.
        /// </summary>
        public Supplements(Supplements ObjSupplements)
        {
            Type = ObjSupplements.Type;
            SuppID = ObjSupplements.SuppID;
            SuppName = ObjSupplements.SuppName;
            SuppIsMandatory = ObjSupplements.SuppIsMandatory;
            SuppChargeType = ObjSupplements.SuppChargeType;
            Price = ObjSupplements.Price;
            CurrencyCode = ObjSupplements.CurrencyCode;
        }
        #endregion
    }
}
