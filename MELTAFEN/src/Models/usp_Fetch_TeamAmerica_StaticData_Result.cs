/*
 * Holds one record of static product data as twenty-eight [DataMember] properties, each backed by
 * a private field and a setter that assigns only when the value changes. Only id is an int. The
 * other twenty-seven, including coordinates, rating, ages, occupancy and NonRefundable, are kept
 * as raw strings with no parsing, trimming or validation, so consumers must convert them and
 * handle null, empty or malformed text themselves. No property depends on another, and nothing
 * happens on set beyond the assignment.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_Fetch_TeamAmerica_StaticData_Result : usp_Fetch_TeamAmerica_StaticDataResult
{
    /// <summary>
    /// The only non-string field: it reads 0 on a new instance, while every string field reads
    /// null.
    /// </summary>
    private int _id;

    private string _teamVendorID;

    private string _vendorName;

    private string _productCode;

    private string _productType;

    private string _productName;

    private string _latitude;

    private string _longitude;

    private string _hotelRating;

    private string _childAge;

    private string _maximumOccupancy;

    private string _familyPlan;

    private string _vendorImage;

    private string _vendorDescription;

    private string _vendorAddress1;

    private string _vendorAddress2;

    private string _vendorState;

    private string _cityName;

    private string _webPriority;

    private string _mealPlan;

    private string _roomType;

    private string _permRoomCode;

    private string _nonRefundable;

    private string _vendorCountryISO;

    private string _vendorZip;

    private string _phone;

    private string _fax;

    private string _cityCode;

    /// <summary>
    /// With no Name given, [DataMember] takes the member name, so this one is the lower-case id,
    /// unlike the rest.
    /// </summary>
    [DataMember]
    public int id
    {
        get
        {
            return _id;
        }
        set
        {
            // int comparison: storing the same id again leaves the field untouched.
            if (_id != value)
            {
                _id = value;
            }
        }
    }

    [DataMember]
    public string TeamVendorID
    {
        get
        {
            return _teamVendorID;
        }
        set
        {
            // Stored as text, so leading zeros or letters are kept unchanged.
            if (_teamVendorID != value)
            {
                _teamVendorID = value;
            }
        }
    }

    [DataMember]
    public string VendorName
    {
        get
        {
            return _vendorName;
        }
        set
        {
            if (_vendorName != value)
            {
                _vendorName = value;
            }
        }
    }

    [DataMember]
    public string ProductCode
    {
        get
        {
            return _productCode;
        }
        set
        {
            if (_productCode != value)
            {
                _productCode = value;
            }
        }
    }

    [DataMember]
    public string ProductType
    {
        get
        {
            return _productType;
        }
        set
        {
            if (_productType != value)
            {
                _productType = value;
            }
        }
    }

    [DataMember]
    public string ProductName
    {
        get
        {
            return _productName;
        }
        set
        {
            if (_productName != value)
            {
                _productName = value;
            }
        }
    }

    /// <summary>
    /// Coordinates stay as strings, with no numeric range check, so text outside ±90 or text that
    /// cannot be parsed is kept as given.
    /// </summary>
    [DataMember]
    public string Latitude
    {
        get
        {
            return _latitude;
        }
        set
        {
            if (_latitude != value)
            {
                _latitude = value;
            }
        }
    }

    /// <summary>
    /// Same as Latitude; nothing pairs the two, so one can be set without the other.
    /// </summary>
    [DataMember]
    public string Longitude
    {
        get
        {
            return _longitude;
        }
        set
        {
            if (_longitude != value)
            {
                _longitude = value;
            }
        }
    }

    /// <summary>
    /// Text, not a number: ratings such as "4" and "4.0" are different values here, and each
    /// assigns.
    /// </summary>
    [DataMember]
    public string HotelRating
    {
        get
        {
            return _hotelRating;
        }
        set
        {
            if (_hotelRating != value)
            {
                _hotelRating = value;
            }
        }
    }

    /// <summary>
    /// Held as a string, with no age range or format enforced.
    /// </summary>
    [DataMember]
    public string ChildAge
    {
        get
        {
            return _childAge;
        }
        set
        {
            if (_childAge != value)
            {
                _childAge = value;
            }
        }
    }

    /// <summary>
    /// Any string is accepted; zero, negative or empty occupancy is not rejected.
    /// </summary>
    [DataMember]
    public string MaximumOccupancy
    {
        get
        {
            return _maximumOccupancy;
        }
        set
        {
            if (_maximumOccupancy != value)
            {
                _maximumOccupancy = value;
            }
        }
    }

    [DataMember]
    public string FamilyPlan
    {
        get
        {
            return _familyPlan;
        }
        set
        {
            if (_familyPlan != value)
            {
                _familyPlan = value;
            }
        }
    }

    /// <summary>
    /// Stored as given; this class never resolves or checks it.
    /// </summary>
    [DataMember]
    public string VendorImage
    {
        get
        {
            return _vendorImage;
        }
        set
        {
            if (_vendorImage != value)
            {
                _vendorImage = value;
            }
        }
    }

    [DataMember]
    public string VendorDescription
    {
        get
        {
            return _vendorDescription;
        }
        set
        {
            if (_vendorDescription != value)
            {
                _vendorDescription = value;
            }
        }
    }

    /// <summary>
    /// The address lines are separate fields; nothing joins them or requires the first before the
    /// second.
    /// </summary>
    [DataMember]
    public string VendorAddress1
    {
        get
        {
            return _vendorAddress1;
        }
        set
        {
            if (_vendorAddress1 != value)
            {
                _vendorAddress1 = value;
            }
        }
    }

    [DataMember]
    public string VendorAddress2
    {
        get
        {
            return _vendorAddress2;
        }
        set
        {
            if (_vendorAddress2 != value)
            {
                _vendorAddress2 = value;
            }
        }
    }

    [DataMember]
    public string VendorState
    {
        get
        {
            return _vendorState;
        }
        set
        {
            if (_vendorState != value)
            {
                _vendorState = value;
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

    /// <summary>
    /// A string, so ordering by it would compare text, and "10" sorts before "9" under ordinal
    /// comparison.
    /// </summary>
    [DataMember]
    public string WebPriority
    {
        get
        {
            return _webPriority;
        }
        set
        {
            if (_webPriority != value)
            {
                _webPriority = value;
            }
        }
    }

    [DataMember]
    public string MealPlan
    {
        get
        {
            return _mealPlan;
        }
        set
        {
            if (_mealPlan != value)
            {
                _mealPlan = value;
            }
        }
    }

    [DataMember]
    public string RoomType
    {
        get
        {
            return _roomType;
        }
        set
        {
            if (_roomType != value)
            {
                _roomType = value;
            }
        }
    }

    [DataMember]
    public string PermRoomCode
    {
        get
        {
            return _permRoomCode;
        }
        set
        {
            if (_permRoomCode != value)
            {
                _permRoomCode = value;
            }
        }
    }

    /// <summary>
    /// A string rather than a bool, so callers decide which texts mean true; any value, null
    /// included, is stored.
    /// </summary>
    [DataMember]
    public string NonRefundable
    {
        get
        {
            return _nonRefundable;
        }
        set
        {
            if (_nonRefundable != value)
            {
                _nonRefundable = value;
            }
        }
    }

    /// <summary>
    /// No length or case check, so lowercase or longer codes are stored as given.
    /// </summary>
    [DataMember]
    public string VendorCountryISO
    {
        get
        {
            return _vendorCountryISO;
        }
        set
        {
            if (_vendorCountryISO != value)
            {
                _vendorCountryISO = value;
            }
        }
    }

    /// <summary>
    /// Text, so leading zeros are kept.
    /// </summary>
    [DataMember]
    public string VendorZip
    {
        get
        {
            return _vendorZip;
        }
        set
        {
            if (_vendorZip != value)
            {
                _vendorZip = value;
            }
        }
    }

    /// <summary>
    /// Phone and Fax accept any string, with no format normalisation.
    /// </summary>
    [DataMember]
    public string Phone
    {
        get
        {
            return _phone;
        }
        set
        {
            if (_phone != value)
            {
                _phone = value;
            }
        }
    }

    [DataMember]
    public string Fax
    {
        get
        {
            return _fax;
        }
        set
        {
            if (_fax != value)
            {
                _fax = value;
            }
        }
    }

    /// <summary>
    /// Separate from CityName; nothing keeps the code and the name consistent.
    /// </summary>
    [DataMember]
    public string CityCode
    {
        get
        {
            return _cityCode;
        }
        set
        {
            // Like the other setters, an equal string by content leaves the stored instance in
            // place.
            if (_cityCode != value)
            {
                _cityCode = value;
            }
        }
    }
}
