/*
 * Save-details request. VisaSaveDetailsRequestModel wraps one ApplicationData under
 * applicationData. ApplicationData carries transaction and document identity, passenger counts,
 * amounts, guarantor fields, parent file links, a CreditMode and a LoginRequest, and holds one
 * PaxDetail per passenger. Each PaxDetail carries names in English and Arabic, passport and
 * address data, numeric ids for looked-up values, and its own Document list.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    /// <summary>
    /// One document attached to a passenger, recording where it is stored, its upload outcome and
    /// its status.
    /// </summary>
    public class Document
    {
        public int DocId { get; set; }
        public string DocName { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        public bool IsUploadSuccess { get; set; }
        public string Status { get; set; }
    }
    public class PaxDetail
    {
        public int PaxId { get; set; }
        public string Pax_First_Name_EN { get; set; }
        public string Pax_Last_Name_EN { get; set; }
        public string PAX_MIDDLE_NAME_EN { get; set; }
        public string PAX_FIRST_NAME_AR { get; set; }
        public string PAX_LAST_NAME_AR { get; set; }
        public string PAX_MIDDLE_NAME_AR { get; set; }
        public string PaxVisitorFathername { get; set; }
        public string PaxVisitorSex { get; set; }
        /// <summary>
        /// Dates in PaxDetail are strings, so their format is whatever the caller writes; unlike
        /// the DTO, nothing here parses them.
        /// </summary>
        public string PaxVisitorDob { get; set; }
        public string PaxVisitorPob { get; set; }
        public string PaxVisitorSpouseName { get; set; }
        public string PaxVisitorPassportNo { get; set; }
        public string PaxVisitorPassportIssueDate { get; set; }
        public string PaxVisitorPassportExpiryDate { get; set; }
        public string PaxVisitorRelation { get; set; }
        public string PaxVisitorAccompaniedBy { get; set; }
        /// <summary>
        /// Lookup ids here are non-nullable ints, so an unset id reads as 0 rather than being
        /// absent. PAX_GENDER_ID, RELIGION_ID and the other id fields below behave the same way.
        /// </summary>
        public int PaxVisitorNationalityId { get; set; }
        public string PaxVisitorNationality { get; set; }
        public string PaxVisitorMobile { get; set; }
        public string PaxVisitorEmail { get; set; }
        public string PaxVisaEntryNo { get; set; }
        public string PaxStatus { get; set; }
        public string PaxArrivalDate { get; set; }
        public string PaxType { get; set; }
        public List<Document> Documents { get; set; }
        public int PAX_ARRIVAL_PORT_ID { get; set; }
        public int DEPARTURE_COUNTRY_ID { get; set; }
        public int PAX_GENDER_ID { get; set; }
        public int PAX_BIRTH_COUNTRY_ID { get; set; }
        public int MARITAL_STATUS_ID { get; set; }
        public string BIRTH_PLACE_EN { get; set; }
        public string BIRTH_PLACE_AR { get; set; }
        public string MOTHER_NAME_EN { get; set; }
        public string MOTHER_NAME_AR { get; set; }
        public int EDUCATION_LEVEL_ID { get; set; }
        public int RELIGION_ID { get; set; }
        public int PROFESSION_ID { get; set; }
        public string VISIT_REASON { get; set; }
        public int PASSPORT_TYPE_ID { get; set; }
        public string PASSPORT_ISSUE_PLACE_EN { get; set; }
        public string PASSPORT_ISSUE_PLACE_AR { get; set; }
        public int PASSPORT_ISSUE_COUNTRY_ID { get; set; }
        public int FAITH_ID { get; set; }
        public int LOCAL_EMIRATE_ID { get; set; }
        public string LOCAL_ADDRESS { get; set; }
        public int LOCAL_CITY_ID { get; set; }
        public string LOCAL_HOME_PHONE { get; set; }
        public int ABROAD_COUNTRY_ID { get; set; }
        public string ABROAD_PHONE { get; set; }
        public string ABROAD_ADDRESS { get; set; }
        public int PERMANENT_COUNTRY_ID { get; set; }
        /// <summary>
        /// REQUEST_NO, RESPONSE_ID, RESPONSE_MESSAGE and DRAFT_STATUS sit on each passenger, so
        /// each passenger in one application holds its own values for them.
        /// </summary>
        public string REQUEST_NO { get; set; }
        public int RESPONSE_ID { get; set; }
        public string RESPONSE_MESSAGE { get; set; }
        public string DRAFT_STATUS { get; set; }
        public string Status { get; set; }
        public string PaxGroupBy { get; set; }


        public int PaxVisaSupplierId { get; set; }
        /// <summary>
        /// Deposit amounts are non-nullable decimals that default to 0. ApplicationData repeats
        /// SecurityDeposit and ImgSecurityDeposit at application level.
        /// </summary>
        public decimal PaxVisaImgSecurityDeposit { get; set; }
        public decimal PaxVisaSecurityDeposit { get; set; }
        public string PaxIIMID { get; set; }
        public string PaxSecurityRefundIIMID { get; set; }
        public string PaxSecurityRefundTrackingNumber { get; set; }
        public string PaxUID { get; set; }
        public string PaxVisaNumber { get; set; }
        public string PaxVisaTrackingNumber { get; set; }
    }
    /// <summary>
    /// Payment mode with a base amount and a local amount; both default to 0 when unset.
    /// </summary>
    public class CreditMode
    {
        public string Mode { get; set; }
        public decimal BaseAmount { get; set; }
        public decimal LocalAmount { get; set; }
    }

    public class ApplicationData
    {
        public string SessionID { get; set; }
        public int TransactionId { get; set; }
        public string DocNumber { get; set; }
        public string DocDate { get; set; }
        public int VisaFeeId { get; set; }
        /// <summary>
        /// Adults, Children and Infants are counts set independently of PaxDetailsList, and nothing
        /// here keeps them equal to its length.
        /// </summary>
        public int Adults { get; set; }
        public int Children { get; set; }
        public int Infants { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Non-nullable decimal, so an unset amount reads as 0.
        /// </summary>
        public decimal ToCollect { get; set; }
        public int LocationId { get; set; }
        public int AgentId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// May be null, because no list is created here.
        /// </summary>
        public List<PaxDetail> PaxDetailsList { get; set; }
        public string DocKeys { get; set; }
        /// <summary>
        /// Guarantor fields are flat strings here, dates included, unlike the DateTime fields of
        /// VisaGuarantorDto.
        /// </summary>
        public string GrntName { get; set; }
        public string GrntVisaNo { get; set; }
        public string GrntVisaExpDate { get; set; }
        public string GrntPassportNo { get; set; }
        public string GrntPassportIssueDate { get; set; }
        public string GrntPassportExpDate { get; set; }
        public string GrntMobileNo { get; set; }
        public string GrntOfficeNo { get; set; }
        public string GrntEmail { get; set; }
        /// <summary>
        /// The only numeric guarantor id; it is a non-nullable int and reads 0 when unset.
        /// </summary>
        public int GrntNationalityId { get; set; }
        public string GrntNationalityName { get; set; }
        public string GrnReceiptNo { get; set; }
        public string VisaUrgentStatus { get; set; }
        public CreditMode CreditMode { get; set; }
        public string PaxLGRdetails { get; set; }
        public decimal OVATVisaFee { get; set; }
        public decimal OVATUrgentFee { get; set; }
        /// <summary>
        /// Credentials travel inside the request body, as in the other request shapes of this
        /// namespace.
        /// </summary>
        public LoginRequest LoginRequest { get; set; }
        public string ParentFileNo { get; set; }
        public string ParentVisaNo { get; set; }
        public string ParentPaxUID { get; set; }
        public string GrntEmiratesId { get; set; }
        public string GrntEmiratesIdExpDate { get; set; }
        public string VisaMainCategory { get; set; }
        public string VisaSubCategory { get; set; }
        public decimal SecurityDeposit { get; set; }
        public decimal ImgSecurityDeposit { get; set; }
        public string AgentName { get; set; }
        public string LocationName { get; set; }
        public string UserName { get; set; }
    }
    public class VisaSaveDetailsRequestModel
    {
        /// <summary>
        /// Named applicationData, matching the property name used by RootDeleteVisaRQ.
        /// </summary>
        public ApplicationData applicationData { get; set; }
    }
}
