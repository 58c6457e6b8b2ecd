/*
 * Two CsvHelper maps export corporate traveller data: one from the vw_CorporateTraveler view, the
 * other from the spUserCorporateExport result. Both omit UserId. Both shorten the dial-code and
 * phone headers to CountryCode, AreaCode and PhoneNumber, so those columns match across the two
 * exports.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_vw_CorporateTraveler : CsvClassMap<vw_CorporateTraveler>
    {
        public CSV_vw_CorporateTraveler()
        {
            Map(s => s.UserId).Ignore();
            Map(s => s.Title).Name("Title");
            Map(s => s.UserName).Name("UserName");
            Map(s => s.Email).Name("Email");
            Map(s => s.FirstName).Name("FirstName");
            Map(s => s.LastName).Name("LastName");
            Map(s => s.Gender).Name("Gender");
            Map(s => s.DOB).Name("DOB");
            Map(s => s.Country_Dial_Code).Name("CountryCode");
            Map(s => s.Area_Dial_Code).Name("AreaCode");
            Map(s => s.Phone).Name("PhoneNumber");
            Map(s => s.DisplayName).Name("DisplayName");
            Map(s => s.CompanyName).Name("CompanyName");
            Map(s => s.CityName).Name("CityName");
            Map(s => s.CountryName).Name("CountryName");
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.DocumentExpireDate).Name("DocumentExpireDate");
            Map(s => s.Address1).Name("Address1");
            Map(s => s.Address2).Name("Address2");
            Map(s => s.Description).Name("Description");
        }
    }

    /// <summary>
    /// This export carries department, staff ID, nationality, mobile, relationship, meal and seat
    /// preferences, and document type and issuing country. It has no UserName, DisplayName,
    /// CompanyName or Description columns, unlike the view map above.
    /// </summary>
    public class CSV_SPUserCorporateExport : CsvClassMap<spUserCorporateExport_Result>
    {
        public CSV_SPUserCorporateExport()
        {
            Map(s => s.UserId).Ignore();
            Map(s => s.DepartmentName).Name("Department");
            Map(s => s.StaffID).Name("StaffID");
            Map(s => s.Email).Name("Email");
            Map(s => s.FirstName).Name("FirstName");
            Map(s => s.LastName).Name("LastName");
            Map(s => s.Gender).Name("Gender");
            Map(s => s.Title).Name("Title");
            Map(s => s.DOB).Name("DOB");
            // The Nationality header takes its value from NationalityName. In the same way, Meal
            // Preference and Seat Preference below come from MealName and SeatName.
            Map(s => s.NationalityName).Name("Nationality");
            Map(s => s.Mobile).Name("Mobile");
            Map(s => s.Country_Dial_Code).Name("CountryCode");
            Map(s => s.Area_Dial_Code).Name("AreaCode");
            Map(s => s.Phone).Name("PhoneNumber");
            Map(s => s.Address1).Name("Address1");
            Map(s => s.Address2).Name("Address2");
            Map(s => s.CityName).Name("CityName");
            Map(s => s.CountryName).Name("CountryName");
            Map(s => s.Relationship).Name("Relation");
            Map(s => s.MealName).Name("Meal Preference");
            Map(s => s.SeatName).Name("Seat Preference");            
            Map(s => s.DocumentType).Name("DocumentType");
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            // The source member is DocumentExpDate, but the header is DocumentExpireDate, the same
            // as in the view map, so both exports share that column name.
            Map(s => s.DocumentExpDate).Name("DocumentExpireDate");
            Map(s => s.DocumentCountryOfIssue).Name("DocumentCountryOfIssue");
        }
    }
}
