/*
 * Six child type names valued 0 to 5, mixing three-letter codes and words.
 */
namespace TalviNex
{
    public enum En_ChildPaxType
    {
        CNN, INN, UNN,
        Child,
        Male,
        Female
    }
}
