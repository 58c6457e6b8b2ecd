using System.ComponentModel.DataAnnotations;
using MELTAFEN.ViewModels;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Adds no members; every column comes from spGetCustomerStatementResult.
    /// </summary>
    public class spGetCustomerStatement_Result : spGetCustomerStatementResult
    {
    }
}
