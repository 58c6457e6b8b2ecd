namespace ZendeFen.Models;

/// <summary>
/// One passenger line on a booking response, carrying the request fields plus the ticket and fare
/// breakdown.
/// </summary>
public class PassengerBookDetailsResponseModel
{
    /// <summary>
    /// Refers to this passenger within the booking; isLeadPax marks the one treated as the lead.
    /// </summary>
    public int paxReferenceNo { get; set; }
    public string type { get; set; }

    public string email { get; set; }

    public string title { get; set; }
    public string firstName { get; set; }

    public string surName { get; set; }
    public string dateOfBirth { get; set; }
    public string documentIssueCountry { get; set; }
    public string documentNumber { get; set; }

    public string documentNationalityCountry { get; set; }
    public string documentExpireDate { get; set; }
    public string documentIssueDate { get; set; }
    public string gender { get; set; }
    public string phoneCountryCode { get; set; }
    public string phoneNumber { get; set; }
    public string documentType { get; set; }
    public string membershipID { get; set; }
    public string travelingCarrierCode { get; set; }
    public string ticketNo { get; set; }
    public decimal baseFare { get; set; }

    public decimal tax { get; set; }

    public decimal yq { get; set; }

    /// <summary>
    /// Stored on its own and not computed from baseFare, tax and yq here, so nothing keeps it equal
    /// to their sum.
    /// </summary>
    public decimal total { get; set; }

    public bool isLeadPax { get; set; }
    public string ticketStatus { get; set; }
}

public class PassengerBookResponseModel
{
    /// <summary>
    /// Spelling is part of the serialized name; correcting it changes the JSON contract.
    /// </summary>
    public int bookingRefrenceNo { get; set; }
    public string bookDate { get; set; }
    public string recordLocator { get; set; }
    public int searchId { get; set; }
}

/// <summary>
/// A booking header plus its passengers; passengersDetails may be null when deserialized from input
/// without that key.
/// </summary>
public class PassengerResponseModel
{
    public PassengerBookResponseModel bookingInformation { get; set; }
    public List<PassengerBookDetailsResponseModel> passengersDetails { get; set; }
}
