/*
 * Four benefit names, Terrorism 0 through Covid19extension 3.
 */
namespace TalviNex
{
    public enum En_Ins_BenifitNameType
    {
        Terrorism,
        AdventureSport,
        WinterSportsExtension,
        Covid19extension
    }
}
