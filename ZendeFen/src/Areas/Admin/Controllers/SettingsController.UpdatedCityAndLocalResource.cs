/*
 * Admin actions that move city and localized string-resource data between the database and Excel
 * workbooks. Exports fill an in-memory EPPlus workbook and return its bytes as a download. City
 * rows come from a stored procedure. Resource rows come from business-layer lists, filtered either
 * by language and type or by a comma-separated ID list. Import goes the other way: the upload is
 * saved under wwwroot, read with ExcelDataReader using the first row as headers, checked for eight
 * columns, and sent as one table-valued parameter to a stored procedure by FillLocalResourceModel.
 * The rest serve a fixed sample workbook, a JSON location lookup and the top-destination view.
 */
using CsvHelper;
using ExcelDataReader;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml.simpleparser;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using OfficeOpenXml;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.Users;
using MELTAFEN;
using MELTAFEN.Models;
using STPSessionHelper;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using ZendeFen.Controllers;
using ZentaVik;
using ObbeMex.Air.TBO;
using System.Data;
using System.Data.SqlClient;
using ObbeMex.Air.TravelFusion;
using System.Drawing;
using System.Text;
using System.Web;


namespace ZendeFen.Areas.Admin.Controllers;

public partial class SettingsController : AdminBaseController
{
    /// <summary>
    /// Although this is a POST action, the supplier is read from the query string under
    /// "DownLoadSupplierName", not from the form body.
    /// </summary>
    [HttpPost]
    public IActionResult DownloadUpdatedCity()
    {
        TempData["successmsg"] = "";
        var SupplierName = Request.Query["DownLoadSupplierName"];
        string FileN = string.Empty;
        string TodayDate;
        string FName = "FennoTo_";
        // The default download name has no supplier prefix. The short date follows the server's
        // current culture, so its format is not fixed.
        TodayDate = FName + DateTime.Now.ToShortDateString();
        DataTable dtCities =new DataTable();
        SqlParameter[] sp = new SqlParameter[1];

        // The supplier value is sent unchanged, including the "Select Supplier" placeholder. Only
        // the file name below depends on the placeholder check.
        sp[0] = new SqlParameter("@SupplierName", SupplierName);

        dtCities = TravelFusionUtility.ExecuteDataTable("sp_SelectCityDetails", CommandType.StoredProcedure, sp);

        // The comparison trims the value but is case-sensitive. For supplier "ABC" the name
        // becomes "ABC_FennoTo_" plus the date, and ".xlsx" is added when the file is returned.
        if (SupplierName.ToString().Trim() != "Select Supplier")
        {
            TodayDate = SupplierName + "_FennoTo_" + DateTime.Now.ToShortDateString();
        }

        // The only guard is a null check. A non-null table with no rows still produces a workbook
        // holding just the header row.
        if (dtCities != null)
        {
            var excelPackage = new ExcelPackage();
            ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add("Sheet1");
            worksheet.TabColor = System.Drawing.Color.Black;
            worksheet.DefaultRowHeight = 12;

            //Header of table  
            worksheet.Cells[1, 1].Value = "CountryCode";
            // Row 1 holds the headers, so data rows start at 2. The column order here must match
            // the order of the per-row writes below.
            worksheet.Cells[1, 2].Value = "CountryName";
            worksheet.Cells[1, 3].Value = "CityName";
            worksheet.Cells[1, 4].Value = "StateCode";
          
            worksheet.Cells[1, 5].Value = "CityCode";
            worksheet.Cells[1, 6].Value = "SupplierCountryCode";

            int rowNo = 2;
            foreach (DataRow dr in dtCities.Rows)
            {
                // The indexer throws if the procedure's result lacks any of these column names. A
                // DBNull value becomes an empty string through ToString, which leaves a blank
                // cell.
                worksheet.Cells[rowNo, 1].Value = dr["CountryCode"].ToString().Trim();
                worksheet.Cells[rowNo, 2].Value = dr["CountryName"].ToString().Trim();
                worksheet.Cells[rowNo, 3].Value = dr["CityName"].ToString().Trim();
                worksheet.Cells[rowNo, 4].Value = dr["StateCode"].ToString().Trim();              
                worksheet.Cells[rowNo, 5].Value = dr["CityCode"].ToString().Trim();
                worksheet.Cells[rowNo, 6].Value = dr["SupplierCountryCode"].ToString().Trim();

                rowNo = rowNo + 1;
            }

            // Only columns 1 to 5 are auto-fitted, so SupplierCountryCode keeps the default width.
            worksheet.Column(1).AutoFit();
            worksheet.Column(2).AutoFit();
            worksheet.Column(3).AutoFit();
            worksheet.Column(4).AutoFit();
            worksheet.Column(5).AutoFit();


            using (var memoryStream = new MemoryStream())
            {
                // SaveAs writes the package into the stream. ToArray copies the bytes out before
                // the using block disposes the stream.
                excelPackage.SaveAs(memoryStream);
                return File(memoryStream.ToArray(), "application/octet-stream", TodayDate + ".xlsx");
            }
        }
        else
        {
            // This branch is reached only when the data helper returns null. It uses the
            // path-based File overload with an empty path instead of a byte array.
            return File("", "application/octet-stream", TodayDate + ".xlsx");
        }

    }


