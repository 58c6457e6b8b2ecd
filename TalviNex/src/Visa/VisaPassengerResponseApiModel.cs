/*
 * Passenger-oriented API response. VisaPassengerResponseApiModel pairs a booking summary with a
 * list of VisaPassengerResponseModel rows, each a flat set of string fields covering identity,
 * passport, birth, family, religion, address and phone data.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class VisaPassengerResponseApiModel
    {
        /// <summary>
        /// Uses VisaPassengerBookResponseApiModel, which adds a VMSStatus string to the booking
        /// fields.
        /// </summary>
        public VisaPassengerBookResponseApiModel BookingInformation { get; set; }
        public List<VisaPassengerResponseModel> PassengersDetails { get; set; }
    }
    public class VisaPassengerResponseModel
    {
        public int PaxReferenceNo { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string MotherName { get; set; }
        public string FatherName { get; set; }
        /// <summary>
        /// Dates are strings in this model, unlike the nullable DateTime fields of
        /// VisaPassengerDto, so their format is set by whatever code fills them.
        /// </summary>
        public string DateOfBirth { get; set; }
        public string Email { get; set; }
        public string DocumentIssueCountry { get; set; }
        /// <summary>
        /// Named PassportNumber here, while ResPassengersDetail uses PassportNo, so mapping code
        /// must bridge the two names.
        /// </summary>
        public string PassportNumber { get; set; }
        public string Address { get; set; }
        public string DocumentNationalityCountry { get; set; }
        public string BirthPlace { get; set; }
        public string DocumentExpireDate { get; set; }
        public string MaritalStatus { get; set; }
        public string SpouseName { get; set; }
        public string Religion { get; set; }
        public string Education { get; set; }
        public string Profession { get; set; }
        public string PassPortType { get; set; }
        public string DocumentIssueDate { get; set; }
        public string DocumentIssuePlace { get; set; }
        public string PreviousNationalityCountry { get; set; }
        public string BirthCountry { get; set; }
        public string Emirate { get; set; }
        public string City { get; set; }
        public string Area { get; set; }
        public string Street { get; set; }
        public string Building_Villa { get; set; }
        public string Floor { get; set; }
        public string Flat_Villano { get; set; }
        public string OutCity { get; set; }
        public string OutAddress { get; set; }
        /// <summary>
        /// A single PhoneNumber string, where VisaPassengerDto uses Phone_PhoneNumber.
        /// </summary>
        public string PhoneNumber { get; set; }
        public string Category { get; set; }
    }
}
