/*
 * Seventeen status words valued 0 to 16; Sucess is 0, Success 2, FAIL 10 and Fail 11, since C#
 * names are case-sensitive.
 */
namespace TalviNex
{
    //Response mesage Keyword with ExectionStatus
    public enum En_ExecutionStatus
    {
        Sucess = 0, Error = 1,
        Success,
        Failed,
        Failure,
        Exception,
        S,
        F,
        Default,
        InProgress,
        FAIL,
        Fail,
        Confirmed,
        Succeeded,
        General,
        Successful,
        OK
    }
}
