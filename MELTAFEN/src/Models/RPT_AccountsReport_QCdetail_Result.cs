/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_AccountsReport_QCdetail_Result : RPT_AccountsReport_QCdetailResult
    {
    }
}
