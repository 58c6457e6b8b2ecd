/*
 * Adds no members to its base; the explicit parameterless constructor does nothing.
 */
using System.Linq.Expressions;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class spDashquotebyservice_Result : spDashquotebyserviceResult
	{
		
		public spDashquotebyservice_Result()
		{
		}
	}
}
#pragma warning restore 1591
