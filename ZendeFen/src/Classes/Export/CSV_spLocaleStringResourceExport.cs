/*
 * Maps spLocaleStringResourceExport_Result rows to CSV with seven columns. Each header is the same
 * as its property name, so the file's headers follow the property names one to one.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_spLocaleStringResourceExport : CsvClassMap<spLocaleStringResourceExport_Result>
    {
        public CSV_spLocaleStringResourceExport()
        {
            Map(s => s.LanguageID).Name("LanguageID");
            Map(s => s.ResourceName).Name("ResourceName");
            Map(s => s.ResourceValue).Name("ResourceValue");
            Map(s => s.ResourceType).Name("ResourceType");
            Map(s => s.Type).Name("Type");
            Map(s => s.Action).Name("Action");
            Map(s => s.DoNotOverWrite).Name("DoNotOverWrite");
        }
    }
     
}
