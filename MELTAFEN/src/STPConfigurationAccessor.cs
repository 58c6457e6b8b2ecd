/*
 * Keeps one process-wide IConfiguration. Configure stores it and Configurations returns it; before
 * Configure runs, the getter returns null, and a later call replaces the stored instance.
 */
using Microsoft.Extensions.Configuration;

namespace MELTAFEN
{
    public static class STPConfigurationAccessor
    {
        private static IConfiguration _configurationManager;
        public static void Configure(IConfiguration configurationManager)
        {
            _configurationManager = configurationManager;
        }

        public static IConfiguration Configurations
        {
            get { return _configurationManager; }
        }
    }
}
