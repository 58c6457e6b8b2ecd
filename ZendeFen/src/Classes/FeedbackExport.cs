/*
 * Maps Cms_Feedback records to CSV columns for CsvHelper: FeedbackId is skipped, and Name, Email,
 * Experience and Suggestion keep their own header names.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes
{
    public class FeedbackExport: CsvClassMap<Cms_Feedback>
    {
        public FeedbackExport() : base()
        {
            Map(s => s.FeedbackId).Ignore();
            Map(s => s.Name).Name("Name");
            Map(s => s.Email).Name("Email");
            Map(s => s.Experience).Name("Experience");
            Map(s => s.Suggestion).Name("Suggestion");
        }
    }
}
