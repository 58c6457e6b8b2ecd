/*
 * Gathers a visa search and its booking into one Serializable class. It holds the required search
 * filters, the prices, fields with a PG prefix, booking, PNR and TR numbers, coupon and discount
 * state, and VAT and fee values. VisaPriceInfo gives a price breakdown tagged by En_PaxType. The
 * file also holds three small records: a duplicate check by passport and first name, a status
 * history entry, and a clone request with nullable amounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Visa
{
    /// <summary>
    /// Marks the class for .NET runtime serialization, which works on fields, including the backing
    /// fields of the auto-properties.
    /// </summary>
    [Serializable]
   public class Visa_Search_RQ
    {
        //Search Filters
        [Required]
        public string ResidenceCountry { get; set; }
        [Required]
        public string Destination { get; set; }
        /// <summary>
        /// The hdn fields are independent of ResidenceCountry and Destination. Nothing here copies
        /// values between them.
        /// </summary>
        public string hdnResidenceCountry { get; set; }
        public string hdnDestination { get; set; }
        /// <summary>
        /// VisaDepartureDate, NumberOfAdult and NumberOfChild are value types, so Required alone
        /// never rejects them. A date of DateTime.MinValue or a count of 0 passes.
        /// </summary>
        [Required]
        public DateTime VisaDepartureDate { get; set; }
        public int VisaTypeId { get; set; }
        public int VMSfeeId { get; set; }
        [Required]
        public string VisaType { get; set; }
        [Required]
        public Int16 NumberOfAdult { get; set; }
        [Required]
        public Int16 NumberOfChild { get; set; }
        /// <summary>
        /// AdultPrice, ChildPrice, Price and NetPrice are stored side by side. None of them is
        /// computed from the others in this class.
        /// </summary>
        public decimal AdultPrice { get; set; }
        public decimal ChildPrice { get; set; }
        public decimal Price { get; set; }
        public decimal NetPrice { get; set; }
        public decimal DepositAmount { get; set; }
        public int SearchId { get; set; }
        public int PG_ReceiptId { get; set; }
        public String PG_ReceiptNo { get; set; }
        public String PG_TransactionNo { get; set; }
        public String PaymentStatus { get; set; }
        public int TripTypeId { get; set; }
        /// <summary>
        /// minprice and maxprice each have their own description. Nothing here enforces that
        /// minprice is not greater than maxprice.
        /// </summary>
        public decimal minprice { get; set; }
        public decimal maxprice { get; set; }
        public string minpricedescription { get; set; }
        public string maxpricedescription { get; set; }
        public string GoogleCaptchaToken { get; set; }
        public string GoogleCaptchaAction { get; set; }

        public bool SendMailForItinerary { get; set; }
        public bool IsTRRequest { get; set; }
        public bool IsEmailSend { get; set; }
        public DateTime? PG_CreatedOn { get; set; }
        public string PG_ReferenceID { get; set; }
        public string PG_TrackID { get; set; }
        public string PG_ResultCode { get; set; }
        public int NewBookingId { get; set; }
        /// <summary>
        /// NewSuperPNRNo and TRNo are long rather than int, so they can hold values above
        /// 2147483647.
        /// </summary>
        public long NewSuperPNRNo { get; set; }
        public long TRNo { get; set; }
        public bool IsAllowLPO { get; set; }
        public string ApplicationNo { get; set; }
        public string VisaDownload { get; set; }
        public decimal PG_Amount { get; set; }
        public string PG_CreditCardNo { get; set; }
        public decimal InputVAT { get; set; }
        public int VATCode { get; set; }
        /// <summary>
        /// Selected_PG_ServiceFee and PG_ServiceFee are two separate amounts. Setting one does not
        /// change the other.
        /// </summary>
        public decimal Selected_PG_ServiceFee { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public bool Is_UCCF_Supported { get; set; }
        public decimal ServiceFee { get; set; }

        /// <summary>
        /// These are two independent flags. Nothing stops both being true or both being false.
        /// </summary>
        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public int ExtendVisaRefPaxid { get; set; } 
        public string Visa_ConfirmVisa { get; set; } 
        [Required]
        public string CountryOfNationality { get; set; } 
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<VisaPriceInfo> VisaPriceInfos { get; set; }

        public int PackageId { get; set; }
        /// <summary>
        /// This is nullable, unlike VisaTypeId, so null separates "no package visa type" from 0.
        /// </summary>
        public int? VisaPackage_VisatypeID { get; set; }
        public string Visa_CouponCode { get; set; }
        /// <summary>
        /// CouponAmount and IsCouponApplied are set separately. A nonzero amount does not raise the
        /// flag here.
        /// </summary>
        public decimal CouponAmount { get; set; }
        public bool IsCouponApplied { get; set; }
        public string BrandID { get; set; }
        public string PG_Provider { get; set; }
        public string VisaUIDNumber { get; set; }
        public string VisaCurrentFileNo { get; set; }              
        public string VisaTargetFileNo { get; set; }              
        public string GrossTaxOpration { get; set; }             
        public decimal GrossTaxFee { get; set; }             
        public decimal AgencyFee { get; set; }             
        public string VisaVerificationType { get; set; }             
        /// <summary>
        /// A nullable bool gives three states: true, false, and null for not set.
        /// </summary>
        public bool? IsGuarantorChangeRestricted { get; set; }            
        public bool IsManualDiscountExceedingCouponLimit { get; set; }

        public string VisaDuration { get; set; }
        public string A2ASuperPNR { get; set; }
        public string InvoiceType { get; set; }
        public string VisaSupplier { get; set; }
        public string VisaSupplirType { get; set; }
        /// <summary>
        /// Only a flag. Nothing in this class moves NumberOfChild into NumberOfAdult.
        /// </summary>
        public bool ChildTreatAsAdult { get; set; }
        public string VisaGroupeType { get; set; }
        public bool IsNoCreditLimitCheck { get; set; }


    }

    /// <summary>
    /// Each entry carries an En_PaxType, a PaxQty, and the base fare, fees, discounts, markup,
    /// deposits and VAT for that entry.
    /// </summary>
    public class VisaPriceInfo
    {
        public En_PaxType Type { get; set; }
        public decimal Pax_ServiceFee { get; set; }
        public decimal Pax_AutoDiscount { get; set; }
        public decimal Pax_ManualDiscount { get; set; }
        public decimal Pax_BaseFare { get; set; }
        public decimal Pax_GrossServiceFee { get; set; }
        public decimal Pax_MarkupFee { get; set; }
        /// <summary>
        /// Pax_TotalAmount is stored, not computed from the other amounts in this class.
        /// </summary>
        public decimal Pax_TotalAmount { get; set; }
        public decimal Pax_OrginalServiceFee { get; set; }
        public decimal Pax_OrginalGrossServiceFee { get; set; }
        public decimal OfflinePaxBankCharge { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal Deposit { get; set; }
        /// <summary>
        /// VatRate and VatAmount are kept separately. Neither is derived from the other here.
        /// </summary>
        public decimal VatRate { get; set; }
        public decimal VatAmount { get; set; }
        public short PaxQty { get; set; }
        public string Remark { get; set; }
        public decimal Supplier_Deposit { get; set; }
    }

    /// <summary>
    /// Holds the two values, passport number and first name, used as input to a duplicate
    /// application check.
    /// </summary>
    public class VisaCheckDuplicateApplication
    {
        public string VisaPassportNo { get; set; }
        public string VisaFirstName { get; set; }
    }

    public class VisaHistoryModel
    {
        public int PaxID { get; set; }
        public string Visa_Status { get; set; }
        public string Visa_remark { get; set; }
    } 

    /// <summary>
    /// ServiceCharge, Price, Cost and Userid are nullable, so null, meaning not given, stays
    /// distinct from zero.
    /// </summary>
    public class CloneVisaBooking
    {  
        public int BookingID { get; set; }  
        public int PaxID { get; set; }  
        public string TicketNo { get; set; }  
        public decimal? ServiceCharge { get; set; }  
        public string OperationType { get; set; }  
        public string Remark { get; set; }  
        public string PaymentRequestType { get; set; }  
        public int? Userid { get; set; }  
        public string UserGroup { get; set; }  
        public decimal? Price { get; set; }  
        public decimal? Cost { get; set; }
 
    }
}
