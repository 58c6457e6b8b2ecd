/*
 * Seven property kinds, Hotel 0 through Hotel_Apartment 6.
 */
namespace TalviNex
{
    public enum En_Hotel_Category
    {
        Hotel, Resort, Guesthouse, Apartment, BNB, Hostel, Hotel_Apartment
    }
}
