/*
 * Hotel sort columns; IsPreferred (4) is a separate value from Preferred (3).
 */
namespace TalviNex
{
    public enum En_HotelSortOrderColumn
    {
        /// <summary>
        /// Price is 0.
        /// </summary>
        Price, Category, HotelName, Preferred,
        IsPreferred,
        Hotel,
        Rating
    }
}
