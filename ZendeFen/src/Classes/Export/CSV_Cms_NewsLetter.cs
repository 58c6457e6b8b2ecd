/*
 * Writes newsletter subscriber records as CSV and omits SubscriberId. The headers, including
 * "LastName Name" and "Counrty", come out exactly as written here.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_Cms_NewsLetter : CsvClassMap<Cms_NewsLetter>
    {
        public CSV_Cms_NewsLetter()
        {
            Map(s => s.SubscriberId).Ignore();
            Map(s => s.FirstName).Name("First Name");
            Map(s => s.LastName).Name("LastName Name");
            Map(s => s.SubscriberEmail).Name("Subscriber Email");
            Map(s => s.Counrty).Name("Counrty");
            Map(s => s.IsApproved).Name("Is Approved");
        }
    }
}