    /// <summary>
    /// Builds CSV text in memory: a header line, then one CRLF-terminated line per record. The
    /// records come from the same ID-list query used by ExportLocalResource. Fields are joined with
    /// plain commas, and a null Type becomes an empty field.
    /// </summary>
    public void ExportAllLocalResource_1(string CommaID,
        string ResourceType)
    {
        List<spLocaleStringResourceExport_Result> LstLocalizationResource = UsersBL.FetchLocalResourceExport(CommaID, ResourceType);



        StringBuilder sbReportRows = new StringBuilder();
        sbReportRows.Clear();

        sbReportRows.Append(@"LanguageId,ResourceName,ResourceValue,ResourceType,Type,Action,DoNotOverWrite,IsOld");
        sbReportRows.Append("\r\n");

        foreach (var item in LstLocalizationResource)
        {
            string Type = string.Empty;
            if (item.Type != null)
            {
                Type = item.Type.ToString();
            }

            sbReportRows.Append(item.LanguageID.ToString() + "," + item.ResourceName + "," + item.ResourceValue + "," + item.ResourceType + ",");
            sbReportRows.Append(Type.ToString() + "," + item.Action.ToString() + "," + item.DoNotOverWrite.ToString() + "," + item.IsOld.ToString());
            sbReportRows.Append("\r\n");
        }
        // The body and all headers are cleared first, so the content type and attachment
        // disposition set next are the only headers left.
        Response.Clear();
        Response.Headers.Clear();


        Response.ContentType = "application/vnd.ms-excel";
        Response.Headers.Add("content-disposition", "attachment;filename=LocalResource.csv");
    }

