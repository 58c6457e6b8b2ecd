/*
 * Explicit codes 70, 71, 73 and 74; casting 72 or 0 yields an unnamed value.
 */
namespace TalviNex
{
    public enum En_FacilityGroupCode
    {
        Facilities = 70, Catering = 71, Entertainment = 73, Health = 74
    }
}
