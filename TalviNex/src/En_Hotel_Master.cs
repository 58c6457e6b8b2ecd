/*
 * Two master data kinds, Country as 0 and City as 1.
 */
namespace TalviNex
{
    public enum En_Hotel_Master
    {
        Country, City
    }  
}
