// Stands in for CsvHelper 2.x's Configuration.ClassMapping<TMap, T>(), which CsvHelper 12.2.2 names RegisterClassMap<TMap>().
// It sits in the CsvHelper namespace, which the files calling it import.
using CsvHelper.Configuration;

namespace CsvHelper
{
    public static class ConfigurationExtensions
    {
        public static void ClassMapping<TMap, T>(this IWriterConfiguration configuration) where TMap : ClassMap<T>
        {
            configuration.RegisterClassMap<TMap>();
        }
    }
}
