/*
 * Maps sp_GetAllServiceFeeReportForVisaResult rows to CSV columns for a visa service fee report.
 * Company and visa identity come first, then the cost and fee amounts, then deposits, and last the
 * applied rule id. Column order follows the Map calls, and each header is set by Name.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;
using System;

namespace ZendeFen.Classes.Export
{
    public class CSV_sp_GetAllServiceFeeReportForVisaResult : CsvClassMap<sp_GetAllServiceFeeReportForVisaResult>
    {
        public CSV_sp_GetAllServiceFeeReportForVisaResult()
        {
            // These columns identify the company and visa type that each fee row belongs to.
            Map(s => s.CompanyGroup).Name("Company Group");
            Map(s => s.CompanyID).Name("Company ID");
            Map(s => s.CompanyName).Name("Company Name");
            Map(s => s.VisaTypeId).Name("Visa Type ID");
            Map(s => s.VisaTypeName).Name("Visa Type Name");
            Map(s => s.Country).Name("Country");
            Map(s => s.Nationality).Name("Nationality");
            // The money columns from Cost to Sale Price are written as their property values; this
            // map applies no formatting or conversion.
            Map(s => s.Cost).Name("Cost");            
            Map(s => s.GrossServiceFee).Name("Gross Service Fee");
            Map(s => s.GrossMarkupFee).Name("Gross Markup Fee");
            Map(s => s.AutoDiscount).Name("Auto Discount");            
            Map(s => s.NetIncome).Name("Net Income");
            Map(s => s.SalePrice).Name("Sale Price");
            Map(s => s.DepositAmount).Name("Deposit Amount");
            Map(s => s.SupplierDeposit).Name("Supplier Deposit");
            // The applied rule id comes last, so it can be read next to the computed amounts it
            // produced.
            Map(s => s.AppliedServiceFeeRulesId).Name("Applied Service Fee Rules ID");
        }
    }
}
