/*
 * Carries a country id and name in private fields behind [DataMember] properties. Each setter
 * stores the value only when it differs from the current one and has no other effect.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_FetchHotelAllCountry_Result : usp_FetchHotelAllCountryResult
{
    /// <summary>
    /// An unset instance reports CountryId 0 and CountryName null.
    /// </summary>
    private int _countryId;

    private string _countryName;

    [DataMember]
    public int CountryId
    {
        get
        {
            return _countryId;
        }
        set
        {
            if (_countryId != value)
            {
                _countryId = value;
            }
        }
    }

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
}
