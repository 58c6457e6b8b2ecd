/*
 * Payment modes with explicit values 0 to 3, so reordering keeps their numbers.
 */
namespace TalviNex
{
    public enum En_Catalyst_PaymentMode
    {
        Cash = 0, CreditCard = 1, Credit = 2, Adjustment = 3
    }
}
