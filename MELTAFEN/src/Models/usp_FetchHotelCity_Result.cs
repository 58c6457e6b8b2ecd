/*
 * Holds CityId and CityName in backing fields; an inequality test guards each assignment but has
 * no other effect, so each acts like a plain property.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_FetchHotelCity_Result : usp_FetchHotelCityResult
{
    private int _cityId;

    private string _cityName;

    [DataMember]
    public int CityId
    {
        get
        {
            return _cityId;
        }
        set
        {
            if (_cityId != value)
            {
                _cityId = value;
            }
        }
    }

    [DataMember]
    public string CityName
    {
        get
        {
            return _cityName;
        }
        set
        {
            // Null and an empty string differ here, so switching between them does assign.
            if (_cityName != value)
            {
                _cityName = value;
            }
        }
    }
}
