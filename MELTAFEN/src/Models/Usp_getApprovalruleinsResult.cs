/*
 * Holds a single text column named msg, in lower case.
 */
namespace MELTAFEN.Models;

public class Usp_getApprovalruleinsResult
{
    public string msg { get; set; }
}
