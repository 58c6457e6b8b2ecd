/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_Quotation_Sale_Result : RPT_Quotation_SaleResult
    {
    }
}
