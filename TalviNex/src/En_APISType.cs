/*
 * Three document record kinds, DOCS, DOCO and DOCA, valued 0, 1 and 2.
 */
namespace TalviNex
{
    public enum En_APISType
    {
        DOCS,
        DOCO,
        DOCA
    }  
}
