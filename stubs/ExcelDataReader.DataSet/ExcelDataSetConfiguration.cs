// Stands in for ExcelDataReader.DataSet's ExcelDataSetConfiguration (that package is not served).
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        /// <summary>Gives the settings for each sheet's table.</summary>
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }
}
