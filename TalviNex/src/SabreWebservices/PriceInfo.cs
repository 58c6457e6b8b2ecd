/*
 * Holds the price breakdown for one passenger-type fare line: currency, base and tax amounts,
 * fees, commissions, discounts, VAT, and supplier-specific keys, amounts and reference lists kept
 * side by side under prefixed names. Apart from the passenger-type checks and PaxCount, nothing
 * here computes one field from another, so totals such as TotalPrice or NetPrice hold whatever a
 * caller set. The copy constructor builds a second instance from an existing one. It assigns
 * numbers and strings directly and rebuilds several nested lists, arrays and objects, so adding or
 * removing items on the copy leaves the source's collections as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// Marked for runtime serialization. For that to succeed, the types it holds, such as
    /// PaxBaggageDetails, TPPassengerType and FzV3_paxFareInfos, must be serializable too.
    /// </summary>
    [Serializable]
    public class PriceInfo
    {
        public string Currency { get; set; }
        /// <summary>
        /// Whether this price line is the adult, child or infant fare, read from PaxType in the
        /// codes the suppliers set (ADT/Adult, CHD/CNN/Child, INF/Infant).
        /// </summary>
        public bool IsAdultPrice => PaxType != null && (PaxType.ToUpper() == "ADT" || PaxType.ToUpper() == "ADULT");
        /// <summary>
        /// The checks compare after ToUpper, so any letter case matches: PaxType "cnn" becomes
        /// "CNN" and gives true. A null PaxType makes all three checks false, and so does a code
        /// outside the listed ones, such as "YTH".
        /// </summary>
        public bool IsChildPrice => PaxType != null && (PaxType.ToUpper() == "CHD" || PaxType.ToUpper() == "CNN" || PaxType.ToUpper() == "CHILD");
        /// <summary>
        /// The three code sets do not overlap, so at most one of these checks is true for a given
        /// PaxType.
        /// </summary>
        public bool IsInfantPrice => PaxType != null && (PaxType.ToUpper() == "INF" || PaxType.ToUpper() == "INFANT");
        public string PCC { get; set; }
        public string ProviderCode { get; set; }

        /// <summary>
        /// PaxType alone drives the three checks above; PassengerTypeCode is a separate field and
        /// none of them read it.
        /// </summary>
        public string PaxType { get; set; }
        public string PassengerTypeCode { get; set; }
        /// <summary>
        /// On a copy made by the copy constructor, this list is a new list of newly built items. It
        /// stays null when the source's list is null.
        /// </summary>
        public List<PaxBaggageDetails> PaxBaggage { get; set; }
        public int PaxQty { get; set; }
        /// <summary>
        /// Read-only alias with no storage of its own: setting PaxQty to 3 makes PaxCount read 3.
        /// </summary>
        public int PaxCount => PaxQty;

        public decimal EquivPrice { get; set; }
        public decimal BaggageAmount { get; set; }

        public decimal YQ { get; set; }
        public decimal YR { get; set; }
        public decimal K7 { get; set; }
        public decimal K3 { get; set; }
        public decimal PlusChargePrice { get; set; }
        public decimal PremiumChargePrice { get; set; }

        /// <summary>
        /// The Original... amounts and the currency rate are stored values only; nothing in this
        /// class converts between them and EquivPrice or TotalPrice.
        /// </summary>
        public decimal OriginalBaseFare { get; set; }
        public decimal OriginalTaxFare { get; set; }
        public decimal OriginaltotalFareAmount { get; set; }
        public decimal AA_CourancyRate { get; set; }
        public decimal OriginalEquivPrice { get; set; }

        /// <summary>
        /// TotalPrice, TaxFee, ServiceFee and NetPrice have independent setters. Changing a fee
        /// does not update TotalPrice, so code that adjusts one has to set the related totals
        /// itself.
        /// </summary>
        public decimal TotalPrice { get; set; }
        public decimal TaxFee { get; set; }
        public decimal SupplierTaxFee { get; set; }
        public decimal ServiceFee { get; set; }

        public decimal ParentSubagencyServiceFee { get; set; }
        public decimal OrginalServiceFee { get; set; }
        public decimal NetPrice { get; set; }

        public decimal SubAgentFee { get; set; }

        // for Pricing
        public string TravelareRef_RPH { get; set; }
        public string TP_PriceInfoKEY { get; set; }
        public string SegmentNo { get; set; }
        public string TP_FFkey { get; set; }
        public string Paxnumber { get; set; }
        public decimal FlexiFare { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal ParentSubagencyGrossServiceFee { get; set; }
        public decimal AdditionalFee { get; set; }
        /// <summary>
        /// This flag is kept next to AdditionalFee, but nothing here sets it when the fee changes,
        /// so callers keep the two in step.
        /// </summary>
        public bool IsAdditionalFeeAdded { get; set; }
        public decimal Commission { get; set; }
        public decimal CommissionPer { get; set; }
        /// <summary>
        /// Same arrangement as IsAdditionalFeeAdded: Commission and CommissionPer do not set this
        /// flag, and neither value is computed from the other.
        /// </summary>
        public bool IsCommissionAdded { get; set; }
        public decimal OrginalGrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal OfflinePaxBankCharge { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal ManualDiscount { get; set; }

        // for ticket issues
        public string EMDNumber { get; set; }

        //VAT details..
        public decimal VATRate { get; set; }
        public decimal VATAmount { get; set; }
        public decimal VATPercentage { get; set; }
        public decimal VATNotApplicable { get; set; }
        public int VATCode { get; set; }
        public decimal InputVAT { get; set; }
        public string FareBasisCode { get; set; }

        // TBO paxfaretype 
        public decimal TBO_EquivPrice { get; set; }
        public decimal TBO_TaxFee { get; set; }
        public decimal TBO_ServiceFee { get; set; }
        public decimal TBO_TotalPrice { get; set; }
        public decimal TBO_NetPrice { get; set; }
        public string OtherTaxes { get; set; }
        public decimal TBO_OtherCharges { get; set; }
        public decimal TBO_AgentMarkup { get; set; }

        //vat for TBO
        public decimal TBO_VATAmount { get; set; }
        public decimal TBO_VATPercentage { get; set; }

        /// <summary>
        /// The property shares its name with its element type. Inside this class, TPPassengerType
        /// in a type position, such as new TPPassengerType(...), names the type; anywhere else it
        /// names the property.
        /// </summary>
        public TPPassengerType[] TPPassengerType { get; set; }

        public string Baggage { get; set; }

        //for NDC Offer item
        public string RePriceOfferItemID { get; set; }
        public string OfferItemID_OW { get; set; }

        public string OfferItemID_OW_AirShopping { get; set; }
        public string OfferItemID_OW_FlifgtPrice { get; set; }
        public string OfferItemID_RT { get; set; }
        public string OfferItem_PassengerRefs { get; set; }

        public string OfferItem_PassengerRefs_AirShopping { get; set; }

        public string OfferItem_PassengerRefs_FlightPrice { get; set; }

        public string PC_OfferItemID_OW { get; set; }

        public string PC_OfferItemID_RT { get; set; }

        //Jazeera Air way tickets

        public string JM_FareSellKey_OW { get; set; }
        public string JM_FareSellKey_RT { get; set; }

        //Spicejet air way tickets
        public string Spicejet_FareSellKey_OW { get; set; }
        public string Spicejet_FareSellKey_RT { get; set; }
        public decimal Spicejet_EquivPrice { get; set; }
        public decimal Spicejet_TaxFee { get; set; }
        public decimal Spicejet_TotalPrice { get; set; }
        public decimal Spicejet_NetPrice { get; set; }
        public string PricingMethod { get; set; }

        /// <summary>
        /// Two fields of the same type, the second with an RT suffix. The copy constructor clones
        /// each one separately through that type's copy constructor, and only when it is not null.
        /// </summary>
        public FzV3_paxFareInfos FzV3_paxFareInfos { get; set; }
        public FzV3_paxFareInfos FzV3_paxFareInfosRT { get; set; }

        //Myanmar_NOK AirMyanmar
        public decimal Myanmar_EquivPrice { get; set; }
        public decimal Myanmar_TaxFee { get; set; }
        public decimal Myanmar_TotalPrice { get; set; }
        public decimal Myanmar_NetPrice { get; set; }

        //AirSial
        public decimal AirSial_Fees { get; set; }
        public decimal AirSial_SURCHARGE { get; set; }
        

        //Bravevo
        public string BraveVo_ItinTotalFare { get; set; }
        public string BraveVo_RefundRules { get; set; }

        //Ariana Airlines
        public string Ariana_ItinTotalFare { get; set; }
        public string Ariana_RefundRules { get; set; }

        //MystiFly
        public string MystiFly_Price { get; set; }

        //GoFirst(Go Air)
        public decimal GoFirst_EquivPrice { get; set; }
        public decimal GoFirst_TotalPrice { get; set; }
        public decimal GoFirst_NetPrice { get; set; }
        public decimal GoFirst_TaxFee { get; set; }
        public bool GoFirst_Is_International { get; set; }
        public string GoFirst_ClassOfService { get; set; }
        public string GoFirst_FareSellKey_OW { get; set; }
        public string GoFirst_FareSellKey_RT { get; set; }

        //Indigo
        public decimal Indigo_EquivPrice { get; set; }
        public decimal Indigo_TotalPrice { get; set; }
        public decimal Indigo_NetPrice { get; set; }
        public decimal Indigo_TaxFee { get; set; }
        public bool Indigo_Is_International { get; set; }
        public string Indigo_ClassOfService { get; set; }
        public string Indigo_FareSellKey_OW { get; set; }
        public string Indigo_FareSellKey_RT { get; set; }

        public decimal TP_URM_TotalPrice { get; set; }
        public string AmadeusNDC_OfferItemID { get; set; }
        /// <summary>
        /// The copy constructor copies this array into a new array of the same strings, and leaves
        /// it null when the source's is null.
        /// </summary>
        public string[] AmadeusNDC_PaxRefIDList { get; set; }




        //BilletBank details

        public decimal BilletBank_LastSellerCommission { get; set; }
        public decimal BilletBank_ServiceFee { get; set; }
        public decimal BilletBank_ServiceCommision { get; set; }

        public decimal Supplier_TotalPrice { get; set; }
        public decimal Supplier_TaxFee { get; set; }
        public decimal Supplier_EquivPrice { get; set; }

        public string FitsAir_RefundRules { get; set; }

        public string[] AegeanAir_PaxRefIDList { get; set; }

        /// <summary>
        /// Five separate string slots numbered 2 to 6 rather than a collection. A new instance has
        /// all of them null, and the copy constructor assigns each one by itself.
        /// </summary>
        public string OfferItemID_MultiCity_2 { get; set; }
        public string OfferItemID_MultiCity_3 { get; set; }
        public string OfferItemID_MultiCity_4 { get; set; }
        public string OfferItemID_MultiCity_5 { get; set; }
        public string OfferItemID_MultiCity_6 { get; set; }




        public string AegeanAir_OfferItemID { get; set; }
        public string[] Paxrefidlist { get; set; }

        public string AmadeusNDCx_PriceClassRefID { get; set; }
        public string AmadeusNDCx_OfferID { get; set; }
        public string AmadeusNDCx_FareRule_COMFORT { get; set; }
        public string AmadeusNDCx_FareRule_CONVENIENCE { get; set; }
        public string AmadeusNDCx_FareRule_CLASSIC { get; set; }


        public string AmadeusNDC_OrderItemRefID { get; set; }
        public decimal KamAir_surcharges { get; set; }
        public string TPNDC_BrandProductIDs { get; set; }

        public decimal CouponAmount { get; set; }

        public string Amadeus_ShoppingResponseID { get; set; }

        public string Verteil_ClassOfService_ref_FlightPrice { get; set; }
        public string Verteil_ClassOfService_code_FlightPrice { get; set; }
        public decimal Verteil_EquivPrice { get; set; }
        public decimal Verteil_TaxFee { get; set; }

        /// <summary>
        /// This list shares its name with its element type, as TPPassengerType does. The copy
        /// constructor rebuilds each item rather than sharing it.
        /// </summary>
        public List<Verteil_ClassOfService> Verteil_ClassOfService { get; set; }

        public string SQNDC_OfferItemID { get; set; }
        public string[] SQNDC_PaxRefIDList { get; set; }
        public string[] TKNDC_PaxRefIDList { get; set; }

        public string SQNDC_PriceClassRefID { get; set; }
        public string SQNDC_OfferID { get; set; }
        public string Reprice_OfferID { get; set; }

        public string TranType { get; set; }
        public decimal SupplierCost { get; set; }
        public decimal RefundToCustomer { get; set; }

        public string RBD_Code { get; set; }
        public string FlyErbil_ItinTotalFare { get; set; }
        public string SabreNDC_PaxType { get; set; }

        public decimal NesmaAirline_surcharges { get; set; }

        /// <summary>
        /// The empty constructor leaves decimals and ints at zero, bools false, and strings, lists
        /// and arrays null. Code that reads PaxBaggage or the ID arrays on a fresh instance has to
        /// handle null.
        /// </summary>
        public PriceInfo()
        {

        }

        /// <summary>
        /// Copies from objPriceInfo field by field; a null argument throws NullReferenceException
        /// on the first read. Numbers and strings are assigned as they come. The collection and
        /// nested-object fields are handled further down, each behind a null check. Each assignment
        /// stands alone, so their order carries no meaning.
        /// </summary>
        public PriceInfo(PriceInfo objPriceInfo)
        {
            Currency = objPriceInfo.Currency;
            PCC = objPriceInfo.PCC;
            ProviderCode = objPriceInfo.ProviderCode;
            PaxType = objPriceInfo.PaxType;
            PassengerTypeCode = objPriceInfo.PassengerTypeCode;
            PaxQty = objPriceInfo.PaxQty;
            EquivPrice = objPriceInfo.EquivPrice;
            BaggageAmount = objPriceInfo.BaggageAmount;
            YQ = objPriceInfo.YQ;
            YR = objPriceInfo.YR;
            K7 = objPriceInfo.K7;
            K3 = objPriceInfo.K3;
            PlusChargePrice = objPriceInfo.PlusChargePrice;
            PremiumChargePrice = objPriceInfo.PremiumChargePrice;


            OriginalBaseFare = objPriceInfo.OriginalBaseFare;
            OriginalTaxFare = objPriceInfo.OriginalTaxFare;
            OriginaltotalFareAmount = objPriceInfo.OriginaltotalFareAmount;
            AA_CourancyRate = objPriceInfo.AA_CourancyRate;
            OriginalEquivPrice = objPriceInfo.OriginalEquivPrice;

            TotalPrice = objPriceInfo.TotalPrice;
            TaxFee = objPriceInfo.TaxFee;
            ServiceFee = objPriceInfo.ServiceFee;
            OrginalServiceFee = objPriceInfo.OrginalServiceFee;
            NetPrice = objPriceInfo.NetPrice;
            SubAgentFee = objPriceInfo.SubAgentFee;

            //for Pricing 
            TravelareRef_RPH = objPriceInfo.TravelareRef_RPH;
            TP_PriceInfoKEY = objPriceInfo.TP_PriceInfoKEY;
            SegmentNo = objPriceInfo.SegmentNo;
            TP_FFkey = objPriceInfo.TP_FFkey;
            Paxnumber = objPriceInfo.Paxnumber;
            FlexiFare = objPriceInfo.FlexiFare;
            GrossServiceFee = objPriceInfo.GrossServiceFee;
            AdditionalFee = objPriceInfo.AdditionalFee;
            IsAdditionalFeeAdded = objPriceInfo.IsAdditionalFeeAdded;
            Commission = objPriceInfo.Commission;
            CommissionPer = objPriceInfo.CommissionPer;
            IsCommissionAdded = objPriceInfo.IsCommissionAdded;
            OrginalGrossServiceFee = objPriceInfo.OrginalGrossServiceFee;
            MarkupFee = objPriceInfo.MarkupFee;
            OfflinePaxBankCharge = objPriceInfo.OfflinePaxBankCharge;
            AgencyFee = objPriceInfo.AgencyFee;
            AutoDiscount = objPriceInfo.AutoDiscount;
            ManualDiscount = objPriceInfo.ManualDiscount;

            // for ticket issue
            EMDNumber = objPriceInfo.EMDNumber;

            //vat details..
            VATRate = objPriceInfo.VATRate;
            VATAmount = objPriceInfo.VATAmount;
            VATPercentage = objPriceInfo.VATPercentage;
            VATNotApplicable = objPriceInfo.VATNotApplicable;
            VATCode = objPriceInfo.VATCode;
            InputVAT = objPriceInfo.InputVAT;
            FareBasisCode = objPriceInfo.FareBasisCode;

            //New columns for TBO 
            TBO_EquivPrice = objPriceInfo.TBO_EquivPrice;
            TBO_TaxFee = objPriceInfo.TBO_TaxFee;
            TBO_ServiceFee = objPriceInfo.TBO_ServiceFee;
            TBO_VATAmount = objPriceInfo.TBO_VATAmount;
            TBO_VATPercentage = objPriceInfo.TBO_VATPercentage;
            TBO_TotalPrice = objPriceInfo.TBO_TotalPrice;
            TBO_NetPrice = objPriceInfo.TBO_NetPrice;
            OtherTaxes = objPriceInfo.OtherTaxes;
            TBO_OtherCharges = objPriceInfo.TBO_OtherCharges;
            TBO_AgentMarkup = objPriceInfo.TBO_AgentMarkup;


            // A null source list leaves PaxBaggage null on the copy instead of creating an empty
            // one; an empty source list yields a new empty list.
            if (objPriceInfo.PaxBaggage != null)
            {
                var lstPaxBaggage = new List<PaxBaggageDetails>();

                // Count() is the LINQ extension, which for a List returns its Count. Each pass
                // wraps one item, so a source of 2 items yields 2 new items in the same order.
                for (int i = 0; i < objPriceInfo.PaxBaggage.Count(); i++)
                {
                    // Each element goes through the PaxBaggageDetails copy constructor, so the
                    // copy holds new item objects rather than references to the source's items.
                    lstPaxBaggage.Add(new PaxBaggageDetails(objPriceInfo.PaxBaggage[i]));

                }
                PaxBaggage = lstPaxBaggage;

            }


            // Baggage is a plain string kept apart from the PaxBaggage list; copying one does not
            // touch the other.
            Baggage = objPriceInfo.Baggage;

            //for NDC Offer item
            RePriceOfferItemID = objPriceInfo.RePriceOfferItemID;

            OfferItemID_OW = objPriceInfo.OfferItemID_OW;
            OfferItemID_OW_AirShopping = objPriceInfo.OfferItemID_OW_AirShopping;
            OfferItemID_OW_FlifgtPrice = objPriceInfo.OfferItemID_OW_FlifgtPrice;

            OfferItemID_RT = objPriceInfo.OfferItemID_RT;
            OfferItem_PassengerRefs = objPriceInfo.OfferItem_PassengerRefs;
            OfferItem_PassengerRefs_AirShopping = objPriceInfo.OfferItem_PassengerRefs_AirShopping;
            OfferItem_PassengerRefs_FlightPrice = objPriceInfo.OfferItem_PassengerRefs_FlightPrice;
            PC_OfferItemID_OW = objPriceInfo.PC_OfferItemID_OW;
            PC_OfferItemID_RT = objPriceInfo.PC_OfferItemID_RT;

            //Jazeera Air way tickets
            JM_FareSellKey_OW = objPriceInfo.JM_FareSellKey_OW;
            JM_FareSellKey_RT = objPriceInfo.JM_FareSellKey_RT;

            //Spicejet air way tickets
            Spicejet_FareSellKey_OW = objPriceInfo.Spicejet_FareSellKey_OW;
            Spicejet_FareSellKey_RT = objPriceInfo.Spicejet_FareSellKey_RT;
            Spicejet_EquivPrice = objPriceInfo.Spicejet_EquivPrice;
            Spicejet_TaxFee = objPriceInfo.Spicejet_TaxFee;
            Spicejet_TotalPrice = objPriceInfo.Spicejet_TotalPrice;
            Spicejet_NetPrice = objPriceInfo.Spicejet_NetPrice;

            // Go First air way tickets
            GoFirst_FareSellKey_OW = objPriceInfo.GoFirst_FareSellKey_OW;
            GoFirst_FareSellKey_RT = objPriceInfo.GoFirst_FareSellKey_RT;
            GoFirst_EquivPrice = objPriceInfo.GoFirst_EquivPrice;
            GoFirst_TaxFee = objPriceInfo.GoFirst_TaxFee;
            GoFirst_TotalPrice = objPriceInfo.GoFirst_TotalPrice;
            GoFirst_NetPrice = objPriceInfo.GoFirst_NetPrice;
            GoFirst_Is_International = objPriceInfo.GoFirst_Is_International;
            GoFirst_ClassOfService = objPriceInfo.GoFirst_ClassOfService;


            //Indigo air way tickets
            Indigo_FareSellKey_OW = objPriceInfo.Indigo_FareSellKey_OW;
            Indigo_FareSellKey_RT = objPriceInfo.Indigo_FareSellKey_RT;
            Indigo_EquivPrice = objPriceInfo.Indigo_EquivPrice;
            Indigo_TaxFee = objPriceInfo.Indigo_TaxFee;
            Indigo_TotalPrice = objPriceInfo.Indigo_TotalPrice;
            Indigo_NetPrice = objPriceInfo.Indigo_NetPrice;
            Indigo_Is_International = objPriceInfo.Indigo_Is_International;
            Indigo_ClassOfService = objPriceInfo.Indigo_ClassOfService;

            PricingMethod = objPriceInfo.PricingMethod;

            //Myanmar_NOK	AirMyanmer
            Myanmar_EquivPrice = objPriceInfo.Myanmar_EquivPrice;
            Myanmar_TaxFee = objPriceInfo.Myanmar_TaxFee;
            Myanmar_TotalPrice = objPriceInfo.Myanmar_TotalPrice;
            Myanmar_NetPrice = objPriceInfo.Myanmar_NetPrice;


            //AirSial
            AirSial_Fees = objPriceInfo.AirSial_Fees;
            AirSial_SURCHARGE = objPriceInfo.AirSial_SURCHARGE;

            TP_URM_TotalPrice = objPriceInfo.TP_URM_TotalPrice;


            AmadeusNDC_OfferItemID = objPriceInfo.AmadeusNDC_OfferItemID;


            //Ariana Airlines
            Ariana_ItinTotalFare = objPriceInfo.Ariana_ItinTotalFare;
            Ariana_RefundRules = objPriceInfo.Ariana_RefundRules;

            //MystiFly
            MystiFly_Price = objPriceInfo.MystiFly_Price;


            //BraveVo
            BraveVo_ItinTotalFare = objPriceInfo.BraveVo_ItinTotalFare;
            BraveVo_RefundRules = objPriceInfo.BraveVo_RefundRules;

            ParentSubagencyGrossServiceFee = objPriceInfo.ParentSubagencyGrossServiceFee;
            ParentSubagencyServiceFee = objPriceInfo.ParentSubagencyServiceFee;

            SupplierTaxFee = objPriceInfo.SupplierTaxFee;



            //BilletBank
            BilletBank_LastSellerCommission = objPriceInfo.BilletBank_LastSellerCommission;
            BilletBank_ServiceFee = objPriceInfo.BilletBank_ServiceFee;
            BilletBank_ServiceCommision = objPriceInfo.BilletBank_ServiceCommision;

            Supplier_EquivPrice = objPriceInfo.Supplier_EquivPrice;
            Supplier_TaxFee = objPriceInfo.Supplier_TaxFee;
            Supplier_TotalPrice = objPriceInfo.Supplier_TotalPrice;


            //MultiCity Fares
            OfferItemID_MultiCity_2 = objPriceInfo.OfferItemID_MultiCity_2;
            OfferItemID_MultiCity_3 = objPriceInfo.OfferItemID_MultiCity_3;
            OfferItemID_MultiCity_4 = objPriceInfo.OfferItemID_MultiCity_4;
            OfferItemID_MultiCity_5 = objPriceInfo.OfferItemID_MultiCity_5;
            OfferItemID_MultiCity_6 = objPriceInfo.OfferItemID_MultiCity_6;
            Supplier_TotalPrice = objPriceInfo.Supplier_TotalPrice;
            AegeanAir_OfferItemID = objPriceInfo.AegeanAir_OfferItemID;
            Paxrefidlist = objPriceInfo.Paxrefidlist;

            //added addition properties for amadeus NDC
            AmadeusNDCx_PriceClassRefID = objPriceInfo.AmadeusNDCx_PriceClassRefID;
            AmadeusNDCx_OfferID = objPriceInfo.AmadeusNDCx_OfferID;
            AmadeusNDCx_FareRule_COMFORT = objPriceInfo.AmadeusNDCx_FareRule_COMFORT;
            AmadeusNDCx_FareRule_CONVENIENCE = objPriceInfo.AmadeusNDCx_FareRule_CONVENIENCE;
            AmadeusNDCx_FareRule_CLASSIC = objPriceInfo.AmadeusNDCx_FareRule_CLASSIC;

            FitsAir_RefundRules = objPriceInfo.FitsAir_RefundRules;
            AmadeusNDC_OrderItemRefID = objPriceInfo.AmadeusNDC_OrderItemRefID;
            KamAir_surcharges = objPriceInfo.KamAir_surcharges;
            TPNDC_BrandProductIDs = objPriceInfo.TPNDC_BrandProductIDs;

            CouponAmount = objPriceInfo.CouponAmount;


            //Verteil Flight Price NDC
            Verteil_ClassOfService_code_FlightPrice = objPriceInfo.Verteil_ClassOfService_code_FlightPrice;
            Verteil_ClassOfService_ref_FlightPrice = objPriceInfo.Verteil_ClassOfService_ref_FlightPrice;
            Verteil_EquivPrice = objPriceInfo.Verteil_EquivPrice;
            Verteil_TaxFee = objPriceInfo.Verteil_TaxFee;


            SQNDC_PriceClassRefID = objPriceInfo.SQNDC_PriceClassRefID;
            SQNDC_OfferID = objPriceInfo.SQNDC_OfferID;
            SQNDC_OfferItemID = objPriceInfo.SQNDC_OfferItemID;


            Reprice_OfferID = objPriceInfo.Reprice_OfferID;

            TranType = objPriceInfo.TranType;
            SupplierCost = objPriceInfo.SupplierCost;
            RefundToCustomer = objPriceInfo.RefundToCustomer;


            RBD_Code = objPriceInfo.RBD_Code;

            Amadeus_ShoppingResponseID = objPriceInfo.Amadeus_ShoppingResponseID;

            FlyErbil_ItinTotalFare = objPriceInfo.FlyErbil_ItinTotalFare;

            SabreNDC_PaxType = objPriceInfo.SabreNDC_PaxType;


            NesmaAirline_surcharges = objPriceInfo.NesmaAirline_surcharges;


            // Each string array is rebuilt element by element into a list and then turned into an
            // array, so the copy gets its own array. The strings themselves are shared, but
            // strings cannot be changed, so sharing them does not tie the two objects together.
            if (objPriceInfo.AmadeusNDC_PaxRefIDList != null)
            {
                var lstPAXREFObj = new List<string>();

                // With a source of ["P1","P2"], the loop adds P1 and then P2, and ToArray produces
                // a new two-element array in that order.
                for (int iVar = 0; iVar < objPriceInfo.AmadeusNDC_PaxRefIDList.Count(); iVar++)
                {
                    lstPAXREFObj.Add(objPriceInfo.AmadeusNDC_PaxRefIDList[iVar]);

                }
                AmadeusNDC_PaxRefIDList = lstPAXREFObj.ToArray();

            }


            // Same pattern for the TPPassengerType array: each element is rebuilt through the
            // TPPassengerType copy constructor, collected in a list and turned back into an array.
            if (objPriceInfo.TPPassengerType != null)
            {
                // The local is named lstPaxBaggage but holds TPPassengerType items. It is a
                // separate variable from the one in the PaxBaggage block, because each sits inside
                // its own braces.
                var lstPaxBaggage = new List<TPPassengerType>();

                for (int i = 0; i < objPriceInfo.TPPassengerType.Count(); i++)
                {
                    lstPaxBaggage.Add(new TPPassengerType(objPriceInfo.TPPassengerType[i]));

                }
                // On the left, TPPassengerType is the property; in new TPPassengerType(...) above,
                // the same name is the type.
                TPPassengerType = lstPaxBaggage.ToArray();

            }


            // The nested fare object is cloned through its own copy constructor only when present;
            // a null source leaves the copy's field null.
            if (objPriceInfo.FzV3_paxFareInfos != null)
            {
                FzV3_paxFareInfos = new FzV3_paxFareInfos(objPriceInfo.FzV3_paxFareInfos);
            }


            // The RT counterpart is checked and cloned on its own, whether or not the first one
            // was null.
            if (objPriceInfo.FzV3_paxFareInfosRT != null)
            {
                FzV3_paxFareInfosRT = new FzV3_paxFareInfos(objPriceInfo.FzV3_paxFareInfosRT);
            }

            //Aegean Air
            if (objPriceInfo.AegeanAir_PaxRefIDList != null)
            {
                // Aegean Air reference IDs go into a fresh array the same way as
                // AmadeusNDC_PaxRefIDList above; a null source leaves the field null.
                var lstPAXREFObj = new List<string>();

                for (int iVar = 0; iVar < objPriceInfo.AegeanAir_PaxRefIDList.Count(); iVar++)
                {
                    lstPAXREFObj.Add(objPriceInfo.AegeanAir_PaxRefIDList[iVar]);

                }
                AegeanAir_PaxRefIDList = lstPAXREFObj.ToArray();

            }
            // Each element is rebuilt through the Verteil_ClassOfService copy constructor into a
            // new list, so the copy's list and its items are distinct from the source's.
            if (objPriceInfo.Verteil_ClassOfService != null)
            {
                var lstVERTEILObj = new List<Verteil_ClassOfService>();

                for (int iVar = 0; iVar < objPriceInfo.Verteil_ClassOfService.Count(); iVar++)
                {
                    lstVERTEILObj.Add(new Verteil_ClassOfService(objPriceInfo.Verteil_ClassOfService[iVar]));

                }
                // Assigned as a List, with no conversion to an array, to match the property's
                // declared type.
                Verteil_ClassOfService = lstVERTEILObj;

            }

            // The TKNDC and SQNDC ID arrays follow the same null-guarded copy. Each lstPAXREFObj
            // is scoped to its own block, so reusing the name carries no items from one block to
            // the next.
            if (objPriceInfo.TKNDC_PaxRefIDList != null)
            {
                var lstPAXREFObj = new List<string>();

                for (int iVar = 0; iVar < objPriceInfo.TKNDC_PaxRefIDList.Count(); iVar++)
                {
                    lstPAXREFObj.Add(objPriceInfo.TKNDC_PaxRefIDList[iVar]);

                }
                TKNDC_PaxRefIDList = lstPAXREFObj.ToArray();

            }

            //SQ NDC
            if (objPriceInfo.SQNDC_PaxRefIDList != null)
            {
                var lstPAXREFObj = new List<string>();

                for (int iVar = 0; iVar < objPriceInfo.SQNDC_PaxRefIDList.Count(); iVar++)
                {
                    lstPAXREFObj.Add(objPriceInfo.SQNDC_PaxRefIDList[iVar]);

                }
                // The last of the collection copies. A source whose arrays and lists are all null
                // leaves every one of them null on the copy, while its numeric and string fields
                // have already been assigned above.
                SQNDC_PaxRefIDList = lstPAXREFObj.ToArray();

            }
        }
    }
}
