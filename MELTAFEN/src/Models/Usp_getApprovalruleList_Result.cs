/*
 * Declares a subclass of Usp_getApprovalruleListResult that adds no members of its own.
 */
namespace MELTAFEN.Models
{
public class Usp_getApprovalruleList_Result : Usp_getApprovalruleListResult 
{
}
}
