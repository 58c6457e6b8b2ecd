/*
 * Supplier booking states; Hold (0) and OnHold (3) are separate values.
 */
namespace TalviNex
{
    public enum En_SupplierBookingstatus
    {
        Hold,
        Confirmed,
        Cancelled,
        OnHold,
        Paynow
    }
}
