/*
 * Subclasses its base without adding members; the explicit parameterless constructor has an empty
 * body.
 */
using System.Linq.Expressions;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class Usp_Airline_SupplierLocation_Result : Usp_Airline_SupplierLocationResult
	{
		
		public Usp_Airline_SupplierLocation_Result()
		{
		}
	}
}
#pragma warning restore 1591
