/*
 * Holds one row of visa application details as plain properties that a caller sets and reads, with
 * no lookups or calculations of its own. Each setter writes only when the new value differs from
 * the stored one under the type's own equality, so assigning an equal value again leaves the field
 * as it was. Non-nullable dates and counts read as their defaults until assigned, while nullable
 * dates can show that no value was supplied.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_GetVisaDetails_Result : global::MELTAFEN.Models.Usp_GetVisaDetailsResult
    {
        #region Extensibility Method Definitions
        #endregion

        #region Scalar Property VisaServiceId

        /// <summary>
        /// Reads 0 on a new instance until assigned; zero cannot be told apart from an unset id.
        /// </summary>
        private int _visaServiceId;

        [DataMember]
        public int VisaServiceId
        {
            get { return _visaServiceId; }
            set
            {
                if (_visaServiceId != value)
                {
                    _visaServiceId = value;
                }
            }
        }

        #endregion

        #region Scalar Property Userid

        private Nullable<int> _userid;

        [DataMember]
        public Nullable<int> Userid
        {
            get { return _userid; }
            set
            {
                // Lifted nullable comparison: null against null is equal and skips the write; null
                // against any number is written.
                if (_userid != value)
                {
                    _userid = value;
                }
            }
        }

        #endregion

        #region Scalar Property DisplayName

        private string _displayName;

        [DataMember]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (_displayName != value)
                {
                    _displayName = value;
                }
            }
        }

        #endregion

        #region Scalar Property ApplyDate

        /// <summary>
        /// Defaults to DateTime.MinValue until set, because the field is a non-nullable struct.
        /// </summary>
        private System.DateTime _applyDate;

        [DataMember]
        public System.DateTime ApplyDate
        {
            get { return _applyDate; }
            set
            {
                // DateTime equality looks only at ticks, so a value differing only in Kind from
                // the stored one is not written.
                if (_applyDate != value)
                {
                    _applyDate = value;
                }
            }
        }

        #endregion

        #region Scalar Property NoOfPersonApplying

        /// <summary>
        /// Plain int with no range check; zero or negative applicant counts are stored as given.
        /// </summary>
        private int _noOfPersonApplying;

        [DataMember]
        public int NoOfPersonApplying
        {
            get { return _noOfPersonApplying; }
            set
            {
                if (_noOfPersonApplying != value)
                {
                    _noOfPersonApplying = value;
                }
            }
        }

        #endregion

        #region Scalar Property ApplyForDays

        /// <summary>
        /// Held as text rather than a number, so nothing here parses it or checks its range.
        /// </summary>
        private string _applyForDays;

        [DataMember]
        public string ApplyForDays
        {
            get { return _applyForDays; }
            set
            {
                if (_applyForDays != value)
                {
                    _applyForDays = value;
                }
            }
        }

        #endregion

        #region Scalar Property PrincipleApplicant

        private string _principleApplicant;

        [DataMember]
        public string PrincipleApplicant
        {
            get { return _principleApplicant; }
            set
            {
                // Held as a single string; nothing here ties it to PassportNumber or
                // NoOfPersonApplying.
                if (_principleApplicant != value)
                {
                    _principleApplicant = value;
                }
            }
        }

        #endregion

        #region Scalar Property PassportNumber

        /// <summary>
        /// Stored exactly as given; no trimming, case folding or format check runs before
        /// comparison or storage.
        /// </summary>
        private string _passportNumber;

        [DataMember]
        public string PassportNumber
        {
            get { return _passportNumber; }
            set
            {
                if (_passportNumber != value)
                {
                    _passportNumber = value;
                }
            }
        }

        #endregion

        #region Scalar Property Phone_PhoneNumber

        private string _phone_PhoneNumber;

        [DataMember]
        public string Phone_PhoneNumber
        {
            get { return _phone_PhoneNumber; }
            set
            {
                // String != compares contents ordinally, so null and an empty string are different
                // values and either replaces the other.
                if (_phone_PhoneNumber != value)
                {
                    _phone_PhoneNumber = value;
                }
            }
        }

        #endregion

        #region Scalar Property Email

        private string _email;

        [DataMember]
        public string Email
        {
            get { return _email; }
            set
            {
                // No format check; the value is stored exactly as assigned.
                if (_email != value)
                {
                    _email = value;
                }
            }
        }

        #endregion

        #region Scalar Property Status

        private string _status;

        [DataMember]
        public string Status
        {
            get { return _status; }
            set
            {
                // Free text; the class defines no set of allowed statuses or transitions between
                // them.
                if (_status != value)
                {
                    _status = value;
                }
            }
        }

        #endregion

        #region Scalar Property DOB

        /// <summary>
        /// Non-nullable, so a DOB that was never assigned reads as DateTime.MinValue rather than
        /// null, unlike DateOfArrival.
        /// </summary>
        private System.DateTime _dOB;

        [DataMember]
        public System.DateTime DOB
        {
            get { return _dOB; }
            set
            {
                if (_dOB != value)
                {
                    _dOB = value;
                }
            }
        }

        #endregion

        #region Scalar Property Gender

        private string _gender;

        [DataMember]
        public string Gender
        {
            get { return _gender; }
            set
            {
                // Stored as given; no fixed set of values is enforced.
                if (_gender != value)
                {
                    _gender = value;
                }
            }
        }

        #endregion

        #region Scalar Property DateOfArrival

        private Nullable<System.DateTime> _dateOfArrival;

        [DataMember]
        public Nullable<System.DateTime> DateOfArrival
        {
            get { return _dateOfArrival; }
            set
            {
                // Nullable: null against null is equal and skips the write, while null against a
                // date always stores the new value.
                if (_dateOfArrival != value)
                {
                    _dateOfArrival = value;
                }
            }
        }

        #endregion

        #region Scalar Property DateOfDeparture

        private Nullable<System.DateTime> _dateOfDeparture;

        [DataMember]
        public Nullable<System.DateTime> DateOfDeparture
        {
            get { return _dateOfDeparture; }
            set
            {
                // Nothing here checks that DateOfDeparture falls after DateOfArrival; both are
                // stored independently.
                if (_dateOfDeparture != value)
                {
                    _dateOfDeparture = value;
                }
            }
        }

        #endregion

        #region Scalar Property Address

        private string _address;

        [DataMember]
        public string Address
        {
            get { return _address; }
            set
            {
                // Address is one free-text field; no parts are split out or validated.
                if (_address != value)
                {
                    _address = value;
                }
            }
        }

        #endregion

        #region Scalar Property Home_PhoneNumber

        private string _home_PhoneNumber;

        [DataMember]
        public string Home_PhoneNumber
        {
            get { return _home_PhoneNumber; }
            set
            {
                // Each of the three phone properties is a separate string; setting one leaves the
                // others unchanged.
                if (_home_PhoneNumber != value)
                {
                    _home_PhoneNumber = value;
                }
            }
        }

        #endregion

        #region Scalar Property Work_PhoneNumber

        private string _work_PhoneNumber;

        [DataMember]
        public string Work_PhoneNumber
        {
            get { return _work_PhoneNumber; }
            set
            {
                if (_work_PhoneNumber != value)
                {
                    _work_PhoneNumber = value;
                }
            }
        }

        #endregion

        #region Scalar Property Profession

        private string _profession;

        [DataMember]
        public string Profession
        {
            get { return _profession; }
            set
            {
                if (_profession != value)
                {
                    _profession = value;
                }
            }
        }

        #endregion

        #region Scalar Property MaritalStatus

        private string _maritalStatus;

        [DataMember]
        public string MaritalStatus
        {
            get { return _maritalStatus; }
            set
            {
                // Like Gender, any string including null is accepted.
                if (_maritalStatus != value)
                {
                    _maritalStatus = value;
                }
            }
        }

        #endregion

    }
}
