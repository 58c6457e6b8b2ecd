/*
 * Adult titles Mr, Mrs and Ms valued 0 to 2; the trailing comma adds no member.
 */
namespace TalviNex
{
    public enum En_AdultTitle_WithinEarth
    {
        Mr,
        Mrs,
        Ms,
    }
}
