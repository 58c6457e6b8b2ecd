/*
 * Holds one visa service fee report row; every money field is a non-nullable decimal that reads 0
 * when unset.
 */
namespace MELTAFEN.Models
{
    public class sp_GetAllServiceFeeReportForVisaResult
    {
        public string CompanyGroup { get; set; }
        public int CompanyID { get; set; }
        public string CompanyName { get; set; }
        public int VisaTypeId { get; set; }
        public string VisaTypeName { get; set; }
        public string Country { get; set; }
        public string Nationality { get; set; }
        public decimal Cost { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal GrossMarkupFee { get; set; }
        public decimal AutoDiscount { get; set; }
        /// <summary>
        /// NetIncome and SalePrice are stored values, not computed from the fee fields.
        /// </summary>
        public decimal NetIncome { get; set; }
        public decimal SalePrice { get; set; }
        public decimal DepositAmount { get; set; }
        public decimal SupplierDeposit { get; set; }
        /// <summary>
        /// AppliedServiceFeeRulesId is text, unlike the int CompanyID and VisaTypeId, so any
        /// numeric use needs parsing.
        /// </summary>
        public string AppliedServiceFeeRulesId { get; set; }
    }
}
