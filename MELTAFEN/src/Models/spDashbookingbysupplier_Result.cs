/*
 * Subclasses its base without new members; the parameterless constructor has an empty body.
 */
using System.Linq.Expressions;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class spDashbookingbysupplier_Result : spDashbookingbysupplierResult
	{
		
		public spDashbookingbysupplier_Result()
		{
		}
	}
}
#pragma warning restore 1591
