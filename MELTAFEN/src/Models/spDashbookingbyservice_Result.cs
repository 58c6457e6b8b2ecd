/*
 * Subclasses its base without new members; the parameterless constructor has an empty body.
 */
using System.Linq.Expressions;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class spDashbookingbyservice_Result : spDashbookingbyserviceResult
	{
		
		public spDashbookingbyservice_Result()
		{
		}
	}
}
#pragma warning restore 1591
