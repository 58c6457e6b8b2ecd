/*
 * Turns SQL Server stored procedures into tabular reports. GetReports reads a procedure's
 * parameters from the system catalogs, maps their type names to SqlDbType, runs the procedure once
 * with fixed arguments to learn its result columns, and describes each column along with a comma
 * list of summed columns. ExecuteReport runs the procedure with the caller's values.
 * GetGroupByData then regroups the rows with subtotals and totals and reorders columns, driven by
 * a layout table kept in session under the report name plus ":Columns". Saved layouts live in the
 * ReportProfile table, and FetchColumnsData shapes column lists into that layout form as JSON and
 * a DataTable.
 */
#region Namespace
using MELTAFEN.Models;
using System;
using TalviNex.Report;
using ZentaVik;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Data;
using Microsoft.Data.SqlClient;
using ObbeMex;
using SqlDbType = System.Data.SqlDbType;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using System.Reflection;
using System.Collections;
using System.Text;
using STPSessionHelper;
using Microsoft.Extensions.Configuration;
#endregion
namespace VALDEDOR.Report
{
    /// <summary>
    /// The class is static, so Move and ToDataTable can be extension methods. Its only state is the
    /// session layout, the static _index counter and the per-thread FindColumnName. Each database
    /// method builds its own SqlConnection from the connection string named STPEntities, passed
    /// through ConnectionStringProtector.Decrypt. Most database and report-building methods catch
    /// exceptions, log them and return an empty or partly built result instead of throwing.
    /// </summary>
    public static class ReportHelperBL
    {
        /// <summary>
        /// Maps a SQL Server type name, as TYPE_NAME returns it in ReportSchema, to SqlDbType.
        /// Matching is exact and case-sensitive. Any name not listed, such as "numeric" or a
        /// user-defined type name, falls through to the Int default set below. ExecuteReport relies
        /// on this by testing DataType == "numeric" inside its Int branch and sending such values
        /// as Decimal.
        /// </summary>
        public static SqlDbType GetType(string DataType)
        {
            // This is the result for any unmatched name; a null DataType matches no case either
            // and also yields Int.
            SqlDbType sqlDbType = SqlDbType.Int;

            switch (DataType)
            {
                case "bigint":
                    sqlDbType = SqlDbType.BigInt;
                    break;

                case "binary":
                    sqlDbType = SqlDbType.Binary;
                    break;

                case "bit":
                    sqlDbType = SqlDbType.Bit;
                    break;

                case "char":
                    sqlDbType = SqlDbType.Char;
                    break;

                case "datetime":
                    sqlDbType = SqlDbType.DateTime;
                    break;

                case "decimal":
                    sqlDbType = SqlDbType.Decimal;
                    break;

                case "float":
                    sqlDbType = SqlDbType.Float;
                    break;

                case "image":
                    sqlDbType = SqlDbType.Image;
                    break;

                case "int":
                    sqlDbType = SqlDbType.Int;
                    break;

                case "money":
                    sqlDbType = SqlDbType.Money;
                    break;

                case "nchar":
                    sqlDbType = SqlDbType.NChar;
                    break;

                case "ntext":
                    sqlDbType = SqlDbType.NText;
                    break;

                case "nvarchar":
                    sqlDbType = SqlDbType.NVarChar;
                    break;

                case "real":
                    sqlDbType = SqlDbType.Real;
                    break;

                case "uniqueidentifier":
                    sqlDbType = SqlDbType.UniqueIdentifier;
                    break;

                case "smalldatetime":
                    sqlDbType = SqlDbType.SmallDateTime;
                    break;

                case "smallint":
                    sqlDbType = SqlDbType.SmallInt;
                    break;

                case "smallmoney":
                    sqlDbType = SqlDbType.SmallMoney;
                    break;

                case "text":
                    sqlDbType = SqlDbType.Text;
                    break;

                case "timestamp":
                    sqlDbType = SqlDbType.Timestamp;
                    break;

                case "tinyint":
                    sqlDbType = SqlDbType.TinyInt;
                    break;

                case "varbinary":
                    sqlDbType = SqlDbType.VarBinary;
                    break;

                case "varchar":
                    sqlDbType = SqlDbType.VarChar;
                    break;

                case "variant":
                    sqlDbType = SqlDbType.Variant;
                    break;

                case "xml":
                    sqlDbType = SqlDbType.Xml;
                    break;

                case "udt":
                    sqlDbType = SqlDbType.Udt;
                    break;

                case "structured":
                    sqlDbType = SqlDbType.Structured;
                    break;

                case "date":
                    sqlDbType = SqlDbType.Date;
                    break;

                case "time":
                    sqlDbType = SqlDbType.Time;
                    break;

                case "datetime2":
                    sqlDbType = SqlDbType.DateTime2;
                    break;

                case "datetimeoffset":
                    sqlDbType = SqlDbType.DateTimeOffset;
                    break;
            }
            return sqlDbType;
        }
        /// <summary>
        /// Lists the parameters of the procedure named in mdl.ReportBinding.BindingName, one entry
        /// per sys.parameters row in parameter_id order. Each entry carries the name, the raw type
        /// name and the SqlDbType mapped by GetType. Value is not assigned here.
        /// </summary>
        public static List<ReportPerameter_mdl> GetReportPerameters(ReportView_mdl mdl)
        {
            List<ReportPerameter_mdl> SqlReportPerameters = new List<ReportPerameter_mdl>();

            try
            {
                // If ReportSchema failed, its DataSet has no tables, so Tables[0] throws inside
                // this try and the empty list is returned. A procedure with no parameters gives a
                // table with no rows, which also ends as an empty list.
                SqlReportPerameters = ReportSchema(mdl.ReportBinding.BindingName).Tables[0].Rows.Cast<DataRow>().Select(row => new ReportPerameter_mdl
                {
                    Name = row["ParameterName"].ToString(),
                    DataType = row["ParameterDataType"].ToString(),
                    SQLPerameterType = ReportHelperBL.GetType(row["ParameterDataType"].ToString())

                })
                        .ToList();
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a caller sees the same empty list for a
                // failure as for a parameterless procedure.
                Log.Error("Error in GetReportPerameters() Report.ReportHelperBAL", ex);
            }
            return SqlReportPerameters;
        }
        /// <summary>
        /// Reads parameter metadata for every object in sys.objects with the given name, joined to
        /// sys.parameters. The result is one table with the columns Schema, ObjectName, ObjectType,
        /// ParameterID, ParameterName, ParameterDataType, ParameterMaxBytes and IsOutPutParameter.
        /// </summary>
        public static DataSet ReportSchema(string StoredProcedureName)
        {
            var SchemaDataSet = new DataSet();
            try
            {
                // The connection is never opened here: SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again when it finishes.
                var conn = new SqlConnection(ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities")));
                // The filter is on the bare object name, so same-named objects in several schemas
                // all contribute rows. Ordering by schema, name and parameter_id keeps each
                // object's parameters in declaration order. TYPE_NAME(user_type_id) yields the
                // declared type name, for example nvarchar.
                var SchemaDataAdapter = new SqlDataAdapter("SELECT SCHEMA_NAME(SCHEMA_ID) AS[Schema],SO.name AS[ObjectName], SO.Type_Desc AS[ObjectType], P.parameter_id AS[ParameterID], P.name AS[ParameterName], TYPE_NAME(P.user_type_id) AS[ParameterDataType],P.max_length AS[ParameterMaxBytes], P.is_output AS[IsOutPutParameter] FROM sys.objects AS SO INNER JOIN sys.parameters AS P ON SO.OBJECT_ID = P.OBJECT_ID Where SO.name = @SPName ORDER BY[Schema], SO.name, P.parameter_id ", conn);
                SchemaDataAdapter.SelectCommand.Parameters.AddWithValue("@SPName", StoredProcedureName);
                SchemaDataAdapter.Fill(SchemaDataSet);
            }
            catch (Exception ex)
            {
                // On failure the DataSet returned below holds no tables at all, which callers
                // indexing Tables[0] turn into their own caught exception.
                Log.Error("Error in ReportSchema() Report.ReportHelperBAL", ex);
            }
            return SchemaDataSet;
        }

        /// <summary>
        /// Runs the report procedure once with fixed arguments so that the filled table carries the
        /// result column names and .NET types. ReportColumns reads only the columns of Tables[0],
        /// never its rows.
        /// </summary>
        public static DataSet ReportColumnSchema(ReportView_mdl mdl)
        {
            var SchemaDataSet = new DataSet();
            SqlDataAdapter ReportColumnDataAdapter = new SqlDataAdapter();
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities")));
            try
            {
                // The command text is just the procedure name. CommandType is set to
                // StoredProcedure further down, once all parameters are in place.
                cmd = new SqlCommand(mdl.ReportBinding.BindingName, conn);
                // mdl.ReportBinding.Perameters must already be filled, as GetReports and
                // GetColumns do. A null list throws here; the error is logged and the empty
                // DataSet is returned.
                foreach (ReportPerameter_mdl param in mdl.ReportBinding.Perameters)
                {
                    // Only the exact type name "datetime" receives the current time. Parameters of
                    // type date, datetime2 or smalldatetime fall to the NULL branch below.
                    if (param.DataType == "datetime")
                    {
                        cmd.Parameters.AddWithValue(param.Name, Convert.ToDateTime(DateTime.Now));
                    }
                    else if (param.Name.ToLower().Contains("@userid"))
                    {
                        // Any parameter whose name contains "@userid" in any case reads the
                        // dictionary entry keyed exactly "@UserId", which GetReports fills from
                        // session. With no such key the value 0 is sent.
                        if (mdl.Perameters.ContainsKey("@UserId"))
                        {
                            cmd.Parameters.AddWithValue(param.Name, mdl.Perameters["@UserId"]);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue(param.Name, 0);
                        }
                    }
                    else
                    {
                        // Every remaining parameter is sent as NULL, so the procedure must accept
                        // nulls for its filters to return a schema.
                        cmd.Parameters.AddWithValue(param.Name, DBNull.Value);
                    }
                }
                cmd.CommandType = CommandType.StoredProcedure;
                // The connection is opened explicitly here, which is why the finally block checks
                // its state and closes it.
                conn.Open();
                ReportColumnDataAdapter.SelectCommand = cmd;
                // Fill adds one table per result set that the procedure returns, and ReportColumns
                // reads only the first.
                ReportColumnDataAdapter.Fill(SchemaDataSet);
            }
            catch (Exception ex)
            {
                Log.Error("Error in ReportColumnSchema() Report.ReportHelperBAL", ex);
            }

            finally
            {

                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                cmd.Dispose();
            }
            return SchemaDataSet;
        }
        /// <summary>
        /// Keys the parameters by Name, each mapped to its Value string. A repeated name makes
        /// ToDictionary throw ArgumentException; that error is logged and an empty dictionary comes
        /// back. ReportSchema can return repeats when same-named procedures exist in several
        /// schemas.
        /// </summary>
        private static Dictionary<string, string> ConvertPerameterToDictionary(List<ReportPerameter_mdl> Perameters)
        {
            Dictionary<string, string> PerameterDictionary = new Dictionary<string, string>();
            try
            {
                // Values are whatever each entry's Value holds, since GetReportPerameters never
                // assigns it.
                PerameterDictionary = (from x in Perameters.ToList() select x).ToDictionary(x => x.Name, x => x.Value);
            }
            catch (Exception ex)
            {
                Log.Error("Error in ConvertPerameterToDictionary() Report.ReportHelperBAL", ex);
            }
            return PerameterDictionary;
        }

        public static ReportView_mdl GetReports(string ReportName, string StoredProcedureName, bool IsSummary)
        {
            ReportView_mdl mdl = new ReportView_mdl();
            try
            {
                mdl.ReportName = ReportName;

                mdl.ReportBinding = new ReportPearameters_mdl();
                mdl.ReportBinding.BindingName = StoredProcedureName;
                // IsGroupBySummery has to be set before the columns are built. GetGroupByData
                // reads it again to choose between the summary-only and the detail grouping
                // methods.
                mdl.IsGroupBySummery = IsSummary;
                List<ReportPerameter_mdl> SqlReportPerameters = ReportHelperBL.GetReportPerameters(mdl);
                if (SqlReportPerameters != null)
                {
                    mdl.ReportBinding.Perameters = SqlReportPerameters;
                    // The JSON copy stores the same list in string form on the model alongside the
                    // object list.
                    mdl.ReportBinding.Perameter = JsonConvert.SerializeObject(SqlReportPerameters);
                    Dictionary<string, string> perameters = ConvertPerameterToDictionary(SqlReportPerameters);
                    mdl.Perameters = perameters;
                }
                // Convert.ToInt32 of a missing (null) session string gives 0. A non-numeric string
                // throws FormatException; that skips column loading and is logged below, leaving
                // Columns unset.
                int UserId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.session_UserId.ToString()));
                // set user id on Perameters
                if (mdl.Perameters != null && mdl.Perameters.Count() > 0 && mdl.Perameters.ContainsKey("@UserId"))
                {
                    // Only a parameter named exactly "@UserId" is overwritten. ReportColumnSchema
                    // reads this same entry for every parameter whose name contains @userid.
                    mdl.Perameters["@UserId"] = UserId.ToString();
                }

                List<ReportColumns_mdl> SqlReportcolumns = new List<ReportColumns_mdl>();

                // This executes the report procedure itself, through ReportColumnSchema, to learn
                // the result columns. As a side effect it sets mdl.colToSum, which GetGroupByData
                // later uses as the list of columns to total.
                SqlReportcolumns = GetReportColumns(mdl, IsSummary);

                if (SqlReportcolumns != null)
                {
                    // The flag is true when at least one column got className "sum".
                    // GetGroupByData clears it again once grouped rows replace the raw data.
                    var anySum = SqlReportcolumns.Any(s => s.className == "sum");
                    mdl.IsAnySumColumn = anySum;
                    mdl.Columns = SqlReportcolumns;
                    mdl.Column = JsonConvert.SerializeObject(SqlReportcolumns);
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in GetReports() ReportName:{ReportName} StoredProcedureName: {StoredProcedureName} Report.ReportHelperBAL", ex);
            }




            return mdl;
        }



