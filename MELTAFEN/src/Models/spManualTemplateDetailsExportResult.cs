/*
 * Flattens one manual template booking into a single passenger row with booking, amount and PNR
 * identifiers, personal details, travel document fields, ticket number and travel type. The Column
 * attribute on Amount fixes its storage type, while the other members map by name.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class spManualTemplateDetailsExportResult
{
    public int BookingId
    {
        get;
        set;
    }

    public string Customer
    {
        get;
        set;
    }

    public DateTime BookDate
    {
        get;
        set;
    }

    /// <summary>
    /// Column type decimal(13,5) allows 13 digits in total with 5 after the point, so the largest
    /// magnitude is 99999999.99999. For example, 1234.5 is held as 1234.50000, and a value of
    /// 100000000 would not fit.
    /// </summary>
    [Column(TypeName = "decimal(13,5)")]
    public decimal Amount
    {
        get;
        set;
    }

    public string PNRNo
    {
        get;
        set;
    }

    /// <summary>
    /// A long, while PNRNo is a string, so the two identifiers cannot be compared or swapped
    /// directly.
    /// </summary>
    public long SuperPNR
    {
        get;
        set;
    }

    public string Title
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

    /// <summary>
    /// DOB and DocumentExpireDate are non-nullable DateTime values, so an unset value reads as
    /// DateTime.MinValue (0001-01-01) instead of null.
    /// </summary>
    public DateTime DOB
    {
        get;
        set;
    }

    public string DocumentNumber
    {
        get;
        set;
    }

    public string DocumentNationality
    {
        get;
        set;
    }

    public string DocumentCountry
    {
        get;
        set;
    }

    public DateTime DocumentExpireDate
    {
        get;
        set;
    }

    public string DocumentType
    {
        get;
        set;
    }

    public string TicketNo
    {
        get;
        set;
    }

    public string CountryofBirth
    {
        get;
        set;
    }

    public string TravelType
    {
        get;
        set;
    }

    public string Override
    {
        get;
        set;
    }
}
