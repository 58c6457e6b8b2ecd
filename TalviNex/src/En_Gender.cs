/*
 * Male as 0, which is the default, and Female as 1.
 */
namespace TalviNex
{
    public enum En_Gender
    {
        Male, Female
    }
}
