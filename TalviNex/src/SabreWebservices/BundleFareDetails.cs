/*
 * Holds one priced fare option: amounts such as NetPrice, ServiceFee and Price, many carrier- or
 * supplier-specific key strings, and nested lists of fare-family services, baggage rows and
 * PriceInfo entries. Nothing here computes a value; the logic lies in the copy constructors every
 * class in the file offers, used to build a copy that can be edited apart from its source. How
 * deep each copy goes differs per collection, so check the comment at each copy step before
 * relying on isolation. A null source object throws NullReferenceException in every copy
 * constructor here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// BagInfo, fareFamilyService and AmadeusNDCDescData, which this class nests, carry the same
    /// Serializable attribute.
    /// </summary>
    [Serializable]
    public class BundleFareDetails
    {
        public String fareFamilyname { get; set; }
        public String fareFamilyFullName { get; set; }
        /// <summary>
        /// In a copy, a null list stays null while an empty one becomes a new empty list; each
        /// element is rebuilt by fareFamilyService's copy constructor.
        /// </summary>
        public List<fareFamilyService> fareFamilyServiceList { get; set; }
        public decimal NetPrice { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal NetDiscount { get; set; }
        public decimal SubagencyNetServiceFee { get; set; }
        public decimal AvgPrice { get; set; }
        public bool IsSelectedfare { get; set; }
        public string AA_BundleID { get; set; }
        public string AA_BundleIDRT { get; set; }
        public decimal FN_Price { get; set; }
        /// <summary>
        /// Copied element by element through BagInfo's copy constructor, so a null element inside
        /// this list throws during copying.
        /// </summary>
        public List<BagInfo> BaggageDetails { get; set; }
        /// <summary>
        /// An array, not a list: the copy constructor rebuilds it as a new array of the same
        /// length, each element produced by PriceInfo's copy constructor.
        /// </summary>
        public PriceInfo[] PriceInfo { get; set; }
        public decimal CouponAmount { get; set; }
        public decimal CloudFares_Price { get; set; }
        public string CloudFares_BrandID { get; set; }
        public string OfferID { get; set; }
        public string AkasaAir_BundleCode { get; set; }
        public string OfferItemID { get; set; }
        public decimal Price { get; set; }
        public decimal Indigo_Price { get; set; }
        public string SegmentKey { get; set; }
        public String Currency { get; set; }
        public int ID { get; set; }
        public string Pricesolution { get; set; }
        public string ResponseID { get; set; }
        public string DealCode { get; set; }
        public string DealCodeRemark { get; set; }
        public bool Is_Refundable { get; set; }
        public string RefundRules { get; set; }
        public string Emirates_FareRefKey { get; set; }
        public string RBD_Segment_Key { get; set; }
        public string BilletBank_BrandedFareItemId { get; set; }
        public string ClassCode_Key { get; set; }
        public string SolinRef { get; set; }
        /// <summary>
        /// Copied into a new list holding the same strings, so adding or removing entries on a copy
        /// leaves the source list unchanged.
        /// </summary>
        public List<string> AllowSolinRef { get; set; }
        public string GTRSystem_tracking_id { get; set; }
        public string GTRSystem_flight_key { get; set; }
        public string GTRSystem_brand_option { get; set; }
        public string BraveVo_ItinTotalFare { get; set; }
        public string BraveVo_OriginDestinationOptions { get; set; }
        public string FlyDubaiRealFareName { get; set; }
        public string FlyErbil_ItinTotalFare { get; set; }
        public string FlyErbil_OriginDestinationOptions { get; set; }
        public string SSRCode { get; set; }
        public string CatagoryID { get; set; }
        public string ServiceID { get; set; }
        public int LogicalFlightID { get; set; }
        /// <summary>
        /// This list, Verteill_PriceMetadata and OfferRemark are copied by reference, so a copy and
        /// its source share one list object and changes through either appear in both.
        /// </summary>
        public List<string> TPNDC_CombinabilityCode { get; set; }
        public List<string> Verteill_PriceMetadata { get; set; }
        public bool IsLbckHand { get; set; }
        public bool IsBestWorkAway { get; set; }
        public string OwnerCode { get; set; }
        public string PKFares_Tag { get; set; }
        public List<string> OfferRemark { get; set; }

        public BundleFareDetails()
        { }
        /// <summary>
        /// Copies every property of the source; scalars and strings directly, PriceInfo,
        /// fareFamilyServiceList, BaggageDetails and AllowSolinRef into new containers, and the
        /// other three lists by reference.
        /// </summary>
        public BundleFareDetails(BundleFareDetails objBundleFareDetails)
        {
            this.fareFamilyname = objBundleFareDetails.fareFamilyname;
            this.fareFamilyFullName = objBundleFareDetails.fareFamilyFullName;
            this.ServiceFee = objBundleFareDetails.ServiceFee;
            this.NetPrice = objBundleFareDetails.NetPrice;
            this.NetDiscount = objBundleFareDetails.NetDiscount;
            this.SubagencyNetServiceFee = objBundleFareDetails.SubagencyNetServiceFee;
            this.AvgPrice = objBundleFareDetails.AvgPrice;
            this.IsSelectedfare = objBundleFareDetails.IsSelectedfare;
            this.AA_BundleID = objBundleFareDetails.AA_BundleID;
            this.AA_BundleIDRT = objBundleFareDetails.AA_BundleIDRT;
            this.FN_Price = objBundleFareDetails.FN_Price;
            this.CouponAmount = objBundleFareDetails.CouponAmount;
            this.CloudFares_BrandID = objBundleFareDetails.CloudFares_BrandID;
            this.CloudFares_Price = objBundleFareDetails.CloudFares_Price;
            this.Price = objBundleFareDetails.Price;
            this.SegmentKey = objBundleFareDetails.SegmentKey;
            this.ID = objBundleFareDetails.ID;
            this.Currency = objBundleFareDetails.Currency;
            this.Pricesolution = objBundleFareDetails.Pricesolution;
            this.OfferID = objBundleFareDetails.OfferID;
            this.AkasaAir_BundleCode = objBundleFareDetails.AkasaAir_BundleCode;
            this.OfferItemID = objBundleFareDetails.OfferItemID;
            this.ResponseID = objBundleFareDetails.ResponseID;
            this.DealCode = objBundleFareDetails.DealCode;
            this.DealCodeRemark = objBundleFareDetails.DealCodeRemark;
            this.Is_Refundable = objBundleFareDetails.Is_Refundable;
            this.RefundRules = objBundleFareDetails.RefundRules;
            this.Emirates_FareRefKey = objBundleFareDetails.Emirates_FareRefKey;
            this.RBD_Segment_Key = objBundleFareDetails.RBD_Segment_Key;
            this.BilletBank_BrandedFareItemId = objBundleFareDetails.BilletBank_BrandedFareItemId;
            this.ClassCode_Key = objBundleFareDetails.ClassCode_Key;
            this.SolinRef = objBundleFareDetails.SolinRef;
            this.GTRSystem_brand_option = objBundleFareDetails.GTRSystem_brand_option;
            this.BraveVo_ItinTotalFare = objBundleFareDetails.BraveVo_ItinTotalFare;
            this.BraveVo_OriginDestinationOptions = objBundleFareDetails.BraveVo_OriginDestinationOptions;
            this.GTRSystem_flight_key = objBundleFareDetails.GTRSystem_flight_key;
            this.GTRSystem_tracking_id = objBundleFareDetails.GTRSystem_tracking_id;
            this.FlyDubaiRealFareName = objBundleFareDetails.FlyDubaiRealFareName;
            this.FlyErbil_ItinTotalFare = objBundleFareDetails.FlyErbil_ItinTotalFare;
            this.FlyErbil_OriginDestinationOptions = objBundleFareDetails.FlyErbil_OriginDestinationOptions;
            this.TPNDC_CombinabilityCode = objBundleFareDetails.TPNDC_CombinabilityCode;
            this.Indigo_Price = objBundleFareDetails.Indigo_Price;
            this.SSRCode = objBundleFareDetails.SSRCode;
            this.CatagoryID = objBundleFareDetails.CatagoryID;
            this.ServiceID = objBundleFareDetails.ServiceID;
            this.LogicalFlightID = objBundleFareDetails.LogicalFlightID;
            this.Verteill_PriceMetadata = objBundleFareDetails.Verteill_PriceMetadata;
            this.IsLbckHand = objBundleFareDetails.IsLbckHand;
            this.IsBestWorkAway = objBundleFareDetails.IsBestWorkAway;
            this.OwnerCode = objBundleFareDetails.OwnerCode;
            this.PKFares_Tag = objBundleFareDetails.PKFares_Tag;
            this.OfferRemark= objBundleFareDetails.OfferRemark;
            // Example: a source PriceInfo of two entries yields a new two-entry array whose
            // entries are built from source entries 0 and 1; a null source array leaves
            // this.PriceInfo null.
            if (objBundleFareDetails.PriceInfo != null)
            {
               List<PriceInfo> lstest = new List<PriceInfo>();
                // Count() is the LINQ extension; for an array it reads the stored length, so
                // calling it on each pass does not walk the array.
                for (int i = 0; i < objBundleFareDetails.PriceInfo.Count(); i++)
                {
                    lstest.Add(new PriceInfo(objBundleFareDetails.PriceInfo[i]));
                }
                // Filling a List first and converting with ToArray gives an array exactly as long
                // as the source.
                this.PriceInfo = lstest.ToArray();
            }           
            // Each fareFamilyService is rebuilt by its own copy constructor, which in turn copies
            // its freeText, DescData and Paxwisefreetext collections.
            if (objBundleFareDetails.fareFamilyServiceList != null)
            {
                List<fareFamilyService> lstest = new List<fareFamilyService>();
                for (int i = 0; i < objBundleFareDetails.fareFamilyServiceList.Count(); i++)
                {
                    lstest.Add(new fareFamilyService(objBundleFareDetails.fareFamilyServiceList[i]));
                }
                fareFamilyServiceList = lstest;
            }

            // BagInfo holds only strings, so each new BagInfo is fully separate from its source
            // element.
            if (objBundleFareDetails.BaggageDetails != null)
            {
                List<BagInfo> lstest = new List<BagInfo>();
                for (int i = 0; i < objBundleFareDetails.BaggageDetails.Count(); i++)
                {
                    lstest.Add(new BagInfo(objBundleFareDetails.BaggageDetails[i]));
                }
                BaggageDetails = lstest;
            }
            // Strings are immutable, so copying the references into a new list is enough to
            // isolate this list in the copy.
            if (objBundleFareDetails.AllowSolinRef != null)
            {
                List<string> lstest = new List<string>();
                for (int i = 0; i < objBundleFareDetails.AllowSolinRef.Count(); i++)
                {
                    lstest.Add(objBundleFareDetails.AllowSolinRef[i]);
                }
                AllowSolinRef = lstest;
            }
        }
    }

    /// <summary>
    /// Four string values for one baggage row; its copy constructor copies all four, so the copy
    /// shares no mutable state with its source.
    /// </summary>
    [Serializable]
    public class BagInfo
    {
        public string flightItemnumber { get; set; }
        public string flightbagallowance { get; set; }
        public string passengerType { get; set; }
        public string segmentkey { get; set; }

        public BagInfo()
        { }

        public BagInfo(BagInfo objBagInfo)
        {
            this.flightItemnumber = objBagInfo.flightItemnumber;
            this.flightbagallowance = objBagInfo.flightbagallowance;
            this.passengerType = objBagInfo.passengerType;
            this.segmentkey = objBagInfo.segmentkey;
        }
    }

    /// <summary>
    /// One service row of a fare family, with text lists, codes and rule keys; the copy constructor
    /// copies all of its properties.
    /// </summary>
    [Serializable]
    public class fareFamilyService
    {
        public string FareFamilyAirline { get; set; }
        public string FromAirPort { get; set; }
        public string ToAirPort { get; set; }
        public List<string> freeText { get; set; }
        public string Emirates_RBD { get; set; }
        /// <summary>
        /// Per key, a list of text lines; a copy gets a new outer dictionary and a new inner list
        /// for every key.
        /// </summary>
        public Dictionary<string, List<string>> Paxwisefreetext { get; set; }
        public List<AmadeusNDCDescData> DescData { get; set; }
        public string BaggageText { get; set; }
        public string RefundText { get; set; }
        public string DESCid { get; set; }
        public string AmadeusNDC_FareFamilyname { get; set; }
        public string SQNDC_FareFamilyname { get; set; }
        public string RBD_Code { get; set; }
        public string FareBasisCode { get; set; }
        public string TP_SegmentKey { get; set; }
        public string Rule_TP_FareInfoRef { get; set; }
        public string Rule_TP_ProviderCode { get; set; }
        public string Rule_TP_FareRuleKey { get; set; }
        public string MarketingCarrier { get; set; }
        public string OparatingCarrier { get; set; }

        public fareFamilyService()
        { }

        /// <summary>
        /// Copies all twenty properties; strings are assigned directly, and the three collections
        /// get new containers when the source has them, staying null otherwise.
        /// </summary>
        public fareFamilyService(fareFamilyService objfareFamilyService)
        {
            this.FareFamilyAirline = objfareFamilyService.FareFamilyAirline;
            this.BaggageText = objfareFamilyService.BaggageText;
            this.RefundText = objfareFamilyService.RefundText;
            this.DESCid = objfareFamilyService.DESCid;
            this.AmadeusNDC_FareFamilyname = objfareFamilyService.AmadeusNDC_FareFamilyname;
            this.SQNDC_FareFamilyname= objfareFamilyService.SQNDC_FareFamilyname;
            this.Emirates_RBD = objfareFamilyService.Emirates_RBD;
            this.TP_SegmentKey = objfareFamilyService.TP_SegmentKey;
            this.Rule_TP_FareInfoRef = objfareFamilyService.Rule_TP_FareInfoRef;
            this.Rule_TP_ProviderCode = objfareFamilyService.Rule_TP_ProviderCode;
            this.Rule_TP_FareRuleKey = objfareFamilyService.Rule_TP_FareRuleKey;
            this.MarketingCarrier = objfareFamilyService.MarketingCarrier;
            this.OparatingCarrier = objfareFamilyService.OparatingCarrier;
            if (objfareFamilyService.freeText != null)
            {
                List<string> lsfree = new List<string>();
                for (int i = 0; i < objfareFamilyService.freeText.Count(); i++)
                {
                    lsfree.Add(objfareFamilyService.freeText[i]);
                }
                freeText = lsfree;
            }
            this.FromAirPort = objfareFamilyService.FromAirPort;
            this.ToAirPort = objfareFamilyService.ToAirPort;
            this.FareBasisCode = objfareFamilyService.FareBasisCode;
            this.RBD_Code = objfareFamilyService.RBD_Code;
           if (objfareFamilyService.DescData != null)
            {
                List<AmadeusNDCDescData> lsdesc = new List<AmadeusNDCDescData>();
                for (int i = 0; i < objfareFamilyService.DescData.Count(); i++)
                {
                    // The list is new, but its AmadeusNDCDescData items are the source's own
                    // objects rather than copies made with that class's copy constructor, so
                    // editing DescText through a copy also changes the source.
                    lsdesc.Add(objfareFamilyService.DescData[i]);
                }
                DescData = lsdesc;
            }

            if (objfareFamilyService.Paxwisefreetext != null)
            {
                // Created with the default string comparer, so a source dictionary built with
                // another comparer, such as a case-insensitive one, does not pass that behaviour
                // to the copy.
                Dictionary<string, List<string>> lsfreetext = new Dictionary<string, List<string>>();
                foreach (var kvp in objfareFamilyService.Paxwisefreetext)
                {
                    List<string> lsfreetext1 = new List<string>();
                    // A key whose list is null makes this foreach throw NullReferenceException,
                    // which aborts the whole copy.
                    foreach (String i in kvp.Value)
                    {
                        lsfreetext1.Add(i);
                    }
                    lsfreetext.Add(kvp.Key, lsfreetext1);
                }
                Paxwisefreetext = lsfreetext;
            }
        }
    }

    /// <summary>
    /// Pairs a description id with its text; both members are strings, so its copy constructor
    /// yields a fully separate object.
    /// </summary>
    [Serializable]
    public class AmadeusNDCDescData
    {
        public string DescID { get; set; }

        public string DescText { get; set; }

        public AmadeusNDCDescData(AmadeusNDCDescData objAmadeusNDCDescData)
        {
            this.DescID = objAmadeusNDCDescData.DescID;
            this.DescText = objAmadeusNDCDescData.DescText;
        }

        public AmadeusNDCDescData()
        { }
    }
    /// <summary>
    /// An id with several text lines; copying gives a new DESCtxt list holding the same strings.
    /// </summary>
    public class AmadeusNDCfaredesc
    {
        public string DESCid { get; set; }

        public List<string> DESCtxt { get; set; }
        public AmadeusNDCfaredesc()
        { }

        public AmadeusNDCfaredesc(AmadeusNDCfaredesc objAmadeusNDCfaredesc)
        {
            this.DESCid = objAmadeusNDCfaredesc.DESCid;

            // A null DESCtxt stays null in the copy, while an empty list becomes a new empty list.
            if (objAmadeusNDCfaredesc.DESCtxt != null)
            {
                List<string> lstDESCtxt = new List<string>();
                for (int i = 0; i < objAmadeusNDCfaredesc.DESCtxt.Count(); i++)
                {
                    lstDESCtxt.Add(objAmadeusNDCfaredesc.DESCtxt[i]);
                }
                DESCtxt = lstDESCtxt;
            }
        }
    }
}