        /// <summary>
        /// Derives one column descriptor per result column of the report procedure, in result
        /// order. It also stores the comma-joined names of the summed columns in
        /// reportView_Mdl.colToSum. Visibility starts from the session layout through
        /// ShowHideColumn; summary mode and the user group's type can then override it.
        /// </summary>
        public static List<ReportColumns_mdl> ReportColumns(ReportView_mdl reportView_Mdl, bool IsSummary)
        {

            List<ReportColumns_mdl> ReportColumnList = new List<ReportColumns_mdl>();
            try
            {

                string grpCol = "";
                string grpCol2 = "";
                string sumcol = "";
                // The logged-in user's group is read from session JSON. Its GroupType is checked
                // at the end of the loop, where the value "SAC" hides cost columns.
                UserGroup group = SessionHelper.GetObjectFromJson<UserGroup>(TalviNex.En_Session.session_usergroup.ToString());
                if (group != null)
                {
                    sumcol = group.GroupType;
                }
                // In summary mode only summed columns and the one or two group-by columns named in
                // the session layout stay visible. IsGroupby picks those columns out of the
                // layout.
                if (IsSummary)
                {
                    DataTable groupTable = SessionHelper.GetObjectFromJson<DataTable>(reportView_Mdl.ReportName + ":Columns");
                    if (groupTable != null && groupTable.Rows.Count > 0)
                    {
                        grpCol = IsGroupby(groupTable, out grpCol2);
                    }
                }
                DataSet SchemaDataSet = new DataSet();
                // This runs the procedure with fixed arguments; only the column metadata of its
                // first table matters here.
                SchemaDataSet = ReportColumnSchema(reportView_Mdl);
                int index = 0;
                string show = "text";
                string columnName = "";
                string totalColumn = "";
                string DataType = "";
                bool visible = true;
                // If ReportColumnSchema failed, the DataSet has no tables and Tables[0] throws.
                // The catch below then returns an empty list, and colToSum is left as it was.
                if (SchemaDataSet.Tables[0] != null)
                {

                    List<string> SumColumnList = new List<string>();
                    foreach (DataColumn col in SchemaDataSet.Tables[0].Columns)
                    {

                        columnName = col.ColumnName;
                        // Defaults to true when there is no session layout or no layout row for
                        // this column.
                        visible = ReportHelperBL.ShowHideColumn(reportView_Mdl.ReportName, columnName);
                        // show is the display title, with underscores turned into spaces, so
                        // Total_Amount becomes "Total Amount". Numeric columns overwrite it with
                        // "num" below, and the value is used for both title and type.
                        show = columnName.Contains("_") ? columnName.Replace("_", " ") : columnName;
                        // totalColumn becomes the className. It is "sum" for summed columns and
                        // "text" for the three names singled out below; otherwise it stays the
                        // column name itself.
                        totalColumn = columnName;

                        if (col.DataType != null)
                        {
                            if (!string.IsNullOrEmpty(col.DataType.Name))
                            {
                                DataType = col.DataType.Name;
                                // The checks use the lower-cased .NET type name, for example
                                // decimal or double. Columns of these types are always summed,
                                // whatever their name.
                                if (DataType.ToLower().Contains("decimal") || DataType.ToLower().Contains("double") || DataType.ToLower().Contains("float"))
                                {
                                    totalColumn = "sum";
                                    show = "num";
                                }
                                else if (DataType.ToLower().Contains("int"))
                                {
                                    // Any type name containing "int" (Int16, Int32, Int64 and so
                                    // on) is numeric. It is summed only when the column name lacks
                                    // "id" in any case: CustomerId stays unsummed while Quantity
                                    // is summed, and a name such as Width is left out too because
                                    // it contains those letters.
                                    if (!columnName.ToLower().Contains("id"))
                                    {
                                        totalColumn = "sum";
                                    }
                                    show = "num";
                                }
                            }
                            // These three names are never summed, whatever their type. The match
                            // is exact and case-sensitive, and show keeps any "num" value set
                            // above.
                            if (columnName == "Trips" || columnName == "Trasn No" || columnName== "Super PNR")
                            {
                                totalColumn = "text";

                            }
                        }

                        // The list is built before summary mode and group type change visibility,
                        // so numeric columns that end up hidden are still totalled.
                        if (totalColumn == "sum")
                        {
                            SumColumnList.Add(columnName);
                        }
                        if (IsSummary)
                        {
                            // for summary always bind sum columns.
                            if (totalColumn == "sum")
                            {
                                visible = true;
                            }
                            else
                            {
                                // grpCol2 is empty when the layout marks only one group column, so
                                // only grpCol can match.
                                if (grpCol == columnName || grpCol2 == columnName)
                                {
                                    visible = true;
                                }
                                else
                                {
                                    visible = false;
                                }
                            }
                        }
                        // title and type both receive show. className drives totals here and in
                        // FetchColumnsData, where only "sum" counts as a total.
                        ReportColumns_mdl reportColumns_Mdl = new ReportColumns_mdl
                        {
                            title = show,
                            data = columnName,
                            className = totalColumn,
                            visible = visible,
                            type = show
                        };
                        // This rule is applied last. For the "SAC" group type, any column whose
                        // name contains "cost" in any case is hidden, even a summed column in
                        // summary mode.
                        if (sumcol == "SAC" && reportColumns_Mdl.data.ToLower().Contains("cost"))
                        {
                            reportColumns_Mdl.visible = false;
                        }
                        ReportColumnList.Add(reportColumns_Mdl);
                        index++;
                    }
                    // GetGroupByData hands this string to the grouping methods as the columns to
                    // total, for example "Amount,Qty". An empty string means no totals rows are
                    // written.
                    reportView_Mdl.colToSum = String.Join(",", SumColumnList.ToArray());
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in ReportColumns() Report.ReportHelperBAL", ex);
            }


            return ReportColumnList;
        }
        private static string ColToSum(string colName, string className)
        {
            List<string> SumColumnList = new List<string>();
            if (className == "sum")
            {
                SumColumnList.Add(colName);
            }

            return String.Join(",", SumColumnList);
        }
        /// <summary>
        /// Wraps ReportColumns, logging any exception that escapes it and returning an empty list
        /// in that case.
        /// </summary>
        private static List<ReportColumns_mdl> GetReportColumns(ReportView_mdl mdl, bool IsSummary)
        {
            List<ReportColumns_mdl> SqlReportcolumns = new List<ReportColumns_mdl>();
            try
            {
                SqlReportcolumns = ReportColumns(mdl, IsSummary);
            }
            catch (Exception ex)
            {
                Log.Error("Error in GetReportColumns() Report.ReportHelperBAL", ex);
            }


            return SqlReportcolumns;
        }

        /// <summary>
        /// Runs the report with the model's parameter values and hands the raw table to
        /// GetGroupByData, which fills mdl.DataTableData. If anything throws, the error is logged
        /// and the model is returned as it stood at that point.
        /// </summary>
        public static ReportView_mdl ExecuteReportDataV1(ReportView_mdl mdl)
        {
            List<Dictionary<string, string>> Result = new List<Dictionary<string, string>>();
            try
            {
                var dtresult = new DataTable();

               
                dtresult = ExecuteReport(mdl);
                // GetGroupByData needs mdl.ReportName, mdl.Columns and, for totals, mdl.colToSum,
                // all of which GetReports sets.
                mdl = GetGroupByData(mdl, dtresult);
            }
            catch (Exception ex)
            {
                Log.Error("Error in ExecuteReportDataV1() Report.ReportHelperBAL", ex);
            }
            return mdl;
        }

        /// <summary>
        /// Applies the session layout for mdl.ReportName to the raw result dt. If a group column is
        /// marked, the rows are rebuilt into a grouped table with subtotals and totals; in summary
        /// mode only the total rows are kept. mdl.Columns is then reordered by each layout row's
        /// ColumnOrder. Without a layout, or with an empty result, the raw table is used.
        /// </summary>
        public static ReportView_mdl GetGroupByData(ReportView_mdl mdl, DataTable dt)
        {
            // The layout is a DataTable deserialized from session JSON under the trimmed report
            // name plus ":Columns". With none, both grouping and reordering are skipped.
            DataTable groupTable = SessionHelper.GetObjectFromJson<DataTable>(mdl.ReportName.Trim() + ":Columns");
            if (groupTable != null)
            {
                string grpCol = "";
                string grpCol2 = "";
                // grpCol is the first marked group column and grpCol2 the second, or empty when
                // only one is marked.
                grpCol = ReportHelperBL.IsGroupby(groupTable, out grpCol2);
                // For Group by
                if (!string.IsNullOrEmpty(grpCol))
                {
                    // An empty result is never grouped, so DataTableData falls back to dt at the
                    // end of the method.
                    if (dt != null && dt.Rows.Count > 0)
                    {

                        DataTable dtResult = new DataTable();
                        DataTable groupData = new DataTable();
                        DataTable DtShowGroupRecords_temp = new DataTable();
                        // groupData gets one row per distinct group value: its name and two row
                        // counts, filled by the single-column methods.
                        groupData.Columns.Add("GroupName", System.Type.GetType("System.String"));
                        groupData.Columns.Add("TotalRecord", System.Type.GetType("System.Int64"));
                        groupData.Columns.Add("RemainRecord", System.Type.GetType("System.Int64"));


                        // Summary mode keeps only subtotal and total rows. The summary methods
                        // write them into DtShowGroupRecords_temp, which replaces dtResult
                        // afterwards.
                        if (mdl.IsGroupBySummery)
                        {
                            if (grpCol2 != string.Empty)
                            {
                                ReportHelperBL.GroupBySummaryOnly(ref dtResult, "OrderSummary", dt, grpCol, grpCol2, mdl.colToSum, ref DtShowGroupRecords_temp);
                            }
                            else
                            {
                                // This overload takes dtResult by value, so its working rows never
                                // reach this method. Only DtShowGroupRecords_temp and groupData
                                // come back.
                                ReportHelperBL.GroupBySummaryOnly(dtResult, "OrderSummary", dt, grpCol, mdl.colToSum, ref groupData, ref DtShowGroupRecords_temp);

                            }
                            dtResult = DtShowGroupRecords_temp;
                        }
                        else
                        {
                            if (grpCol2 != string.Empty)
                            {
                                // Detail mode keeps every source row under group header rows. When
                                // there are columns to total, it adds "Total (...)" subtotal rows
                                // and a closing "Grand Total" row.
                                GroupByDoubleColumn(ref dtResult, "OrderSummary", dt, grpCol, grpCol2, mdl.colToSum);
                            }
                            else
                            {
                                GroupBySingleColumn(ref dtResult, "OrderSummary", dt, grpCol, mdl.colToSum, ref groupData);

                            }
                        }
                        mdl.DataTableData = dtResult;
                        // The flag is cleared whenever grouped data is stored, in both summary and
                        // detail modes.
                        mdl.IsAnySumColumn = false;
                    }
                }


                //for re-order columns.
                DataView OrderTable = new DataView(groupTable);
                // Layout rows are applied one after another in table order. Each Move shifts the
                // columns lying between its two positions, so a later move can change where an
                // earlier one left a column.
                for (int i = 0; i < OrderTable.Count; i++)
                {
                    int index = 0;
                    string _name = "";
                    // Rows with a null or empty ColumnOrder leave their column where it is. A
                    // non-empty value must parse as an int, or Convert.ToInt32 throws; that
                    // exception leaves this method, and ExecuteReportDataV1 catches and logs it.
                    if (OrderTable[i]["ColumnOrder"] != null && OrderTable[i]["ColumnOrder"].ToString() != "")
                    {
                        _name = OrderTable[i]["ColumnName"].ToString();
                        // FindIndex returns -1 when the layout names a column the report does not
                        // return; such a column is not moved.
                        var findIndex = mdl.Columns.FindIndex(c => c.data == _name); // get index by string name
                        index = Convert.ToInt32(OrderTable[i]["ColumnOrder"].ToString());
                        // An order of 0 is ignored. A ColumnOrder above mdl.Columns.Count makes
                        // List.Insert inside Move throw ArgumentOutOfRangeException.
                        if (index > 0 && findIndex >= 0)
                        {
                            ReportHelperBL.Move<ReportColumns_mdl>(mdl.Columns, findIndex, index);
                        }
                    }
                }
            }
            // When no grouped table was produced and the model arrived without one, the raw result
            // becomes the data.
            if (mdl.DataTableData == null)
            {
                mdl.DataTableData = dt;
            }

            return mdl;
        }
        /// <summary>
        /// Moves one element by removing it and then inserting it. Because the removal shifts later
        /// items left, a forward move lands one place before newIndex: Move on [A,B,C,D] from 0 to
        /// 2 gives [B,A,C,D], while from 3 to 1 it gives [A,D,B,C]. Out-of-range indexes throw from
        /// List.
        /// </summary>
        public static void Move<T>(this List<T> list, int oldIndex, int newIndex)
        {
            // save value of item to be moved
            T item = list[oldIndex];

            // remove the item
            list.RemoveAt(oldIndex);

            // correct index if oldIndex less than newIndex
            if (newIndex > oldIndex) newIndex = newIndex - 1;
            // insert
            list.Insert(newIndex, item);
        }

        /// <summary>
        /// Check Table for GroupBy Columns.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns>GroupBy Column Name.</returns>
        public static string IsGroupby(DataTable dataTable, out string grpCol2)
        {
            string grpCol = string.Empty;
            grpCol2 = string.Empty;
            if (dataTable != null)
            {
                // DataTable.Select compares strings without regard to case unless the table's
                // CaseSensitive is set, so "True" also matches here. The check on the seventh
                // field below is exact.
                DataRow[] PrintRows = dataTable.Select("GroupBy = 'TRUE'");
                if (PrintRows != null)
                {
                    if (PrintRows.Length > 0)
                    {
                        foreach (DataRow PrintRow in PrintRows)
                        {
                            // The field is read by position, not by name, so the layout's column
                            // order matters; only the exact text "TRUE" counts.
                            string GrpColVisible = PrintRow.ItemArray[6].ToString(); // "TRUE" or "False"
                            // The first selected row whose field is "TRUE" gives grpCol, and every
                            // later row overwrites grpCol2. With rows A, B and C all TRUE, the
                            // result is grpCol A and grpCol2 C; had C's field been False, grpCol2
                            // would end up empty.
                            if (grpCol == "")
                            {
                                grpCol = GrpColVisible == "TRUE" ? PrintRow.ItemArray[1].ToString() : "";
                            }
                            else
                            {
                                grpCol2 = GrpColVisible == "TRUE" ? PrintRow.ItemArray[1].ToString() : "";
                            }
                        }
                    }
                }
            }
            return grpCol;
        }

        /// <summary>
        /// Check for Hide or Show Column before Export.
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns>boolen(true or false).</returns>
        public static bool ShowHideColumn(string rptName, string ColumnName)
        {
            bool bValue = true;

            // The layout is deserialized from session on every call, and ReportColumns calls this
            // once per result column.
            DataTable dataTable = SessionHelper.GetObjectFromJson<DataTable>(rptName + ":Columns");
            if (dataTable != null)
            {
                // Only the first matching layout row is used, and its third field by position
                // decides. The exact text "TRUE" shows the column; anything else hides it.
                DataRow[] PrintRows = dataTable.Select("ColumnName ='" + ColumnName + "'");
                if (PrintRows != null)
                {
                    if (PrintRows.Length > 0)
                        bValue = PrintRows[0].ItemArray[2].ToString() == "TRUE" ? true : false;
                }
            }

            return bValue;
        }

        /// <summary>
        /// Group By Single Column.
        /// </summary>
        /// <param name="dtResult"></param>
        /// <param name="TableName"></param>
        /// <param name="SourceTable"></param>
        /// <param name="FieldName"></param>
        /// <param name="TotCol"></param>
        /// <returns>Result Datatable</returns>
        private static void GroupBySingleColumn(ref DataTable dtResult, string TableName, DataTable SourceTable, string FieldName, string TotCol, ref DataTable dtGroupRecord)
        {
            // For each distinct FieldName value this writes a header row holding only the value in
            // column 0, then the matching source rows with column 0 blanked. When TotCol is
            // non-empty it adds a "Total (value)" row with the group's sums, and a final "Grand
            // Total" row. Example: A with Amount 10 and 5 and B with 7 give A, 10, 5, Total (A)
            // 15, B, 7, Total (B) 7, Grand Total 22.
            try
            {
                int iCounter;
                // Splitting an empty TotCol gives one empty entry, which is why every totals step
                // also checks TotCol != "".
                string[] TotalColumns = TotCol.Split(',');

                Hashtable htblValue = new Hashtable();
                Hashtable htblGrandValue = new Hashtable();
                dtResult = null;
                // SetOrdinal moves the group column to position 0 of the source table passed in,
                // so the caller's table is reordered as well. The clone made next inherits that
                // order.
                SourceTable.Columns[FieldName].SetOrdinal(0);
                dtResult = SourceTable.Clone();
                // ToTable with distinct set to true keeps one row per distinct value of the group
                // column; all nulls form a single row.
                DataTable dtUnique = SourceTable.DefaultView.ToTable(true, new string[] { FieldName });
                if (TotCol != "")
                {
                    for (int i = 0; i <= TotalColumns.Length - 1; i++)
                    {

                        // Per-group and grand sums both start at zero for each total column. A
                        // name repeated in TotCol makes Hashtable.Add throw, ending the method
                        // through the outer catch.
                        htblValue.Add(TotalColumns[i], 0);
                        htblGrandValue.Add(TotalColumns[i], 0);
                    }
                }
                for (int iRowCount = 0; iRowCount <= dtUnique.Rows.Count - 1; iRowCount++)
                {
                    iCounter = 0;
                    if (TotCol != "")
                    {
                        for (int i = 0; i <= TotalColumns.Length - 1; i++)
                        {
                            // Per-group sums are reset for every group, while the grand totals
                            // keep accumulating.
                            htblValue[TotalColumns[i]] = 0;
                        }
                    }
                    DataRow Drowww = dtResult.NewRow();
                    // ToString of DBNull is "", so a null group value takes the Is NULL filter
                    // below; a group value that is the empty string takes the same branch.
                    Drowww[0] = dtUnique.Rows[iRowCount][FieldName];
                    dtResult.Rows.Add(Drowww);
                    iCounter = iCounter + 1;

                    DataRow[] drr;
                    if (dtUnique.Rows[iRowCount][FieldName].ToString() == "")
                    {
                        drr = SourceTable.Select("[" + FieldName + "] Is NULL");
                    }
                    else
                    {
                        // The value is quoted into the filter expression, with any single quote
                        // doubled so the Select expression stays valid.
                        drr = SourceTable.Select("[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'");
                    }
                    // ImportRow copies each row into dtResult, so blanking column 0 on the copy
                    // leaves the source rows untouched.
                    DataRow[] drrClone = (DataRow[])drr.Clone();
                    for (int iRowCount1 = 0; iRowCount1 <= drr.Length - 1; iRowCount1++)
                    {
                        iCounter = iCounter + 1;
                        dtResult.ImportRow(drrClone[iRowCount1]);
                        // Only the header row shows the group value; every detail row has it
                        // cleared.
                        dtResult.Rows[dtResult.Rows.Count - 1][0] = DBNull.Value;
                    }

                    // The loop starts at 1 to skip the group column. FindColumnName is set before
                    // each Array.Exists call because ColumnStartsWith reads it to test whether the
                    // column is listed in TotCol.
                    for (int i = 1; i <= SourceTable.Columns.Count - 1; i++)
                    {
                        FindColumnName = dtResult.Columns[i].ColumnName;
                        if (TotCol != "" && Array.Exists(TotalColumns, ColumnStartsWith))
                        {

                            object TempObject = 0;

                            try
                            {
                                if (string.IsNullOrEmpty(Convert.ToString(dtUnique.Rows[iRowCount][FieldName])))
                                {
                                    // Compute sums the column over the group's rows. With no
                                    // non-null values it returns DBNull and the sum is stored as
                                    // 0; if Compute throws, TempObject keeps its initial 0.
                                    TempObject = SourceTable.Compute("Sum([" + FindColumnName + "])", "[" + FieldName + "] Is NULL");
                                }
                                else
                                {
                                    TempObject = SourceTable.Compute("Sum([" + FindColumnName + "])", "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'");
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Error in Group By Single Column", ex);
                            }
                            if (TempObject is not DBNull)
                            {
                                // The sum is kept as decimal here and converted to double when it
                                // is written to the row and added to the grand total.
                                htblValue[FindColumnName] = Convert.ToDecimal(TempObject);
                            }
                            else
                            {
                                htblValue[FindColumnName] = 0;
                            }
                        }
                    }
                    if (TotCol != "")
                    {
                        DataRow dtRow = dtResult.NewRow();
                        // Column 0 of the subtotal row must fit the group column's type. DateTime
                        // columns get 0001-01-01 01:01:01, Int32 and Decimal columns get
                        // int.MinValue, and other types get the text "Total (value)".
                        if (Convert.ToString(dtUnique.Columns[0].DataType) == "System.DateTime")
                        {
                            dtRow[0] = new DateTime(1, 1, 1, 1, 1, 1);
                        }
                        else if (Convert.ToString(dtUnique.Columns[0].DataType) == "System.Int32" | Convert.ToString(dtUnique.Columns[0].DataType) == "System.Decimal")
                        {
                            dtRow[0] = -2147483648;
                        }
                        else
                        {
                            dtRow[0] = "Total (" + dtUnique.Rows[iRowCount][FieldName] + ")";
                        }


                        // Only columns listed in TotCol receive a value on the subtotal row; all
                        // other cells stay DBNull.
                        for (int i = 1; i <= dtResult.Columns.Count - 1; i++)
                        {
                            if (htblValue.ContainsKey(dtResult.Columns[i].ColumnName))
                            {
                                try
                                {
                                    dtRow[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblValue[dtResult.Columns[i].ColumnName]);
                                }
                                catch (Exception ex)
                                {
                                    Log.Error("Error in Group By Single Column", ex);
                                }
                                try
                                {
                                    // Grand totals are built from the subtotals, not recomputed
                                    // from the source table.
                                    htblGrandValue[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblGrandValue[dtResult.Columns[i].ColumnName]) + Convert.ToDouble(htblValue[dtResult.Columns[i].ColumnName]); // Getting Grand Total
                                }
                                catch (Exception ex)
                                {
                                    Log.Error("Error in Group By Single Column", ex);
                                }
                            }
                        }
                        dtResult.Rows.Add(dtRow);
                        iCounter = iCounter + 1;
                    }
                    // GroupName holds "" for the null group. TotalRecord and RemainRecord both get
                    // iCounter, the group's row count in dtResult: the header, the source rows and
                    // the subtotal, for example 1 + 3 + 1 = 5.
                    DataRow dr = dtGroupRecord.NewRow();
                    if (string.IsNullOrEmpty(Convert.ToString(dtUnique.Rows[iRowCount][FieldName])))
                    {
                        dr[0] = "";
                    }
                    else
                    {
                        dr[0] = dtUnique.Rows[iRowCount][FieldName];
                    }
                    dr[1] = iCounter;
                    dr[2] = iCounter;
                    dtGroupRecord.Rows.Add(dr);
                }

                if (TotCol != "")
                {
                    DataRow dtRow = dtResult.NewRow();
                    if (Convert.ToString(dtResult.Columns[0].DataType) == "System.DateTime")
                    {
                        // The grand total row uses values one step after the subtotal row's:
                        // second 2 instead of 1 for DateTime, int.MinValue + 1 for Int32 and
                        // Decimal, otherwise the text "Grand Total".
                        dtRow[0] = new DateTime(1, 1, 1, 1, 1, 2);
                    }
                    else if (Convert.ToString(dtResult.Columns[0].DataType) == "System.Int32" | Convert.ToString(dtResult.Columns[0].DataType) == "System.Decimal")
                    {
                        dtRow[0] = -2147483647;
                    }
                    else
                    {
                        dtRow[0] = "Grand Total";
                    }
                    // This loop starts at 0, but column 0 is the group column and matches only if
                    // it is itself listed in TotCol.
                    for (int i = 0; i <= dtResult.Columns.Count - 1; i++)
                    {
                        if (htblGrandValue.ContainsKey(dtResult.Columns[i].ColumnName))
                        {
                            try
                            {
                                dtRow[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblGrandValue[dtResult.Columns[i].ColumnName]);
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Error in Group By Single Column", ex);
                            }
                        }
                    }
                    dtResult.Rows.Add(dtRow);
                }

            }
            catch (Exception ex)
            {
                // Any failure ends grouping part way, leaving dtResult with the rows built so far.
                Log.Error("Error in Group By Single Column", ex);
            }
        }

        /// <summary>
        /// Summary Only.
        /// </summary>
        /// <param name="dtResult"></param>
        /// <param name="TableName"></param>
        /// <param name="SourceTable"></param>
        /// <param name="FieldName"></param>
        /// <param name="TotCol"></param>
        /// <returns>Result Datatable</returns>
        private static void GroupBySummaryOnly(DataTable dtResult, string TableName, DataTable SourceTable, string FieldName, string TotCol, ref DataTable dtGroupRecord, ref DataTable DtShowGroupRecords_temp)
        {
            // Produces totals only, all written into DtShowGroupRecords_temp. There is one row per
            // distinct FieldName value holding that value and its group's sums, plus a final
            // "Total" row. With GroupBySingleColumn's example data this gives A 15, B 7, Total 22.
            // When TotCol is empty, no rows are written at all.
            try
            {
                // dtResult is a by-value parameter here, so replacing it with a clone affects only
                // this method. Its columns serve as the name list for the totals loops.
                dtResult = null;
                string[] TotalColumns = TotCol.Split(',');
                Hashtable htblValue = new Hashtable();
                Hashtable htblGrandValue = new Hashtable();
                SourceTable.Columns[FieldName].SetOrdinal(0);
                dtResult = SourceTable.Clone();
                DtShowGroupRecords_temp = null;
                // The caller's DtShowGroupRecords_temp now refers to this new empty clone of the
                // source, reordered with the group column first.
                DtShowGroupRecords_temp = SourceTable.Clone();
                DataTable dtUnique = SourceTable.DefaultView.ToTable(true, new string[] { FieldName });
                if (TotCol != "")
                {
                    for (int i = 0; i <= TotalColumns.Length - 1; i++)
                    {

                        htblValue.Add(TotalColumns[i], 0);
                        htblGrandValue.Add(TotalColumns[i], 0);
                    }
                }


                for (int iRowCount = 0; iRowCount <= dtUnique.Rows.Count - 1; iRowCount++)
                {
                    // iCounter restarts for each group and counts the header, the source rows and
                    // the summary row, as in GroupBySingleColumn.
                    int iCounter = 0;
                    if (TotCol != "")
                    {
                        for (int i = 0; i <= TotalColumns.Length - 1; i++)
                        {
                            htblValue[TotalColumns[i]] = 0;
                        }
                    }
                    DataRow Drowww = dtResult.NewRow();
                    Drowww[0] = dtUnique.Rows[iRowCount][FieldName];
                    dtResult.Rows.Add(Drowww);
                    iCounter = iCounter + 1;

                    DataRow[] drr;
                    if (dtUnique.Rows[iRowCount][FieldName].ToString() == "")
                    {
                        drr = SourceTable.Select("[" + FieldName + "] Is NULL");
                    }
                    else
                    {
                        drr = SourceTable.Select("[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'");
                    }
                    DataRow[] drrClone = (DataRow[])drr.Clone();
                    for (int iRowCount1 = 0; iRowCount1 <= drr.Length - 1; iRowCount1++)
                    {
                        iCounter = iCounter + 1;
                        dtResult.ImportRow(drrClone[iRowCount1]);
                        dtResult.Rows[dtResult.Rows.Count - 1][0] = DBNull.Value;
                    }

                    for (int i = 1; i <= SourceTable.Columns.Count - 1; i++)
                    {
                        // As in GroupBySingleColumn, FindColumnName must be set before
                        // ColumnStartsWith runs inside Array.Exists.
                        FindColumnName = dtResult.Columns[i].ColumnName;
                        if (TotCol != "" && Array.Exists(TotalColumns, ColumnStartsWith))
                        {
                            object TempObject = 0;
                            try
                            {
                                if (string.IsNullOrEmpty(Convert.ToString(dtUnique.Rows[iRowCount][FieldName])))
                                {
                                    TempObject = SourceTable.Compute("Sum([" + FindColumnName + "])", "[" + FieldName + "] Is NULL");
                                }
                                else
                                {
                                    TempObject = SourceTable.Compute("Sum([" + FindColumnName + "])", "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'");
                                }
                            }
                            catch (Exception)
                            {

                            }
                            // TempObject is still 0 when Compute threw, so such a column sums to 0
                            // for this group; the error is neither logged nor rethrown.
                            if (TempObject is not DBNull)
                            {
                                htblValue[FindColumnName] = Convert.ToDecimal(TempObject);
                            }
                            else
                            {
                                htblValue[FindColumnName] = 0;
                            }
                        }
                    }

                    if (TotCol != "")
                    {
                        // The summary row goes into DtShowGroupRecords_temp, not dtResult. For
                        // group columns that are neither DateTime nor Int32/Decimal, column 0 gets
                        // the group value itself rather than a "Total (...)" label.
                        DataRow dtRow = DtShowGroupRecords_temp.NewRow();
                        if (Convert.ToString(dtUnique.Columns[0].DataType) == "System.DateTime")
                        {
                            dtRow[0] = new DateTime(1, 1, 1, 1, 1, 1);
                        }
                        else if (Convert.ToString(dtUnique.Columns[0].DataType) == "System.Int32" | Convert.ToString(dtUnique.Columns[0].DataType) == "System.Decimal")
                        {
                            dtRow[0] = -2147483648;
                        }
                        else
                        {
                            dtRow[0] = dtUnique.Rows[iRowCount][FieldName];
                        }
                        for (int i = 1; i <= dtResult.Columns.Count - 1; i++)
                        {
                            if (htblValue.ContainsKey(dtResult.Columns[i].ColumnName))
                            {
                                try
                                {
                                    dtRow[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblValue[dtResult.Columns[i].ColumnName]);
                                }
                                catch (Exception)
                                {

                                }
                                try
                                {
                                    htblGrandValue[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblGrandValue[dtResult.Columns[i].ColumnName]) + Convert.ToDouble(htblValue[dtResult.Columns[i].ColumnName]); // Getting Grand Total
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        DtShowGroupRecords_temp.Rows.Add(dtRow);
                        iCounter = iCounter + 1;
                    }

                    DataRow dr = dtGroupRecord.NewRow();
                    if (string.IsNullOrEmpty(Convert.ToString(dtUnique.Rows[iRowCount][FieldName])))
                    {
                        dr[0] = "";
                    }
                    else
                    {
                        dr[0] = dtUnique.Rows[iRowCount][FieldName];
                    }
                    dr[1] = iCounter;
                    dr[2] = iCounter;
                    dtGroupRecord.Rows.Add(dr);
                }

                if (TotCol != "")
                {
                    DataRow dtRow = DtShowGroupRecords_temp.NewRow();
                    if (Convert.ToString(dtResult.Columns[0].DataType) == "System.DateTime")
                    {
                        dtRow[0] = new DateTime(1, 1, 1, 1, 1, 2);
                    }
                    else if (Convert.ToString(dtResult.Columns[0].DataType) == "System.Int32" | Convert.ToString(dtResult.Columns[0].DataType) == "System.Decimal")
                    {
                        dtRow[0] = -2147483647;
                    }
                    else
                    {
                        // The closing row is labelled "Total" here, and it holds the sum of all
                        // the group rows above it.
                        dtRow[0] = "Total";
                    }
                    for (int i = 0; i <= DtShowGroupRecords_temp.Columns.Count - 1; i++)
                    {
                        if (htblGrandValue.ContainsKey(DtShowGroupRecords_temp.Columns[i].ColumnName))
                        {
                            try
                            {
                                dtRow[DtShowGroupRecords_temp.Columns[i].ColumnName] = Convert.ToDouble(htblGrandValue[DtShowGroupRecords_temp.Columns[i].ColumnName]);
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    DtShowGroupRecords_temp.Rows.Add(dtRow);
                }
            }
            catch (Exception ex)
            {
                // Errors are swallowed without logging; the caller keeps whatever rows were
                // written before the failure.
                var status = ex.Message;
            }
        }

        /// <summary>
        /// Two-level summary. For each outer (FieldName) value it writes one row per inner
        /// (FieldName2) value that has matching rows, with the inner value in column 1 and that
        /// pair's sums. A row with the outer value in column 0 and the outer subtotal follows, and
        /// a "Total" row ends the table. Inner rows come before their outer row: A with X 10 and Y
        /// 5 gives X 10, Y 5, A 15.
        /// </summary>
        private static void GroupBySummaryOnly(ref DataTable dtResult, string TableName, DataTable SourceTable, string FieldName, string FieldName2, string TotCol, ref DataTable DtShowGroupRecords_temp)
        {
            try
            {
                dtResult = null;
                string[] TotalColumns = TotCol.Split(',');
                Hashtable htblValue = new Hashtable();
                Hashtable htblGrandValue = new Hashtable();
                Hashtable htblSubGrandValue = new Hashtable();
                // Both moves change the caller's table. The inner column lands at position 1 after
                // the outer one has been placed at 0.
                SourceTable.Columns[FieldName].SetOrdinal(0);
                SourceTable.Columns[FieldName2].SetOrdinal(1);
                dtResult = SourceTable.Clone();
                DtShowGroupRecords_temp = null;
                DtShowGroupRecords_temp = SourceTable.Clone();
                DataTable dtUnique = SourceTable.DefaultView.ToTable(true, new string[] { FieldName });
                // Distinct inner values are taken over the whole table, not per outer value. Each
                // outer value therefore tries every inner value, and empty pairs are skipped by
                // the drr.Length check.
                DataTable dtUnique2 = SourceTable.DefaultView.ToTable(true, new string[] { FieldName2 });
                if (TotCol != "")
                {
                    for (int i = 0; i <= TotalColumns.Length - 1; i++)
                    {

                        htblValue.Add(TotalColumns[i], 0);
                        htblGrandValue.Add(TotalColumns[i], 0);
                        htblSubGrandValue.Add(TotalColumns[i], 0);
                    }
                }


                for (int iRowCount = 0; iRowCount <= dtUnique.Rows.Count - 1; iRowCount++)
                {
                    // The outer header row goes into dtResult. The caller keeps only
                    // DtShowGroupRecords_temp, which it copies into dtResult afterwards.
                    DataRow DrowNew = dtResult.NewRow();
                    DrowNew[0] = dtUnique.Rows[iRowCount][FieldName];
                    dtResult.Rows.Add(DrowNew);

                    if (TotCol != "")
                    {
                        for (int i = 0; i <= TotalColumns.Length - 1; i++)
                        {
                            // The outer subtotal is reset for each outer value, while the overall
                            // total keeps accumulating across all of them.
                            htblSubGrandValue[TotalColumns[i]] = 0;
                        }
                    }
                    for (int jjRowCount = 0; jjRowCount <= dtUnique2.Rows.Count - 1; jjRowCount++)
                    {
                        DataRow[] drr;
                        if (TotCol != "")
                        {
                            for (int i = 0; i <= TotalColumns.Length - 1; i++)
                            {
                                // Pair sums are reset for each inner value.
                                htblValue[TotalColumns[i]] = 0;
                            }
                        }
                        if (string.IsNullOrEmpty(Convert.ToString(dtUnique2.Rows[jjRowCount][FieldName2])))
                        {
                            // When the inner value is empty, the filter takes the rows of the
                            // current outer value whose inner column is null.
                            drr = SourceTable.Select((Convert.ToString(dtUnique.Rows[iRowCount][FieldName]) == "" ? "[" + FieldName + "] Is NULL" : "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'") + " And [" + FieldName2 + "] Is NULL");
                        }
                        else
                        {
                            // The filter combines an outer condition (value equal, or Is NULL when
                            // empty) with an inner condition of the same form, joined by And.
                            drr = SourceTable.Select((Convert.ToString(dtUnique.Rows[iRowCount][FieldName]) == "" ? "[" + FieldName + "] Is NULL" : "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'") + " And " + (Convert.ToString(dtUnique2.Rows[jjRowCount][FieldName2]) == "" ? "[" + FieldName2 + "] Is NULL" : "[" + FieldName2 + "] = '" + dtUnique2.Rows[jjRowCount][FieldName2].ToString().Replace("'", "''") + "'"));
                        }

                        // A pair with no source rows produces no output rows and adds nothing to
                        // the outer subtotal.
                        if (drr.Length != 0)
                        {
                            DataRow DrowaNew = dtResult.NewRow();
                            DrowaNew[1] = dtUnique2.Rows[jjRowCount][FieldName2];
                            dtResult.Rows.Add(DrowaNew);

                            DataRow[] drrClone = (DataRow[])drr.Clone();
                            for (int iRowCount1 = 0; iRowCount1 <= drr.Length - 1; iRowCount1++)
                            {
                                dtResult.ImportRow(drrClone[iRowCount1]);
                                // Both key columns are blanked on every copied detail row, leaving
                                // the values only on the header rows.
                                dtResult.Rows[dtResult.Rows.Count - 1][1] = DBNull.Value;
                                dtResult.Rows[dtResult.Rows.Count - 1][0] = DBNull.Value;
                            }

                            for (int i = 1; i <= SourceTable.Columns.Count - 1; i++)
                            {
                                FindColumnName = dtResult.Columns[i].ColumnName;
                                if (TotCol != "" && Array.Exists(TotalColumns, ColumnStartsWith))
                                {
                                    object TempObject = 0;
                                    try
                                    {

                                        if (string.IsNullOrEmpty(Convert.ToString(dtUnique2.Rows[jjRowCount][FieldName2])))
                                        {
                                            TempObject = SourceTable.Compute("Sum([" + FindColumnName + "])", (Convert.ToString(dtUnique.Rows[iRowCount][FieldName]) == "" ? "[" + FieldName + "] Is NULL" : "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'") + " And [" + FieldName2 + "] Is NULL");
                                        }
                                        else
                                        {
                                            // Uses the same filter as the Select above, switching
                                            // to IS NULL for an empty outer value.
                                            TempObject = SourceTable.Compute("Sum([" + FindColumnName + "])", (Convert.ToString(dtUnique.Rows[iRowCount][FieldName]) == "" ? "[" + FieldName + "] Is NULL" : "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'") + " And " + (Convert.ToString(dtUnique2.Rows[jjRowCount][FieldName2]) == "" ? "[" + FieldName2 + "] Is NULL" : "[" + FieldName2 + "] = '" + dtUnique2.Rows[jjRowCount][FieldName2].ToString().Replace("'", "''") + "'"));
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                    if (TempObject is not DBNull)
                                    {
                                        htblValue[FindColumnName] = Convert.ToDecimal(TempObject);
                                    }
                                    else
                                    {
                                        htblValue[FindColumnName] = 0;
                                    }
                                }
                            }

                            if (TotCol != "")
                            {
                                DataRow dtRow = DtShowGroupRecords_temp.NewRow();
                                // The inner column's type decides column 1 of the pair row.
                                // DateTime gets the fixed 01:01:01 value, Int32 and Decimal get
                                // int.MinValue, and anything else gets the inner value itself.
                                if (Convert.ToString(dtUnique2.Columns[FieldName2].DataType) == "System.DateTime")
                                {
                                    dtRow[1] = new DateTime(1, 1, 1, 1, 1, 1);
                                }
                                else if (Convert.ToString(dtUnique2.Columns[FieldName2].DataType) == "System.Int32" | Convert.ToString(dtUnique2.Columns[FieldName2].DataType) == "System.Decimal")
                                {
                                    dtRow[1] = -2147483648;
                                }
                                else
                                {
                                    dtRow[1] = dtUnique2.Rows[jjRowCount][FieldName2];
                                }

                                for (int i = 1; i <= DtShowGroupRecords_temp.Columns.Count - 1; i++)
                                {
                                    if (htblValue.ContainsKey(DtShowGroupRecords_temp.Columns[i].ColumnName))
                                    {
                                        try
                                        {
                                            dtRow[DtShowGroupRecords_temp.Columns[i].ColumnName] = Convert.ToDouble(htblValue[DtShowGroupRecords_temp.Columns[i].ColumnName]);
                                        }
                                        catch (Exception)
                                        {

                                        }
                                        try
                                        {
                                            // Pair sums add into htblSubGrandValue, the running
                                            // subtotal of the current outer value.
                                            htblSubGrandValue[DtShowGroupRecords_temp.Columns[i].ColumnName] = Convert.ToDouble(htblSubGrandValue[DtShowGroupRecords_temp.Columns[i].ColumnName]) + Convert.ToDouble(htblValue[DtShowGroupRecords_temp.Columns[i].ColumnName]); // Getting Grand Total
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                }
                                DtShowGroupRecords_temp.Rows.Add(dtRow);
                            }
                        }
                    }

                    if (TotCol != "")
                    {
                        DataRow dtRow = DtShowGroupRecords_temp.NewRow();
                        // The outer subtotal row is written after all its inner rows. It carries
                        // the outer value in column 0, or the fixed DateTime or int.MinValue for
                        // those types.
                        if (Convert.ToString(dtUnique.Columns[FieldName].DataType) == "System.DateTime")
                        {
                            dtRow[0] = new DateTime(1, 1, 1, 1, 1, 1);
                        }
                        else if (Convert.ToString(dtUnique.Columns[FieldName].DataType) == "System.Int32" | Convert.ToString(dtUnique.Columns[FieldName].DataType) == "System.Decimal")
                        {
                            dtRow[0] = -2147483648;
                        }
                        else
                        {
                            dtRow[0] = dtUnique.Rows[iRowCount][FieldName];
                        }
                        for (int i = 0; i <= DtShowGroupRecords_temp.Columns.Count - 1; i++)
                        {
                            if (htblSubGrandValue.ContainsKey(DtShowGroupRecords_temp.Columns[i].ColumnName))
                            {
                                try
                                {
                                    dtRow[DtShowGroupRecords_temp.Columns[i].ColumnName] = Convert.ToDouble(htblSubGrandValue[DtShowGroupRecords_temp.Columns[i].ColumnName]);
                                }
                                catch (Exception)
                                {

                                }
                                try
                                {
                                    // Each outer subtotal adds into the overall total used by the
                                    // closing row.
                                    htblGrandValue[DtShowGroupRecords_temp.Columns[i].ColumnName] = Convert.ToDouble(htblGrandValue[DtShowGroupRecords_temp.Columns[i].ColumnName]) + Convert.ToDouble(htblSubGrandValue[DtShowGroupRecords_temp.Columns[i].ColumnName]); // Getting Grand Total
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        DtShowGroupRecords_temp.Rows.Add(dtRow);
                    }
                }

                if (TotCol != "")
                {
                    DataRow dtRow = DtShowGroupRecords_temp.NewRow();
                    if (Convert.ToString(dtResult.Columns[0].DataType) == "System.DateTime")
                    {
                        dtRow[0] = new DateTime(1, 1, 1, 1, 1, 2);
                    }
                    else if (Convert.ToString(dtResult.Columns[0].DataType) == "System.Int32" | Convert.ToString(dtResult.Columns[0].DataType) == "System.Decimal")
                    {
                        dtRow[0] = -2147483647;
                    }
                    else
                    {
                        // The final row is labelled "Total" and holds the sum of all outer
                        // subtotals.
                        dtRow[0] = "Total";
                    }
                    for (int i = 0; i <= DtShowGroupRecords_temp.Columns.Count - 1; i++)
                    {
                        if (htblGrandValue.ContainsKey(DtShowGroupRecords_temp.Columns[i].ColumnName))
                        {
                            try
                            {
                                dtRow[DtShowGroupRecords_temp.Columns[i].ColumnName] = Convert.ToDouble(htblGrandValue[DtShowGroupRecords_temp.Columns[i].ColumnName]);
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    DtShowGroupRecords_temp.Rows.Add(dtRow);
                }
            }
            catch (Exception ex)
            {
                // Failures are swallowed; DtShowGroupRecords_temp holds the rows written up to
                // that point.
                var msg = ex.Message.ToString();
            }
        }

        /// <summary>
        /// Group By Double Column.
        /// </summary>
        /// <param name="dtResult"></param>
        /// <param name="TableName"></param>
        /// <param name="SourceTable"></param>
        /// <param name="FieldName"></param>
        /// <param name="TotCol"></param>
        /// <returns>Result Datatable</returns>
        private static void GroupByDoubleColumn(ref DataTable dtResult, string TableName, DataTable SourceTable, string FieldName, string FieldName2, string TotCol)
        {
            // Two-level detail grouping. For each outer value it writes a header row with the
            // value in column 0. For each inner value with matching rows it writes an inner header
            // with the value in column 1, the matching rows with both keys blanked, and a "Total
            // (inner)" row. A "Total (outer)" row and finally "Grand Total" follow. A with X rows
            // 10 and 5 and Y row 7 gives A, X, 10, 5, Total (X) 15, Y, 7, Total (Y) 7, Total (A)
            // 22, Grand Total 22.
            try
            {
                dtResult = null;
                string[] TotalColumns = TotCol.Split(',');
                Hashtable htblValue = new Hashtable();
                Hashtable htblGrandValue = new Hashtable();
                Hashtable htblSubGrandValue = new Hashtable();
                SourceTable.Columns[FieldName].SetOrdinal(0);
                SourceTable.Columns[FieldName2].SetOrdinal(1);
                dtResult = SourceTable.Clone();
                DataTable dtUnique = SourceTable.DefaultView.ToTable(true, new string[] { FieldName });
                // Inner values are distinct over the whole table; pairs with no matching rows are
                // skipped further down.
                DataTable dtUnique2 = SourceTable.DefaultView.ToTable(true, new string[] { FieldName2 });
                if (TotCol != "")
                {
                    for (int i = 0; i <= TotalColumns.Length - 1; i++)
                    {

                        htblValue.Add(TotalColumns[i], 0);
                        htblGrandValue.Add(TotalColumns[i], 0);
                        htblSubGrandValue.Add(TotalColumns[i], 0);
                    }
                }


                for (int iRowCount = 0; iRowCount <= dtUnique.Rows.Count - 1; iRowCount++)
                {
                    DataRow DrowNew = dtResult.NewRow();
                    DrowNew[0] = dtUnique.Rows[iRowCount][FieldName];
                    dtResult.Rows.Add(DrowNew);

                    if (TotCol != "")
                    {
                        for (int i = 0; i <= TotalColumns.Length - 1; i++)
                        {
                            htblSubGrandValue[TotalColumns[i]] = 0;
                        }
                    }
                    for (int jjRowCount = 0; jjRowCount <= dtUnique2.Rows.Count - 1; jjRowCount++)
                    {
                        DataRow[] drr;
                        if (TotCol != "")
                        {
                            for (int i = 0; i <= TotalColumns.Length - 1; i++)
                            {
                                htblValue[TotalColumns[i]] = 0;
                            }
                        }
                        if (string.IsNullOrEmpty(Convert.ToString(dtUnique2.Rows[jjRowCount][FieldName2])))
                        {
                            drr = SourceTable.Select((Convert.ToString(dtUnique.Rows[iRowCount][FieldName]) == "" ? "[" + FieldName + "] Is NULL" : "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'") + " And [" + FieldName2 + "] Is NULL");
                        }
                        else
                        {
                            drr = SourceTable.Select((Convert.ToString(dtUnique.Rows[iRowCount][FieldName]) == "" ? "[" + FieldName + "] Is NULL" : "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'") + " And " + (Convert.ToString(dtUnique2.Rows[jjRowCount][FieldName2]) == "" ? "[" + FieldName2 + "] Is NULL" : "[" + FieldName2 + "] = '" + dtUnique2.Rows[jjRowCount][FieldName2].ToString().Replace("'", "''") + "'"));
                        }

                        if (drr.Length != 0)
                        {
                            DataRow DrowaNew = dtResult.NewRow();
                            // The inner header row carries only the inner value, in column 1;
                            // column 0 stays empty because the outer header was written above.
                            DrowaNew[1] = dtUnique2.Rows[jjRowCount][FieldName2];
                            dtResult.Rows.Add(DrowaNew);

                            DataRow[] drrClone = (DataRow[])drr.Clone();
                            for (int iRowCount1 = 0; iRowCount1 <= drr.Length - 1; iRowCount1++)
                            {
                                dtResult.ImportRow(drrClone[iRowCount1]);
                                dtResult.Rows[dtResult.Rows.Count - 1][1] = DBNull.Value;
                                dtResult.Rows[dtResult.Rows.Count - 1][0] = DBNull.Value;
                            }

                            for (int i = 1; i <= SourceTable.Columns.Count - 1; i++)
                            {
                                FindColumnName = dtResult.Columns[i].ColumnName;
                                if (TotCol != "" && Array.Exists(TotalColumns, ColumnStartsWith))
                                {
                                    object TempObject = 0;
                                    try
                                    {

                                        if (string.IsNullOrEmpty(Convert.ToString(dtUnique2.Rows[jjRowCount][FieldName2])))
                                        {
                                            TempObject = SourceTable.Compute("Sum([" + FindColumnName + "])", (Convert.ToString(dtUnique.Rows[iRowCount][FieldName]) == "" ? "[" + FieldName + "] Is NULL" : "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'") + " And [" + FieldName2 + "] Is NULL");
                                        }
                                        else
                                        {
                                            TempObject = SourceTable.Compute("Sum([" + FindColumnName + "])", (Convert.ToString(dtUnique.Rows[iRowCount][FieldName]) == "" ? "[" + FieldName + "] Is NULL" : "[" + FieldName + "] = '" + dtUnique.Rows[iRowCount][FieldName].ToString().Replace("'", "''") + "'") + " And " + (Convert.ToString(dtUnique2.Rows[jjRowCount][FieldName2]) == "" ? "[" + FieldName2 + "] Is NULL" : "[" + FieldName2 + "] = '" + dtUnique2.Rows[jjRowCount][FieldName2].ToString().Replace("'", "''") + "'"));
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                    if (TempObject is not DBNull)
                                    {
                                        htblValue[FindColumnName] = Convert.ToDecimal(TempObject);
                                    }
                                    else
                                    {
                                        htblValue[FindColumnName] = 0;
                                    }
                                }
                            }

                            if (TotCol != "")
                            {
                                // Unlike the summary overload, this inner subtotal row goes into
                                // dtResult itself. For text-like inner columns it is labelled
                                // "Total (inner value)".
                                DataRow dtRow = dtResult.NewRow();
                                if (Convert.ToString(dtUnique2.Columns[FieldName2].DataType) == "System.DateTime")
                                {
                                    dtRow[1] = new DateTime(1, 1, 1, 1, 1, 1);
                                }
                                else if (Convert.ToString(dtUnique2.Columns[FieldName2].DataType) == "System.Int32" | Convert.ToString(dtUnique2.Columns[FieldName2].DataType) == "System.Decimal")
                                {
                                    dtRow[1] = -2147483648;
                                }
                                else
                                {
                                    dtRow[1] = "Total (" + dtUnique2.Rows[jjRowCount][FieldName2] + ")";
                                }

                                for (int i = 1; i <= dtResult.Columns.Count - 1; i++)
                                {
                                    if (htblValue.ContainsKey(dtResult.Columns[i].ColumnName))
                                    {
                                        try
                                        {
                                            dtRow[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblValue[dtResult.Columns[i].ColumnName]);
                                        }
                                        catch (Exception)
                                        {

                                        }
                                        try
                                        {
                                            // Each inner subtotal adds into the outer subtotal.
                                            htblSubGrandValue[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblSubGrandValue[dtResult.Columns[i].ColumnName]) + Convert.ToDouble(htblValue[dtResult.Columns[i].ColumnName]); // Getting Grand Total
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                }
                                dtResult.Rows.Add(dtRow);
                            }
                        }
                    }

                    if (TotCol != "")
                    {
                        DataRow dtRow = dtResult.NewRow();
                        if (Convert.ToString(dtUnique.Columns[FieldName].DataType) == "System.DateTime")
                        {
                            dtRow[0] = new DateTime(1, 1, 1, 1, 1, 1);
                        }
                        else if (Convert.ToString(dtUnique.Columns[FieldName].DataType) == "System.Int32" | Convert.ToString(dtUnique.Columns[FieldName].DataType) == "System.Decimal")
                        {
                            dtRow[0] = -2147483648;
                        }
                        else
                        {
                            // The outer subtotal row comes after all of its inner groups.
                            dtRow[0] = "Total (" + dtUnique.Rows[iRowCount][FieldName] + ")";
                        }
                        for (int i = 0; i <= dtResult.Columns.Count - 1; i++)
                        {
                            if (htblSubGrandValue.ContainsKey(dtResult.Columns[i].ColumnName))
                            {
                                try
                                {
                                    dtRow[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblSubGrandValue[dtResult.Columns[i].ColumnName]);
                                }
                                catch (Exception)
                                {

                                }
                                try
                                {
                                    htblGrandValue[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblGrandValue[dtResult.Columns[i].ColumnName]) + Convert.ToDouble(htblSubGrandValue[dtResult.Columns[i].ColumnName]); // Getting Grand Total
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        dtResult.Rows.Add(dtRow);
                    }
                }

                if (TotCol != "")
                {
                    DataRow dtRow = dtResult.NewRow();
                    if (Convert.ToString(dtResult.Columns[0].DataType) == "System.DateTime")
                    {
                        dtRow[0] = new DateTime(1, 1, 1, 1, 1, 2);
                    }
                    else if (Convert.ToString(dtResult.Columns[0].DataType) == "System.Int32" | Convert.ToString(dtResult.Columns[0].DataType) == "System.Decimal")
                    {
                        dtRow[0] = -2147483647;
                    }
                    else
                    {
                        // The grand total is the sum of the outer subtotals, each of which is the
                        // sum of its inner subtotals.
                        dtRow[0] = "Grand Total";
                    }
                    for (int i = 0; i <= dtResult.Columns.Count - 1; i++)
                    {
                        if (htblGrandValue.ContainsKey(dtResult.Columns[i].ColumnName))
                        {
                            try
                            {
                                dtRow[dtResult.Columns[i].ColumnName] = Convert.ToDouble(htblGrandValue[dtResult.Columns[i].ColumnName]);
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    dtResult.Rows.Add(dtRow);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// check for ColumnName on Array match.
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns>Result Datatable</returns>
        private static bool ColumnStartsWith(string ColumnName)
        {
            // FindColumnName is a per-thread static field set just before each Array.Exists call, so
            // this predicate answers "is the current column one of the total columns", compared
            // without regard to case.
            if (FindColumnName.ToUpper() == ColumnName.ToUpper())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs the report and returns its rows as string dictionaries, without grouping. Decimal
        /// and double values are formatted through GetDataTableDictionaryList and
        /// setFormatCurrencyReport. On failure an empty list is returned.
        /// </summary>
        public static List<Dictionary<string, string>> ExecuteReportData(ReportView_mdl mdl)
        {
            List<Dictionary<string, string>> Result = new List<Dictionary<string, string>>();
            try
            {
                var dtresult = new DataTable();

                dtresult = ExecuteReport(mdl);
                Result = GetDataTableDictionaryList(dtresult);
            }
            catch (Exception ex)
            {
                Log.Error("Error in ExecuteReportData() Report.ReportHelperBAL", ex);
            }
            return Result;
        }

        /// <summary>
        /// Appends one row of column totals. A blank row is added first, then each decimal or
        /// double column's Sum over all rows is written into it. The blank row's nulls do not
        /// affect Sum, so Amount values 10 and 5 give a last row of 15. Other columns stay empty on
        /// that row, and the table is changed in place as well as returned.
        /// </summary>
        public static DataTable GenerateSum(DataTable dataTable)
        {
            try
            {

                dataTable.Rows.Add();
                var dataType = "";
                // This is the index of the blank row just added.
                int total = dataTable.Rows.Count - 1;
                foreach (DataColumn column in dataTable.Columns)
                {
                    dataType = column.DataType.Name;
                    if (dataType.ToLower().Contains("decimal") || dataType.ToLower().Contains("double") || dataType.ToLower().Contains("float"))
                    {
                        // The column name is bracketed, so names with spaces can be summed.
                        object sum = dataTable.Compute("Sum([" + column.ColumnName + "])", string.Empty);
                        dataTable.Rows[total][column.ColumnName] = sum;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in GenerateSum() Report.ReportHelperBAL", ex);
            }
            return dataTable;
        }

        /// <summary>
        /// Formats a price with the decimal pattern from shared settings, or with the session's
        /// decimal format when one is set. The number of places is the count of characters after
        /// the first '.': "0.000" gives 3, so 12.3456 becomes "12.346". Math.Round's default rounds
        /// halves to even, so 2.345 with "0.00" gives "2.34".
        /// </summary>
        public static string setFormatCurrencyReport(decimal price)
        {
            string DecimalDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();

            // An empty setting falls back to two decimal places.
            if (string.IsNullOrEmpty(DecimalDigit))
                DecimalDigit = "0.00";

            int Decimal = 0;
            // If the pattern has no '.', IndexOf returns -1 and the full pattern length is counted
            // instead.
            Decimal = DecimalDigit.Substring(DecimalDigit.IndexOf('.') + 1).Count();
            // When present, the session value replaces the shared setting entirely, both as
            // pattern and as place count.
            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.session_decimal_format.ToString()) != null)
            {
                DecimalDigit = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.session_decimal_format.ToString()).ToString();
                Decimal = DecimalDigit.Substring(DecimalDigit.IndexOf('.') + 1).Count();
            }
            return Math.Round(price, Decimal).ToString(DecimalDigit);

        }

        /// <summary>
        /// Convert DataTable to List<Dictionary<string, string>> format.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns>List<Dictionary<string, string>></returns>
        public static List<Dictionary<string, string>> GetDataTableDictionaryList(DataTable dt)
        {
            // Each row becomes a dictionary keyed by column name. Non-null Decimal and Double
            // cells pass through their string form to setFormatCurrencyReport. Every other cell,
            // including Single and null cells (which give ""), uses ToString.
            return dt.AsEnumerable().Select(
          row => dt.Columns.Cast<DataColumn>().ToDictionary(
                     column => column.ColumnName,
                     column => (column.DataType.Name.ToLower().Contains("decimal") || column.DataType.Name.ToLower().Contains("double")) && !row.IsNull(column) ? ReportHelperBL.setFormatCurrencyReport(Convert.ToDecimal(row[column].ToString())) : row[column].ToString())).ToList();
        }
        /// <summary>
        /// Execute Report.
        /// </summary>
        /// <param name="dto">ReportView_mdl.</param>
        /// <returns>DataTable</returns>
        public static DataTable ExecuteReport(ReportView_mdl dto)
        {
            // Runs dto.ReportBinding.BindingName as a stored procedure, binding each parameter in
            // the schema list to its value in dto.Perameters by name, and returns the first result
            // table. On any error the failure is logged and an empty table is returned.
            DataTable dataTable = new DataTable();
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            SqlCommand command = new SqlCommand();
            SqlConnection sqlConnection = new SqlConnection(ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities")));
            try
            {
                string QueryText = "";
                string param = "";
                QueryText = "EXEC " + dto.ReportBinding.BindingName; //stored procedure



                command = new SqlCommand(dto.ReportBinding.BindingName, sqlConnection);
                // A model without a parameter list runs the procedure with no arguments.
                if (dto.ReportBinding.Perameters != null && dto.ReportBinding.Perameters.Count() > 0)
                {
                    foreach (ReportPerameter_mdl param_mdl in dto.ReportBinding.Perameters)
                    {
                        // Every listed parameter needs a key in dto.Perameters. The dictionary
                        // indexer throws KeyNotFoundException for a missing key, which aborts the
                        // run with an empty table. A null value sends DBNull.
                        if (dto.Perameters[param_mdl.Name] != null)
                        {
                            // Int covers both int parameters and every type name GetType did not
                            // recognise. A "numeric" parameter is sent as Decimal and everything
                            // else is parsed with Convert.ToInt32, so "12.5" for an int parameter
                            // throws FormatException.
                            if (param_mdl.SQLPerameterType == SqlDbType.Int)
                            {
                                if (!string.IsNullOrEmpty(dto.Perameters[param_mdl.Name]))
                                {
                                    command.Parameters.Add(param_mdl.Name, param_mdl.DataType == "numeric" ? SqlDbType.Decimal : param_mdl.SQLPerameterType).Value = param_mdl.DataType == "numeric" ? (object)Convert.ToDecimal(dto.Perameters[param_mdl.Name]) : Convert.ToInt32(dto.Perameters[param_mdl.Name]);
                                    param = param + "," + dto.Perameters[param_mdl.Name];
                                }
                                else
                                {
                                    // For int and numeric parameters an empty string means NULL.
                                    command.Parameters.Add(param_mdl.Name, param_mdl.SQLPerameterType).Value = DBNull.Value;
                                    param = param + ",NULL";
                                }

                            }
                            else if (param_mdl.SQLPerameterType == SqlDbType.BigInt)
                            {
                                if (!string.IsNullOrEmpty(dto.Perameters[param_mdl.Name]))
                                {
                                    // bigint values are parsed with Convert.ToInt64, and an empty
                                    // string again means NULL.
                                    command.Parameters.Add(param_mdl.Name, param_mdl.SQLPerameterType).Value = Convert.ToInt64(dto.Perameters[param_mdl.Name]);
                                    param = param + "," + dto.Perameters[param_mdl.Name];
                                }
                                else
                                {
                                    command.Parameters.Add(param_mdl.Name, param_mdl.SQLPerameterType).Value = DBNull.Value;
                                    param = param + ",NULL";
                                }

                            }
                            else
                            {
                                // for confused mdl binding. key issue parameters.
                                if (param_mdl.Name != "@IsSummary")
                                {
                                    // For every other type the raw string is passed with the
                                    // parameter's SqlDbType. A parameter named exactly
                                    // "@IsSummary" of such a type is left off the command
                                    // entirely.
                                    command.Parameters.Add(param_mdl.Name, param_mdl.SQLPerameterType).Value = dto.Perameters[param_mdl.Name];
                                    param = param + "," + dto.Perameters[param_mdl.Name];
                                }
                            }
                        }
                        else
                        {
                            command.Parameters.Add(param_mdl.Name, param_mdl.SQLPerameterType).Value = DBNull.Value;
                            param = param + ",NULL";
                        }
                    }
                }
                QueryText = QueryText + param.Trim(',');
                command.CommandType = CommandType.StoredProcedure;
                // The connection is opened here and closed in the finally block.
                sqlConnection.Open();
                dataAdapter.SelectCommand = command;
                // Fill into a single DataTable loads only the first result set.
                dataAdapter.Fill(dataTable);
            }
            catch (Exception ex)
            {
                Log.Error("Error in InsertPriceByDate() Report.ReportHelperBAL", ex);
            }
            finally
            {

                if (sqlConnection.State == ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                command.Dispose();
            }
            return dataTable;
        }
        #region Save Profile
        /// <summary>
        /// Replaces the profile ProfileName for ReportName: its existing rows are deleted, then
        /// SaveReportProfile is called once per layout row. dataTable is read by the column names
        /// FetchColumnsData produces: ColumnName, Show, Total, GroupBy, ColumnOrder, SortOrder and
        /// SortDirection. Any error is logged and false is returned.
        /// </summary>
        public static bool SaveProfile(DataTable dataTable, string ReportName, string ProfileName)
        {
            string conStr = ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities"));
            string del_qry = "DELETE FROM ReportProfile WHERE ProfileName = @ProfileName and ReportName=@ReportName";
            SqlConnection sqlConnection = new SqlConnection(conStr);
            SqlCommand cmd = new SqlCommand(del_qry, sqlConnection);
            try
            {
                cmd.CommandType = CommandType.Text;
                // Null names are matched as empty strings in the delete.
                cmd.Parameters.AddWithValue("@ProfileName", ProfileName ?? string.Empty);
                cmd.Parameters.AddWithValue("@ReportName", ReportName ?? string.Empty);
                sqlConnection.Open();
                cmd.ExecuteNonQuery();

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {


                    // Each row gets a fresh command on the same open connection. The delete and
                    // the inserts are separate statements with no transaction around them, so an
                    // error part way through leaves the rows already written and returns false.
                    cmd = new SqlCommand("SaveReportProfile", sqlConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ProfileName", ProfileName);
                    cmd.Parameters.AddWithValue("@ReportName", ReportName);

                    cmd.Parameters.AddWithValue("@ColumnName", dataTable.Rows[i]["ColumnName"].ToString());
                    // Column width, search settings and the per-page flags are always stored as 0,
                    // empty or false.
                    cmd.Parameters.AddWithValue("@ColumnWidth", 0);
                    // Convert.ToBoolean accepts the "TRUE" and "FALSE" strings that
                    // FetchColumnsData writes, in any case; any other text throws FormatException.
                    cmd.Parameters.AddWithValue("@IsShow", Convert.ToBoolean(dataTable.Rows[i]["Show"]));
                    cmd.Parameters.AddWithValue("@IsTotal", Convert.ToBoolean(dataTable.Rows[i]["Total"]));
                    cmd.Parameters.AddWithValue("@IsGroupBy", Convert.ToBoolean(dataTable.Rows[i]["GroupBy"]));
                    cmd.Parameters.AddWithValue("@SearchOperator", string.Empty);
                    cmd.Parameters.AddWithValue("@ColumnOrder", dataTable.Rows[i]["ColumnOrder"].ToString());
                    cmd.Parameters.AddWithValue("@SearchCriteria", string.Empty);
                    cmd.Parameters.AddWithValue("@IsPageWiseTotal", false);
                    cmd.Parameters.AddWithValue("@IsGroupPerPage", false);
                    cmd.Parameters.AddWithValue("@SortOrder", dataTable.Rows[i]["SortOrder"]);
                    cmd.Parameters.AddWithValue("@SortDirection", dataTable.Rows[i]["SortDirection"]);


                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in SaveProfile() Report.ReportHelperBAL " + ReportName, ex);
                return false;
            }
            finally
            {
                if (sqlConnection.State == ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                cmd.Dispose();
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Binding Profile Properties.
        /// </summary>
        /// <returns></returns>
        public static List<BindProfile> BindProfile(string ReportName)
        {
            // Lists each profile name saved for ReportName once, sorted by name, as pairs whose
            // key and value are both the name. On error the list is empty or partial.
            string conStr = ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities"));
            // ROW_NUMBER partitioned by ProfileName keeps the row with the lowest ProfileID for
            // each name, so a profile with many column rows appears only once.
            string Query = "SELECT * FROM ( SELECT ROW_NUMBER() OVER( PARTITION BY Reportprofile.ProfileName ORDER BY ProfileID ASC, ProfileName ) AS RowNumber, ProfileID, ProfileName FROM   ReportProfile WHERE ReportName = @ReportName ) AS a WHERE a.RowNumber=1 order by a.ProfileName";
            SqlConnection sqlConnection = new SqlConnection(conStr);
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(Query, sqlConnection);
            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ReportName", ReportName ?? string.Empty);
            DataTable objDataTable = new DataTable("ReportProfile");
            List<BindProfile> listProfile = new List<BindProfile>();
            try
            {
                sqlConnection.Open();
                sqlDataAdapter.Fill(objDataTable);

                for (int i = 0; i < objDataTable.Rows.Count; i++)
                {
                    BindProfile _BindProfile = new BindProfile();
                    var dr = objDataTable.Rows[i];
                    _BindProfile.key = dr["ProfileName"].ToString();
                    _BindProfile.value = dr["ProfileName"].ToString();
                    listProfile.Add(_BindProfile);
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in SaveProfile() Report.ReportHelperBAL " + ReportName, ex);
            }
            finally
            {
                if (sqlConnection.State == ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                sqlDataAdapter.Dispose();

            }
            return listProfile;
        }

        /// <summary>
        /// Delete specific profile.
        /// </summary>
        /// <param name="ReportName"></param>
        /// <param name="selectedProfile"></param>
        /// <returns></returns>
        public static string DeleteProfile(string ReportName, string selectedProfile)
        {
            // Deletes every row of the named profile for the report and returns a message: the
            // success text, or "Error occured : " followed by the exception message. A profile
            // that does not exist still reports success, since deleting no rows is not an error.
            string conStr = ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities"));
            string del_qry = "DELETE FROM ReportProfile WHERE ProfileName = @ProfileName and ReportName=@ReportName";
            SqlConnection sqlConnection = new SqlConnection(conStr);
            SqlCommand cmd = new SqlCommand(del_qry, sqlConnection);
            try
            {
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@ProfileName", selectedProfile ?? string.Empty);
                cmd.Parameters.AddWithValue("@ReportName", ReportName ?? string.Empty);
                sqlConnection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Log.Error("Error in DeleteProfile() Report.ReportHelperBAL " + ReportName, ex);
                return "Error occured : " + ex.Message;
            }
            finally
            {
                if (sqlConnection.State == ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                cmd.Dispose();
            }
            return "Profile Deleted Successfully!";
        }

        /// <summary>
        /// Get Profile.
        /// </summary>
        /// <param name="ReportName"></param>
        /// <param name="profileName"></param>
        /// <returns></returns>
        public static JsonResult GetProfile(string ReportName, string profileName, out DataTable dataTable)
        {
            // Loads one saved profile's column rows and returns them through FetchColumnsData, as
            // JSON and as the out DataTable. The stored flags are read as text with ToString, and
            // IsTRUE maps only "True", the ToString form of a boolean true, to "TRUE".
            string conStr = ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities"));
            string Query = "Select* from ReportProfile where ReportName = @ReportName AND ProfileName = @ProfileName";
            SqlConnection sqlConnection = new SqlConnection(conStr);
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(Query, sqlConnection);
            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ReportName", ReportName ?? string.Empty);
            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ProfileName", profileName ?? string.Empty);
            DataTable objDataTable = new DataTable("ReportProfile");
            List<ReportColumns> Columns = new List<ReportColumns>();
            try
            {
                sqlConnection.Open();
                sqlDataAdapter.Fill(objDataTable);

                for (int i = 0; i < objDataTable.Rows.Count; i++)
                {
                    ReportColumns _RuleColumns = new ReportColumns();
                    var dr = objDataTable.Rows[i];
                    _RuleColumns.ColumnName = dr["ColumnName"].ToString();
                    _RuleColumns.ColumnOrder = dr["ColumnOrder"].ToString();
                    _RuleColumns.GroupBy = dr["IsGroupBy"].ToString();
                    _RuleColumns.Total = dr["IsTotal"].ToString();
                    _RuleColumns.Show = dr["IsShow"].ToString();
                    _RuleColumns.SortOrder = dr["SortOrder"].ToString();
                    _RuleColumns.SortDirection = dr["SortDirection"].ToString();
                    Columns.Add(_RuleColumns);
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in GetProfile() Report.ReportHelperBAL " + ReportName + " ProfileName: " + profileName, ex);
            }
            finally
            {
                if (sqlConnection.State == ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                sqlDataAdapter.Dispose();
            }
            // This runs even after a failed load, so such a load yields an empty layout rather
            // than an exception.
            var JsonResult = FetchColumnsData(Columns, out dataTable);
            return JsonResult;
        }

        /// <summary>
        /// Builds the default column layout for a report from its procedure, as GetReports does but
        /// never in summary mode, and returns it through FetchColumnsData. colTototal receives the
        /// comma list of summed columns; it keeps the model's initial value if column loading
        /// failed first.
        /// </summary>
        public static JsonResult GetColumns(string ReportName, string StoredProcedureName, out DataTable dataTable, out string colTototal)
        {
            ReportView_mdl mdl = new ReportView_mdl();
            List<ReportColumns_mdl> SqlReportcolumns = new List<ReportColumns_mdl>();
            try
            {
                mdl.ReportName = ReportName;
                //get sql stored prcedure schema.
                mdl.ReportBinding = new ReportPearameters_mdl();
                mdl.ReportBinding.BindingName = StoredProcedureName;
                List<ReportPerameter_mdl> SqlReportPerameters = ReportHelperBL.GetReportPerameters(mdl);
                if (SqlReportPerameters != null)
                {
                    mdl.ReportBinding.Perameters = SqlReportPerameters;
                    mdl.ReportBinding.Perameter = JsonConvert.SerializeObject(SqlReportPerameters);
                    Dictionary<string, string> perameters = ConvertPerameterToDictionary(SqlReportPerameters);
                    mdl.Perameters = perameters;
                }
                int UserId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.session_UserId.ToString()));

                // set user id on Perameters
                if (mdl.Perameters != null && mdl.Perameters.Count() > 0 && mdl.Perameters.ContainsKey("@UserId"))
                {
                    mdl.Perameters["@UserId"] = UserId.ToString();
                }




                // Visibility here still follows any session layout for this report, through
                // ShowHideColumn.
                SqlReportcolumns = GetReportColumns(mdl, false);

            }
            catch (Exception ex)
            {
                Log.Error($"Error in GetReports() ReportName:{ReportName} StoredProcedureName: {StoredProcedureName} Report.ReportHelperBAL", ex);
            }

            // Because ReportColumns sets colToSum as it builds the columns, this value matches the
            // Total flags in the layout returned below.
            colTototal = mdl.colToSum;

            var JsonResult = FetchColumnsData(SqlReportcolumns, out dataTable);


            return JsonResult;

        }


        #region Export to Report with procedure

        /// <summary>
        /// Shapes saved profile columns into the layout form with the fields SrNo (numbered from
        /// 1), ColumnName, Show, Total, SortOrder, SortDirection, GroupBy and ColumnOrder. The same
        /// rows come back as JSON, with pageIndex and pageSize 1 and recordsTotal set to the row
        /// count, and as a DataTable through ToDataTable.
        /// </summary>
        public static JsonResult FetchColumnsData(List<ReportColumns> lstColumns, out DataTable dataTable)
        {
            ReportColumns[] hosts = lstColumns.AsQueryable().ToArray();
            // _index is reset here. getIndex then runs once per row while ToArray enumerates,
            // giving SrNo 1, 2, 3 in list order.
            _index = 0;
            var result = new
            {
                pageIndex = 1,
                pageSize = 1,
                recordsTotal = hosts.Length,
                rows = hosts.Select(host => new
                {
                    SrNo = getIndex(_index),
                    host.ColumnName,
                    Show = IsTRUE(host.Show),
                    Total = IsTRUE(host.Total),
                    host.SortOrder,
                    host.SortDirection,
                    GroupBy = IsTRUE(host.GroupBy),
                    host.ColumnOrder,
                }).ToArray()
            };
            dataTable = result.rows.ToDataTable();
            return new JsonResult(result);
        }

        /// <summary>
        /// Builds the default layout from column descriptors. Show comes from visible, Total is
        /// TRUE only for className "sum", SortOrder is "-1", SortDirection "ASC", GroupBy "FALSE"
        /// and ColumnOrder empty. With this layout, GetGroupByData neither groups nor reorders.
        /// </summary>
        public static JsonResult FetchColumnsData(List<ReportColumns_mdl> lstColumns, out DataTable dataTable)
        {
            ReportColumns_mdl[] hosts = lstColumns.AsQueryable().ToArray();
            _index = 0;
            var result = new
            {
                pageIndex = 1,
                pageSize = 1,
                recordsTotal = hosts.Length,
                rows = hosts.Select(host => new
                {
                    SrNo = getIndex(_index),
                    ColumnName = host.data,
                    Show = IsVisible(host.visible),
                    Total = IsTotal(host.className),
                    SortOrder = "-1",
                    SortDirection = "ASC",
                    GroupBy = "FALSE",
                    ColumnOrder = "",
                }).ToArray()
            };
            dataTable = result.rows.ToDataTable();
            return new JsonResult(result);
        }

        /// <summary>
        /// Maps the visibility flag to the "TRUE"/"FALSE" text used in layout tables.
        /// </summary>
        private static string IsVisible(bool visible)
        {
            if (visible == false)
            {
                return $"FALSE";
            }
            else
            {
                return $"TRUE";
            }

        }

        /// <summary>
        /// Only the exact className "sum" counts as a total column.
        /// </summary>
        private static string IsTotal(string classtype)
        {
            if (classtype == "sum")
            {
                return $"TRUE";
            }
            else
            {
                return $"FALSE";
            }
        }

        /// <summary>
        /// Only the exact text "True" maps to "TRUE"; "TRUE", "true" or null all give "FALSE".
        /// </summary>
        private static string IsTRUE(string IsTrue)
        {
            if (IsTrue == "True")
            {
                return $"TRUE";
            }
            else
            {
                return $"FALSE";
            }
        }
        /// <summary>
        /// Counter behind SrNo, shared by every call of either FetchColumnsData overload.
        /// </summary>
        private static int _index = 0;
        /// <summary>
        /// Written by the grouping methods before each call to ColumnStartsWith; each thread
        /// keeps its own value, so concurrent requests do not overwrite each other.
        /// </summary>
        [ThreadStatic]
        public static string FindColumnName = "";

        /// <summary>
        /// Stores index + 1 back into _index and returns it, so passing _index each time yields 1,
        /// 2, 3 and so on.
        /// </summary>
        private static int getIndex(int index)
        {
            _index = index + 1;
            return _index;
        }
        #endregion

        /// <summary>
        /// Converts an array to a DataTable by reflection. It makes one column per public instance
        /// property, then one per public field, each typed after its member, and one row per
        /// element. For FetchColumnsData's anonymous rows this means properties only: SrNo as int
        /// and all the other columns as string.
        /// </summary>
        public static DataTable ToDataTable<T>(this T[] @this)
        {
            Type _Type = typeof(T);

            PropertyInfo[] _Property = _Type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            FieldInfo[] _Field = _Type.GetFields(BindingFlags.Instance | BindingFlags.Public);
            DataTable _DataTable = new DataTable();

            foreach (PropertyInfo _PropertyInfo in _Property)
                _DataTable.Columns.Add(_PropertyInfo.Name, _PropertyInfo.PropertyType);

            foreach (FieldInfo _FieldInfo in _Field)
                _DataTable.Columns.Add(_FieldInfo.Name, _FieldInfo.FieldType);

            foreach (T value in @this)
            {
                DataRow _DataRow = _DataTable.NewRow();

                foreach (PropertyInfo _PropertyInfo in _Property)
                    _DataRow[_PropertyInfo.Name] = _PropertyInfo.GetValue(value, null);

                foreach (FieldInfo _FieldInfo in _Field)
                    _DataRow[_FieldInfo.Name] = _FieldInfo.GetValue(value);

                _DataTable.Rows.Add(_DataRow);
            }
            return _DataTable;
        }
    }

}
