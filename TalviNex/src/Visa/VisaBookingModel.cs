/*
 * Groups the visa search criteria and the passenger request into one booking model, and defines
 * the DTOs it uses: search parameters, per-passenger-type pricing, the passenger request and
 * attachments. Apart from one e-mail pattern, these DTOs carry no behaviour and no validation
 * attributes. Any check for required values therefore has to happen where they are filled or
 * mapped. PassengerDetailsRequestDto has the same members as PassengerDetailsRequest, with its
 * passengers and guarantor typed VisaPassengerDto and VisaGuarantorDto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Visa
{
    /// <summary>
    /// Both members are null unless set, since nothing initializes them, so readers must check
    /// before use.
    /// </summary>
    public class VisaBookingModel
    {
        public VisaSearchRequestDto visaSearchRequest { get; set; }
        public PassengerDetailsRequestDto passengerDetailsRequest { get; set; }

    }

    /// <summary>
    /// Nothing here is validated. VisaDepartureDate reads DateTime.MinValue, and VisaTypeId and
    /// VMSFeeid read 0, when not supplied.
    /// </summary>
    public class VisaSearchRequestDto
    {
        public string ResidenceCountry { get; set; }
        public string Destination { get; set; }
        public string hdnResidenceCountry { get; set; }
        public string hdnDestination { get; set; }
        public DateTime VisaDepartureDate { get; set; }
        public int VisaTypeId { get; set; }
        public string VisaType { get; set; }
        public int VMSFeeid { get; set; }
        /// <summary>
        /// The counts are short here but int on PassengerDetailsRequestDto.Adults and Children.
        /// Copying into the int members is implicit, while copying back needs an explicit cast,
        /// which wraps values above 32767 in an unchecked context.
        /// </summary>
        public short NumberOfAdult { get; set; }
        public short NumberOfChild { get; set; }
        public string ApplicationNo { get; set; }
        public string VisaDownload { get; set; }
        public int ExtendVisaRefPaxid { get; set; }
        public string Visa_ConfirmVisa { get; set; }
        public string CountryOfNationality { get; set; }
        public string Visa_CouponCode { get; set; }
        public bool IsCouponApplied { get; set; }
        public string VisaUIDNumber { get; set; }
        public string VisaCurrentFileNo { get; set; }
        public string VisaTargetFileNo { get; set; }
        public string GrossTaxOpration { get; set; }
        public decimal GrossTaxFee { get; set; }
        public decimal AgencyFee { get; set; }
        public string VisaVerificationType { get; set; }
        public string GroupCode { get; set; }
        /// <summary>
        /// A nullable bool keeps three states, so null (not given) differs from an explicit false.
        /// </summary>
        public bool? IsGuarantorChangeRestricted { get; set; }
        public bool IsManualDiscountExceedingCouponLimit { get; set; }
        public string VisaDuration { get; set; }
        public string A2ASuperPNR { get; set; }
        public string InvoiceType { get; set; }
        public string VisaSupplier { get; set; }
        public string VisaSupplirType { get; set; }
        public bool ChildTreatAsAdult { get; set; }
        public string locale { get; set; }
    }

    /// <summary>
    /// One pricing row tagged with a passenger type. Nothing in the type derives Pax_TotalAmount
    /// from the other amounts or VatAmount from VatRate, so each must be set by the code that fills
    /// the row.
    /// </summary>
    public class VisaPriceInfoDto
    {
        public En_PaxType Type { get; set; }
        public decimal Pax_ServiceFee { get; set; }
        public decimal Pax_AutoDiscount { get; set; }
        public decimal Pax_ManualDiscount { get; set; }
        public decimal Pax_BaseFare { get; set; }
        public decimal Pax_GrossServiceFee { get; set; }
        public decimal Pax_MarkupFee { get; set; }
        public decimal Pax_TotalAmount { get; set; }
        public decimal Pax_OrginalServiceFee { get; set; }
        public decimal Pax_OrginalGrossServiceFee { get; set; }
        public decimal OfflinePaxBankCharge { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal Deposit { get; set; }
        public decimal VatRate { get; set; }
        public decimal VatAmount { get; set; }
        public short PaxQty { get; set; }
        public string Remark { get; set; }
        public decimal Supplier_Deposit { get; set; }

    }

    /// <summary>
    /// Lacks every Required attribute of PassengerDetailsRequest, so blank phone fields, LPONumber
    /// or AuthorizeBy pass here. Only Email keeps its pattern, and since RegularExpression skips
    /// null and empty, an absent e-mail passes too.
    /// </summary>
    public class PassengerDetailsRequestDto
    {
        public TalviNex.SabreWebservices.PaxType[] PaxType { get; set; }
        public int? OutStationBookingid { get; set; }
        public string ParentVisaBookingCountry { get; set; }
        public List<VisaPassengerDto> PassengerDetails { get; set; }
        public VisaGuarantorDto GuarantorDetails { get; set; }
        public string Phone_CountryCode { get; set; }
        public string Phone_AreaCode { get; set; }
        public string Phone_PhoneNumber { get; set; }
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }
        public En_PaymentType PaymentType { get; set; }
        public string LPONumber { get; set; }
        /// <summary>
        /// LPODate and CRApprovalOn are non-nullable and read DateTime.MinValue when not supplied,
        /// with nothing to tell that from a real date.
        /// </summary>
        public DateTime LPODate { get; set; }
        public string AuthorizeBy { get; set; }
        public string LPOFileName { get; set; }
        public string CouponCode { get; set; }
        public string Corporate { get; set; }

        public bool Terms { get; set; }
        public int CorporateId { get; set; }
        public int SubAgencyId { get; set; }
        public string Type { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal BaseFare { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal TotalAmount { get; set; }
        public string CcEmailId { get; set; }
        public decimal CCPayment1Amt { get; set; }
        public decimal NetCCAmt { get; set; }
        public decimal CCCharge { get; set; }
        public string CCType { get; set; }
        public string CCNo { get; set; }
        public decimal Cash { get; set; }
        public decimal OfflineCC { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal Cheque { get; set; }
        public string QuoteNo { get; set; }
        public int TRNo { get; set; }
        public bool IsTrDone { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public decimal CRVoucherAmount { get; set; }
        public DateTime CRApprovalOn { get; set; }
        public string CRApprovalBy { get; set; }
        public string UCCF { get; set; }
        public int TripType { get; set; }
        public string TripTypeName { get; set; }
        public string JourneyName { get; set; }
        public string Remarks { get; set; }
        public decimal CheapestAmount { get; set; }
        public string CheapestDescription { get; set; }
        public decimal MaximumAmount { get; set; }
        public string MaximumDescription { get; set; }
        public int Reasonidforbooking { get; set; }
        public string ReasonRemark { get; set; }
        public decimal CreditLimit { get; set; }
        public string BookCurrency { get; set; }
        /// <summary>
        /// Nullable, so an absent rate stays null instead of 0.
        /// </summary>
        public decimal? BookCurrencyRate { get; set; }
        public string TripPlannerGoTo { get; set; }
        public string PaymentGateWay { get; set; }
        public string hdnVisaAttachment { get; set; }
        public string hdnVisaAttachmentPassport { get; set; }
        public string hdnVisaAttachmentExtra1 { get; set; }
        public string hdnVisaAttachmentExtra2 { get; set; }
        public string hdnVisaAttachmentExtra3 { get; set; }
        public bool IsDuplicateApplication { get; set; }
        public string CountyISd_Code { get; set; }

        public string AdvanceRVNo { get; set; }
        public decimal AdvanceRVAmt { get; set; }
        public bool IsPreviousVisa { get; set; }
        public string VisaAction { get; set; }
        public string BanVMSFileNO { get; set; }
        public string VMS_FileNO { get; set; }
        public string ParentVMSFileNo { get; set; }
        public string VisaSalesSubCategory { get; set; }
        public string VisaSalesMainCategory { get; set; }
        public int Adults { get; set; }
        public int Children { get; set; }
        public string VisaTypeName { get; set; }
        public string SupplierName { get; set; }
        public DateTime? VisaCreatedDate { get; set; }
        public string Agent { get; set; }
        public string BranchName { get; set; }
        public string TotalAmtWithCurrency { get; set; }
    }

    /// <summary>
    /// Same members as UploadAttachment, except GenericDocumentId is nullable here. When copying
    /// into UploadAttachment's int, reading .Value on a null id throws, while GetValueOrDefault
    /// yields 0.
    /// </summary>
    public class VisaAttachmentDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
        public string Extension { get; set; }
        public int DocumentTypeMasterId { get; set; }
        public int DocumentCategoryId { get; set; }
        public int? GenericDocumentId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentURL { get; set; }

    }


}
