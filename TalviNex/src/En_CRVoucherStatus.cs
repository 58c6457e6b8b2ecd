/*
 * Request 1, Approve 2, Reject 3; an unset field's 0 matches no member.
 */
namespace TalviNex
{
    public enum En_CRVoucherStatus
    {
        Request = 1, Approve, Reject
    }
}
