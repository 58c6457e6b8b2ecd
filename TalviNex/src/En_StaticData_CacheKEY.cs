/*
 * Keys for static-data cache entries, numbered implicitly from CONFIG 0 to
 * ST_VisaDynamicFieldMasters 7.
 */
namespace TalviNex
{
    public enum En_StaticData_CacheKEY
    {
        CONFIG,
        CREDENTIALS,
        ST_PORTAL_SETTINGS,
        SABRE_LOGINDETAILS,
        AIRLINEBOOKINGCLASS,
        MEALDATAS,
        MANUALTEMPLATE,
        ST_VisaDynamicFieldMasters
    }
}
