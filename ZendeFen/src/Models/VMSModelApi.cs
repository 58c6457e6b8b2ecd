/*
 * Defines request and response shapes for a visa service. They cover looking up visa types for a
 * destination and nationality, searching with prices, and booking with passenger details and
 * document uploads. They also cover back-office calls that fetch pending bookings for a bot,
 * record status history, change file numbers, status and attachments, and download visa files.
 * VisaBookModel and NewVisaBookModel each pair search details with the same
 * VisaPassengerRequestModel list and differ only in the search model they embed.
 * VisaPassengerRequestModel is the only type with logic: several of its setters store text
 * upper-cased. FrontPassportDetails, BackPassportDetails and ApiResponseModel map snake_case JSON
 * keys onto PascalCase properties.
 */
using System;
using System.Collections.Generic;

namespace ZendeFen.Models
{
    public class AvailableVisaModel
    {
        public string Destination { get; set; }
        public string CountryOfNationality { get; set; }

        /// <summary>
        /// Newtonsoft.Json matches names case-insensitively when reading, so a key "locale" or
        /// "Locale" both bind here; on output the key is written as "locale".
        /// </summary>
        public string locale { get; set; }

    }

    public class AvailableVisaResponseModel
    {
        public string VisaTypeId { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// MaxDays and Visa_Child_Upper_Age are strings, so a reader must parse them, for example
        /// "30" to 30.
        /// </summary>
        public string MaxDays { get; set; }

        public string Visa_Child_Upper_Age { get; set; }

    }

    public class VisaSearchModel
    {
        public string Destination { get; set; }
        public string CountryofResidence { get; set; }
        public string CountryOfNationality { get; set; }
        public int VisaTypeId { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so if the JSON omits it the value is 0001-01-01. The
        /// same holds for every plain DateTime member in this file.
        /// </summary>
        public DateTime VisaDepartureDate { get; set; }

        public int adultsCount { set; get; }
        public int childrenCount { set; get; }

        public string locale { get; set; }

        /// <summary>
        /// The search model carries prices for adults and for children; these members do not
        /// compute a total.
        /// </summary>
        public decimal adultPrice { get; set; }
        public decimal childrenPrice { get; set; }

    }

    public class VisaBookResponseModel
    {

        public string Destination { get; set; }
        public string Visatype { get; set; }
        /// <summary>
        /// The departure date is text here, unlike the DateTime in the search models, so no format
        /// is applied when it is written.
        /// </summary>
        public string DepartureDate { set; get; }
        public int adultsCount { set; get; }
        public int childrenCount { set; get; }

        public decimal NetPrice { get; set; }

    }

    /// <summary>
    /// Response is a dictionary keyed by name with object values, so each entry can hold any JSON
    /// value. Without NullValueHandling, a null Errors or Warning is written out as null.
    /// </summary>
    public class VisaCommonResultApiModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        public List<object> Errors { get; set; }
        public List<object> Warning { get; set; }
        public Dictionary<string, object> Response { get; set; }

    }


    /// <summary>
    /// Same envelope as VisaCommonResultApiModel without the Warning list.
    /// </summary>
    public class VisaDocumentResultApiModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        public List<object> Errors { get; set; }

        public Dictionary<string, object> Response { get; set; }

    }


    public class VisaBookModel
    {
        public VisaSearchModel VisaDetails { get; set; }
        public List<VisaPassengerRequestModel> Passengers { get; set; }
    }



