/*
 * Pairs an int city id with a city name, each guarded so that a setter writes only on change and
 * does nothing else.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_FetchHotelCityByCountryId_Result : usp_FetchHotelCityByCountryIdResult
{
    /// <summary>
    /// Reads 0 until assigned, while CityName starts as null.
    /// </summary>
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
            // Compares string contents, so an equal string keeps the stored instance.
            if (_cityName != value)
            {
                _cityName = value;
            }
        }
    }
}
