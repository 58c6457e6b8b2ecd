/*
 * Holds one process-wide IConfiguration set through Configure. Until Configure runs,
 * Configurations returns null, and ConnectionStringProtector's Key and IV pass that null on.
 */
using Microsoft.Extensions.Configuration;

namespace ZentaVik
{
    public static class ConfigurationAccessor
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
