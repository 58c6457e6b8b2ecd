// Stands in for ExcelDataReader.DataSet's AsDataSet extension (that package is not served): reads
// every sheet of the served ExcelDataReader into a DataTable of a DataSet.
using System.Data;

namespace ExcelDataReader
{
    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration)
        {
            var dataSet = new DataSet();
            do
            {
                // Only UseHeaderRow is read here. This stub ignores the row and column filters and
                // the column-type option of ExcelDataReader.DataSet, and its columns are always
                // typed object.
                var tableConfig = configuration?.ConfigureDataTable?.Invoke(reader) ?? new ExcelDataTableConfiguration();
                var table = new DataTable(reader.Name);
                bool first = true;
                while (reader.Read())
                {
                    if (first)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = tableConfig.UseHeaderRow ? Convert.ToString(reader.GetValue(i)) : null;
                            if (string.IsNullOrEmpty(name)) name = "Column" + i;
                            while (table.Columns.Contains(name)) name += "_" + i;
                            table.Columns.Add(name, typeof(object));
                        }
                        first = false;
                        if (tableConfig.UseHeaderRow) continue;
                    }
                    var row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount && i < table.Columns.Count; i++)
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                dataSet.Tables.Add(table);
            } while (reader.NextResult());
            return dataSet;
        }
    }
}
