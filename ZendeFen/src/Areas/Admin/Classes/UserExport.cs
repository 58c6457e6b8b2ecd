using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Areas.Admin.Classes
{
    /// <summary>
    /// Package booking request export: the requester, the trip and the party, one column each;
    /// the row id and the record bookkeeping are left out of the file.
    /// </summary>
    public class UserExport : CsvClassMap<Cms_UserBooking>
    {
        public UserExport()
        {
            Map(s => s.PackageName).Name("Package");
            Map(s => s.FirstName).Name("First Name");
            Map(s => s.LastName).Name("Last Name");
            Map(s => s.Email).Name("Email");
            Map(s => s.Mobile).Name("Mobile");
            Map(s => s.Telephone).Name("Telephone");
            Map(s => s.Address).Name("Address");
            Map(s => s.City).Name("City");
            Map(s => s.Country).Name("Country");
            Map(s => s.Nationality).Name("Nationality");
            Map(s => s.TravelDate).Name("Travel Date");
            Map(s => s.ReturnDate).Name("Return Date");
            Map(s => s.Adult).Name("Adult");
            Map(s => s.Child).Name("Child");
            Map(s => s.Infants).Name("Infants");
            Map(s => s.HotelPreference).Name("Hotel Preference");
            Map(s => s.AdditionalRequirements).Name("Additional Requirements");
            Map(s => s.Notes).Name("Notes");
            Map(s => s.CreatedOn).Name("Created On");
        }
    }
}
