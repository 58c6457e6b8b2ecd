/*
 * One count of quotations per record type for a month and year, with a nullable serial number to
 * order rows.
 */
namespace MELTAFEN.Models;

public class sp_CBRQuotationCountingByMonthResult
{
    public int? SrNo
    {
        get;
        set;
    }

    public string RType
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
