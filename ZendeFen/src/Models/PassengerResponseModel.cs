/*
 * Booking reply shape: booking information plus one detail record per passenger. Dates are kept as
 * strings rather than DateTime, so their format is whatever the producer wrote.
 */
namespace ZendeFen.Models;

/// <summary>
/// Per-passenger record with ticket number, status and fare breakdown. Total is stored, not
/// computed from BaseFare, Tax and YQ, and nothing here requires exactly one IsLeadPax to be true.
/// </summary>
public class PassengerBookDetailsResponseModel
{
    public int PaxReferenceNo { get; set; }
    public string Type { get; set; }

    public string Email { get; set; }

    public string Title { get; set; }
    public string FirstName { get; set; }

    public string SurName { get; set; }
    public string DateOfBirth { get; set; }
    public string DocumentIssueCountry { get; set; }
    public string DocumentNumber { get; set; }

    public string DocumentNationalityCountry { get; set; }
    public string DocumentExpireDate { get; set; }
    public string DocumentIssueDate { get; set; }
    public string Gender { get; set; }
    public string PhoneCountryCode { get; set; }
    public string PhoneNumber { get; set; }
    public string DocumentType { get; set; }
    public string MembershipID { get; set; }
    public string TravelingCarrierCode { get; set; }
    public string TicketNo { get; set; }
    public decimal BaseFare { get; set; }

    public decimal Tax { get; set; }

    public decimal YQ { get; set; }

    public decimal Total { get; set; }

    public bool IsLeadPax { get; set; }
    public string TicketStatus { get; set; }
}

/// <summary>
/// BookDate is a string and SearchId an int, unlike the string search identifiers used in
/// FlightModel.cs.
/// </summary>
public class PassengerBookResponseModel
{
    public int BookingRefrenceNo { get; set; }
    public string BookDate { get; set; }
    public string RecordLocator { get; set; }
    public int SearchId { get; set; }
}

public class PassengerResponseModel
{
    public PassengerBookResponseModel BookingInformation { get; set; }
    public List<PassengerBookDetailsResponseModel> PassengersDetails { get; set; }
}
