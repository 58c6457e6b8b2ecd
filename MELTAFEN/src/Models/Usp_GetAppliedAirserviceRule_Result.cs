/*
 * Holds one air service rule record as plain values: matching lists and codes, amount and
 * percentage figures, slab bounds, sale and travel date windows, booking-day offsets and audit
 * fields. Each value sits in a private field behind a get/set property tagged DataMember for
 * data-contract serialization. No member reads or checks another, nothing is validated, and
 * properties can be set or read in any order. Each setter stores the incoming value only when it
 * compares unequal to the current one.
 */
using System.Runtime.Serialization;
using System;
namespace MELTAFEN.Models
{
/// <summary>
/// Extends Usp_GetAppliedAirserviceRuleResult and adds only fields and properties; no constructor
/// is declared, so every field starts at its type default.
/// </summary>
public class Usp_GetAppliedAirserviceRule_Result : Usp_GetAppliedAirserviceRuleResult 
{
	
	/// <summary>
	/// Int16 holds -32768 to 32767, so wider values must be converted before assignment; an unset
	/// record reads as 0.
	/// </summary>
	private Int16 _serviceRuleId;
	
	/// <summary>
	/// Nullable fields start as null, so an absent value stays distinct from zero.
	/// </summary>
	private Nullable<Int16> _serviceRuleTypeId;
	
	/// <summary>
	/// String fields start as null rather than empty; list-named fields are kept as single strings,
	/// and nothing here splits or parses them.
	/// </summary>
	private string _appliedTo_Type;
	
	private string _appliedTo_List;
	
	private string _fareClassList;
	
	private string _countryCode;
	
	private string _cityCodeList;
	
	private string _airlineCodeList;
	
	private string _sFType;
	
	/// <summary>
	/// Amount and Percentage are independent; nothing in this class computes one from the other or
	/// requires that only one be set.
	/// </summary>
	private Nullable<decimal> _amount;
	
	private Nullable<decimal> _percentage;
	
	/// <summary>
	/// IsActive is a plain bool, so an unset record reads as false, unlike the nullable flags that
	/// follow.
	/// </summary>
	private bool _isActive;
	
	private Nullable<bool> _isDealcode;
	
	private string _tripTypeRuleId_List;
	
	private string _applyOn;
	
	private Nullable<bool> _isRetain;
	
	private Nullable<int> _executionSequence;
	
	private Nullable<int> _zoneId;
	
	private string _fareBasisCode;
	
	private string _journeyType;
	
	/// <summary>
	/// FromAmount and ToAmount are stored as given; no check keeps FromAmount at or below ToAmount.
	/// </summary>
	private Nullable<decimal> _fromAmount;
	
	private Nullable<decimal> _toAmount;
	
	private string _slabApplyOn;
	
	private string _supplier;
	
	private string _couponCode;
	
	private string _rBD_Code;
	
	private string _deal_Code;
	
	/// <summary>
	/// The four date fields form two from/to pairs with no ordering check; null leaves that bound
	/// empty.
	/// </summary>
	private Nullable<System.DateTime> _saleDateFrom;
	
	private Nullable<System.DateTime> _saleDateTo;
	
	private Nullable<System.DateTime> _travelDateFrom;
	
	private Nullable<System.DateTime> _travelDateTo;
	
	/// <summary>
	/// The book-day fields are nullable ints with no range check, so negative or reversed values
	/// are kept as assigned.
	/// </summary>
	private Nullable<int> _bookFromDays;
	
	private Nullable<int> _bookToDays;
	
	private string _flightNo;
	
	private string _sourceCountryCode;
	
	private string _sourceCityCode;
	
	private Nullable<int> _sourceZone;
	
	private string _createdBy;
	
	/// <summary>
	/// CreatedOn is not nullable, so an unset record reads as DateTime.MinValue rather than null.
	/// </summary>
	private System.DateTime _createdOn;
	
	private string _modifiedBy;
	
	private Nullable<System.DateTime> _modifiedOn;
	
	private string _createdIPAddress;
	
	private string _modifiedIPAddress;
	
	private string _pCC;
	
	private string _validatingAirlineList;
	
	private string _tourCode;
	
	private string _pricingType;
	
	private string _viaCountryCode;
	
