using global::java.lang;

namespace oracle.sql
{
    /// <summary>
    /// Region names of time zones and the numeric ids TIMESTAMPTZ/TIMESTAMPLTZ values carry for
    /// them (13 bits). The ids are numbered over this machine's zone list in name order, so a value
    /// encoded here decodes here; a server numbering its regions otherwise names other zones.
    /// </summary>
    public class ZONEIDMAP : Object
    {
        public const int INV_ZONEID = -1;

        private static readonly string[] regions = buildRegions();
        private static readonly global::System.Collections.Generic.Dictionary<string, int> ids = buildIds();

        private static string[] buildRegions()
        {
            var names = new global::System.Collections.Generic.List<string>();
            foreach (global::System.TimeZoneInfo z in global::System.TimeZoneInfo.GetSystemTimeZones())
                names.Add(z.Id);
            if (!names.Contains("UTC")) names.Add("UTC");
            names.Sort(global::System.StringComparer.Ordinal);
            return names.ToArray();
        }

        private static global::System.Collections.Generic.Dictionary<string, int> buildIds()
        {
            var map = new global::System.Collections.Generic.Dictionary<string, int>(global::System.StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < regions.Length; i++)
                map[regions[i]] = i + 1;
            return map;
        }

        /// <summary>The id of a region name, or INV_ZONEID for a name that is no region.</summary>
        public static int getID(string region) => region != null && ids.TryGetValue(region, out int id) ? id : INV_ZONEID;

        /// <summary>The region name of an id, or null.</summary>
        public static string getRegion(int id) => id >= 1 && id <= regions.Length ? regions[id - 1] : null;
    }
}
