/*
 * Declares a subclass of Usp_getApprovalrulehotelResult that adds no members of its own.
 */
namespace MELTAFEN.Models
{
public class Usp_getApprovalrulehotel_Result : Usp_getApprovalrulehotelResult 
{
}
}
