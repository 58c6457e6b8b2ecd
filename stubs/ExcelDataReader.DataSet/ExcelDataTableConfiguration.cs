// Stands in for ExcelDataReader.DataSet's ExcelDataTableConfiguration (that package is not served).
namespace ExcelDataReader
{
    public class ExcelDataTableConfiguration
    {
        /// <summary>The sheet's first row gives the column names.</summary>
        public bool UseHeaderRow { get; set; }
    }
}
