/*
 * Pairs a country code with a country name as a two-property serializable record extending its
 * base; each setter replaces the string only on ordinal inequality.
 */
using System.Runtime.Serialization;
namespace MELTAFEN.Models
{
public class Usp_GetAppliedVisaDynamicCountryRule_Result : Usp_GetAppliedVisaDynamicCountryRuleResult 
{
	
	private string _countryCode;
	
	private string _countryName;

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
}