    public class VisaPassengerRequestModel
    {
        public string Type { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Each upper-cased member pairs a public backing field with a property. The setter stores
        /// null or "" unchanged and otherwise stores value.ToUpper(), so "smith" becomes "SMITH"
        /// and a lone space stays " ". Because the fields are public, assigning _FirstName directly
        /// skips the upper-casing. Newtonsoft.Json also serializes public fields, so the output
        /// carries both _FirstName and FirstName.
        /// </summary>
        public string _FirstName;
        public string FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                // ToUpper follows the current culture, so the stored letters depend on the culture
                // of the thread that runs the setter.
                if (string.IsNullOrEmpty(value)) _FirstName = value;
                else _FirstName = value.ToUpper();
            }
        }
        /// <summary>
        /// MiddleName is backed by _MiddelName and follows the same null-or-empty-else-upper rule.
        /// </summary>
        public string _MiddelName;
        public string MiddleName
        {
            get
            {
                return _MiddelName;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _MiddelName = value;
                else _MiddelName = value.ToUpper();
            }
        }
        public string _LastName;
        public string LastName
        {
            get
            {
                return _LastName;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _LastName = value;
                else _LastName = value.ToUpper();
            }
        }
        public string _MotherName;
        public string MotherName
        {
            get
            {
                return _MotherName;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _MotherName = value;
                else _MotherName = value.ToUpper();
            }
        }
        public string _FatherName;
        public string FatherName
        {
            get
            {
                return _FatherName;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _FatherName = value;
                else _FatherName = value.ToUpper();
            }
        }
        /// <summary>
        /// DateOfBirth, Email, the document countries, Address and BirthPlace are kept exactly as
        /// sent, with no case change or format check.
        /// </summary>
        public string DateOfBirth { get; set; }
        public string Email { get; set; }
        public string DocumentIssueCountry { get; set; }
        /// <summary>
        /// PassportNumber is upper-cased as well, so "ab1234567" is stored as "AB1234567".
        /// </summary>
        public string _PassportNumber;
        public string PassportNumber
        {
            get
            {
                return _PassportNumber;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _PassportNumber = value;
                else _PassportNumber = value.ToUpper();
            }
        }
        public string Address { get; set; }
        public string DocumentNationalityCountry { get; set; }
        public string BirthPlace { get; set; }
        public string DocumentExpireDate { get; set; }
        /// <summary>
        /// MaritalStatus, Religion, Education and Profession also upper-case, so "married" is
        /// stored as "MARRIED".
        /// </summary>
        public string _MaritalStatus;
        public string MaritalStatus
        {
            get
            {
                return _MaritalStatus;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _MaritalStatus = value;
                else _MaritalStatus = value.ToUpper();
            }
        }
        public string _Religion;
        public string Religion
        {
            get
            {
                return _Religion;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _Religion = value;
                else _Religion = value.ToUpper();
            }
        }
        public string _Education;
        public string Education
        {
            get
            {
                return _Education;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _Education = value;
                else _Education = value.ToUpper();
            }
        }
        public string _Profession;
        public string Profession
        {
            get
            {
                return _Profession;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _Profession = value;
                else _Profession = value.ToUpper();
            }
        }
        /// <summary>
        /// The remaining passport and address members are plain strings and keep the case they were
        /// sent in.
        /// </summary>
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
        public string PhoneCountryCode { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Each entry pairs a document type with a file path; the list is null unless the sender
        /// supplies one.
        /// </summary>
        public List<VisaDocumenUpload> VisaDocumenUpload { get; set; }

    }

    public class VisaBookResultPriceApiModel
    {
        public string Type { get; set; }
        public decimal Pax_ServiceFee { get; set; }
        public decimal Pax_AutoDiscount { get; set; }
        public decimal Pax_BaseFare { get; set; }
        public decimal Pax_GrossServiceFee { get; set; }
        public decimal Pax_MarkupFee { get; set; }
        public decimal Pax_TotalAmount { get; set; }
        /// <summary>
        /// PaxQty is a short, so it holds at most 32767 passengers per price row.
        /// </summary>
        public short PaxQty { get; set; }

    }






    public class VisaCountryModel
    {
        public string CountryCode { get; set; }
        /// <summary>
        /// LanguageId is a plain int, so an omitted value reads as 0.
        /// </summary>
        public int LanguageId { get; set; }
    }





    public class VisaTypeModel
    {
        public string Destination { get; set; }
        public string CountryCode { get; set; }
        public int LanguageId { get; set; }
    }





    public class NewVisaBookModel
    {
        public NewVisaSearchModel VisaDetails { get; set; }
        public List<VisaPassengerRequestModel> Passengers { get; set; }
    }


    /// <summary>
    /// Unlike VisaSearchModel, this model selects by VMSFeeid and Visatypeid and carries no adult
    /// or child price fields.
    /// </summary>
    public class NewVisaSearchModel
    {
        public string Destination { get; set; }
        public string CountryofResidence { get; set; }
        public string CountryOfNationality { get; set; }

