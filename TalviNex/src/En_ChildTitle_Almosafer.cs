/*
 * Child titles Mr as 0 and Ms as 1.
 */
namespace TalviNex
{
    public enum En_ChildTitle_Almosafer
    {
        Mr, Ms
    }
}
