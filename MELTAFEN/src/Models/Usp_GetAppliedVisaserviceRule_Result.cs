/*
 * Declares a subclass that adds no members, inheriting everything from its base.
 */
namespace MELTAFEN.Models
{
public class Usp_GetAppliedVisaserviceRule_Result : Usp_GetAppliedVisaserviceRuleResult 
{
}
}