        public int VMSFeeid { set; get; }
        public int Visatypeid { set; get; }
        public DateTime VisaDepartureDate { get; set; }

        public int adultsCount { set; get; }
        public int childrenCount { set; get; }

        public string locale { get; set; }


    }


    public class VisaDocumenUpload
    {
        public string DocType { get; set; }

        public string FilePath { get; set; }


    }

    public class FetchVisaBookingRequest
    {
        public int BotID { get; set; }
    }



    public class FetchVisaBookingResponce
    {
        /// <summary>
        /// This lists plain int identifiers, returned as a list without further detail.
        /// </summary>
        public List<int> VisaBookings { get; set; }
    }

    public class UpdateRobotStatusRequest
    {
        public int RobotID { get; set; }
        public string WorkStatus { get; set; }
        public int NextRunTime { get; set; }
    }


    public class AddVisaHistoryRequest
    {
        public int Paxid { get; set; }
        public string Visa_Status { get; set; }
        public string Remark { get; set; }
        public string Owner { get; set; }
        public string Entity { get; set; }
        public string UserID { get; set; }
        /// <summary>
        /// If timestamp is omitted it reads as DateTime.MinValue, 0001-01-01.
        /// </summary>
        public DateTime timestamp { get; set; }
        public string VisaHistoryDocPath { get; set; }

    }


    public class UploadVisaAttchmentRequest
    {
        public int PaxID { get; set; }
    }

    public class VisaEmailConfigurationResponse
    {

        public object Errors { get; set; }
        public VisaEmailConfiguration VisaEmailConfiguration { get; set; }

    }



    public class UpdateBookPaxDetailsRequest
    {
        public int PaxId { get; set; }
        /// <summary>
        /// The status and user members are plain strings, so any value is accepted here.
        /// </summary>
        public string gdrfad_status { get; set; }
        public string gdrfad_User { get; set; }
        public string TicketNo { get; set; }
        public string AgencyName { get; set; }
    }
    public class CheckDocumentNumberRequest
    {
        public int PaxId { get; set; }

        public string PassportNumber { get; set; }

    }

    public class FetchVisaBooking
    {
        public int BotID { get; set; }
        /// <summary>
        /// StartPaxID and EndPaxID are sent together with GetAlldata; all three default to 0 or
        /// false when omitted.
        /// </summary>
        public int StartPaxID { get; set; }
        public int EndPaxID { get; set; }
        public bool GetAlldata { get; set; }
    }

    public class FetchpendingVisa
    {
        public int PaxID { get; set; }

        public int SuperPNRNo
        {
            get; set;
        }
        public string PaxName { get; set; }
        public int BookingId { get; set; }
        public DateTime TravelDate { get; set; }


    }

    public class VisaDependentDetails
    {
        public string VisaName { get; set; }
        public string Nationality { get; set; }
        public string FileNumber { get; set; }
        public string Filetype { get; set; }
        public string Visatype { get; set; }
        /// <summary>
        /// Issuedate and Validitydate are non-nullable, so a missing date reads as 0001-01-01
        /// rather than null.
        /// </summary>
        public DateTime Issuedate { get; set; }
        public DateTime Validitydate { get; set; }
        public string VisaStatus { get; set; }
    }

    public class VisaFilenumber
    {
        public int PaxiD { get; set; }
        /// <summary>
        /// CurrentFileNo and TargetFileNo are sent as a pair for the passenger identified by PaxiD.
        /// </summary>
        public string CurrentFileNo { get; set; }
        public string TargetFileNo { get; set; }
    }

    public class FrontPassportDetails
    {
        /// <summary>
        /// Keys such as "surname":"DOE" bind to Surname through these attributes. The AR members
        /// have no attribute, so they bind only to keys named like the property, such as
        /// "SurnameAR", and are written under that name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("authority")]
        public string PlaceOfIssue { get; set; }

        public string PlaceOfIssueAR { get; set; }

        [Newtonsoft.Json.JsonProperty("code")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("date_of_birth")]
        public string DateOfBirth { get; set; }

