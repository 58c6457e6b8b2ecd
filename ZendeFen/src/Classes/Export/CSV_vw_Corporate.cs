/*
 * Maps vw_Corporate rows to CSV columns with company contact and location details, in the order of
 * the Map calls.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_vw_Corporate : CsvClassMap<vw_Corporate>
    {
        public CSV_vw_Corporate()
        {
            // CountryName keeps its property name as its header, but CityName becomes "City Name".
            Map(s => s.CompanyName).Name("Company Name");
            Map(s => s.Email).Name("Email");
            Map(s => s.Phone).Name("Phone");
            Map(s => s.Address1).Name("Address1");
            Map(s => s.Address2).Name("Address2");
            Map(s => s.CityName).Name("City Name");
            Map(s => s.CountryName).Name("CountryName");
        }
    }
}
