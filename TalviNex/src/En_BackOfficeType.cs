/*
 * Six back-office kinds, Parent 0 through Standard 5, in declaration order.
 */
namespace TalviNex
{
    public enum En_BackOfficeType
    {
        Parent, Own, SubAgency,
        CFCI,
        Kerala,
        Standard
    }  
}
