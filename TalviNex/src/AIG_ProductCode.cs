/*
 * Two product kinds, each carrying a six-digit code in a StringValue attribute rather than in its
 * name.
 */
namespace TalviNex
{
    public enum AIG_ProductCode
    {
        [StringValue("020101")]
        INDIVIDUAL,
        [StringValue("020102")]
        FAMILY,
       
    }
}
