/*
 * Holds CityId and CityName behind change-checked setters that have no side effects, and the two
 * values are never checked against each other.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_FetchHotelCityByCountryName_Result : usp_FetchHotelCityByCountryNameResult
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
            // int comparison: reassigning the current id leaves the object unchanged.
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
            if (_cityName != value)
            {
                _cityName = value;
            }
        }
    }
}