    /// <summary>
    /// Writes every resource matching the optional type, language and "for" filters, using the same
    /// eight-column layout as ExportLocalResource. The view rows carry no action, so the Action
    /// column is filled from the local empty string for every row.
    /// </summary>
    public IActionResult ExportAllLocalResource(string ResourceType = null,
string LanguageType = null, string ResourceFor = null)
    {
        string Action = string.Empty;

        using (var memoryStream = new MemoryStream())
        {
            using (var streamWriter = new StreamWriter(memoryStream, Encoding.UTF8))
            using (var csvWriter = new CsvHelper.CsvWriter(streamWriter))
            {
                // A class map is registered on the CSV writer, but the downloaded bytes come from
                // the ExcelPackage saved into the shared memory stream.
                csvWriter.Configuration.ClassMapping<ZendeFen.Classes.Export.CSV_spLocaleStringResourceExport, spLocaleStringResourceExport_Result>();
                List<vw_LocaleStringResource> LstLocalResource = LocaleStringResourceBL.FetchData(ResourceType, LanguageType, ResourceFor);

                var excelPackage = new ExcelPackage();
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add("LocalResource");

                worksheet.TabColor = System.Drawing.Color.Black;
                worksheet.DefaultRowHeight = 12;


                //header
                worksheet.Cells[1, 1].Value = "LanguageID";
                worksheet.Cells[1, 2].Value = "ResourceName";
                worksheet.Cells[1, 3].Value = "ResourceValue";
                worksheet.Cells[1, 4].Value = "ResourceType";
                worksheet.Cells[1, 5].Value = "Type";
                worksheet.Cells[1, 6].Value = "Action";
                worksheet.Cells[1, 7].Value = "DoNotOverWrite";
                worksheet.Cells[1, 8].Value = "IsOld";


                int rowNo = 2;
                foreach (var item in LstLocalResource)
                {
                    // ResourceName and ResourceValue are not null-checked here, so a null in
                    // either throws. ResourceType and Type are guarded below, and a null there
                    // leaves the cell empty.
                    worksheet.Cells[rowNo, 1].Value = item.LanguageID.ToString().Trim();
                    worksheet.Cells[rowNo, 2].Value = item.ResourceName.ToString().Trim();
                    worksheet.Cells[rowNo, 3].Value = item.ResourceValue.ToString().Trim();

                    if (item.ResourceType != null)
                    {
                        worksheet.Cells[rowNo, 4].Value = item.ResourceType.ToString().Trim();
                    }
                    if (item.Type != null)
                    {
                        worksheet.Cells[rowNo, 5].Value = item.Type.ToString().Trim();
                    }


                    worksheet.Cells[rowNo, 6].Value = Action.ToString().Trim();
                    // DoNotOverWrite and IsOld are stored as their own values rather than as
                    // trimmed text, so the cell keeps the value's type.
                    worksheet.Cells[rowNo, 7].Value = item.DoNotOverWrite;

                    worksheet.Cells[rowNo, 8].Value = item.IsOld;
                    rowNo = rowNo + 1;
                }

                worksheet.Column(1).AutoFit();
                worksheet.Column(2).AutoFit();
                worksheet.Column(3).AutoFit();
                worksheet.Column(4).AutoFit();
                worksheet.Column(5).AutoFit();
                worksheet.Column(6).AutoFit();
                worksheet.Column(7).AutoFit();
                worksheet.Column(8).AutoFit();

                // The return runs inside both using blocks, so the stream is still open when
                // ToArray copies the saved workbook out.
                excelPackage.SaveAs(memoryStream);
                return File(memoryStream.ToArray(), "application/octet-stream", "filename=AllLocalResource.xlsx");
            }
        }
    }

