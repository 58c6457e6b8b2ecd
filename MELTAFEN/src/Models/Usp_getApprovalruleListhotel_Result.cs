/*
 * Declares a subclass of Usp_getApprovalruleListhotelResult that adds no members of its own.
 */
namespace MELTAFEN.Models
{
public class Usp_getApprovalruleListhotel_Result : Usp_getApprovalruleListhotelResult 
{
}
}
