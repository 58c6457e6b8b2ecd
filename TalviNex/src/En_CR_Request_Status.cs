/*
 * Request states run from Requested 1 to Inprogress 7; zero has no member.
 */
namespace TalviNex
{
    public enum En_CR_Request_Status
    {
        Requested = 1, Approved, Rejected, Used, PartialUsed,
        Pending,
        Inprogress
    }
}
