/*
 * Stores one city as an int id plus a name; setters skip the write when the value is unchanged and
 * otherwise simply assign.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_FetchHotelCityById_Result : usp_FetchHotelCityByIdResult
{
    /// <summary>
    /// Defaults to 0, so an unset id cannot be told apart from a stored 0.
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
            if (_cityName != value)
            {
                _cityName = value;
            }
        }
    }
}
