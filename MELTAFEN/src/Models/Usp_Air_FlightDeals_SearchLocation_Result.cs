/*
 * Adds no members to its base; the parameterless constructor has an empty body.
 */
using System.Linq.Expressions;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class Usp_Air_FlightDeals_SearchLocation_Result : Usp_Air_FlightDeals_SearchLocationResult
	{
		
		public Usp_Air_FlightDeals_SearchLocation_Result()
		{
		}
	}
}
#pragma warning restore 1591
