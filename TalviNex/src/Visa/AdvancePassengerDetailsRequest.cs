/*
 * These are request models for a visa application. One AdvancePassengerDetailsRequest carries
 * contact, payment, LPO and pricing fields, a list of AdvancePassengerDetails and one
 * AdvanceGuarantorDetails. Validation is declared with DataAnnotations attributes, which take
 * effect only when a validator such as MVC model binding or Validator.TryValidateObject inspects
 * the object. AdvancePassengerDetails upper-cases its main Latin name fields in their setters, so
 * stored and validated names are upper case. Each passenger may carry a list of
 * AdvanceUploadAttachment records describing uploaded documents.
 */
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Visa
{
    public class AdvancePassengerDetailsRequest
    {
        /// <summary>
        /// The PaxType array and the PassengerDetails list are separate collections. Nothing in
        /// this class keeps their lengths or order in step.
        /// </summary>
        public PaxType[] PaxType { get; set; }
        public List<AdvancePassengerDetails> PassengerDetails { get; set; }
        public AdvanceGuarantorDetails GuarantorDetails { get; set; }

        /// <summary>
        /// By default RequiredAttribute on a string rejects null, "" and whitespace-only text, so "
        /// " fails here as well.
        /// </summary>
        [Required]
        public string Phone_CountryCode { get; set; }

        [Required]
        public string Phone_AreaCode { get; set; }

        [Required]
        public string Phone_PhoneNumber { get; set; }

        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }

        public En_PaymentType PaymentType { get; set; }

        [Required]
        public string LPONumber { get; set; }

        [Required]
        public DateTime LPODate { get; set; }

        [Required]
        public string AuthorizeBy { get; set; }
        public string LPOFileName { get; set; }
        public string CouponCode { get; set; }
        public string Corporate { get; set; }
        public bool Terms { get; set; }

        [Required]
        public int CorporateId { get; set; }

        [Required]
        public int SubAgencyId { get; set; }

        [Required]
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
        /// Nullable, so an absent rate stays null instead of becoming 0 the way the non-nullable
        /// decimal amounts in this class do.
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

        [Required]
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
        public string DepartureCountryCode { get; set; }
    }

    /// <summary>
    /// Describes one uploaded document. The three nullable ids can each be left null on their own,
    /// while Id is a plain int and defaults to 0.
    /// </summary>
    public class AdvanceUploadAttachment
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
        public string Extension { get; set; }
        public int? DocumentTypeMasterId { get; set; }
        public int? DocumentCategoryId { get; set; }
        public int? GenericDocumentId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentURL { get; set; }
    }

    /// <summary>
    /// One passenger on the application. FirstName, LastName, SurName and MiddleName normalise
    /// their text to upper case on assignment, while the Arabic name fields and the other strings
    /// are stored as given.
    /// </summary>
    public class AdvancePassengerDetails
    {
        public En_PaxType Type { get; set; }

        [Required]
        public string Title { get; set; }

        /// <summary>
        /// Public backing field. Writing it directly skips the property setter, so the value keeps
        /// its original case and the getter returns it unchanged.
        /// </summary>
        public string _FirstName;

        /// <summary>
        /// Accepts 2–50 characters drawn from the listed accented Latin letters, ASCII letters and
        /// space. Digits, hyphens and apostrophes are rejected, so "O'NEIL" and "ANNE-MARIE" fail.
        /// Validation reads the getter, so it checks the already upper-cased value.
        /// </summary>
        [Required]
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string FirstName
        {
            get
            {

                return _FirstName;
            }
            // Null and "" are stored as they are, which avoids calling ToUpper on null. Any other
            // value goes through ToUpper, which uses the current culture, so "smith" is stored as
            // "SMITH".
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _FirstName = value;
                }
                else
                {
                    _FirstName = value.ToUpper();
                }
            }
        }
        public string SpouseName { get; set; }
        public string FirstNameAR { get; set; }

        public string _LastName;

        [Required]
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string LastName
        {
            get
            {

                return _LastName;
            }
            // Same rule as FirstName: empty or null is kept, anything else is stored upper-cased.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _LastName = value;
                }
                else
                {
                    _LastName = value.ToUpper();
                }
            }
        }
        public string _SurName;

        public string _DocumentNumber;

        [Required]
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string SurName
        {
            get
            {

                return _SurName;
            }
            // Same upper-casing rule as FirstName. Writing _SurName directly bypasses it.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _SurName = value;
                }
                else
                {
                    _SurName = value.ToUpper();
                }
            }
        }
        public string SurNameAR { get; set; }

        public string _MiddleName;

        /// <summary>
        /// Upper-cased like the other names but carries no Required or pattern, so it may be null
        /// or empty or contain any characters.
        /// </summary>
        public string MiddleName
        {
            get
            {

                return _MiddleName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _MiddleName = value;
                }
                else
                {
                    _MiddleName = value.ToUpper();
                }
            }
        }
        public string MiddleNameAR { get; set; }

        /// <summary>
        /// Nullable, so a missing birth date stays null and Required rejects it instead of
        /// accepting a default date.
        /// </summary>
        [Required]
        public DateTime? DateOfBirth { get; set; }

        [Required]
        public string DocumentNationalityCountry { get; set; }
        public string DocumentIssueCountry { get; set; }

        [Required]
        public string Gender { get; set; }
        public int ProfileId { get; set; }

        /// <summary>
        /// Same pattern as the request-level Email but without Required, so a passenger with a null
        /// or "" email still validates.
        /// </summary>
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }

        /// <summary>
        /// RegularExpressionAttribute accepts only when the match covers the whole value. So
        /// "12345" passes, while "+12345" and any 16-digit value fail. Null or "" also passes
        /// because there is no Required.
        /// </summary>
        [RegularExpression(@"\d{0,15}")]
        public string Phone_PhoneNumber { get; set; }

        /// <summary>
        /// Letters and digits only, with at least one character. "AB123" passes and "AB 123" fails.
        /// With no Required, a null passport number passes.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9]+$")]
        public string PassportNumber { get; set; }

        [Required]
        public string Address { get; set; }
        public string Attachment { get; set; }
        public string AttachmentPassport { get; set; }
        public string AttachmentExtra1 { get; set; }
        public string AttachmentExtra2 { get; set; }
        public string AttachmentExtra3 { get; set; }
        public string Visa_AttachmentReturnAirTicket { get; set; }
        public string Visa_AttachmentHotelReservation { get; set; }
        public string AttachmentExtra_ChildDOB { get; set; }
        public string AttachmentExtra_ParentPass { get; set; }
        public DateTime? DocumentExpireDate { get; set; }
        public DateTime? DocumentIssueDate { get; set; }
        public string DocumentIssuePlace { get; set; }
        public string DocumentIssuePlaceAR { get; set; }
        public string DocumentNo { get; set; }
        public int paxid { get; set; }
        public string Applicationno { get; set; }
        public string Visa_ConfirmVisa { get; set; }

        [Required]
        public bool IsAgeCheck { get; set; }
        public string PassPortType { get; set; }
        public string PreviousNationalityCountry { get; set; }
        public string BirthCountry { get; set; }
        public string BirthPlace { get; set; }
        public string BirthPlaceAR { get; set; }
        public string MotherName { get; set; }
        public string MotherNameAR { get; set; }
        public string FatherName { get; set; }
        public string FatherNameAR { get; set; }
        public string MaritalStatus { get; set; }
        public string Religion { get; set; }
        public string Education { get; set; }
        public string Profession { get; set; }
        public string Relationship { get; set; }
        public string Emirate { get; set; }
        public string City { get; set; }
        public string Area { get; set; }
        public string Street { get; set; }
        public string Building_Villa { get; set; }
        public string Flat_Villano { get; set; }
        public string Floor { get; set; }
        public string OutCity { get; set; }
        public string OutAddress { get; set; }
        public bool IsAttachmentVerified { get; set; }
        public bool IsVisaBookingExists { get; set; }
        public string IsVisaBookingExists_ApplicationNo { get; set; }
        public int IsVisaBookingExists_SuperPnr { get; set; }
        public string Visa_Faith { get; set; }
        public int? Visa_Religion_GenericID { get; set; }
        public int? Visa_Gender_GenericID { get; set; }
        public int? Visa_Nationality_GenericID { get; set; }
        public int? Visa_PassportType_GenericID { get; set; }
        public int? Visa_MaritalStatus_GenericID { get; set; }
        public int? Visa_Education_GenericID { get; set; }
        public int? Visa_Profession_GenericID { get; set; }
        public int? Visa_Faith_GenericID { get; set; }
        /// <summary>
        /// Null unless assigned. Each item is an AdvanceUploadAttachment describing one document
        /// for this passenger.
        /// </summary>
        public List<AdvanceUploadAttachment> UploadAttachments { get; set; }
        public string VisaCurrentFileNo { get; set; }
        public string VMS_FileNO { get; set; }
        public string VisaParentRefNo { get; set; }
        public int? Visa_Relationship_GenericID { get; set; }
        public string PaxSecurityRefundIIMID { get; set; }
        public string PaxSecurityRefundTrackingNumber { get; set; }
        public string PaxIIMID { get; set; }
        public string PaxStatus { get; set; }
        public string PaxUID { get; set; }
    }

    /// <summary>
    /// Sponsor details for the application. Every member is Required except
    /// AdditionalReferenceName, AdditionalReferenceContactNumber and GuarantorType.
    /// </summary>
    public class AdvanceGuarantorDetails
    {
        [Required]
        public string GuarantorName { get; set; }

        /// <summary>
        /// Required rejects an empty value and the pattern allows at most 15 digits, so together
        /// they demand 1–15 digits. Spaces, dashes or a leading '+' fail.
        /// </summary>
        [Required]
        [RegularExpression(@"\d{0,15}")]
        public string GuarantorContactNumber { get; set; }

        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string GuarantorEmailAddress { get; set; }

        [Required]
        public string GuarantorHomeAddress { get; set; }

        [Required]
        public string GuarantorPassportNumber { get; set; }

        [Required]
        public DateTime GuarantorPassportDateofIssue { get; set; }

        [Required]
        public DateTime GuarantorPassportDateofExpiry { get; set; }

        [Required]
        public string GuarantorPassportNationality { get; set; }

        [Required]
        public string GuarantorPassportVisaNumber { get; set; }

        /// <summary>
        /// Declared nullable, so a value that was never supplied stays null and Required can reject
        /// it.
        /// </summary>
        [Required]
        public DateTime? GuarantorPassportVisaExpiryDate { get; set; }

        [Required]
        public string GuarantorCompanyName { get; set; }

        [Required]
        public string GuarantorCompanyAddress { get; set; }

        [Required]
        public string GuarantorRelationshipwiththeVisitor { get; set; }
        public string AdditionalReferenceName { get; set; }

        /// <summary>
        /// Optional: 0–15 digits, and an empty or null value passes because there is no Required.
        /// </summary>
        [RegularExpression(@"\d{0,15}")]
        public string AdditionalReferenceContactNumber { get; set; }

        [Required]
        public DateTime ExpiryDateofResidenceVisa { get; set; }

        [Required]
        public string GuarantorResidenceVisaAttachment { get; set; }

        [Required]
        public string GuarantorPassportPage1Attachment { get; set; }

        [Required]
        public string GuarantorPassportPage2Attachment { get; set; }

        [Required]
        public string GuarantorEmiratesIDAttachment { get; set; }
        public string GuarantorType { get; set; }
    }
}
