/*
 * Trip-basket directions; AddToTB is 0 and the default, Continue is 1.
 */
namespace TalviNex
{
    public enum En_TripBasket_Direction
    {
        AddToTB,
        Continue,
    }
}
