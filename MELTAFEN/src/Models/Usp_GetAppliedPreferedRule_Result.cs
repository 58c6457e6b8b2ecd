/*
 * Holds one preference rule record: an Int32 id, a name, an optional preference number and
 * priority, type and scope strings for supplier, location, hotel, airport and airline, and an
 * optional active flag. Every value lives in a private field behind a DataMember property. Each
 * setter stores the incoming value only when it compares unequal. No member reads another, so
 * properties can be set in any order.
 */
using System.Runtime.Serialization;
using System;
namespace MELTAFEN.Models
{
public class Usp_GetAppliedPreferedRule_Result : Usp_GetAppliedPreferedRuleResult 
{
	
	/// <summary>
	/// PreferedId is non-nullable and reads as 0 until assigned.
	/// </summary>
	private Int32 _preferedId;
	
	private string _preferedRuleName;
	
	/// <summary>
	/// PreferenceNumber and Priority are separate nullable ints; nothing here orders records by
	/// them or checks their range.
	/// </summary>
	private Nullable<Int32> _preferenceNumber;
	
	private string _preferedType;
	
	private Nullable<Int32> _priority;
	
	private string _supplier;
	
	private string _country;
	
	private string _city;
	
	private string _hotelChain;
	
	private string _hotelName;
	
	private string _airport;
	
	private string _airline;
	
	private string _applyTo;
	
	private string _appliedTo_List;
	
	/// <summary>
	/// IsActive is nullable here, so an unset record reads as null rather than false.
	/// </summary>
	private Nullable<bool> _isActive;

[DataMember]
	public Int32 PreferedId
	{
		get
		{
			return _preferedId;
		}
		set
		{
			if (_preferedId != value)
			{
				_preferedId = value;
			}
		}
	}

[DataMember]
	public string PreferedRuleName
	{
		get
		{
			return _preferedRuleName;
		}
		set
		{
			if (_preferedRuleName != value)
			{
				_preferedRuleName = value;
			}
		}
	}

[DataMember]
	public Nullable<Int32> PreferenceNumber
	{
		get
		{
			return _preferenceNumber;
		}
		set
		{
			// With null stored, assigning 0 compares unequal and stores 0, which keeps a real zero
			// distinct from no value.
			if (_preferenceNumber != value)
			{
				_preferenceNumber = value;
			}
		}
	}

[DataMember]
	public string PreferedType
	{
		get
		{
			return _preferedType;
		}
		set
		{
			if (_preferedType != value)
			{
				_preferedType = value;
			}
		}
	}

[DataMember]
	public Nullable<Int32> Priority
	{
		get
		{
			return _priority;
		}
		set
		{
			if (_priority != value)
			{
				_priority = value;
			}
		}
	}

[DataMember]
	public string Supplier
	{
		get
		{
			return _supplier;
		}
		set
		{
			if (_supplier != value)
			{
				_supplier = value;
			}
		}
	}

[DataMember]
	public string Country
	{
		get
		{
			return _country;
		}
		set
		{
			if (_country != value)
			{
				_country = value;
			}
		}
	}

[DataMember]
	public string City
	{
		get
		{
			return _city;
		}
		set
		{
			if (_city != value)
			{
				_city = value;
			}
		}
	}

[DataMember]
	public string HotelChain
	{
		get
		{
			return _hotelChain;
		}
		set
		{
			if (_hotelChain != value)
			{
				_hotelChain = value;
			}
		}
	}

[DataMember]
	public string HotelName
	{
		get
		{
			return _hotelName;
		}
		set
		{
			if (_hotelName != value)
			{
				_hotelName = value;
			}
		}
	}

[DataMember]
	public string Airport
	{
		get
		{
			return _airport;
		}
		set
		{
			if (_airport != value)
			{
				_airport = value;
			}
		}
	}

[DataMember]
	public string Airline
	{
		get
		{
			return _airline;
		}
		set
		{
			if (_airline != value)
			{
				_airline = value;
			}
		}
	}

[DataMember]
	public string ApplyTo
	{
		get
		{
			return _applyTo;
		}
		set
		{
			if (_applyTo != value)
			{
				_applyTo = value;
			}
		}
	}

[DataMember]
	public string AppliedTo_List
	{
		get
		{
			return _appliedTo_List;
		}
		set
		{
			if (_appliedTo_List != value)
			{
				_appliedTo_List = value;
			}
		}
	}

[DataMember]
	public Nullable<bool> IsActive
	{
		get
		{
			return _isActive;
		}
		set
		{
			// Null against null compares equal, so assigning null to an unset flag changes
			// nothing.
			if (_isActive != value)
			{
				_isActive = value;
			}
		}
	}
}
}
