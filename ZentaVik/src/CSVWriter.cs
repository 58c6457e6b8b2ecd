/*
 * Writes a DataTable to a TextWriter as comma-separated lines. An optional header line of column
 * names comes first, then one line per row, and QuoteValue wraps every field in double quotes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace ZentaVik
{
    public static class CSVWriter
    {
        public static void WriteDataTable(DataTable sourceTable, TextWriter writer, bool includeHeaders)
        {
            if (includeHeaders)
            {
                IEnumerable<String> headerValues = sourceTable.Columns
                    .OfType<DataColumn>()
                    .Select(column => QuoteValue(column.ColumnName));
                writer.WriteLine(String.Join(",", headerValues));
            }

            IEnumerable<String> items = null;

            foreach (DataRow row in sourceTable.Rows)
            {
                // Each cell goes through ToString, so a DBNull cell becomes an empty quoted field
                // "".
                items = row.ItemArray.Select(o => QuoteValue(o.ToString()));
                writer.WriteLine(String.Join(",", items));
            }

            // Flushes the writer but does not dispose it, so the caller still owns it.
            writer.Flush();
        }

        private static string QuoteValue(string value)
        {
            // Doubles any embedded quote before wrapping, e.g. ab"c becomes "ab""c".
            return String.Concat("\"", value.Replace("\"", "\"\""), "\"");
        }
    }
}
