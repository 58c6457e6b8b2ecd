/*
 * A single filter name, Airlines, which is also the default value 0.
 */
namespace TalviNex
{
    public enum En_Air_FilterName
    {
        Airlines
    }  
}
