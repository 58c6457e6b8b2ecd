/*
 * Seven two-letter codes valued 0 to 6 in declaration order.
 */
namespace TalviNex
{
    public enum En_CC_Code
    {
        VI, CA, AX, DC,  TP, MD,
        EB
    }
}
