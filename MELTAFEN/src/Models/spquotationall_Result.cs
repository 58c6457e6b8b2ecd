/*
 * Adds no members to its base; its parameterless constructor does nothing.
 */
using System.Linq.Expressions;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class spquotationall_Result : spquotationallResult
	{
		
		public spquotationall_Result()
		{
		}
	}
}
#pragma warning restore 1591
