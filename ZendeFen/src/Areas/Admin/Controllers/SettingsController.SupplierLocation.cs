/*
 * Handles admin maintenance of supplier-wise location rules. A form post turns picker text into
 * codes and validates fields by service type and applied-to type. It then checks active records
 * for conflicting allow rules and either edits a record, bulk-creates records from an uploaded
 * Excel sheet, or adds a single record. Further actions delete records, toggle active and allow
 * flags, serve autocomplete lookups, refresh a shared static list, and import two kinds of CSV
 * files through stored procedures. Uploads are read from HttpContextHelper.Current's form files,
 * and both CSV importers store the saved file path in session under "Path".
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.Hotel;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ObbeMex.Air.TravelFusion;
using System.IO;
using System.Linq;
using STPSessionHelper;
using ExcelDataReader;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {
        /// <summary>
        /// One endpoint handles both edit and create, and SrNo decides which. Every outcome is a
        /// JSON string: "success" when the record is saved, a user message otherwise. Any exception
        /// not caught by an inner handler becomes "error : " followed by its message.
        /// </summary>
        [HttpPost]
        public ActionResult ManageSupplierLocation(SupplierWiseLocationDetail objSupplierLocation, IFormFile ImportRouteCodes)
        {
            try
            {
                #region Country & City Code Insert
                if (objSupplierLocation.Origin != null)
                {
                    // Origin arrives as picker display text with the code inside the last
                    // parentheses. For example, "Paris (CDG)" gives n = 7 and k = 10, so
                    // Substring(7, 3) yields "CDG".
                    int n = objSupplierLocation.Origin.LastIndexOf("(") + 1;
                    int k = objSupplierLocation.Origin.LastIndexOf(")");
                    // n is 0 only when no "(" exists, because LastIndexOf returns -1 and 1 is
                    // added. Text without parentheses therefore clears Origin to null, which the
                    // validation below treats as missing.
                    if (n > 0)
                    {
                        string val = objSupplierLocation.Origin.Substring(n, k - n);
                        objSupplierLocation.Origin = val;
                        // A three-letter code is treated as an airport, and its city code is
                        // looked up. A two-letter code is treated as a country, so Origin_City is
                        // cleared. Codes of any other length leave Origin_City as it was bound.
                        if (val.Length == 3)
                        {
                            string CityCode = SupplierLocationBL.FetchCityCode(val);

                            objSupplierLocation.Origin_City = CityCode;
                        }
                        else if (val.Length == 2)
                        {
                            objSupplierLocation.Origin_City = null;
                        }

                    }
                    else
                    {
                        objSupplierLocation.Origin = null;
                    }
                }

                if (objSupplierLocation.Destination != null)
                {
                    // Uses the same parsing as Origin. For example, "Madrid (ES)" yields the
                    // two-letter "ES", so Destination_City becomes null.
                    int l = objSupplierLocation.Destination.LastIndexOf("(") + 1;
                    int m = objSupplierLocation.Destination.LastIndexOf(")");
                    if (l > 0)
                    {
                        string val = objSupplierLocation.Destination.Substring(l, m - l);
                        objSupplierLocation.Destination = val;
                        if (val.Length == 3)
                        {
                            string CityCode = SupplierLocationBL.FetchCityCode(val);

                            objSupplierLocation.Destination_City = CityCode;
                        }
                        else if (val.Length == 2)
                        {
                            objSupplierLocation.Destination_City = null;
                        }
                    }
                    else
                    {
                        objSupplierLocation.Destination = null;
                    }
                }
                #endregion

                #region Airline Code
                if (objSupplierLocation.Airline != null)
                {
                    // Airline arrives holding the picker's id. It is replaced by the airline code
                    // fetched for that id, so the record stores the code.
                    string Id = objSupplierLocation.Airline.ToString();
                    Air_Airlines AirlineCode = SupplierLocationBL.FetchAirline(Id);
                    string Code = AirlineCode.AirlineCode.ToString();
                    objSupplierLocation.Airline = Code;
                }
                #endregion

                #region Set SupplierWiseLocation ApllicableType

                // Maps UI type values to enum member names: "META" becomes WebService and "MOAP"
                // becomes SupplierBase, while other values stay unchanged. Because enum ToString
                // returns the member name, a META request reaches the checks below as
                // "WebService"; the checks therefore test both strings.
                if (objSupplierLocation.AppliedTo_Type == "META")
                {
                    objSupplierLocation.AppliedTo_Type = En_Search_RQ_Type.WebService.ToString();
                }
                else if (objSupplierLocation.AppliedTo_Type == "MOAP")
                {
                    objSupplierLocation.AppliedTo_Type = En_Search_RQ_Type.SupplierBase.ToString();
                }

                #endregion

                #region " Origin Country Code "
                if (objSupplierLocation.OriginCountryCode != null)
                {
                    objSupplierLocation.OriginCountryCode = objSupplierLocation.OriginCountryCode;
                }
                #endregion
                #region " Origin  Airport Code "
                if (objSupplierLocation.OriginAirport != null)
                {
                    objSupplierLocation.OriginAirport = objSupplierLocation.OriginAirport;
                }
                #endregion

                #region "Destination Country Code"
                if (objSupplierLocation.DestinationCountryCode != null)
                {
                    objSupplierLocation.DestinationCountryCode = objSupplierLocation.DestinationCountryCode;
                }
                #endregion
                #region "Destination Airport Code"
                if (objSupplierLocation.DestinationAirport != null)
                {
                    objSupplierLocation.DestinationAirport = objSupplierLocation.DestinationAirport;
                }
                #endregion

                #region" Edit mode "
                // A nonzero SrNo identifies an existing row to edit. Zero falls through to the
                // create branch further down.
                if (objSupplierLocation.SrNo != 0)
                {
                    #region Validation
                    // Service is required in every case. Supplier, Origin and Destination are
                    // required only when the applied-to type is neither WebService nor META. For
                    // those two types, the Flight country and airport codes are required instead.
                    if (objSupplierLocation.ServiceType == null || objSupplierLocation.ServiceType == "")
                    {
                        return Json("Please select Service.");
                    }
                    if (objSupplierLocation.Supplier == null || objSupplierLocation.Supplier == "")
                    {
                        if (objSupplierLocation.AppliedTo_Type != "WebService" && objSupplierLocation.AppliedTo_Type != "META")
                        {
                            return Json("Please select Supplier.");
                        }
                    }
                    // Flight-only rules. For example, a WebService Flight record with an empty
                    // OriginAirport returns "Please enter Origin Airport." even when Origin is
                    // filled.
                    if (objSupplierLocation.ServiceType == "Flight")
                    {
                        if (objSupplierLocation.Origin == null || objSupplierLocation.Origin == "")
                        {
                            if (objSupplierLocation.AppliedTo_Type != "WebService" && objSupplierLocation.AppliedTo_Type != "META")
                            {
                                return Json("Please enter Origin.");
                            }
                        }
                        if (objSupplierLocation.OriginCountryCode == null || objSupplierLocation.OriginCountryCode == "")
                        {
                            if (objSupplierLocation.AppliedTo_Type == "WebService" || objSupplierLocation.AppliedTo_Type == "META")
                            {
                                return Json("Please enter Origin Country.");
                            }
                        }
                        if (objSupplierLocation.DestinationCountryCode == null || objSupplierLocation.DestinationCountryCode == "")
                        {
                            if (objSupplierLocation.AppliedTo_Type == "WebService" || objSupplierLocation.AppliedTo_Type == "META")
                            {
                                return Json("Please enter Destination Country.");
                            }
                        }
                        if (objSupplierLocation.OriginAirport == null || objSupplierLocation.OriginAirport == "")
                        {
                            if (objSupplierLocation.AppliedTo_Type == "WebService" || objSupplierLocation.AppliedTo_Type == "META")
                            {
                                return Json("Please enter Origin Airport.");
                            }
                        }
                        if (objSupplierLocation.DestinationAirport == null || objSupplierLocation.DestinationAirport == "")
                        {
                            if (objSupplierLocation.AppliedTo_Type == "WebService" || objSupplierLocation.AppliedTo_Type == "META")
                            {
                                return Json("Please enter Destination Airport.");
                            }

                        }
                    }
                    // Destination is checked for every service type. A Hotel record of a
                    // non-WebService type therefore needs a destination but never an origin.
                    if (objSupplierLocation.Destination == null || objSupplierLocation.Destination == "")
                    {
                        if (objSupplierLocation.AppliedTo_Type != "WebService" && objSupplierLocation.AppliedTo_Type != "META")
                        {
                            return Json("Please enter Destination.");
                        }
                    }
                    #endregion
                    #region Check Duplicate Record
                    // Only active records are checked for conflicts. An inactive record is saved
                    // whatever it overlaps.
                    if (objSupplierLocation.IsActive == true)
                    {
                        // Any row returned for these keys counts as a conflict. The call passes
                        // SrNo together with the record's service, supplier, applied-to values and
                        // its allow and active flags.
                        List<SupplierWiseLocationDetail> supplierlocationList = SupplierLocationBL.checkSupplier(objSupplierLocation.SrNo, objSupplierLocation.ServiceType, objSupplierLocation.Supplier, objSupplierLocation.AppliedTo_Type, objSupplierLocation.AppliedTo_List, objSupplierLocation.IsAllow, objSupplierLocation.IsActive);
                        if (supplierlocationList.Count() > 0)
                        {
                            string WhatIsAllow;
                            // The message reports the allow state of the first conflicting row and
                            // the state the user asked for. These fill the
                            // "Error.SupplierLocation" resource as the supplier, then the existing
                            // state, then the requested state.
                            if (supplierlocationList.First().IsAllow)
                            {
                                WhatIsAllow = "Allow";
                            }
                            else
                            {
                                WhatIsAllow = "DisAllow";
                            }
                            string WantToAllow;
                            if (objSupplierLocation.IsAllow)
                            {
                                WantToAllow = "Allow";
                            }
                            else
                            {
                                WantToAllow = "DisAllow";
                            }
                            return Json(string.Format(Resources.GetResourceString("Error.SupplierLocation"), objSupplierLocation.Supplier, WhatIsAllow, WantToAllow));
                        }
                    }
                    #endregion

                    // Reached only after validation and the conflict check have both passed.
                    SupplierLocationBL.EditSupplierLocation(objSupplierLocation);
                    return Json("success");
                }
                #endregion

                else
                {
                    #region " Insert File "
                    // In the create branch, Service and (for types other than WebService and META)
                    // Supplier are checked before any upload is examined. A file post missing them
                    // is rejected first.
                    if (objSupplierLocation.ServiceType == null || objSupplierLocation.ServiceType == "")
                    {
                        return Json("Please select Service.");
                    }
                    if (objSupplierLocation.Supplier == null || objSupplierLocation.Supplier == "")
                    {
                        if (objSupplierLocation.AppliedTo_Type != "WebService" && objSupplierLocation.AppliedTo_Type != "META")
                        {
                            return Json("Please select Supplier.");
                        }
                    }

                    #region Import Route Code File

                    // When the request carries a file, every path inside this block returns. The
                    // single-record checks and Add below therefore run only for posts with no
                    // file. Exceptions inside this block return "Problem occurred:-." plus the
                    // message instead of reaching the outer handler.
                    try
                    {
                        string Msg = string.Empty;
                        DataTable dt = new DataTable();
                        DataSet ds = new DataSet();

                        // The file count comes from the current request's form, not from the
                        // ImportRouteCodes parameter.
                        if (HttpContextHelper.Current.Request.Form.Files.Count > 0)
                        {

                            if (HttpContextHelper.Current.Request.Form.Files[0].Length > 0)
                            {
                                IFormFile file = HttpContextHelper.Current.Request.Form.Files[0];
                                // Each upload gets a new GUID name, so separate imports do not
                                // share a file. Any file already at that path is deleted before
                                // the new one is created.
                                string name = "Doc_" + Guid.NewGuid().ToString();
                                // Removing "~" and turning "/" into "\" gives
                                // "wwwroot\Uploads\SupplierWiseLocation" under the content root.
                                // The folder is not created here, so FileMode.Create below needs
                                // it to exist.
                                string folderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/SupplierWiseLocation".Replace("~", "").Replace("/", "\\");
                                string path = folderPath + "\\" + name;
                                if (System.IO.File.Exists(path))
                                {
                                    System.IO.File.Delete(path);
                                }

                                // The upload is written to disk first and then reopened read-only
                                // for the Excel reader.
                                using (FileStream fs = new FileStream(path, FileMode.Create))
                                {
                                    ImportRouteCodes.CopyTo(fs);
                                }

                                #region " Read File With DLL " 
                                using (var stream = System.IO.File.Open(path, FileMode.Open, FileAccess.Read))
                                {
                                    using (var reader = ExcelReaderFactory.CreateReader(stream))
                                    {
                                        // UseHeaderRow makes the first sheet row the column names,
                                        // which lets the code below look up "SourceCode" and
                                        // "DestinationCode" by name. Only the first sheet,
                                        // Tables[0], is used.
                                        var dataSet = reader.AsDataSet(new ExcelDataSetConfiguration()
                                        {
                                            ConfigureDataTable = (_) => new ExcelDataTableConfiguration()
                                            {
                                                UseHeaderRow = true
                                            }
                                        });
                                        dt = dataSet.Tables[0];
                                    }
                                }
                                #endregion
                                #region Validation For Require Column

                                // Every service needs a DestinationCode column, and ServiceType
                                // "Flight" also needs SourceCode. A missing column stops the
                                // import before any row is read.
                                if (!dt.Columns.Contains("DestinationCode") || (objSupplierLocation.ServiceType == "Flight" && !dt.Columns.Contains("SourceCode")))
                                {
                                    return Json("Please insert SourceCode" + (objSupplierLocation.ServiceType == "Flight" ? " & DestinationCode" : "") + " in uploaded file.");
                                }

                                #endregion
                                #region Intialized DataTable

                                // Rows are rebuilt into a two-column string table, so the
                                // downstream import always gets the same shape whatever extra
                                // columns the sheet holds.
                                DataTable tbleData = new DataTable();
                                tbleData.Columns.Add("SourceCode", typeof(string));
                                tbleData.Columns.Add("DestinationCode", typeof(string));

                                string AdminUserId = HttpContextHelper.Current.Session.GetString(En_Session.AdminUserID.ToString()) == null ? "0" : HttpContextHelper.Current.Session.GetString(En_Session.AdminUserID.ToString()).ToString();

                                #endregion
                                #region Loop Data For Add To New DataTable As per Validate

                                foreach (DataRow dr in dt.Rows)
                                {
                                    #region Start Check Error and Add record
                                    DataRow drrr = tbleData.NewRow();
                                    #region Check SourceCode
                                    // Hotel imports never take a source code, even when the sheet
                                    // has that column. DBNull cells in either column become "".
                                    if (dt.Columns.Contains("SourceCode") && objSupplierLocation.ServiceType != "Hotel")
                                    {
                                        drrr["SourceCode"] = dr["SourceCode"] != DBNull.Value ? dr["SourceCode"] : "";
                                    }
                                    else
                                    {
                                        drrr["SourceCode"] = "";
                                    }
                                    #endregion

                                    #region Check DestinationCode
                                    if (dt.Columns.Contains("DestinationCode"))
                                    {
                                        drrr["DestinationCode"] = dr["DestinationCode"] != DBNull.Value ? dr["DestinationCode"] : "";
                                    }
                                    else
                                    {
                                        drrr["DestinationCode"] = "";
                                    }
                                    #endregion
                                    // Flight rows need both codes, while other services need only
                                    // a destination. For example, a Hotel row with DestinationCode
                                    // "" is dropped, and a Flight row with "AAA" and "BBB" is
                                    // kept.
                                    bool IsSource = objSupplierLocation.ServiceType == "Flight";
                                    string SourceValue = drrr["SourceCode"].ToString();
                                    string DestinationValue = drrr["DestinationCode"].ToString();
                                    if ((IsSource && SourceValue != "" && DestinationValue != "") || (!IsSource && DestinationValue != ""))
                                    {
                                        tbleData.Rows.Add(drrr);
                                    }
                                    #endregion 
                                }

                                #endregion
                                #region Copy DataTable To Dataset

                                // A copy of the filtered table goes into the DataSet that
                                // SupplierWiseLocationModel receives; that method reads Tables[0].
                                dt = tbleData.Copy(); /// copy Data from Correct record data table to dataset
                                ds.Tables.Add(dt);

                                #endregion

                                #region Validation For Success or Failed
                                // A sheet where no row survives the filter is reported as a
                                // failure. So is any import result other than exactly "Success".
                                if (ds != null && ds.Tables[0].Rows.Count > 0)
                                {
                                    Msg = SupplierWiseLocationModel(ds, objSupplierLocation);
                                    if (Msg == "Success")
                                    {
                                        return Json("success");
                                    }
                                    else
                                    {
                                        return Json("Problem occurred while change Supplier wise location File,Try again.");
                                    }
                                }
                                else
                                {
                                    return Json("Problem occurred while change Supplier wise location File,Try again.");
                                }
                                #endregion

                            }

                            else
                            {
                                // A file part with zero bytes ends the request with this message.
                                return Json("File is Empty.");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        return Json("Problem occurred:-." + ex.Message);
                    }
                    #endregion
                            #region" Insert record With Single Data "

                            // Applies the same rules as edit mode and is reached only when no file
                            // was posted.
                            if (objSupplierLocation.ServiceType == "Flight")
                            {
                                if (objSupplierLocation.Origin == null || objSupplierLocation.Origin == "")
                                {
                                    if (objSupplierLocation.AppliedTo_Type != "WebService" && objSupplierLocation.AppliedTo_Type != "META")
                                    {
                                        return Json("Please enter Origin.");
                                    }
                                }
                                if (objSupplierLocation.OriginCountryCode == null || objSupplierLocation.OriginCountryCode == "")
                                {
                                    if (objSupplierLocation.AppliedTo_Type == "WebService" || objSupplierLocation.AppliedTo_Type == "META")
                                    {
                                        return Json("Please enter Origin Country.");
                                    }
                                }
                                if (objSupplierLocation.DestinationCountryCode == null || objSupplierLocation.DestinationCountryCode == "")
                                {
                                    if (objSupplierLocation.AppliedTo_Type == "WebService" || objSupplierLocation.AppliedTo_Type == "META")
                                    {
                                        return Json("Please enter Destination Country.");
                                    }
                                }
                                if (objSupplierLocation.OriginAirport == null || objSupplierLocation.OriginAirport == "")
                                {
                                    if (objSupplierLocation.AppliedTo_Type == "WebService" || objSupplierLocation.AppliedTo_Type == "META")
                                    {
                                        return Json("Please enter Origin Airport.");
                                    }
                                }
                                if (objSupplierLocation.DestinationAirport == null || objSupplierLocation.DestinationAirport == "")
                                {
                                    if (objSupplierLocation.AppliedTo_Type == "WebService" || objSupplierLocation.AppliedTo_Type == "META")
                                    {
                                        return Json("Please enter Destination Airport.");
                                    }
                                }
                            }
                            // As in edit mode, Destination is required for every service unless
                            // the type is WebService or META.
                            if (objSupplierLocation.Destination == null || objSupplierLocation.Destination == "")
                            {
                                if (objSupplierLocation.AppliedTo_Type != "WebService" && objSupplierLocation.AppliedTo_Type != "META")
                                {
                                    return Json("Please enter Destination.");
                                }
                            }


                            #endregion

                    #region Check Duplicate Record
                    // Applies the same conflict rule as edit mode, before the new record is added.
                    if (objSupplierLocation.IsActive == true)
                    {
                        List<SupplierWiseLocationDetail> supplierlocationList = SupplierLocationBL.checkSupplier(objSupplierLocation.SrNo, objSupplierLocation.ServiceType, objSupplierLocation.Supplier, objSupplierLocation.AppliedTo_Type, objSupplierLocation.AppliedTo_List, objSupplierLocation.IsAllow, objSupplierLocation.IsActive);
                        if (supplierlocationList.Count() > 0)
                        {
                            string WhatIsAllow;
                            if (supplierlocationList.First().IsAllow)
                            {
                                WhatIsAllow = "Allow";
                            }
                            else
                            {
                                WhatIsAllow = "DisAllow";
                            }
                            string WantToAllow;
                            if (objSupplierLocation.IsAllow)
                            {
                                WantToAllow = "Allow";
                            }
                            else
                            {
                                WantToAllow = "DisAllow";
                            }
                            return Json(string.Format(Resources.GetResourceString("Error.SupplierLocation"), objSupplierLocation.Supplier, WhatIsAllow, WantToAllow));
                        }
                    }
                    #endregion

                    // Add runs only on the single-record path, after validation and the conflict
                    // check have passed.
                    SupplierLocationBL.Add(objSupplierLocation);
                    #endregion
                    return Json("success");
                }

            }
            catch (Exception ex)
            {
                #region Handle Exceptions
                return Json("error : " + ex.Message);
                #endregion
            }



        }

        /// <summary>
        /// Returns the string "true" on success and the exception message otherwise, so callers
        /// tell the outcome apart by comparing against "true".
        /// </summary>
        public string DeleteSupplierLocation(int SrNo)
        {
            try
            {
                SupplierLocationBL.Delete(SrNo);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Only activation runs the conflict check, which uses the stored record's keys and flags.
        /// Deactivation always proceeds straight to the status change.
        /// </summary>
        public string ChangeSupplierLocationActivation(bool Status, int SrNo)
        {
            try
            {
                if (Status)
                {
                    SupplierWiseLocationDetail supplierlocation = SupplierLocationBL.FetchById(SrNo);
                    List<SupplierWiseLocationDetail> supplierlocationList = SupplierLocationBL.checkSupplier(supplierlocation.SrNo, supplierlocation.ServiceType, supplierlocation.Supplier, supplierlocation.AppliedTo_Type, supplierlocation.AppliedTo_List, supplierlocation.IsAllow, supplierlocation.IsActive);
                    if (supplierlocationList.Count() > 0)
                    {
                        string WhatIsAllow;
                        if (supplierlocationList.First().IsAllow)
                        {
                            WhatIsAllow = "Allow";
                        }
                        else
                        {
                            WhatIsAllow = "DisAllow";
                        }
                        string WantToAllow;
                        if (supplierlocation.IsAllow)
                        {
                            WantToAllow = "Allow";
                        }
                        else
                        {
                            WantToAllow = "DisAllow";
                        }
                        return string.Format(Resources.GetResourceString("Error.SupplierLocation"), supplierlocation.Supplier, WhatIsAllow, WantToAllow);
                    }

                    // The new status is applied only when no conflicting row came back.
                    SupplierLocationBL.ChangeSupplierLocationActivationStatus(Status, SrNo);
                    return "true";
                }
                SupplierLocationBL.ChangeSupplierLocationActivationStatus(Status, SrNo);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        public string ChangeSupplierLocationAllow(bool Allow, int SrNo)
        {
            try
            {
                SupplierWiseLocationDetail supplierlocation = SupplierLocationBL.FetchById(SrNo);
                // An inactive record changes its allow flag without any conflict check. Only
                // active records are compared against others.
                if (supplierlocation.IsActive == true)
                {
                    // The check passes the requested Allow value, not the stored IsAllow. Here a
                    // conflict is reported when any matching row comes back.
                    List<SupplierWiseLocationDetail> supplierlocationList = SupplierLocationBL.checkSupplier(supplierlocation.SrNo, supplierlocation.ServiceType, supplierlocation.Supplier, supplierlocation.AppliedTo_Type, supplierlocation.AppliedTo_List, Allow, supplierlocation.IsActive);
                    if (supplierlocationList.Count() > 0)
                    {
                        string WhatIsAllow;
                        if (supplierlocationList.First().IsAllow)
                        {
                            WhatIsAllow = "Allow";
                        }
                        else
                        {
                            WhatIsAllow = "DisAllow";

                        }
                        string WantToAllow;
                        if (Allow)
                        {
                            WantToAllow = "Allow";

                        }
                        else
                        {
                            WantToAllow = "DisAllow";
                        }
                        return string.Format(Resources.GetResourceString("Error.SupplierLocation"), supplierlocation.Supplier, WhatIsAllow, WantToAllow);
                    }

                    SupplierLocationBL.ChangeSupplierLocationAllowStatus(Allow, SrNo);
                    return "true";
                }
                SupplierLocationBL.ChangeSupplierLocationAllowStatus(Allow, SrNo);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }

        }

        /// <summary>
        /// Changes the active flag of a date-wise entry by its id. Returns "true" when it succeeds
        /// and the exception message when it fails.
        /// </summary>
        public string ChangeDateWiseSupplierLocationActivation(bool Status, int SupplierDateId)
        {
            try
            {

                SupplierWiseLocationDate locationdate = SupplierLocationBL.FetchLocationDateById(SupplierDateId);

                SupplierLocationBL.ChangeDateWiseSupplierLocationActivationStatus(Status, SupplierDateId);
                return "true";



            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Changes the allow flag of a date-wise entry by its id, with the same "true" or
        /// exception-message result.
        /// </summary>
        public string ChangeDateWiseSupplierLocationAllow(bool Allow, int SupplierDateId)
        {
            try
            {
                SupplierWiseLocationDate locationdate = SupplierLocationBL.FetchLocationDateById(SupplierDateId);
                SupplierLocationBL.ChangeDateWiseSupplierLocationAllowStatus(Allow, SupplierDateId);
                return "true";



            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }

        }
        /// <summary>
        /// Each autocomplete endpoint passes the typed term to a lookup and returns its JsonResult
        /// directly, with no exception handling in this code.
        /// </summary>
        [HttpGet]
        public JsonResult GetSupplierLocationOriginDestination(string term)
        {
            return SupplierLocationBL.FetchOriginDestinationListSupplierLocation(term);
        }
        [HttpGet]
        public JsonResult GetLocationList(string term)
        {
            return AirportBL.FetchLocationListCountryorCity(term);
        }
        [HttpGet]
        public JsonResult GetLocationListHotel(string term)
        {
            return HotelCommonBL.FetchLocationList(term);
        }
        [HttpGet]
        public JsonResult GetSupplierLocationAirline(string term)
        {
            return SupplierLocationBL.FetchAirlineListSupplierLocation(term);
        }
        /// <summary>
        /// Bulk-imports from CSV. It checks the first form file's declared type, saves the file,
        /// parses it into a DataTable and passes the whole table to FillSupplierLocationModel.
        /// </summary>
        public string ImportSupplierLocation(IFormFile ResponseDocument)
        {
            try
            {
                string Status = string.Empty;

                if (HttpContextHelper.Current.Request.Form.Files.Count > 0)
                {

                    // Only the content types "application/csv" and "application/vnd.ms-excel"
                    // pass. Anything else sets TempData["errormsg"] and returns "InCorrectFile".
                    // The check reads the declared type, not the file contents.
                    if (HttpContextHelper.Current.Request.Form.Files[0].ContentType != "application/csv" && HttpContextHelper.Current.Request.Form.Files[0].ContentType != "application/vnd.ms-excel")
                    {
                        TempData["errormsg"] = "Please Upload a only CSV File.";
                        return "InCorrectFile";
                    }

                    if (HttpContextHelper.Current.Request.Form.Files[0].Length > 0)
                    {
                        IFormFile file = HttpContextHelper.Current.Request.Form.Files[0];
                        string name = "Doc_" + Guid.NewGuid().ToString();
                        string folderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/AlmenixSupplierLocation".Replace("~", "").Replace("/", "\\");
                        // The upload is saved with a .csv extension under a new GUID name in the
                        // AlmenixSupplierLocation folder.
                        string path = folderPath + "\\" + name + ".csv";
                        using (FileStream fs = System.IO.File.Create(path))
                        {
                            HttpContextHelper.Current.Request.Form.Files[0].CopyTo(fs);
                            fs.Flush();
                        }
                        DataTable csvFile = SupplierLocationBL.GetDataTabletFromCSVFile(path);
                        // The saved path overwrites any earlier value under the session key
                        // "Path"; ImportSupplierLocation_Pobeda writes the same key.
                        HttpContext.Session.SetString("Path", path);

                        // A null table from the parser ends with the insert failure message.
                        // Otherwise the stored-procedure status decides the result.
                        if (csvFile != null)
                        {
                            Status = FillSupplierLocationModel(csvFile);
                        }
                        else
                        {
                            return "Problem occurred while insert Supplier wise Location,Try again.";
                        }
                    }
                    else
                    {
                        return "File is Empty.";
                    }

                }
                else
                {
                    return "Please Upload a CSV File.";
                }

                // FillSupplierLocationModel returns either "Failed" or a longer text starting with
                // "Success". Anything other than "Failed" becomes plain "Success", so the counts
                // in that text are not passed back.
                if (Status != "Failed")
                {
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Replaces the shared static OBVATOStaticData.WebServiceSupplierWiseLocation with a fresh
        /// read. Code reading that static sees rows changed by the actions above only after this
        /// runs.
        /// </summary>
        public string RefreshRalvanexSupplierLocation()
        {
            try
            {

                OBVATOStaticData.WebServiceSupplierWiseLocation = SupplierLocationBL.SpGetWebServiceSupplierWiseLocation();

                return "Refresh Successfully.";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Imports the Pobeda CSV. It parses the file by hand into a DataTable keyed by the header
        /// names, checks every date, and then calls the delete step. Next it calls one stored
        /// procedure per row and finally runs two follow-up steps.
        /// </summary>
        public string ImportSupplierLocation_Pobeda(IFormFile file)
        {
            try
            {
                string Status = string.Empty;
                string[] headers = null;
                DataTable dt = new DataTable();

                #region[Import Route Code File]
                if (HttpContextHelper.Current.Request.Form.Files.Count > 0)
                {
                    #region[Upload Document]
                    if (HttpContextHelper.Current.Request.Form.Files[0].Length > 0)
                    {
                        IFormFile File = HttpContextHelper.Current.Request.Form.Files[0];
                        string name = "Doc_" + Guid.NewGuid().ToString();
                        string folderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/PobedaSupplierLocation".Replace("~", "").Replace("/", "\\");
                        string path = folderPath + "\\" + name + ".csv";
                        using (FileStream fs = System.IO.File.Create(path))
                        {
                            HttpContextHelper.Current.Request.Form.Files[0].CopyTo(fs);
                            fs.Flush();
                        }
                        HttpContext.Session.SetString("Path", path);
                        #endregion

                        #region[Csv File]
                        string[] lines = System.IO.File.ReadAllLines(path);
                        if (lines.Count() > 0)
                        {
                            // The delimiter is chosen from the header line: ";" is preferred over
                            // ",", so a header containing both is split on semicolons. Every data
                            // line is split the same way, with no handling of quoted fields.
                            if (lines[0].Contains(';'))
                            {
                                headers = lines[0].Split(';');
                            }
                            else if (lines[0].Contains(','))
                            {
                                headers = lines[0].Split(',');
                            }

                            foreach (string header in headers)
                            {
                                dt.Columns.Add(header);
                            }

                            for (int i = 1; i < lines.Count(); i++)
                            {
                                string[] rows = null;
                                DataRow dr = dt.NewRow();
                                if (lines[0].Contains(';'))
                                {
                                    rows = lines[i].Split(';');
                                }
                                else if (lines[0].Contains(','))
                                {
                                    rows = lines[i].Split(',');
                                }




                                // Fields beyond the header count are ignored. A short line leaves
                                // the remaining columns DBNull, which ToString turns into "".
                                for (int j = 0; j < rows.Count() && j < headers.Count(); j++)
                                {
                                    dr[j] = rows[j];
                                }

                                dt.Rows.Add(dr);
                            }
                        }
                        // All dates are parsed first, so an unparsable date stops the import
                        // before anything is deleted.
                        foreach (DataRow drr in dt.Rows)
                        {
                            // An empty cell from a short line also throws here, because
                            // Convert.ToDateTime rejects "".
                            Convert.ToDateTime(drr["BeginDate"].ToString());
                            Convert.ToDateTime(drr["EndDate"].ToString());
                        }
                        DeleteSupplierData_Pobeda();
                        foreach (DataRow drr in dt.Rows)
                        {

                            // Each row becomes six named parameters for Sp_Supplier_Pobeda_V1. The
                            // dates are converted again here, and the other four values are passed
                            // as raw text.
                            SqlParameter[] perameter = new SqlParameter[6];
                            string beginDate = drr["BeginDate"].ToString();
                            DateTime BeginDate = Convert.ToDateTime(beginDate);

                            string endDate = drr["EndDate"].ToString();
                            DateTime EndDate = Convert.ToDateTime(endDate);

                            string DepartureDOW = drr["DepartureDOW"].ToString();
                            string DepartureStation = drr["DepartureStation"].ToString();
                            string ArrivalStation = drr["ArrivalStation"].ToString();
                            string FlightNumber = drr["FlightNumber"].ToString();

                            perameter[0] = new SqlParameter("@BeginDate", BeginDate);
                            perameter[1] = new SqlParameter("@EndDate", EndDate);
                            perameter[2] = new SqlParameter("@DepartureDOW", DepartureDOW);
                            perameter[3] = new SqlParameter("@DepartureStation", DepartureStation);
                            perameter[4] = new SqlParameter("@ArrivalStation", ArrivalStation);
                            perameter[5] = new SqlParameter("@FlightNumber", FlightNumber);


                            DataTable output = new DataTable();
                            string Msg = string.Empty;
                            output = TravelFusionUtility.ExecuteDataTable("Sp_Supplier_Pobeda_V1", CommandType.StoredProcedure, perameter);
                            // Status is overwritten on every row, so only the last row decides the
                            // return value. With three rows where the first two fail and the last
                            // succeeds, the method returns "Success".
                            if (output != null && output.Rows.Count > 0)
                            {
                                Status = "Success" + " City " + "Inserted And" + " " + output.Rows[0][1].ToString() + " City" + " " + "Updated";

                            }
                            else
                            {
                                Status = "Failed"; ;

                            }
                        }

                        // These two follow-up calls run after the loop whatever the rows' status
                        // was; only an exception skips them.
                        DeleteISAllowData_Pobeda();
                        LimitedDisplayData_Pobeda();

                        #endregion
                    }
                    else
                    {
                        return "File is Empty.";
                    }

                }
                else
                {
                    return "Please Upload a CSV File.";
                }

                #endregion

                // A file with a header but no data rows leaves Status empty, which also returns
                // "Success".
                if (Status != "Failed")
                {
                    return "Success";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception ec)
            {
                return ec.Message;
            }
        }
        public static string FillSupplierLocationModel(DataTable csvdt)
        {
            try
            {
                DataTable dt = csvdt;
                SqlParameter[] perameter = new SqlParameter[1];
                perameter[0] = new SqlParameter("@tblSupplier", dt);

                DataTable output = new DataTable();
                string Msg = string.Empty;
                output = TravelFusionUtility.ExecuteDataTable("SP_SupplierWiseLocationDetail", CommandType.StoredProcedure, perameter);
                if (output != null && output.Rows.Count > 0)
                {
                    return "Success" + " City " + "Inserted And" + " " + output.Rows[0][1].ToString() + " City" + " " + "Updated";
                }
                else
                {
                    return "Failed";
                }
            }
            catch (Exception)
            {
                return "Failed";
            }
        }
    }
}
