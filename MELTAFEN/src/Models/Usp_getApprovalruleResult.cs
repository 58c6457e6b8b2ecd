/*
 * Single-field holder whose msg string is null until something assigns it.
 */
namespace MELTAFEN.Models
{
    public class Usp_getApprovalruleResult
    {
        public string msg { get; set; }
    }
}
