/*
 * Lists, filters, edits and imports localized string resources stored in a LocaleStringResource
 * table and read through a vw_LocaleStringResource view. The read methods compose LINQ filters on
 * the view, and the edit methods run parameterized SQL update commands. Each method creates and
 * disposes its own STPEntities context, so the static class holds no state between calls. For
 * imports, GetDataTabletFromCSVFile first loads a CSV or Excel file into a DataTable, returning
 * null on any error. FillUserModel then checks that table row by row.
 */
#region Using Directives
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TalviNex;
using TalviNex.AdminModel;
using Microsoft.Data.SqlClient;
using System.IO;
using System.Data.OleDb;
using Microsoft.AspNetCore.Mvc;
using ZentaVik;
using MELTAFEN.Models;
#endregion



namespace VALDEDOR
{
    public static class LocaleStringResourceBL
    {
        /// <summary>
        /// Builds one jqGrid-style page of resources as JSON. It starts from the view, narrowed by
        /// ResourceType unless it equals the All enum name. Dates left at default(DateTime) and the
        /// placeholder texts "select language", "resource for" and "select sort by" (any case) mean
        /// no filter. The text search then widens the result to whole resource-name groups. Old/new
        /// narrows by IsOld. Finally GridCommonSettings pages the query and reports the count used
        /// for records and total.
        /// </summary>
        public static JsonResult FetchGridData(TalviNex.GridSettings grid, string ResourceType, string LanguageType, string ResourceFor, string Searechvalue, string Sortby, DateTime ModifyFromDate, DateTime ModifyToDate)
        {

            using (MELTAFEN.Data.STPEntities Context = new MELTAFEN.Data.STPEntities())
            {
                IQueryable<vw_LocaleStringResource> query = null;
                if(ResourceType == TalviNex.En_LocalResourceType.All.ToString())
                {
                    query = Context.vw_LocaleStringResource.OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                }
                else
                {
                     query = Context.vw_LocaleStringResource.Where(c => c.ResourceType == ResourceType).OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                }
               

                // default(DateTime) formats as "01/01/0001", so an unset bound skips its filter.
                // Both bounds are inclusive.
                if (Convert.ToDateTime(ModifyFromDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) != "01/01/0001")
                    query = query.Where(c => c.ModifyDate >= ModifyFromDate);

                if (Convert.ToDateTime(ModifyToDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) != "01/01/0001")
                    query = query.Where(c => c.ModifyDate <= ModifyToDate);

                if (LanguageType != null && LanguageType.ToLower() != "select language")
                {
                    query = query.Where(c => c.LanguageName == LanguageType).OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                }
                if (ResourceFor != null && ResourceFor.ToLower() != "resource for")
                {
                    query = query.Where(c => c.Type == ResourceFor).OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                }
                // The search keeps rows whose value or name contains the trimmed text. Every
                // language row for each matched name is then pulled in, so one hit shows all its
                // translations.
                if (!string.IsNullOrEmpty(Searechvalue))
                {
                    string resource_name = "";
                    Searechvalue = Searechvalue.Trim();

                    query = query.Where(c => c.ResourceValue.Contains(Searechvalue) || c.ResourceName.Contains(Searechvalue)).OrderBy(c => c.LocaleStringResourceID).AsQueryable();

                    var TempData = new List<vw_LocaleStringResource>();
                    IQueryable<vw_LocaleStringResource> FilterData;
                    // This base set applies only the ResourceType filter. Rows added from it
                    // ignore the date, language and ResourceFor filters applied above.
                    if (ResourceType == TalviNex.En_LocalResourceType.All.ToString())
                    {
                        FilterData = Context.vw_LocaleStringResource.OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                    }
                    else
                    {
                        FilterData = Context.vw_LocaleStringResource.Where(c => c.ResourceType == ResourceType).OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                    }

                    // Runs one database query for each distinct ResourceName not yet collected.
                    // Example: a search for "ok" matches the English row "Btn.Ok", which pulls
                    // every row whose name contains "Btn.Ok" (such as "Btn.OkAll") ordered by
                    // LanguageID. A later hit on another "Btn.Ok" row is skipped by the exact-name
                    // check.
                    foreach (var Item in query)
                    {
                        resource_name = Item.ResourceName;
                        if (!TempData.Where(c => c.ResourceName == resource_name).Any())
                        {
                            var NameData = FilterData.Where(c => c.ResourceName.Contains(resource_name)).OrderBy(c => c.LanguageID).AsQueryable();
                            TempData.AddRange(NameData.ToList());
                        }
                    }

                    // From here the query runs in memory over TempData rather than in the
                    // database.
                    query = TempData.OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                }

                // Despite the name, "old" and "new" filter on IsOld rather than sort. Any other
                // value leaves the query unchanged.
                if (Sortby != null && Sortby.ToLower() != "select sort by")
                {
                    if (Sortby.ToLower() == "old")
                    {
                        query = query.Where(c => c.IsOld == true).AsQueryable();
                    }
                    else if (Sortby.ToLower() == "new")
                    {
                        query = query.Where(c => c.IsOld == false).AsQueryable();
                    }
                }
                int grid_Count;
                var result = query.GridCommonSettings(grid, out grid_Count).ToArray();
                // total is the page count: 45 records with PageSize 20 gives Math.Ceiling(2.25) =
                // 3. Within the page, rows with IsOld false come before true, then sort by
                // ResourceName.
                return new JsonResult(new
                {
                    total = (Int32)Math.Ceiling((double)grid_Count / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = grid_Count,
                    rows = result.OrderBy(host => host.IsOld).ThenBy(host => host.ResourceName)
                                 .Select(host => new
                                 {

                                     LocaleStringResourceID = host.LocaleStringResourceID,
                                     LanguageID = host.LanguageID,
                                     ResourceName = host.ResourceName,                                  
                                     ResourceType = host.ResourceType,
                                     Provider = host.Provider,
                                     ResourceValue = host.ResourceValue,
                                     UserId = host.UserId ,                                   
                                     Type = host.Type,
                                     DoNotOverWrite = host.DoNotOverWrite,
                                     IsOld = host.IsOld,                                   
                                     ModifyDate = host.ModifyDate,
                                     LanguageName = host.LanguageName,
                                     UserName = host.UserName
                                 }).ToArray()
                });
            }
        }

        /// <summary>
        /// Applies at most one filter, because the branches form an else-if chain. A ResourceType
        /// other than empty or "All" wins. The language filter applies only when there is no such
        /// ResourceType, and ResourceFor only when neither applies. The last OrderBy by LanguageID
        /// replaces the earlier ordering by ID.
        /// </summary>
        public static List<MELTAFEN.Models.vw_LocaleStringResource> FetchData(string ResourceType,string LanguageType, string ResourceFor)
        {
            using (MELTAFEN.Data.STPEntities Context = new MELTAFEN.Data.STPEntities())
            {
                var query = Context.vw_LocaleStringResource.AsQueryable();

                if (!string.IsNullOrEmpty(ResourceType) && ResourceType != "All")
                {
                    query = query.Where(c => c.ResourceType == ResourceType).OrderBy(c=>c.LocaleStringResourceID).AsQueryable();
                }
                else if (!string.IsNullOrEmpty(LanguageType) && LanguageType != "Select Language" && LanguageType != "Select language")
                {
                    query = query.Where(c => c.LanguageName == LanguageType).OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                }
                else if (!string.IsNullOrEmpty(ResourceFor) && ResourceFor != "Resource For")
                {
                    query = query.Where(c => c.Type == ResourceFor).OrderBy(c => c.LocaleStringResourceID).AsQueryable();
                }
                return query.OrderBy(c => c.LanguageID).ToList();
            }
        }


        /// <summary>
        /// Updates one row by ID and stamps UserId and ModifyDate with the server's GetDate(). A
        /// non-empty ResourceValue takes priority, and Type is written only when ResourceValue is
        /// empty. If the ID is missing or both inputs are empty, nothing is written. Errors are
        /// logged and rethrown to the caller.
        /// </summary>
        public static void UpdateResourceValue(string ResourceValue, string Type, int UserId, int LocaleStringResourceID)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities Context = new MELTAFEN.Data.STPEntities())
                {
                    // All four parameters are built up front, and each branch passes only the
                    // three its statement names.
                    SqlParameter[] sqlParameters = new SqlParameter[4];

                    sqlParameters[0] = new SqlParameter { ParameterName = "val", Value = ResourceValue == null ? (object)DBNull.Value : ResourceValue, SqlDbType = SqlDbType.NVarChar };

                    sqlParameters[1] = new SqlParameter { ParameterName = "UserId", Value = UserId, SqlDbType = SqlDbType.Int };

                    sqlParameters[2] = new SqlParameter { ParameterName = "Type", Value = Type == null ? (object)DBNull.Value : Type, SqlDbType = SqlDbType.NVarChar };

                    sqlParameters[3] = new SqlParameter { ParameterName = "LocaleStringResourceID", Value = LocaleStringResourceID, SqlDbType = SqlDbType.Int };


                    // Checks that the row exists before either update runs.
                    if (Context.LocaleStringResource.Where(X => X.LocaleStringResourceID == LocaleStringResourceID).FirstOrDefault() != null)
                    {
                        if (!string.IsNullOrEmpty(ResourceValue))
                        {
                             Context.ExecuteStoreCommand("update LocaleStringResource set ResourceValue=@val, UserId=@UserId, ModifyDate=GetDate() where LocaleStringResourceID=@LocaleStringResourceID", new[] { sqlParameters[0], sqlParameters[1], sqlParameters[3] });
                        }
                        else if (!string.IsNullOrEmpty(Type))
                        {
                            Context.ExecuteStoreCommand("update LocaleStringResource set Type=@Type, UserId=@UserId, ModifyDate=GetDate() where LocaleStringResourceID=@LocaleStringResourceID", new[] { sqlParameters[1], sqlParameters[2], sqlParameters[3] });
                        }                       
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in UpdateResourceValue ResourceValue {ResourceValue} UserId {UserId} LocaleStringResourceBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Renames a resource across every language at once. Every row whose ResourceName equals
        /// the old name gets the new one and a fresh ModifyDate. An empty or null new name returns
        /// without touching the database.
        /// </summary>
        public static void UpdateResourceName(string Val, string ResourceName, int LangId)
        {
            if (string.IsNullOrEmpty(Val))
            {
                return;
            }
            using (MELTAFEN.Data.STPEntities Context = new MELTAFEN.Data.STPEntities())
            {
                SqlParameter[] sqlParameters = new SqlParameter[2];

                sqlParameters[0] = new SqlParameter { ParameterName = "val", Value = Val == null ? (object)DBNull.Value : Val, SqlDbType = SqlDbType.NVarChar };

                sqlParameters[1] = new SqlParameter { ParameterName = "ResourceName", Value = ResourceName == null ? (object)DBNull.Value : ResourceName, SqlDbType = SqlDbType.NVarChar };

                Context.ExecuteStoreCommand("update LocaleStringResource set ResourceName=@val,ModifyDate=GetDate() where ResourceName=@ResourceName", sqlParameters);
            }
        }
        /// <summary>
        /// Passes the ID list string and type to the context's export call. ToList reads all
        /// results inside the using block, before the context is disposed.
        /// </summary>
        public static List<spLocaleStringResourceExport_Result> FetchLocalstringData(string lstLocaleStringResourceID, string ResourceType)
        {
            var Final_Result = new List<spLocaleStringResourceExport_Result>();
            using (MELTAFEN.Data.STPEntities Context = new MELTAFEN.Data.STPEntities())
            {
                var query = Context.spLocaleStringResourceExport(lstLocaleStringResourceID, ResourceType);
                Final_Result = query.ToList();
            }
            return Final_Result;
        }

        /// <summary>
        /// Loads a spreadsheet into a DataTable with the ACE OLE DB provider, with the first row as
        /// column headers. Any failure is logged and returns null, so callers must check for null.
        /// FillUserModel does this and answers "Failed".
        /// </summary>
        public static System.Data.DataTable GetDataTabletFromCSVFile(string FilePath)
        {
            System.Data.DataTable Tbl = new System.Data.DataTable();
            try
            {
                string conStr = string.Empty;
                //Validate the file extension.
                string fileExtension = Path.GetExtension(FilePath);
                string FileName = Path.GetFileName(FilePath);
                string strQuery = "";

                // The comparison is case-sensitive, so ".CSV" or any other extension goes to the
                // Excel branch.
                if (fileExtension == ".csv")
                {
                    // The text driver treats the folder as the data source and the file name as
                    // the table to select from.
                    conStr = string.Format(@"Provider = Microsoft.ACE.OLEDB.12.0; Data Source = " + Path.GetDirectoryName(FilePath) + @"; " +
                                                                "Extended Properties = \"Text;HDR=YES;FMT=Delimited\"");
                    strQuery = string.Format("SELECT *" +
                                                        " FROM [" + FileName + "] ");
                }
                else
                {
                    conStr = "Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + FilePath + @";Extended Properties=""Excel 12.0;HDR=Yes;IMEX=2""";

                    // This connection is opened only to read the schema. It takes the TABLE_NAME
                    // of the first table row as the sheet to query.
                    using (OleDbConnection con = new OleDbConnection(conStr))
                    {
                        con.Open();
                        //Get the name of the First Sheet.
                        FileName = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0].Field<string>("TABLE_NAME");

                        strQuery = string.Format("SELECT *" +
                                        " FROM [" + FileName + "] ");
                    }

                }
                // A zero-length file returns an empty table with no columns, without querying.
                if (new FileInfo(FilePath).Length > 0)
                {
                    using (OleDbConnection oleDbConnection = new OleDbConnection(conStr))
                    {
                        try
                        {
                        OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(strQuery, oleDbConnection);
                        objOleDbDataAdapter.Fill(Tbl);
                    }
                        catch (Exception e)
                        {
                            // This wrapped exception is caught by the outer handler, so the caller
                            // still gets null rather than an exception.
                            throw new Exception("Table insert Colum" + e.Message);
                        }
                        

                    }
                }

                return Tbl;
            }
            catch (Exception ex)
            {
                Log.Error("Error in GetDataTabletFromCSVFile FilePath " + FilePath + " LocaleStringResourceBL", ex);
                Tbl = null;
                return Tbl;
            }
        }
        /// <summary>
        /// Sets DoNotOverWrite to 1 when Status is true and to 0 otherwise. It also records the
        /// acting user and ModifyDate on the one row with the given ID. An unknown ID updates
        /// nothing.
        /// </summary>
        public static void ChangeLocalResourceNotOverWrite(bool Status, int LocaleStringResourceID, int UserId)
        {
            using (MELTAFEN.Data.STPEntities Context = new MELTAFEN.Data.STPEntities())
            {

                SqlParameter[] sqlParameters = new SqlParameter[2];

                sqlParameters[0] = new SqlParameter { ParameterName = "UserId", Value = UserId, SqlDbType = SqlDbType.Int };

                sqlParameters[1] = new SqlParameter { ParameterName = "LocaleStringResourceID", Value = LocaleStringResourceID, SqlDbType = SqlDbType.Int };

                if (Status) //for checkbox true & false state
                {
                    Context.ExecuteStoreCommand("update dbo.LocaleStringResource set DoNotOverWrite=1, UserId=@UserId, ModifyDate=GetDate() where LocaleStringResourceID=@LocaleStringResourceID", new[] { sqlParameters[0], sqlParameters[1] });
                }
                else
                {
                    Context.ExecuteStoreCommand("update dbo.LocaleStringResource set DoNotOverWrite=0, UserId=@UserId, ModifyDate=GetDate() where LocaleStringResourceID=@LocaleStringResourceID", new[] { sqlParameters[0], sqlParameters[1] });
                }
                Context.SaveChanges();
            }
        }

        /// <summary>
        /// Checks each imported row for five required columns and records a "Success" or "Failed
        /// ,..." line per row. A null table, as GetDataTabletFromCSVFile returns on error, yields
        /// "Failed"; any other table yields "Success".
        /// </summary>
        public static string FillUserModel(DataTable CsvData, string FilePath)
        {
            var error = "";
            List<string> uploadResult = new List<string>();
            if (CsvData != null)
            {
                for (int i = 0; i < CsvData.Rows.Count; i++)
                {
                    var User = new TalviNex.AdminModel.LocalStringResourceModel();
                    error = "";
                    
                    try
                    {
                        // ToString on a DBNull cell gives an empty string, so null cells count as
                        // empty, as do cells holding only spaces.
                        if (string.IsNullOrEmpty(CsvData.Rows[i]["LanguageId"].ToString().Trim()))
                        {
                            error = error + " Invalid Name | ";
                        }
                        if (string.IsNullOrEmpty(CsvData.Rows[i]["ResourceName"].ToString().Trim()))
                        {
                            error = error + " Invalid ResourceName | ";
                        }
                        if (string.IsNullOrEmpty(CsvData.Rows[i]["ResourceValue"].ToString().Trim()))
                        {
                            error = error + " Invalid ResourceValue | ";
                        }
                        if (string.IsNullOrEmpty(CsvData.Rows[i]["ResourceType"].ToString().Trim()))
                        {
                            error = error + " Invalid ResourceType | ";
                        }
                        if (string.IsNullOrEmpty(CsvData.Rows[i]["Type"].ToString().Trim()))
                        {
                            error = error + " Invalid Type | ";
                        }
                        // The model is filled only when all five checks passed.
                        if (error == "")
                        {
                            User.LanguageID = CsvData.Rows[i]["LanguageId"].ToString();
                            User.ResourceName = CsvData.Rows[i]["ResourceName"].ToString();
                            User.ResourceValue = CsvData.Rows[i]["ResourceValue"].ToString();
                            User.ResourceType = CsvData.Rows[i]["ResourceType"].ToString();
                            User.Type = CsvData.Rows[i]["Type"].ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        // A missing column makes the row indexer throw. Its message is appended
                        // here, so one bad header fails every row without stopping the loop.
                        error = error + e.Message.ToString();
                    }

                    // Example: a row with empty ResourceValue and Type produces "Failed , Invalid
                    // ResourceValue |  Invalid Type | ".
                    error = error == "" ? "Success" : "Failed ," + error;
                    uploadResult.Add(error);
                }
                // Constructing a StreamWriter on a path creates the file, or truncates an existing
                // one to empty, before it is disposed.
                StreamWriter writer = new StreamWriter(FilePath);
                writer.Dispose();
                return "Success";
            }
            else
            {
                return "Failed";
            }

        }

    }

}
