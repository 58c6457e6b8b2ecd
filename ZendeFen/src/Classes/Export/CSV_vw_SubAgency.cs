/*
 * Maps vw_SubAgency rows to CSV columns with agency contact and location details, in the order of
 * the Map calls.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_vw_SubAgency : CsvClassMap<vw_SubAgency>
    {
        public CSV_vw_SubAgency()
        {
            // Apart from AgencyName, the columns and headers match the corporate export map.
            Map(s => s.AgencyName).Name("Agency Name");
            Map(s => s.Email).Name("Email");
            Map(s => s.Phone).Name("Phone");
            Map(s => s.Address1).Name("Address1");
            Map(s => s.Address2).Name("Address2");
            Map(s => s.CityName).Name("City Name");
            Map(s => s.CountryName).Name("CountryName");
        }
    }
}
