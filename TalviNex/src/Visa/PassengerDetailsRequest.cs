/*
 * Holds the data for a visa application: one request that owns a list of applicant records and a
 * guarantor record. It also defines small types for uploaded attachments, duplicate-application
 * results, and an undertaking form with its visitors. The only behaviour is data-annotation rules
 * and setters that upper-case the applicant's name parts. The rules take effect only when a
 * validator inspects the object, such as ASP.NET model binding or Validator.TryValidateObject. No
 * member initializes a collection, so PassengerDetails, UploadAttachments and Visitors stay null
 * until assigned.
 */
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Visa
{
    /// <summary>
    /// Only members marked Required or RegularExpression are checked. The payment, voucher and
    /// booking fields without attributes accept any value, including null strings and zero amounts.
    /// </summary>
    public class PassengerDetailsRequest
    {
        /// <summary>
        /// Uses the PaxType type from TalviNex.SabreWebservices. Each applicant in PassengerDetails
        /// carries its own En_PaxType.
        /// </summary>
        public TalviNex.SabreWebservices.PaxType[] PaxType { get; set; }
        /// <summary>
        /// No attribute sets a count or matches this list against the PaxType array, so a null or
        /// empty list passes validation of the request itself.
        /// </summary>
        public List<PassengerDetails> PassengerDetails { get; set; }
        /// <summary>
        /// Without Required here, a null guarantor raises no error. The guarantor's own attributes
        /// are evaluated only when the validator descends into nested objects.
        /// </summary>
        public GuarantorDetails GuarantorDetails { get; set; }
        [Required]
        public string Phone_CountryCode { get; set; }
        [Required]
        public string Phone_AreaCode { get; set; }
        [Required]
        public string Phone_PhoneNumber { get; set; }
        /// <summary>
        /// The pattern needs a local part, an @, one or more domain labels and a final label of 2
        /// to 10 letters. A hyphen is accepted in the local part only before its first dot, and a
        /// digit in the final label fails. Required rejects null, empty or whitespace-only text,
        /// which the pattern alone would let through.
        /// </summary>
        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }
        public En_PaymentType PaymentType { get; set; }
        [Required]
        public string LPONumber { get; set; }
        /// <summary>
        /// Required cannot fail on a non-nullable DateTime: an omitted date arrives as
        /// DateTime.MinValue and passes. The Required ints CorporateId and SubAgencyId likewise
        /// pass at 0.
        /// </summary>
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
        /// <summary>
        /// As a non-nullable DateTime, this reads DateTime.MinValue when not supplied, and nothing
        /// marks that as absent.
        /// </summary>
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
        /// Nullable, so an absent rate stays null rather than 0, and arithmetic with it has to
        /// handle null first.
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
        public string ParentVisaBookingCountry { get; set; }
        public int Adults { get; set; }
        public int Children { get; set; }
        public string VisaTypeName { get; set; }
        public string SupplierName { get; set; }
        public DateTime? VisaCreatedDate { get; set; }
        public string Agent { get; set; }
        public string BranchName { get; set; }
        public string TotalAmtWithCurrency { get; set; }
        /// <summary>
        /// Nullable, so null and 0 are distinct states here.
        /// </summary>
        public int? OutStationBookingid { get; set; }
    }
    /// <summary>
    /// One stored document. The int ids default to 0 when not supplied, and nothing here checks
    /// that Name, Extension, Source and DocumentURL agree.
    /// </summary>
    public class UploadAttachment
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
        public string Extension { get; set; }
        public int DocumentTypeMasterId { get; set; }
        public int DocumentCategoryId { get; set; }
        public int GenericDocumentId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentURL { get; set; }
        
    }

    /// <summary>
    /// Four name parts use public backing fields behind upper-casing setters. Writing a field such
    /// as _FirstName directly stores the text unchanged and skips the setter.
    /// </summary>
    public class PassengerDetails
    {
        public En_PaxType Type { get; set; }
        [Required]
        public string Title { get; set; }
        public string _FirstName;
        /// <summary>
        /// Accepts ASCII letters, the listed accented Latin-1 letters and spaces, 2 to 50
        /// characters in all. "Anna Maria" passes, while a hyphenated or apostrophe name, or a
        /// single letter, fails. Validation reads the getter, so it checks the upper-cased value.
        /// </summary>
        [Required]
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string FirstName
        {
            get
            { return _FirstName; }
            set
            {
                // The null-or-empty test comes first because calling ToUpper on null would throw.
                // Null and empty are stored as given, so Required still reports them.
                if (string.IsNullOrEmpty(value))
                {
                    _FirstName = value;
                }
                else
                {
                    // ToUpper uses the current culture, so the stored form can depend on the
                    // culture of the thread that sets it.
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
            { return _LastName; }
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
        [Required]
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string SurName
        {
            get
            { return _SurName; }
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
        /// Unlike the other upper-cased parts, MiddleName has no attributes, so any text, empty or
        /// null is accepted.
        /// </summary>
        public string MiddleName
        {
            get
            { return _MiddleName; }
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
        /// Because the type is nullable, Required does fail on a missing birth date, unlike the
        /// non-nullable dates on the request.
        /// </summary>
        [Required]
        public DateTime? DateOfBirth { get; set; }
        [Required]
        public string DocumentNationalityCountry { get; set; }
        /// <summary>
        /// Only the nationality country is Required; the issue country may be null.
        /// </summary>
        public string DocumentIssueCountry { get; set; }
        [Required]
        public string Gender { get; set; }
        public int ProfileId { get; set; }
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }
        /// <summary>
        /// RegularExpressionAttribute requires the whole value to match, so this accepts up to 15
        /// digits. It rejects "12-34" or a 16-digit number. Null or empty passes because the field
        /// is not Required.
        /// </summary>
        [RegularExpression(@"\d{0,15}")]
        public string Phone_PhoneNumber { get; set; }
        /// <summary>
        /// Letters and digits only, at least one, so spaces or dashes fail. A null passport number
        /// passes, since the pattern skips null and nothing requires it.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9]+$")]
        public string PassportNumber { get; set; }
        /// <summary>
        /// Required rejects null, empty and whitespace-only text.
        /// </summary>
        [Required]
        public string Address { get; set; }
        public string _DocumentNumber;
        public string Attachment { get; set; }
        public string AttachmentPassport { get; set; }
        public string AttachmentExtra1 { get; set; }
        public string AttachmentExtra2 { get; set; }
        public string AttachmentExtra3 { get; set; }
        public string Visa_AttachmentReturnAirTicket { get; set; }
        public string Visa_AttachmentHotelReservation { get; set; }
        public string AttachmentExtra_ChildDOB { get; set; }
        public string AttachmentExtra_ParentPass { get; set; }
        /// <summary>
        /// The document dates are nullable and not Required, and no attribute orders issue before
        /// expiry.
        /// </summary>
        public DateTime? DocumentExpireDate { get; set; }
        public DateTime? DocumentIssueDate { get; set; }
        public string DocumentIssuePlace { get; set; }
        public string DocumentIssuePlaceAR { get; set; }
        public string DocumentNo { get; set; }
        public int paxid { get; set; }
        public string Applicationno { get; set; }
        public string Visa_ConfirmVisa { get; set; }
        /// <summary>
        /// Required on a bool is always satisfied; false passes as readily as true.
        /// </summary>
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
        /// Null until assigned, so code iterating the attachments must check for null first.
        /// </summary>
        public List<UploadAttachment> UploadAttachments { get; set; }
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
    /// Every member is Required except AdditionalReferenceName, AdditionalReferenceContactNumber
    /// and GuarantorType. Dates are checked only for presence: nothing compares issue with expiry,
    /// and as non-nullable DateTimes they pass even when omitted.
    /// </summary>
    public class GuarantorDetails
    {
        [Required]
        public string GuarantorName { get; set; }
        /// <summary>
        /// Required and the digit pattern combine: empty fails on Required, and 1 to 15 digits
        /// pass.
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
        [Required]
        public DateTime GuarantorPassportVisaExpiryDate { get; set; }
        [Required]
        public string GuarantorCompanyName { get; set; }
        [Required]
        public string GuarantorCompanyAddress { get; set; }
        [Required]
        public string GuarantorRelationshipwiththeVisitor { get; set; }
        public string AdditionalReferenceName { get; set; }
        /// <summary>
        /// Without Required, an empty or null reference number passes, while any non-digit text
        /// fails.
        /// </summary>
        [RegularExpression(@"\d{0,15}")]
        public string AdditionalReferenceContactNumber { get; set; }
        [Required]
        public DateTime ExpiryDateofResidenceVisa { get; set; }
        /// <summary>
        /// The four attachment members are plain strings. Required only ensures they are not blank,
        /// not that they name a stored file.
        /// </summary>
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
    /// <summary>
    /// A flat record of ids, destination and applicant names with no attributes, so nothing in it
    /// is validated.
    /// </summary>
    public class VisaDuplicateStatus
    {
        public int BookingId { get; set; }
        public string Visa_Destination { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int PaxId { get; set; }
        public long SuperpnrNo { get; set; }
        public string Applicartion_no { get; set; }
    }
    /// <summary>
    /// No validation attributes. Visitors is null until assigned.
    /// </summary>
    public class UndertakingFormModel
    {

        public string SponsorFullName { get; set; }
        public string SponsorNationality { get; set; }
        public string EmiratesId { get; set; }
        public string Profession { get; set; }
        public string ContactNo { get; set; }
        public string Email { get; set; }
        public List<VisitorModel> Visitors { get; set; }
        public string ImmigrationType { get; set; }
    }
    /// <summary>
    /// Every member is free-form text, VisaDuration included, so no range or format is enforced.
    /// </summary>
    public class VisitorModel
    {
        public string FullName { get; set; }
        public string Nationality { get; set; }
        public string PassportNo { get; set; }
        public string VisaType { get; set; }
        public string Relation { get; set; }
        public string VisaDuration { get; set; }
    }
}
