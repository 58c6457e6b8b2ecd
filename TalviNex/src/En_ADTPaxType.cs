/*
 * Fourteen adult passenger type names valued 0 to 13, mixing three-letter codes with words.
 */
namespace TalviNex
{
    public enum En_ADTPaxType
    { 
        ADT,
        MIL,
        SEA,
        YTH,
        ITX,
        SRC,
        STU,
        LBR,
        Adult,
        Male,
        Female,
        Old,
        Passenger,
        Alien
    }
}
