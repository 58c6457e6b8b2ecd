/*
 * Insurance coverage areas; the first sixteen have explicit values and the rest continue
 * implicitly from 16 to 24.
 */
namespace TalviNex
{
    public enum En_Ins_AreaCovered
    {
         /// <summary>
         /// Explicit values 0 to 15; they do not line up with the similar names in En_CountryType.
         /// </summary>
         WorldWide = 0 , WorldWide_Excluding_USACanada = 1 , WorldWide_Excluding_USA_Canada_Australia = 2 , GCC = 3 , GCC_ArabCountries_Africa = 4 , Schengen = 5 ,
           WorldWide_Including_USACanada = 6 , MiddleEast_Europe = 7 , WorldwideIncludingUS_CN = 8 , 
           WorldwideExcludingUS_CN = 9, UAE=10 , Silver_Worldwide_Excluding_USA_Canada_Australia_Japan = 11,
           Silver_Plus_Worldwide_excluding_USA_Canada_Australia_Japan=12, Platinum_Worldwide=13, Regional=14, Arab_Countries=15,
           /// <summary>
           /// Worldwide takes 16 and differs from WorldWide (0) only by case, so name matching must
           /// be case-sensitive to keep them apart.
           /// </summary>
           Worldwide,
           MiddleEast_Europe_USACanada,
           Europe,
           MiddleEast,
           MiddleEast_Europe_Excluding_USACanada,
           DestinationSubSelect,
           Asean,
           EuropeAndUnitedKingdom,
           /// <summary>
           /// SchengenCountries is 24, separate from Schengen at 5.
           /// </summary>
           SchengenCountries
    }
}
