/*
 * Yes is 1 and No is 0, so default(En_YesNo) and any unset field read as No.
 */
namespace TalviNex
{
    public enum En_YesNo
    {
        Yes = 1,
        No = 0
    }

    
}
