/*
 * Plain data holder with no logic in which every member is a string, including the birth, expiry,
 * departure and return dates and times. As a result, no parsing or format check happens here.
 */
namespace MELTAFEN.Models;

public class Sp_GetA2ABookingDetailsFromTemplateIDResult
{
    public string Type { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string Title { get; set; }

    public string DocumentNationality { get; set; }

    public string DOB { get; set; }

    public string DocumentNumber { get; set; }

    public string DocumentExpireDate { get; set; }

    public string DocumentCountry { get; set; }

    public string DocumentType { get; set; }

    /// <summary>
    /// FullName is stored on its own; nothing here builds it from FirstName and LastName.
    /// </summary>
    public string FullName { get; set; }

    public string DepartureDate { get; set; }

    public string DepartureTime { get; set; }

    public string ReturnDate { get; set; }

    public string ReturnTime { get; set; }

    public string ReturnFlightNo { get; set; }

    public string DepartureFlightNo { get; set; }
}