    /// <summary>
    /// Same eight-column workbook as ExportAllLocalResource, but the rows are picked by a
    /// comma-separated ID list plus an optional resource type. Action is taken from each record.
    /// </summary>
    public IActionResult ExportLocalResource(string CommaSeperatedIDs,
    string ResourceType = null)
{
        using (var memoryStream = new MemoryStream())
        {
            using (var streamWriter = new StreamWriter(memoryStream, Encoding.UTF8))
            using (var csvWriter = new CsvHelper.CsvWriter(streamWriter))
            {
                csvWriter.Configuration.ClassMapping<ZendeFen.Classes.Export.CSV_spLocaleStringResourceExport, spLocaleStringResourceExport_Result>();
                List<spLocaleStringResourceExport_Result> LstLocalResource = UsersBL.FetchLocalResourceExport(CommaSeperatedIDs, ResourceType);

                var excelPackage = new ExcelPackage();
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add("LocalResource");

                worksheet.TabColor = System.Drawing.Color.Black;
                worksheet.DefaultRowHeight = 12;


                //header
                worksheet.Cells[1, 1].Value = "LanguageID";
                worksheet.Cells[1, 2].Value = "ResourceName";
                worksheet.Cells[1, 3].Value = "ResourceValue";
                worksheet.Cells[1, 4].Value = "ResourceType";
                worksheet.Cells[1, 5].Value = "Type";
                worksheet.Cells[1, 6].Value = "Action";
                worksheet.Cells[1, 7].Value = "DoNotOverWrite";
                worksheet.Cells[1, 8].Value = "IsOld";


                int rowNo = 2;
                foreach (var item in LstLocalResource)
                {
                    worksheet.Cells[rowNo, 1].Value = item.LanguageID.ToString().Trim();
                    worksheet.Cells[rowNo, 2].Value = item.ResourceName.ToString().Trim();
                    worksheet.Cells[rowNo, 3].Value = item.ResourceValue.ToString().Trim();

                    if (item.ResourceType != null)
                    {
                        worksheet.Cells[rowNo, 4].Value = item.ResourceType.ToString().Trim();
                    }
                    if (item.Type != null)
                    {
                        worksheet.Cells[rowNo, 5].Value = item.Type.ToString().Trim();
                    }


                    worksheet.Cells[rowNo, 6].Value = item.Action.ToString().Trim();
                    worksheet.Cells[rowNo, 7].Value = item.DoNotOverWrite;

                    worksheet.Cells[rowNo, 8].Value = item.IsOld;
                    rowNo = rowNo + 1;
                }


           
                worksheet.Column(1).AutoFit();
                worksheet.Column(2).AutoFit();
                worksheet.Column(3).AutoFit();
                worksheet.Column(4).AutoFit();
                worksheet.Column(5).AutoFit();
                worksheet.Column(6).AutoFit();
                worksheet.Column(7).AutoFit();
                worksheet.Column(8).AutoFit();

                excelPackage.SaveAs(memoryStream);
                return File(memoryStream.ToArray(), "application/octet-stream", "attachment; filename=LocalResource.xlsx");

            }
        }
    }





