/*
 * Three adult titles, Mr, Mrs and Miss, with implicit values 0 to 2.
 */
namespace TalviNex
{
    public enum En_AdultTitle_Tripathon
    {
        Mr,
        Mrs,
        Miss
    }
}
