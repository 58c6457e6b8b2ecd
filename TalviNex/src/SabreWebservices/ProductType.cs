/*
 * Declares the two product kinds, Flight and Mix, with no further logic.
 */
namespace TalviNex.SabreWebservices
{
    public enum ProductType
    {
        Flight,
        Mix
    }
}
