/*
 * Passenger details for a booking request. The FirstName, SurName and DocumentNumber setters
 * upper-case any non-empty input, and every other member stores its value as given.
 */
namespace ZendeFen.Models;

public class PassengerRequestModel
{

    /// <summary>
    /// These backing fields are public, so assigning them directly skips the upper-casing that the
    /// properties apply.
    /// </summary>
    public string _FirstName;
    public string _LastName;
    public string _SurName;
    public string _DocumentNumber;
    public string Type { get; set; }

    public string Email { get; set; }

    public string Title { get; set; }
    /// <summary>
    /// Null and empty values are stored unchanged. Anything else is upper-cased with
    /// current-culture rules, so "abc" is read back as "ABC".
    /// </summary>
    public string FirstName { get { return _FirstName; }
        set
        {
            if (string.IsNullOrEmpty(value))
            { _FirstName = value; }
            else
            {
                _FirstName = value.ToUpper();
            }
        }
    }

    public string SurName { get { return _SurName; }
        set
        {
            if (string.IsNullOrEmpty(value))
            { _SurName = value; }
            else
            {
                _SurName = value.ToUpper();
            }
        }
    }
    /// <summary>
    /// Dates are non-nullable DateTime values, so a date left unset reads as DateTime.MinValue.
    /// </summary>
    public DateTime DateOfBirth { get; set; }
    public string DocumentIssueCountry { get; set; }
    public string DocumentNumber
    {    get { return _DocumentNumber; }
        set
        {
            if (string.IsNullOrEmpty(value))
            { _DocumentNumber = value; }
            else
            {
                _DocumentNumber = value.ToUpper();
            }
        }
    }

    public string DocumentNationalityCountry { get; set; }
    public DateTime DocumentExpireDate { get; set; }
    public DateTime DocumentIssueDate { get; set; }
    public string Gender { get; set; }
    public string PhoneCountryCode { get; set; }
    public string PhoneNumber { get; set; }
    public string DocumentType { get; set; }
    public string MembershipID { get; set; }
    public string TravelingCarrierCode { get; set; }
}
