/*
 * Holds a country name and code as strings behind [DataMember] properties. Each setter assigns
 * only when the new string differs, and the two values are never checked against each other.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_FetchHotelCountry_Result : usp_FetchHotelCountryResult
{
    private string _countryName;

    private string _countryCode;

    [DataMember]
    public string CountryName
    {
        get
        {
            return _countryName;
        }
        set
        {
            if (_countryName != value)
            {
                _countryName = value;
            }
        }
    }

    [DataMember]
    public string CountryCode
    {
        get
        {
            return _countryCode;
        }
        set
        {
            // Case-sensitive comparison: a code that differs only in case replaces the stored one.
            if (_countryCode != value)
            {
                _countryCode = value;
            }
        }
    }
}
