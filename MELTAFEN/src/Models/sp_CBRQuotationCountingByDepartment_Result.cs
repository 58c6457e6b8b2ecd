/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class sp_CBRQuotationCountingByDepartment_Result : sp_CBRQuotationCountingByDepartmentResult
    {
    }
}
