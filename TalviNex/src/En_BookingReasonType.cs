/*
 * Default is 1 and ManualRemark 2, so an unset field's 0 matches no member.
 */
namespace TalviNex
{
    public enum En_BookingReasonType
    {
        Default=1,ManualRemark
    }  
}
