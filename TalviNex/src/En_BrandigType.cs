/*
 * Two branding kinds, B2B as 0 and B2C as 1.
 */
namespace TalviNex
{
    public enum En_BrandigType
    {
        B2B, B2C
    }  
}
