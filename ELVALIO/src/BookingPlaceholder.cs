/*
 * An empty public class with no members or behavior.
 */
namespace ELVALIO
{
    public class BookingPlaceholder
    {
    }
}
