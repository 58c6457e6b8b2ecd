/*
 * Input model for one visa passenger: identity, passport, birth, family, religion and address
 * fields, many with Arabic twins and matching generic ids, plus attachments and booking links. The
 * first, middle, last and surname setters store non-empty input in upper case. Validation
 * attributes check name letters, email, phone digits and passport characters. Each uppercased
 * property keeps its value in a public field of the same name with a leading underscore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Visa
{
    public class VisaPassengerDto
    {
        public En_PaxType Type { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Backing field for FirstName; assigning it directly skips the uppercasing done in the
        /// setter.
        /// </summary>
        public string _FirstName;

        /// <summary>
        /// Allows 2 to 50 characters drawn from ASCII letters, space and the listed accented Latin
        /// letters. Digits, hyphens and apostrophes fail, and null or empty passes.
        /// </summary>
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string FirstName
        {
            get { return _FirstName; }
            set
            {
                // Null and empty are kept as given, so ToUpper is never called on null. Any other
                // value is uppercased with the current culture, so 'smith' reads back as 'SMITH'.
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
        /// <summary>
        /// Backing field for LastName, public like _FirstName, so writing it directly also skips
        /// uppercasing.
        /// </summary>
        public string _LastName;

        /// <summary>
        /// Same 2-to-50 character rule as FirstName.
        /// </summary>
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string LastName
        {
            get { return _LastName; }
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

        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string SurName
        {
            get { return _SurName; }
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
        public string _DocumentNumber;
        public string _MiddleName;
        /// <summary>
        /// Unlike the other uppercased names, MiddleName has no character validation, so any text
        /// is accepted and then uppercased.
        /// </summary>
        public string MiddleName
        {
            get { return _MiddleName; }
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
        /// Nullable, so an absent birth date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? DateOfBirth { get; set; }
        public string DocumentNationalityCountry { get; set; }
        public string DocumentIssueCountry { get; set; }
        public string Gender { get; set; }
        public int ProfileId { get; set; }

        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }

        /// <summary>
        /// Whole-value match of up to 15 digits. '0123' passes, a value with spaces or '+' fails,
        /// and null or empty passes.
        /// </summary>
        [RegularExpression(@"\d{0,15}")]
        public string Phone_PhoneNumber { get; set; }

        /// <summary>
        /// Letters and digits only. 'AB 123' fails on the space, while null or empty still passes
        /// because the attribute skips them.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9]+$")]
        public string PassportNumber { get; set; }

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
        /// <summary>
        /// These nullable ids sit beside text fields such as Religion and Gender; null means no id
        /// was given.
        /// </summary>
        public int? Visa_Religion_GenericID { get; set; }
        public int? Visa_Gender_GenericID { get; set; }
        public int? Visa_Nationality_GenericID { get; set; }
        public int? Visa_PassportType_GenericID { get; set; }
        public int? Visa_MaritalStatus_GenericID { get; set; }
        public int? Visa_Education_GenericID { get; set; }
        public int? Visa_Profession_GenericID { get; set; }
        public int? Visa_Faith_GenericID { get; set; }
        /// <summary>
        /// May be null, because no list is created here.
        /// </summary>
        public List<VisaAttachmentDto> UploadAttachments { get; set; }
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
}
