/*
 * Four transaction states, None 0 through End 3; None is also the default.
 */
namespace TalviNex
{
    public enum En_Amadeus_TransactionStatusCode
    {
        None, Start, Continue, End
    }
}
