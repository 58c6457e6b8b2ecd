/*
 * Carries one corporate account's settings and is checked by DataAnnotations: booking code, names,
 * branch, credit limit and email are required, and some strings also have pattern or length rules.
 * Along with identity and parent links it holds credit figures, supplier arrays, start and next
 * number pairs for orders, LPO and master PNR, and many feature switches. The class has no logic,
 * so the property initializers set the value of anything the bound input leaves out.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Users
{
    public class CorporateModel
    {
        public int CorporateId { get; set; } = default!;
        public int SubAgencyId { get; set; }
        /// <summary>
        /// This defaults to 1, so an instance built without the value points at parent 1 rather
        /// than 0.
        /// </summary>
        public int ParentSubAgencyId { get; set; } = 1;
        /// <summary>
        /// By default [Required] rejects null, empty and whitespace-only strings.
        /// </summary>
        [Required]
        public string BookingCode { get; set; } = default!;
        [Required]
        [RegularExpression(@"^[a-zA-Z0-9\s\-_()/\\#@!%&*$,.?]*$")]
        public string CompanyNameEng { get; set; } = default!;
        [Required]
        public string CompanyNameAra { get; set; } = default!;
        public string? AddressEng1 { get; set; }
        public string? AddressAra1 { get; set; }
        public string? AddressEng2 { get; set; }
        public string? AddressAra2 { get; set; }
        public string? CompanyLogoEng { get; set; }
        public string? CompanyLogoAra { get; set; }
        public string? HeaderLogo { get; set; }
        /// <summary>
        /// The type is nullable so that a missing branch binds as null and [Required] flags it. A
        /// plain int would bind as 0 and pass.
        /// </summary>
        [Required]
        public int? BranchId { get; set; }
        public string? AlternatePCC { get; set; }
        public string? CountryCode { get; set; }
        public string? CityCode { get; set; }
        public string? Country_Dial_Code { get; set; }
        public string? Area_Dial_Code { get; set; }
        public string? Phone { get; set; }
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public decimal CreditLimit { get; set; } = 0;
        public decimal ExtraLimit { get; set; } = 0;
        public decimal? BalanceCredit { get; set; } = 0;
        public string? GLAccountNo { get; set; }
        public string? PaybackAccount_Code { get; set; }
        public string? GLAccountNo_IQD { get; set; }
        public string? ServiceUrl { get; set; }
        public string? AccessCode { get; set; }
        public string? SupplierId { get; set; }
        /// <summary>
        /// These arrays are null when the input omits them, so readers must handle null as well as
        /// an empty array.
        /// </summary>
        public string[]? ActivatedSupplier { get; set; }
        public string[]? AddNewSupplier { get; set; }
        public Boolean OnlyPublishfare { get; set; } = false;
        /// <summary>
        /// Each Start/Next pair below begins at 0, and the model stores whatever values are
        /// assigned to it.
        /// </summary>
        public long StartOrderNo { get; set; } = 0;
        public long NextOrderNo { get; set; } = 0;
        public long StartLPONo { get; set; } = 0;
        public long NextLPONo { get; set; } = 0;
        public long StartMasterPNRNo { get; set; } = 0;
        public long NextMasterPNRNo { get; set; } = 0;
        public Boolean IsWalkInCustomer { get; set; } = false;
        public Boolean IsRetail { get; set; } = false;
        public Boolean IsDisallowOutPolicyBooking { get; set; } = false;
        public int FollowupConsultant { get; set; }
        public string? booking_com_Affiliate_ID { get; set; } = null!;
        public string? FollowupConsultantName { get; set; }
        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; } = default!;
        public string? QueueNo { get; set; }
        public Boolean IsApprovalProcess { get; set; } = false;
        public Boolean ISTripAgenda { get; set; } = false;
        public string? TripPlannerAgenda { get; set; }
        /// <summary>
        /// At most 5 characters are allowed, and null passes because StringLengthAttribute checks
        /// only non-null strings.
        /// </summary>
        [StringLength(5, ErrorMessage = "Please Enter Travel Request Prefix length c then 5.")]
        public string? TRPrefix { get; set; }
        public string? PCC { get; set; }
        public string? RetrivalPCC { get; set; }
        public Boolean RestrictExternalPNR { get; set; } = false;
        /// <summary>
        /// At most 20 characters are allowed, and null passes.
        /// </summary>
        [StringLength(20)]
        public string? GDSDKNumber { get; set; }
        public string? MachineID { get; set; }
        public string? CustomerCurrency { get; set; }
        public string? TPFFNumber { get; set; }
        public Boolean IsServiceBook { get; set; } = false;
        public Boolean IsServiceIssue { get; set; } = false;
        public string? SubCustomerID { get; set; }
        public bool IsLocalCurrency { get; set; }
        public bool IsCostCenter { get; set; }
        public string? AuthorityOfficeId { get; set; }
        public int? DefaultUsergroup { get; set; }
        public string? VisaVerificationType { get; set; }
        public string? GroupCode { get; set; }
        public string? UmbrellaCorporateId { get; set; } = null!;
        public bool AutoCreatedUser { get; set; }
        public bool IsPayLater { get; set; }
        public bool EnableEmail2FA { get; set; } = false;
        public bool EnableWhatsapp { get; set; } = false;

        #region Product Toggle
        /// <summary>
        /// Each product switch defaults to false, so a new model disables no product until one is
        /// set.
        /// </summary>
        public bool DisableFlight { get; set; } = false;
        public bool DisableHotel { get; set; } = false;
        public bool DisableVisa { get; set; } = false;
        public bool DisableInsurance { get; set; } = false;
        #endregion

        #region Travel Management
        public string? GSTAddress { get; set; }
        public string? GSTNumber { get; set; }
        public string? GSTStateCode { get; set; }
        public string? GSTEmailAddress { get; set; }
        public bool EnableAutoIssueAfterApproval { get; set; } = false;
        public bool IsContactDetailsChangeDisabled { get; set; } = false;
        public bool EnableInpolicyAutoApproved { get; set; } = false;
        public bool EnableDomesticAutoApproved { get; set; } = false;
        #endregion

        public string? GSTCompanyName { get; set; } = null!;
        public string? CompanyRegNo { get; set; } = null!;
        /// <summary>
        /// The type is nullable, so an absent expiry date stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? CompanyRegNoExpiryDate { get; set; }
    }
}
