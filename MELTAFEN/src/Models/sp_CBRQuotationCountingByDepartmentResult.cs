/*
 * One count of quotations per department for a month and year, where every numeric field is
 * nullable and the month is text.
 */
namespace MELTAFEN.Models;

public class sp_CBRQuotationCountingByDepartmentResult
{
    public int? DepartmentId
    {
        get;
        set;
    }

    public string DepartmentName
    {
        get;
        set;
    }

    public int? TotalRecord
    {
        get;
        set;
    }

    public string Months
    {
        get;
        set;
    }

    public int? CurrentYear
    {
        get;
        set;
    }
}