    /// <summary>
    /// Returns "Success", "Failed" or "InCorrectFile", and sets a matching TempData message on most
    /// paths. Any exception returns only its message text. The file count and length checks read
    /// the current request's form files, while the bytes saved to disk come from the
    /// ResponseDocument parameter.
    /// </summary>
    public string ImportLocalResource(IFormFile ResponseDocument)
    {
        DataTable mycsvdt = new DataTable();
        DataSet csvdataset = new DataSet();
        try
        {
            string ReturnMsg = string.Empty;
            if (HttpContextHelper.Current.Request.Form.Files.Count > 0)
            {
                if (HttpContextHelper.Current.Request.Form.Files[0].Length > 0)
                {
                    var file = HttpContextHelper.Current.Request.Form.Files[0];

                    // A fresh GUID makes each stored name unique, and the upload's original
                    // extension is kept.
                    var DocumentName = "Doc_" + Guid.NewGuid().ToString() + Path.GetExtension(ResponseDocument.FileName);// name with its extension

                    // The Replace calls turn "~/Uploads/LocalResource" into
                    // "\Uploads\LocalResource". That segment is appended directly after
                    // ContentRootPath and "wwwroot".
                    string DestinationFilePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/Uploads/LocalResource").Replace("~", "").Replace("/", "\\");

                    var filePath = DestinationFilePath + DocumentName;
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                    // FileMode.Create truncates any existing file. Closing this stream at the end
                    // of its using block finishes the write before the file is reopened for
                    // reading.
                    using (FileStream f = new FileStream(filePath, FileMode.Create))
                    {
                        ResponseDocument.CopyTo(f);
                    }


                    // The file is reopened read-only. ExcelReaderFactory.CreateReader picks the
                    // binary or OpenXml reader from the file content.
                    using (var stream = System.IO.File.Open(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // Auto-detect format, supports:
                        //  - Binary Excel files (2.0-2003 format; *.xls)
                        //  - OpenXml Excel files (2007 format; *.xlsx)

                        using (var reader = ExcelReaderFactory.CreateReader(stream))
                        {
                            // 2. Use the AsDataSet extension method
                            var result = reader.AsDataSet(new ExcelDataSetConfiguration()
                            {
                                ConfigureDataTable = (dr) => new ExcelDataTableConfiguration()
                                {
                                    UseHeaderRow = true // To set First Row As Column Names.
                                }
                            });


                            // Only the first worksheet is imported. Because UseHeaderRow is set,
                            // the first row becomes the column names and is not counted in Rows.
                            mycsvdt = result.Tables[0];
                        }
                    }

                    // A DataTable can belong to only one DataSet, and the reader's result set
                    // already owns this table. Adding the table directly would throw, so a copy is
                    // added instead.
                    var _mycsvdt = mycsvdt.Copy();
                    csvdataset.Tables.Add(_mycsvdt);
                    // The stored file path is kept in session under "Path".
                    HttpContext.Session.SetString("Path", filePath);

                    // The upload must have at least one data row and exactly eight columns, which
                    // is the count the exports write. Column names are not checked, so only the
                    // position of each column matters.
                    if (csvdataset != null && csvdataset.Tables[0].Rows.Count > 0 && csvdataset.Tables[0].Columns.Count == 8)
                    {
                        ReturnMsg = FillLocalResourceModel(csvdataset);
                        if (ReturnMsg == "Success")
                        {
                            TempData["successmsg"] = "LocalResource have been successfully saved.";
                            return "Success";
                        }
                        TempData["errormsg"] = "Problem occurred while change LocalResource ,Try again.";
                        return "Failed";
                    }
                    else
                    {
                        TempData["errormsg"] = "Problem occurred while change LocalResource ,Try again.";
                        return "Failed";
                    }
                }
                else
                {
                    TempData["errormsg"] = "File is Empty.";
                    return "Failed";
                }
            }
            else
            {
                TempData["errormsg"] = "Please Upload a CSV File.";
                return "InCorrectFile";
            }
            return "Success";
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }




    /// <summary>
    /// Sends the whole first table to spLocaleStringResourceImport in one call. The method returns
    /// "Success", or "Failed" for any exception, including connection, decryption and procedure
    /// errors.
    /// </summary>
    public static string FillLocalResourceModel(DataSet csvdt)
    {

        try
        {
            // The "STPEntities" connection string is stored encrypted and is decrypted before each
            // use.
            string connectionString = ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities"));

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand("spLocaleStringResourceImport"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = connection;
                    // Passing a DataTable through AddWithValue makes this a structured
                    // (table-valued) parameter. SqlClient sends its columns by position, so the
                    // sheet's column order must match the procedure's table type.
                    cmd.Parameters.AddWithValue("@LstLocalStringResource", csvdt.Tables[0]);

                    // A timeout of 0 lets the import run with no time limit, however large the
                    // sheet.
                    cmd.CommandTimeout = 0;
                    connection.Open();
                    cmd.ExecuteNonQuery();
                    connection.Close();
                }
            }
            return "Success";
        }
        catch (Exception ex)
        {
            return "Failed";
        }
    }

    /// <summary>
    /// Streams the sample workbook from wwwroot under a different download name. If the file is
    /// missing or reading it throws, the method returns null instead of a file.
    /// </summary>
    public FileResult DownloadLocalResourceSampleFile()
    {
        try
        {
            string SampleFilePath = "~/SampleFile/LocalResource/LocalResourceSampleFile.xlsx";
            string filePathSampleFilePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + SampleFilePath.Replace("~", "").Replace("/", "\\");

            if (System.IO.File.Exists(filePathSampleFilePath))
            {
                Byte[] bytes = System.IO.File.ReadAllBytes(filePathSampleFilePath);
                return File(bytes, "application/octet-stream", "LocalResourceFormat.xlsx");
            }
            return null;
        }
        catch { return null; }
    }


    /// <summary>
    /// Passes the search term straight to AirportBL.FetchLocationList and returns its JSON result
    /// unchanged.
    /// </summary>
    [HttpGet]
    public JsonResult GetLocationList_TopDestination(string term)
    {
        return AirportBL.FetchLocationList(term);
    }

    /// <summary>
    /// Renders the view by the path "TopDestination/ManageTopDestination" instead of the action's
    /// own name.
    /// </summary>
    public ActionResult TopDestination()
    {
        return View("TopDestination/ManageTopDestination");
    }
}
