/*
 * Declares a subclass of Usp_getApprovalruleResult that adds no members of its own.
 */
namespace MELTAFEN.Models
{
public class Usp_getApprovalrule_Result : Usp_getApprovalruleResult 
{
}
}
