// Stands in for CsvHelper 2.x's CsvClassMap<T>, which CsvHelper 12.2.2 names ClassMap<T>.
namespace CsvHelper.Configuration
{
    public abstract class CsvClassMap<T> : ClassMap<T>
    {
    }
}
