/*
 * Checks the back-office report helpers that group, lay out and list a report's rows, all without
 * a server. StartRequest opens a fresh session, sets the currency format and stores a column
 * layout under "Sales:Columns", and GetGroupByData then reads it for the report named "Sales".
 * Sales builds the rows to report on, and Subtotal picks one labelled row out of a grouped result.
 * Each test starts its request before calling a helper, because the session and settings are
 * process-wide and would otherwise carry over from an earlier test.
 */
using System.Data;
using EnterpriseApplications.Tests.ZentaVik;
using TalviNex.Report;
using VALDEDOR.Report;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// Back-office reports that need no server: the grouping, the layout and the listing of a
    /// report's rows. They share the process-wide request and settings.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class BackOfficeBLTests
    {
        /// <summary>
        /// Builds one layout row per pair, with every column shown, untotalled and sorted
        /// ascending. Only a column named "Gone" gets a ColumnOrder ("1"); every other column gets
        /// an empty order. The table is stored as JSON under a key that carries the report name the
        /// tests give ReportView_mdl.
        /// </summary>
        private static void StartRequest(params (string Key, string Val)[] layout)
        {
            // The session must exist before the settings and the session value below are written,
            // or they would land in the previous request.
            SessionContext.Start();
            ObbeMex.ObbeMexTestContext.Settings(("Currency_DecimalDigit_Format", "0.00"));
            // The layout as the column editor stores it: each pair names a column and whether the
            // report is grouped by it.
            var table = new DataTable();
            // Columns are added without a type, so every cell in the layout, flags included, is
            // held as text.
            foreach (string c in new[] { "SrNo", "ColumnName", "Show", "Total", "SortOrder", "SortDirection", "GroupBy", "ColumnOrder" })
                table.Columns.Add(c);
            foreach (var (name, groupBy) in layout)
                table.Rows.Add("1", name, "TRUE", "FALSE", "-1", "ASC", groupBy, name == "Gone" ? "1" : "");
            STPSessionHelper.SessionHelper.SetObjectAsJson("Sales:Columns", table);
        }

        /// <summary>
        /// Builds the report data with Amount as its first column; a null airline or cabin is
        /// stored as DBNull.Value, giving the empty group values the tests count.
        /// </summary>
        private static DataTable Sales(params (string Airline, string Cabin, decimal Amount)[] rows)
        {
            var data = new DataTable();
            data.Columns.Add("Amount", typeof(decimal));
            data.Columns.Add("Airline", typeof(string));
            data.Columns.Add("Cabin", typeof(string));
            foreach (var (airline, cabin, amount) in rows)
                data.Rows.Add(amount, (object)airline ?? DBNull.Value, (object)cabin ?? DBNull.Value);
            return data;
        }

        /// <summary>
        /// Single throws unless exactly one row carries the label in that column, so each label the
        /// tests ask for must be unique in the result.
        /// </summary>
        private static decimal Subtotal(DataTable result, int column, string label) =>
            Convert.ToDecimal(result.Rows.Cast<DataRow>().Single(r => r[column].ToString() == label)["Amount"]);

        [Fact]
        public void Report_groups_take_values_with_a_quote_and_rows_whose_group_value_is_empty()
        {
            StartRequest(("Airline", "TRUE"));
            var single = new ReportView_mdl { ReportName = "Sales", colToSum = "Amount", Columns = new List<ReportColumns_mdl>() };
            // Grouped by airline only, the value with an apostrophe gets its own "Total (…)" row
            // holding 10, and EK's row holds 5.
            DataTable byAirline = ReportHelperBL.GetGroupByData(single, Sales(("O'Neil Air", "Y", 10m), ("EK", "Y", 5m))).DataTableData;
            Assert.Equal(10m, Subtotal(byAirline, 0, "Total (O'Neil Air)"));
            Assert.Equal(5m, Subtotal(byAirline, 0, "Total (EK)"));

            // Grouped by airline, then cabin, in full and as a summary: EK's row without a cabin
            // and the row without an airline both count in their own airline's subtotal.
            foreach (bool summary in new[] { false, true })
            {
                // The layout is rebuilt on each pass so the summary pass starts from a fresh
                // session rather than the full pass's state.
                StartRequest(("Airline", "TRUE"), ("Cabin", "TRUE"));
                var twice = new ReportView_mdl { ReportName = "Sales", colToSum = "Amount", Columns = new List<ReportColumns_mdl>(), IsGroupBySummery = summary };
                // Worked totals: EK is 100 + 30 = 130 even though one EK row has no cabin, and all
                // rows give 100 + 30 + 7 = 137. Full mode labels these rows "Total (EK)" and
                // "Grand Total"; summary mode labels them "EK" and "Total".
                DataTable byCabin = ReportHelperBL.GetGroupByData(twice, Sales(("EK", "Y", 100m), ("EK", null, 30m), (null, "Y", 7m))).DataTableData;
                Assert.Equal(130m, Subtotal(byCabin, 0, summary ? "EK" : "Total (EK)"));
                Assert.Equal(137m, Subtotal(byCabin, 0, summary ? "Total" : "Grand Total"));
            }
        }

        [Fact]
        public void Report_layout_holds_real_column_names_and_skips_an_order_for_a_column_the_report_lacks()
        {
            var columns = new List<ReportColumns_mdl> { new ReportColumns_mdl { title = "Booking Ref", data = "Booking_Ref", visible = true } };
            // ColumnName is filled from each column's data field ("Booking_Ref"), not its display
            // title.
            ReportHelperBL.FetchColumnsData(columns, out DataTable layout);
            Assert.Equal("Booking_Ref", layout.Rows[0]["ColumnName"]);

            // The only stored layout row names "Gone", with an order of 1, and the data has no
            // such column. The test expects mdl.Columns to keep its single Booking_Ref entry.
            StartRequest(("Gone", "FALSE"));
            var mdl = new ReportView_mdl { ReportName = "Sales", colToSum = "Amount", Columns = columns };
            ReportHelperBL.GetGroupByData(mdl, Sales(("EK", "Y", 5m)));
            Assert.Equal("Booking_Ref", Assert.Single(mdl.Columns).data);
        }

        [Fact]
        public void Report_rows_with_an_empty_amount_are_listed_and_an_amount_column_with_a_space_is_totalled()
        {
            StartRequest();
            var data = new DataTable();
            data.Columns.Add("Net Amount", typeof(decimal));
            data.Rows.Add(12.5m);
            // A DBNull amount checks how a missing value is listed and summed.
            data.Rows.Add(DBNull.Value);

            List<Dictionary<string, string>> rows = ReportHelperBL.GetDataTableDictionaryList(data);
            // Amounts are formatted with the "0.00" set in StartRequest, so 12.5 becomes "12.50",
            // and the empty amount lists as an empty string.
            Assert.Equal(new[] { "12.50", "" }, rows.Select(r => r["Net Amount"]));

            DataTable summed = ReportHelperBL.GenerateSum(data);
            // Row index 2 follows the two data rows and holds the column total: 12.5 plus nothing
            // for the empty amount gives 12.5, found under a column name that contains a space.
            Assert.Equal(12.5m, Convert.ToDecimal(summed.Rows[2]["Net Amount"]));
        }
    }
}
