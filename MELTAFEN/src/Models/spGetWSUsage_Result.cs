/*
 * Adds no members to its base; its constructor does nothing.
 */
using System.Linq.Expressions;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class spGetWSUsage_Result : spGetWSUsageResult
	{
		
		public spGetWSUsage_Result()
		{
		}
	}
}
#pragma warning restore 1591
