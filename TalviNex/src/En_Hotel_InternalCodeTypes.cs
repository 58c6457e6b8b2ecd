/*
 * Two code kinds, Salutations as 0 and Title as 1.
 */
namespace TalviNex
{
    public enum En_Hotel_InternalCodeTypes
    {
        Salutations,
        Title
    }
}
