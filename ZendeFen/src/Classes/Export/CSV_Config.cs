/*
 * Two CsvHelper maps give two different stored-procedure result types the same six column headers
 * in the same order. Files exported from either type therefore share one layout.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_Config : CsvClassMap<spGetConfig_Result>
    {
        public CSV_Config()
        {
            Map(s => s.KeyName).Name("ConfigName");
            Map(s => s.Val).Name("ConfigValue");
            Map(s => s.Action).Name("Action");
            // The source type spells this property in lower case, but the header still reads
            // "Description", which matches the second map below.
            Map(s => s.description).Name("Description");
            Map(s => s.Is_Encrypt).Name("is_Encrypt");
            Map(s => s.DoNotOverWrite).Name("DoNotOverWrite");
        }
    }

    public class CSV_Configs : CsvClassMap<spConfigSettingExport_Result>
    {
        public CSV_Configs()
        {
            Map(s => s.KeyName).Name("ConfigName");
            Map(s => s.Val).Name("ConfigValue");
            Map(s => s.Action).Name("Action");
            Map(s => s.Description).Name("Description");
            Map(s => s.Is_Encrypt).Name("is_Encrypt");
            Map(s => s.DoNotOverWrite).Name("DoNotOverWrite");
        }
    }

}
