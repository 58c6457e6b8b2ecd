/*
 * Declares a subclass of Usp_getApprovalruleinsResult that adds no members of its own.
 */
namespace MELTAFEN.Models
{
public class Usp_getApprovalruleins_Result : Usp_getApprovalruleinsResult 
{
}
}
