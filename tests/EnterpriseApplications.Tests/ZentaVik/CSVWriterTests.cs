/*
 * Checks that a DataTable is written as CSV with every field quoted and inner quotes doubled. The
 * header row is included because true is passed. A name that has both quotes and a comma stays in
 * one field.
 */
using System.Data;
using global::ZentaVik;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
    public class CSVWriterTests
    {
        [Fact]
        public void ExportQuotesEveryValueAndDoublesInnerQuotes()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Amount");
            table.Rows.Add("Hotel \"Palm\", Dubai", 120.5m);
            var writer = new StringWriter();

            CSVWriter.WriteDataTable(table, writer, true);

            // RemoveEmptyEntries drops the empty entry after the last line break.
            var lines = writer.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("\"Name\",\"Amount\"", lines[0]);
            // Each inner quote becomes two, the comma stays inside the quoted field, and the
            // decimal 120.5 is written as "120.5".
            Assert.Equal("\"Hotel \"\"Palm\"\", Dubai\",\"120.5\"", lines[1]);
        }
    }
}
