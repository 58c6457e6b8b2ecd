/*
 * Adds one settable string Result, null until assigned, to its base; the constructor does nothing.
 */
using System.Linq.Expressions;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class Usp_Air_CheckSearchRules_Result : Usp_Air_CheckSearchRulesResult
	{
		
		public string Result { get; set; }
        public Usp_Air_CheckSearchRules_Result()
		{
		}
	}
}
#pragma warning restore 1591
