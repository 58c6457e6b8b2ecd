/*
 * Twelve regions, GCC 0 to Inbound 11; Worldwide is 5, Platinum_Worldwide 8 and
 * UNITED_ARAB_EMIRATES 9.
 */
namespace TalviNex
{
    public enum En_CountryType
    {
        GCC=0,Sch,Other,Worldwide_Excluding_USA_Canada_Australia,GCC_Arab_Countries_Africa,Worldwide,Silver_Worldwide_Excluding_USA_Canada_Australia_Japan,SilverPlus_Worldwide_Excluding_USA_Canada_Australia_Japan,Platinum_Worldwide, UNITED_ARAB_EMIRATES,Arab_Countries,
        Inbound
    }
}
