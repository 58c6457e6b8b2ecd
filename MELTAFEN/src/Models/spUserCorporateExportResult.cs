/*
 * A flat export row for a corporate user. It carries department, nationality, country, city, meal
 * and seat as display names, then travel document details, contact and address fields, and a
 * family-member link. Apart from UserId, every value-type field is nullable, and the strings may
 * be null as well.
 */
using System;

namespace MELTAFEN.Models;

public class spUserCorporateExportResult
{
    public string DepartmentName
    {
        get;
        set;
    }

    public string NationalityName
    {
        get;
        set;
    }

    public string CountryName
    {
        get;
        set;
    }

    public string CityName
    {
        get;
        set;
    }

    public string MealName
    {
        get;
        set;
    }

    public string SeatName
    {
        get;
        set;
    }

    public string DocumentType
    {
        get;
        set;
    }

    public string DocumentNumber
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, so users without a document expiry come back as null rather than as a placeholder
    /// date.
    /// </summary>
    public DateTime? DocumentExpDate
    {
        get;
        set;
    }

    public string DocumentCountryOfIssue
    {
        get;
        set;
    }

    public string StaffID
    {
        get;
        set;
    }

    public string Email
    {
        get;
        set;
    }

    public string FirstName
    {
        get;
        set;
    }

    public string LastName
    {
        get;
        set;
    }

    public string Gender
    {
        get;
        set;
    }

    public string Title
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable date of birth; null is the only way to tell "unknown" apart from a real date.
    /// </summary>
    public DateTime? DOB
    {
        get;
        set;
    }

    public string Mobile
    {
        get;
        set;
    }

    public string Country_Dial_Code
    {
        get;
        set;
    }

    public string Area_Dial_Code
    {
        get;
        set;
    }

    public string Phone
    {
        get;
        set;
    }

    public string Address1
    {
        get;
        set;
    }

    public string Address2
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable long paired with the Relationship text; both can be absent for a user with no
    /// family link.
    /// </summary>
    public long? FamilyMemberid
    {
        get;
        set;
    }

    public string Relationship
    {
        get;
        set;
    }

    /// <summary>
    /// The only non-nullable value-type member, so it always holds a number and reads 0 when unset.
    /// </summary>
    public int UserId
    {
        get;
        set;
    }
}