	private string _viaCityCode;

/// <summary>
/// Every property below has this shape, and no change event or flag is raised either way; the
/// unequal check still decides which form of an equal decimal or DateTime value is kept, as noted
/// below.
/// </summary>
[DataMember]
	public Int16 ServiceRuleId
	{
		get
		{
			return _serviceRuleId;
		}
		set
		{
			if (_serviceRuleId != value)
			{
				_serviceRuleId = value;
			}
		}
	}

[DataMember]
	public Nullable<Int16> ServiceRuleTypeId
	{
		get
		{
			return _serviceRuleTypeId;
		}
		set
		{
			// Lifted comparison on Nullable<Int16>: with null stored, the value 3 compares unequal
			// and is stored; null against null compares equal and nothing changes.
			if (_serviceRuleTypeId != value)
			{
				_serviceRuleTypeId = value;
			}
		}
	}

[DataMember]
	public string AppliedTo_Type
	{
		get
		{
			return _appliedTo_Type;
		}
		set
		{
			// String inequality is ordinal and case-sensitive: with "ABC" stored, "abc" compares
			// unequal and replaces it, and null versus an empty string also counts as a change.
			if (_appliedTo_Type != value)
			{
				_appliedTo_Type = value;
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
	public string FareClassList
	{
		get
		{
			return _fareClassList;
		}
		set
		{
			if (_fareClassList != value)
			{
				_fareClassList = value;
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
			if (_countryCode != value)
			{
				_countryCode = value;
			}
		}
	}

[DataMember]
	public string CityCodeList
	{
		get
		{
			return _cityCodeList;
		}
		set
		{
			if (_cityCodeList != value)
			{
				_cityCodeList = value;
			}
		}
	}

[DataMember]
	public string AirlineCodeList
	{
		get
		{
			return _airlineCodeList;
		}
		set
		{
			if (_airlineCodeList != value)
			{
				_airlineCodeList = value;
			}
		}
	}

[DataMember]
	public string SFType
	{
		get
		{
			return _sFType;
		}
		set
		{
			if (_sFType != value)
			{
				_sFType = value;
			}
		}
	}

[DataMember]
	public Nullable<decimal> Amount
	{
		get
		{
			return _amount;
		}
		set
		{
			// Decimal equality ignores trailing zeros: with 1.0 stored, assigning 1.00 compares
			// equal, so 1.0 is kept and ToString still gives "1.0", not "1.00".
			if (_amount != value)
			{
				_amount = value;
			}
		}
	}

[DataMember]
	public Nullable<decimal> Percentage
	{
		get
		{
			return _percentage;
		}
		set
		{
			if (_percentage != value)
			{
				_percentage = value;
			}
		}
	}

[DataMember]
	public bool IsActive
	{
		get
		{
			return _isActive;
		}
		set
		{
			if (_isActive != value)
			{
				_isActive = value;
			}
		}
	}

[DataMember]
	public Nullable<bool> IsDealcode
	{
		get
		{
			return _isDealcode;
		}
		set
		{
			// Nullable<bool> has three states; assigning false over null compares unequal and
			// stores false.
			if (_isDealcode != value)
			{
				_isDealcode = value;
			}
		}
	}

[DataMember]
	public string TripTypeRuleId_List
	{
		get
		{
			return _tripTypeRuleId_List;
		}
		set
		{
			if (_tripTypeRuleId_List != value)
			{
				_tripTypeRuleId_List = value;
			}
		}
	}

[DataMember]
	public string ApplyOn
	{
		get
		{
			return _applyOn;
		}
		set
		{
			if (_applyOn != value)
			{
				_applyOn = value;
			}
		}
	}

[DataMember]
	public Nullable<bool> IsRetain
	{
		get
		{
			return _isRetain;
		}
		set
		{
			if (_isRetain != value)
			{
				_isRetain = value;
			}
		}
	}

[DataMember]
	public Nullable<int> ExecutionSequence
	{
		get
		{
			return _executionSequence;
		}
		set
		{
			if (_executionSequence != value)
			{
				_executionSequence = value;
			}
		}
	}

[DataMember]
	public Nullable<int> ZoneId
	{
		get
		{
			return _zoneId;
		}
		set
		{
			if (_zoneId != value)
			{
				_zoneId = value;
			}
		}
	}

[DataMember]
	public string FareBasisCode
	{
		get
		{
			return _fareBasisCode;
		}
		set
		{
			if (_fareBasisCode != value)
			{
				_fareBasisCode = value;
			}
		}
	}

[DataMember]
	public string JourneyType
	{
		get
		{
			return _journeyType;
		}
		set
		{
			if (_journeyType != value)
			{
				_journeyType = value;
			}
		}
	}

[DataMember]
	public Nullable<decimal> FromAmount
	{
		get
		{
			return _fromAmount;
		}
		set
		{
			if (_fromAmount != value)
			{
				_fromAmount = value;
			}
		}
	}

[DataMember]
	public Nullable<decimal> ToAmount
	{
		get
		{
			return _toAmount;
		}
		set
		{
			if (_toAmount != value)
			{
				_toAmount = value;
			}
		}
	}

[DataMember]
	public string SlabApplyOn
	{
		get
		{
			return _slabApplyOn;
		}
		set
		{
			if (_slabApplyOn != value)
			{
				_slabApplyOn = value;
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
	public string CouponCode
	{
		get
		{
			return _couponCode;
		}
		set
		{
			if (_couponCode != value)
			{
				_couponCode = value;
			}
		}
	}

[DataMember]
	public string RBD_Code
	{
		get
		{
			return _rBD_Code;
		}
		set
		{
			if (_rBD_Code != value)
			{
				_rBD_Code = value;
			}
		}
	}

[DataMember]
	public string Deal_Code
	{
		get
		{
			return _deal_Code;
		}
		set
		{
			if (_deal_Code != value)
			{
				_deal_Code = value;
			}
		}
	}

[DataMember]
	public Nullable<System.DateTime> SaleDateFrom
	{
		get
		{
			return _saleDateFrom;
		}
		set
		{
			// DateTime equality compares ticks only, so a value with the same ticks but a
			// different Kind counts as equal, and the stored Kind stays.
			if (_saleDateFrom != value)
			{
				_saleDateFrom = value;
			}
		}
	}

[DataMember]
	public Nullable<System.DateTime> SaleDateTo
	{
		get
		{
			return _saleDateTo;
		}
		set
		{
			if (_saleDateTo != value)
			{
				_saleDateTo = value;
			}
		}
	}

[DataMember]
	public Nullable<System.DateTime> TravelDateFrom
	{
		get
		{
			return _travelDateFrom;
		}
		set
		{
			if (_travelDateFrom != value)
			{
				_travelDateFrom = value;
			}
		}
	}

[DataMember]
	public Nullable<System.DateTime> TravelDateTo
	{
		get
		{
			return _travelDateTo;
		}
		set
		{
			if (_travelDateTo != value)
			{
				_travelDateTo = value;
			}
		}
	}

[DataMember]
	public Nullable<int> BookFromDays
	{
		get
		{
			return _bookFromDays;
		}
		set
		{
			if (_bookFromDays != value)
			{
				_bookFromDays = value;
			}
		}
	}

[DataMember]
	public Nullable<int> BookToDays
	{
		get
		{
			return _bookToDays;
		}
		set
		{
			if (_bookToDays != value)
			{
				_bookToDays = value;
			}
		}
	}

[DataMember]
	public string FlightNo
	{
		get
		{
			return _flightNo;
		}
		set
		{
			if (_flightNo != value)
			{
				_flightNo = value;
			}
		}
	}

[DataMember]
	public string SourceCountryCode
	{
		get
		{
			return _sourceCountryCode;
		}
		set
		{
			if (_sourceCountryCode != value)
			{
				_sourceCountryCode = value;
			}
		}
	}

[DataMember]
	public string SourceCityCode
	{
		get
		{
			return _sourceCityCode;
		}
		set
		{
			if (_sourceCityCode != value)
			{
				_sourceCityCode = value;
			}
		}
	}

[DataMember]
	public Nullable<int> SourceZone
	{
		get
		{
			return _sourceZone;
		}
		set
		{
			if (_sourceZone != value)
			{
				_sourceZone = value;
			}
		}
	}

[DataMember]
	public string CreatedBy
	{
		get
		{
			return _createdBy;
		}
		set
		{
			if (_createdBy != value)
			{
				_createdBy = value;
			}
		}
	}

[DataMember]
	public System.DateTime CreatedOn
	{
		get
		{
			return _createdOn;
		}
		set
		{
			// The same tick-only comparison applies here: assigning an equal-tick Utc value over a
			// Local one keeps the Local Kind.
			if (_createdOn != value)
			{
				_createdOn = value;
			}
		}
	}

[DataMember]
	public string ModifiedBy
	{
		get
		{
			return _modifiedBy;
		}
		set
		{
			if (_modifiedBy != value)
			{
				_modifiedBy = value;
			}
		}
	}

[DataMember]
	public Nullable<System.DateTime> ModifiedOn
	{
		get
		{
			return _modifiedOn;
		}
		set
		{
			if (_modifiedOn != value)
			{
				_modifiedOn = value;
			}
		}
	}

[DataMember]
	public string CreatedIPAddress
	{
		get
		{
			return _createdIPAddress;
		}
		set
		{
			if (_createdIPAddress != value)
			{
				_createdIPAddress = value;
			}
		}
	}

[DataMember]
	public string ModifiedIPAddress
	{
		get
		{
			return _modifiedIPAddress;
		}
		set
		{
			if (_modifiedIPAddress != value)
			{
				_modifiedIPAddress = value;
			}
		}
	}

[DataMember]
	public string PCC
	{
		get
		{
			return _pCC;
		}
		set
		{
			if (_pCC != value)
			{
				_pCC = value;
			}
		}
	}

[DataMember]
	public string ValidatingAirlineList
	{
		get
		{
			return _validatingAirlineList;
		}
		set
		{
			if (_validatingAirlineList != value)
			{
				_validatingAirlineList = value;
			}
		}
	}

[DataMember]
	public string TourCode
	{
		get
		{
			return _tourCode;
		}
		set
		{
			if (_tourCode != value)
			{
				_tourCode = value;
			}
		}
	}

[DataMember]
	public string PricingType
	{
		get
		{
			return _pricingType;
		}
		set
		{
			if (_pricingType != value)
			{
				_pricingType = value;
			}
		}
	}

[DataMember]
	public string ViaCountryCode
	{
		get
		{
			return _viaCountryCode;
		}
		set
		{
			if (_viaCountryCode != value)
			{
				_viaCountryCode = value;
			}
		}
	}

[DataMember]
	public string ViaCityCode
	{
		get
		{
			return _viaCityCode;
		}
		set
		{
			if (_viaCityCode != value)
			{
				_viaCityCode = value;
			}
		}
	}
}
}