        [Newtonsoft.Json.JsonProperty("date_of_expiration")]
        public string DateOfExpiration { get; set; }

        [Newtonsoft.Json.JsonProperty("date_of_issue")]
        public string DateOfIssue { get; set; }

        /// <summary>
        /// The front side reads "father_names" while BackPassportDetails reads "father_name", so
        /// the two classes expect different keys for the father's name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("father_names")]
        public string FatherName { get; set; }
        public string FatherNameAR { get; set; }

        [Newtonsoft.Json.JsonProperty("given_names")]
        public string GivenName { get; set; }

        public string GivenNameAR { get; set; }

        [Newtonsoft.Json.JsonProperty("nationality")]
        public string Nationality { get; set; }

        [Newtonsoft.Json.JsonProperty("passport_number")]
        public string PassportNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("place_of_birth")]
        public string PlaceOfBirth { get; set; }

        public string PlaceOfBirthAR { get; set; }

        [Newtonsoft.Json.JsonProperty("sex")]
        public string Gender { get; set; }

        [Newtonsoft.Json.JsonProperty("surname")]
        public string Surname { get; set; }

        public string SurnameAR { get; set; }

        [Newtonsoft.Json.JsonProperty("type")]
        public string Type { get; set; }
    }




    public class BackPassportDetails
    {
        [Newtonsoft.Json.JsonProperty("address")]
        public string Address { get; set; }

        [Newtonsoft.Json.JsonProperty("city")]
        public string City { get; set; }

        [Newtonsoft.Json.JsonProperty("country")]
        public string Country { get; set; }

        [Newtonsoft.Json.JsonProperty("district")]
        public string District { get; set; }

        [Newtonsoft.Json.JsonProperty("father_name")]
        public string FatherName { get; set; }

        public string FatherNameAR { get; set; }

        [Newtonsoft.Json.JsonProperty("file_number")]
        public string FileNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("mother_name")]
        public string MotherName { get; set; }
        public string MotherNameAR { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
        public string NameAR { get; set; }

        [Newtonsoft.Json.JsonProperty("old_passport_number")]
        public string OldPassportNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("passport_number")]
        public string PassportNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("pin_code")]
        public string PinCode { get; set; }

        [Newtonsoft.Json.JsonProperty("spouse_name")]
        public string SpouseName { get; set; }

        public string SpouseNameAR { get; set; }

        [Newtonsoft.Json.JsonProperty("state")]
        public string State { get; set; }
    }

    public class ResponseData
    {
        /// <summary>
        /// PassportDetails is typed object, so Newtonsoft.Json reads a JSON object here as a
        /// JObject. It can then be turned into FrontPassportDetails or BackPassportDetails with
        /// ToObject.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("passport_details")]
        public object PassportDetails { get; set; }
    }
    public class ApiResponseModel
    {
        /// <summary>
        /// A matching payload looks like
        /// {"passport_side":"...","response":{"passport_details":{...}}}, where passport_side is
        /// kept as text next to the details.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("passport_side")]
        public string PassportSide { get; set; }

        [Newtonsoft.Json.JsonProperty("response")]
        public ResponseData Response { get; set; }
    }
    


    public class UpdateVisaStatusRequest
    {       
        public string VisaFileNo { get; set; }
        public string VisaStatus { get; set; }
        /// <summary>
        /// The entered and exit dates are strings, so no date format is applied to them here.
        /// </summary>
        public string VisaEnteredDate { get; set; }
        public string VisaExistedDate { get; set; }
    }



    
    public class UpdateVisaAttachmentRequest
    {
        
        public string VisaFileNo { get; set; }       
        public string VisaAttachmentPath { get; set; }
    }


    public class DownloadVisaFile
    {
        public string DocumentType { get; set; }
        public string VisaFileNo { get; set; }
        public string PassPortNo { get; set; }
        /// <summary>
        /// The file content travels as base64 text, which decodes to three bytes for every four
        /// characters, so a 4000-character string yields about 3000 bytes.
        /// </summary>
        public string VisaFileBase64String { get; set; }
        public string AgentCode { get; set; }
    }

}
