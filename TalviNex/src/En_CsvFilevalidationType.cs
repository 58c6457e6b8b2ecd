/*
 * Names CSV file validation kinds; ConfigSetting continues implicitly at 5 after SupplierLocation
 * at 4.
 */
namespace TalviNex
{
    public enum En_CsvFilevalidationType
    {
        /// <summary>
        /// Values 0 to 4 are explicit.
        /// </summary>
        Config = 0, User = 1, LocalResources = 2, CityMapping = 3, SupplierLocation = 4,
        ConfigSetting,
        Labels,
        BlockAirline,
        AgencyEmployee
    }
}
