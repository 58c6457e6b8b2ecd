/*
 * Holds one sub-agency's record as settable properties: its name, address and dial codes, city and
 * country codes, names and ids, credit amounts, account and service details, a branch and
 * consultant, and GST contact details. SubAgencyId, LanguageId and SubAgency_LangId are the only
 * non-nullable numbers and read 0 when unset; the other ids, amounts, the sync date and IsDisable
 * can be null.
 */
using System;

namespace MELTAFEN.Models
{
    public class vw_SubAgency
    {
        public int SubAgencyId { get; set; }

        public int LanguageId { get; set; }

        public int SubAgency_LangId { get; set; }

        public string AgencyName { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string BookingCode { get; set; }

        public string Logo { get; set; }

        public string Country_Dial_Code { get; set; }

        public string Area_Dial_Code { get; set; }

        public string Phone { get; set; }

        public string CityCode { get; set; }

        public string CountryCode { get; set; }

        /// <summary>
        /// CreditLimit, BalancedCredit and BOCreditLimit are independent decimal? values; nothing
        /// here keeps the balance within either limit.
        /// </summary>
        public decimal? CreditLimit { get; set; }

        public decimal? BalancedCredit { get; set; }

        public string CountryName { get; set; }

        public string CityName { get; set; }

        public string GLAccountNo { get; set; }

        public string ServiceUrl { get; set; }

        public string AccessCode { get; set; }

        public int? BranchId { get; set; }

        public string SupplierId { get; set; }

        public decimal? BOCreditLimit { get; set; }

        public DateTime? SyncDate { get; set; }

        /// <summary>
        /// FollowupConsultant is an int? id and ConsultantName a separate string; nothing here
        /// keeps the two matched.
        /// </summary>
        public int? FollowupConsultant { get; set; }

        public string Email { get; set; }

        public string Affiliate_ID { get; set; }

        public int? CityId { get; set; }

        public int? CountryId { get; set; }

        public string ConsultantName { get; set; }
        public string BranchName { get; set; }

        public string CreatedBy { get; set; }

        public int? ParentSubAgencyId { get; set; }

        /// <summary>
        /// IsDisable is bool?, so readers must choose how to treat null.
        /// </summary>
        public bool? IsDisable { get; set; }

        public string GSTAddress { get; set; }

        public string GSTNumber { get; set; }

        public string GSTStateCode { get; set; }

        public string GSTEmailAddress { get; set; }

        public string GSTCompanyName { get; set; }

      
    }
}
