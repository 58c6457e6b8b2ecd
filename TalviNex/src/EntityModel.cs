/*
 * Declares form and view models checked through DataAnnotations attributes, plus plain holders for
 * journal entries, credit-request approval, service errors and per-provider error text. Required
 * on a string rejects null, empty and whitespace-only text, while on a non-nullable number or date
 * it can never fail because a value is always present. CustomRequiredAttribute adds a conditional
 * check that reads a sibling property of the object being validated, so it only works when that
 * object is a PackageMetadata.
 */
namespace TalviNex
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Describes one journal transaction. The date is held twice, as the Required string
    /// TransactionDate and as the DateTime Transdate; the class does no conversion between them.
    /// </summary>
    public class JournalModel
    {
        public int TransId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string TransactionDate { get; set; }
        public System.DateTime Transdate { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string AccountType { get; set; }
        /// <summary>
        /// CorporateId, SubAgencyId, ChequeDate and WalletID are nullable, so a missing value stays
        /// null instead of becoming 0 or DateTime.MinValue.
        /// </summary>
        public Nullable<int> CorporateId { get; set; }
        public Nullable<int> SubAgencyId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string TransType { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string TransSubType { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// Amount is a non-nullable decimal, so Required never rejects it; 0 counts as a value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public decimal Amount { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string PaymentMethod { get; set; }
        public string DocumentNos { get; set; }
        public string Description { get; set; }
        public string ChequeNo { get; set; }
        public Nullable<System.DateTime> ChequeDate { get; set; }
        public Nullable<int> WalletID { get; set; }
    }
    
    /// <summary>
    /// Extends vw_Credit_Request with approval inputs and limit figures. Only ApprovalRemarks is
    /// validated: a null, empty or whitespace value fails with the message Please enter Remarks.
    /// </summary>
    public class vw_Credit_RequestModel : MELTAFEN.Models.vw_Credit_Request
    {
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Please enter Remarks.")]
        public string ApprovalRemarks { get; set; }
        /// <summary>
        /// TotalApprovedLimit, TotalUsedLimit and BalanceCredit are plain settable values; no
        /// relation among them is computed here.
        /// </summary>
        public decimal TotalApprovedLimit { get; set; }
        public decimal TotalUsedLimit { get; set; }
        public decimal BalanceCredit { get; set; }
        public int RequestId { get; set; }
        public string ModifyBy { get; set; }
        public string Request_Remarks { get; set; }
    }

    /// <summary>
    /// Groups the details of one failed service call: an error number, the service and supplier,
    /// the response text, a step and the names of the request and response files.
    /// </summary>
    public class ErrorHandler
    {
        public int ErrorNo { get; set; }
        public string ServiceName { get; set; }

        public string Response { get; set; }

        public string StepNo { get; set; }

        public string RQFileName { get; set; }

        public string RSFileName { get; set; }

        public string Supplier { get; set; }

    }

    /// <summary>
    /// Holds one error string per provider, grouped into regions by product; each property is
    /// independent and stays null until set.
    /// </summary>
    public class ProviderError
    {

        #region AirRelated

        public string AAError { get; set; }
        public string FZError { get; set; }
        public string SabreError { get; set; }
        public string TPError { get; set; }
        public string TBOError { get; set; }
        public string TravelFusionError { get; set; }

        public string RezLiveError { get; set; }
        #endregion

        #region HotelRelated

        public string DOTWError { get; set; }
        public string GTAError { get; set; }
        public string LOHError { get; set; }
        public string WTSError { get; set; }

        #endregion

        #region Excursion
        public string ELPError { get; set; }
        public string MNGError { get; set; }
        public string HotelError { get; set; }
        public string InsuranceError { get; set; }
        public string VisaError { get; set; }
        #endregion

        #region Car
        public string SBRError { get; set; }
        #endregion


        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot start with a digit.
        /// </summary>
        public string _24x7Error { get; set; }
        public string YalagoError { get; set; }
        public string ViaComError { get; set; }
        public string TeamAmericaError { get; set; }
        public string HotelBedsError { get; set; }
        public string HoojoozatError { get; set; }

        #region BookingProvider WS
        public string BookingError { get; set; }
        #endregion

        #region Restel WS
        public string RestelError { get; set; }
        #endregion

        #region Way2Morocco
        public string W2MError { get; set; }
        #endregion


        #region New Connectivity
        public string IrixError { get; set; }
        public string ManualError { get; set; }

        public string RatesProError { get; set; }
        #endregion
        public string DWTError { get; set; }
        public string OBVATOHotelError { get; set; }
        public string TravelGateXHotelError { get; set; }
        public string MultireisenError { get; set; }
        public string IrixHotelError { get; set; }
        public string ExpediaError { get; set; }
        public string DidaTravelError { get; set; }
        #region ITripError
        public string ITripError { get; set; }
        #endregion

        #region HotelaatError
        public string HotelaatError { get; set; }
        #endregion

        #region BondaiError
        public string BondaiError { get; set; }
        #endregion

        #region TripathonError
        public string TripathonError { get; set; }
        #endregion

        #region RateHawkError
        public string RateHawkError { get; set; }
        #endregion
        #region HotelRackError Error
        public string HotelRackError { get; set; }
        #endregion

        #region SbravetecError Error
        public string SbravetecError { get; set; }
        #endregion
        
        #region WithinEarthError Error
        public string WithinEarthError { get; set; }
        #endregion


        #region Fly4AllHotelError
        public string Fly4AllHotelError { get; set; }
        #endregion

        #region TravelPortHotelError
        public string TravelPortHotelError { get; set; }
        #endregion
        
        #region RateTigerError
        public string RateTigerError { get; set; }
        #endregion
        
        #region LemondeError
        public string LemondeError { get; set; }
        #endregion

        #region GRN
        public string GRNError { get; set; }
        #endregion
        
        #region ibyta
        public string IbytaError { get; set; }
        #endregion
    }

    /// <summary>
    /// Category record with meta fields, visibility and featured flags, language and price. Title,
    /// Description and the three Meta fields are Required; Price is free text next to the nullable
    /// decimal PriceBaseCurrency.
    /// </summary>
    public class CategoryMetadata
    {
        public int CategoryId { get; set; }

        [Required]
        public string Title { get; set; }

        /// <summary>
        /// TypeId is a non-nullable int, so Required never fails; an unset value reads as 0.
        /// </summary>
        [Required]
        public int TypeId { get; set; }

        public string KeyName { get; set; }

        [Required]
        public string Description { get; set; }

        [Required]
        public string MetaTitle { get; set; }

        [Required]
        public string MetaTag { get; set; }

        [Required]
        public string MetaDescription { get; set; }

        public bool Visible { get; set; }
        public bool Featured { get; set; }
        public int LanguageId { get; set; }
        public string Price { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string Image { get; set; }
    }

    /// <summary>
    /// Destination record with up to four tabs, each a name, a description and its own visibility
    /// flag, plus meta fields and an optional DisplayOrder that stays null when unset.
    /// </summary>
    public class DestinationMetadata
    {
        public int DestinationId { get; set; }

        [Required]
        public string Title { get; set; }

        public string KeyName { get; set; }

        [Required]
        public string ShortDescription { get; set; }

        [Required]
        public string MetaTitle { get; set; }

        [Required]
        public string MetaTag { get; set; }

        [Required]
        public string MetaDescription { get; set; }
        public string ExternalUrl { get; set; }
        public bool Visible { get; set; }
        public bool Featured { get; set; }
        public string Tab1Name { get; set; }
        public string Tab1Description { get; set; }
        public bool Tab1IsVisible { get; set; }
        public string Tab2Name { get; set; }
        public string Tab2Description { get; set; }
        public bool Tab2IsVisible { get; set; }
        public string Tab3Name { get; set; }
        public string Tab3Description { get; set; }
        public bool Tab3IsVisible { get; set; }
        public string Tab4Name { get; set; }
        public string Tab4Description { get; set; }
        public bool Tab4IsVisible { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
        public string Image { get; set; }
        public string Price { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
    }

    /// <summary>
    /// Link record whose three Required strings also carry a length range, so each must hold at
    /// least one and at most the stated number of characters.
    /// </summary>
    public class ExternalLinksMetadata
    {
        public int LinkId { get; set; }

        /// <summary>
        /// Name must be 1 to 50 characters; a 51-character value fails StringLength with the
        /// message Please enter Name.
        /// </summary>
        [Required]
        [System.ComponentModel.DataAnnotations.StringLength(50, MinimumLength = 1, ErrorMessage = "Please enter Name")]
        public string Name { get; set; }

        /// <summary>
        /// Url allows up to 500 characters and reports the default StringLength message when
        /// longer.
        /// </summary>
        [Required]
        [System.ComponentModel.DataAnnotations.StringLength(500, MinimumLength = 1)]
        public string Url { get; set; }

        [Required]
        [System.ComponentModel.DataAnnotations.StringLength(50, MinimumLength = 1, ErrorMessage = "Please enter UserName")]
        public string UserName { get; set; }

        public string Remarks { get; set; }
    }

    /// <summary>
    /// Feedback entry with no validation attributes, so any of its strings may be null.
    /// </summary>
    public class FeedbackMetadata
    {
        public int FeedbackId { get; set; }
        public string Email { get; set; }        
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
        public string Name { get; set; }
        public string Experience { get; set; }
        public string Suggestion { get; set; }
    }

    /// <summary>
    /// Only SubscriberEmail is Required; IsApproved is held as a string, not a bool.
    /// </summary>
    public class NewsLetterMetadata
    {
        public int SubscriberId { get; set; }        
        public string FirstName { get; set; }
        public string LastName { get; set; }
        [Required]
        public string SubscriberEmail { get; set; }
        public string Counrty { get; set; }
        public string PhoneNo { get; set; }
        public string IsApproved { get; set; }
        public int LanguageId { get; set; }
    }

    /// <summary>
    /// Requires a non-blank value unless the PackageMetadata being validated is meant for B2B.
    /// </summary>
    public class CustomRequiredAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The cast throws InvalidCastException when the attribute sits on a type that is not a
            // PackageMetadata, so it may only decorate PackageMetadata properties.
            var model = (PackageMetadata)validationContext.ObjectInstance;

            // The comparison is exact and case-sensitive: B2B skips the check, while b2b or null
            // falls through to it.
            if (model.PackageFor == "B2B")
            {
                return ValidationResult.Success;
            }

            // Non-string values are judged by their ToString text, so an int 0 yields 0 and
            // passes; only null, empty or whitespace-only text fails.
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
            {
                return new ValidationResult(ErrorMessage);
            }

            return ValidationResult.Success;
        }
    }
}
