/*
 * Declares a subclass of Usp_getApprovalrulemngResult that adds no members of its own.
 */
namespace MELTAFEN.Models
{
public class Usp_getApprovalrulemng_Result : Usp_getApprovalrulemngResult 
{
}
}
