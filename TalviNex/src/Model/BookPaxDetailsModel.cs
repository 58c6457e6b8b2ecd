/*
 * Holds one passenger's identity, travel document, parents' names, birth place, addresses,
 * attachments and visa processing state as plain properties. Many name and place fields come in
 * pairs with an AR-suffixed counterpart, and the pairs are independent strings.
 */
using System;

namespace TalviNex.Model
{
    /// <summary>
    /// A passenger row of a booking as the visa pages edit it (BookingBL.UpdatePaxVisaDetails/Dates).
    /// Dates left at default(DateTime) are not written back.
    /// </summary>
    public class BookPaxDetailsModel
    {
        /// <summary>
        /// PaxId and BookingId together identify which passenger row of which booking the values
        /// belong to.
        /// </summary>
        public int PaxId { get; set; }
        public int BookingId { get; set; }
        public DateTime DOB { get; set; }
        public string DepositIIMID { get; set; }
        public string DepositTrackingNo { get; set; }
        public string DocumentCountry { get; set; }
        /// <summary>
        /// The document and visa dates are non-nullable, so "not set" can only be told apart by
        /// comparing with default(DateTime).
        /// </summary>
        public DateTime DocumentExpireDate { get; set; }
        public DateTime DocumentIssueDate { get; set; }
        public string DocumentIssuePlace { get; set; }
        public string DocumentIssuePlaceAR { get; set; }
        public string DocumentNationality { get; set; }
        public string DocumentNumber { get; set; }
        public string Email { get; set; }
        public string FatherName { get; set; }
        public string FatherNameAR { get; set; }
        public string FirstName { get; set; }
        public string FirstNameAR { get; set; }
        public string Gender { get; set; }
        public string ImmigrationRVNo { get; set; }
        /// <summary>
        /// IsVisaVerified is nullable, so it has three states: null when not yet decided, plus true
        /// and false.
        /// </summary>
        public bool? IsVisaVerified { get; set; }
        public string LastName { get; set; }
        public string LastNameAR { get; set; }
        public string MiddleName { get; set; }
        public string MiddleNameAR { get; set; }
        public string MotherName { get; set; }
        public string MotherNameAR { get; set; }
        public string ParentVMSFileNO { get; set; }
        public string Phone { get; set; }
        public string PreviousNationality { get; set; }
        /// <summary>
        /// RobotId is nullable, so null means no robot id is recorded.
        /// </summary>
        public int? RobotId { get; set; }
        public string SupplierStatus { get; set; }
        public string Title { get; set; }
        public string VisaApplicationNo { get; set; }
        public string VisaCurrentFileNo { get; set; }
        public string VisaDepositRefundStatus { get; set; }
        public DateTime VisaEnteredDate { get; set; }
        public DateTime VisaExitedDate { get; set; }
        public DateTime VisaReceiveDate { get; set; }
        public string VisaRemark { get; set; }
        /// <summary>
        /// The attachment fields are plain strings, and no file is read or checked here.
        /// </summary>
        public string Visa_Attachment { get; set; }
        public string Visa_AttachmentHotelReservation { get; set; }
        public string Visa_AttachmentPassport { get; set; }
        public string Visa_AttachmentReturnAirTicket { get; set; }
        public string Visa_AttchmentExtra1 { get; set; }
        public string Visa_AttchmentExtra2 { get; set; }
        public string Visa_AttchmentExtra3 { get; set; }
        public string Visa_BirthCountry { get; set; }
        public string Visa_BirthPlace { get; set; }
        public string Visa_BirthPlaceAR { get; set; }
        public string Visa_ChildDOBCert_Attachment { get; set; }
        public string Visa_ChildParentPassport_Attachment { get; set; }
        public string Visa_Education { get; set; }
        public string Visa_Emirate { get; set; }
        public string Visa_Faith { get; set; }
        /// <summary>
        /// The Visa_InSide* fields and Visa_InsideCity form one address group, while
        /// Visa_OutSideAddress and Visa_OutSideCity form another.
        /// </summary>
        public string Visa_InSideArea { get; set; }
        public string Visa_InSideBuildingVilla { get; set; }
        public string Visa_InSideFlatVillaNo { get; set; }
        public string Visa_InSideFloor { get; set; }
        public string Visa_InSideStreet { get; set; }
        public string Visa_InsideCity { get; set; }
        public string Visa_MaritalStatus { get; set; }
        public string Visa_OutSideAddress { get; set; }
        public string Visa_OutSideCity { get; set; }
        public string Visa_PassportType { get; set; }
        public string Visa_Profession { get; set; }
        public string Visa_Relationship { get; set; }
        public string Visa_Religion { get; set; }
        public string Visa_SpouseName { get; set; }
        /// <summary>
        /// gdrfad_status is a free string, independent of SupplierStatus and
        /// VisaDepositRefundStatus.
        /// </summary>
        public string gdrfad_status { get; set; }
    }
}
