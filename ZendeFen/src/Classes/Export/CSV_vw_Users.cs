/*
 * Maps user view rows to CSV with CsvHelper. It drops UserId and writes seven columns: user name,
 * email, first and last name, country code, area code and phone number.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_vw_Users : CsvClassMap<vw_Users>
    {
        public CSV_vw_Users()
        {
            Map(s => s.UserId).Ignore();
            Map(s => s.UserName).Name("User Name");
            Map(s => s.Email).Name("Email");
            Map(s => s.FirstName).Name("First Name");
            Map(s => s.LastName).Name("Last Name");
            Map(s => s.Country_Dial_Code).Name("Country Code");
            Map(s => s.Area_Dial_Code).Name("Area Code");
            Map(s => s.Phone).Name("Phone Number");            
        }
    }
}
