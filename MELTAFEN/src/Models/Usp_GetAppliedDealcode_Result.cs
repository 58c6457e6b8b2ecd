/*
 * Carries five code strings plus a Remark as a serializable record extending
 * Usp_GetAppliedDealcodeResult. Each of the five field-backed properties stores a new value only
 * when it differs ordinally from the current one.
 */
using System.Runtime.Serialization;
namespace MELTAFEN.Models
{
public class Usp_GetAppliedDealcode_Result : Usp_GetAppliedDealcodeResult 
{
	
	private string _dealCode;
	
	private string _pCC;
	
	private string _branchCode;
	
	private string _supplier;
	
	private string _couponCode;

[DataMember]
	public string DealCode
	{
		get
		{
			return _dealCode;
		}
		set
		{
			if (_dealCode != value)
			{
				_dealCode = value;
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
	public string BranchCode
	{
		get
		{
			return _branchCode;
		}
		set
		{
			if (_branchCode != value)
			{
				_branchCode = value;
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

    /// <summary>
    /// Remark is an auto-property with no DataMember attribute, unlike the five properties above.
    /// </summary>
    public string Remark { get; set; }
}
}
