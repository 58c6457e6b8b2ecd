/*
 * Explicit values 10001, 10002 and 10003; zero, the default, matches no member.
 */
namespace TalviNex
{
    public enum En_Catalyst_Paxtype
    {
        A = 10001, C = 10002, I = 10003
    }
}
