/*
 * Maps journal view rows to a CSV export with CsvHelper. It leaves out TransId and gives each
 * remaining column a readable header.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_vw_Journal : CsvClassMap<vw_Journal>
    {
        public CSV_vw_Journal()
        {
            Map(s => s.TransId).Ignore();
            Map(s => s.Transdate).Name("Trans Date");
            Map(s => s.AccountType).Name("Type");
            // The Account column holds SubAgencyName and sits next to Type, which comes from
            // AccountType.
            Map(s => s.SubAgencyName).Name("Account");
            Map(s => s.TransType).Name("Tr. Type");
            Map(s => s.TransSubType).Name("Tr. SubType");
            Map(s => s.PaymentMethod).Name("Method");
            Map(s => s.DocumentNos).Name("Document No");
            Map(s => s.Amount).Name("Amount");
            Map(s => s.CustomerCurrency).Name("Currency");
            Map(s => s.CreatedOn).Name("Created On");
            Map(s => s.CreatedBy).Name("Created By");
            // Modified By is mapped before Modified On, the reverse of the Created On, Created By
            // pair, and the CSV columns follow that order.
            Map(s => s.ModifiedBy).Name("Modified By");
            Map(s => s.ModifiedOn).Name("Modified On");
            Map(s => s.Description).Name("Description");
        }
    }
}
