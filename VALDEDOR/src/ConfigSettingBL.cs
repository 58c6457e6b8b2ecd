/*
 * Reads and writes rows of the Config table, each time through a short-lived STPEntities context.
 * Values flagged Is_Encrypt are decrypted with the Encryptions helpers on the way out and
 * encrypted on the way in. The grid feed and the stored-procedure list share one visibility rule:
 * a user whose session group has AdminSettings, but for whom CommonBL.Is_DevAdmin() is false, sees
 * only rows marked DisplayForOther. Edits load a row through FetchByKeyName and save it back in a
 * second context, while flag changes run parameterised SQL; both record the client IP and the
 * session LoginId. The class also checks upload headers, reads import sheets into a DataTable, and
 * lists enabled suppliers from *_IsActive settings.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System.Data;
using System.Data.OleDb;

namespace VALDEDOR
{
    /// <summary>
    /// Stateless static class with no fields. Every database method opens and disposes its own
    /// context, so the only state calls share is the HTTP session, the current user and the static
    /// portal settings, all read through helpers.
    /// </summary>
    public static class ConfigSettingBL
    {
        /// <summary>
        /// Returns every Config row whose KeyName contains the argument anywhere, not only as a
        /// prefix. The filter runs in the database and AsNoTracking leaves the rows detached. Val
        /// comes back as stored, so encrypted values are still ciphertext here.
        /// </summary>
        public static List<Config> FetchAll(string Keyname)
        {
            List<Config> objConfig = new List<Config>();
            using (STPEntities db = new STPEntities())
            {
                return db.Config.Where(c => c.KeyName.Contains(Keyname)).AsNoTracking().ToList();
            }
        }
        /// <summary>
        /// Returns the settings that belong to one prefix, with their values ready to use:
        /// encrypted ones decrypted, plain ones trimmed, and a null Is_Encrypt turned into false.
        /// </summary>
        public static List<Config> FetchAllByProvider(string Keyname)
        {
            using (STPEntities db = new STPEntities())
            {
                // The whole table is loaded first and then filtered in memory, so the
                // case-insensitive StartsWith is done by .NET rather than by the database. The
                // prefix is the trimmed argument plus an underscore. For example, " Abc " becomes
                // "Abc_", which matches "ABC_Url" and "abc_IsActive" but not "AbcHotel_Url". A
                // null argument throws at Trim.
                List<Config> objConfig = db.Config.ToList().
                    Where(c => !string.IsNullOrEmpty(c.KeyName) && c.KeyName.StartsWith(Keyname.Trim() + "_", StringComparison.OrdinalIgnoreCase)).ToList();
                foreach (Config item in objConfig)
                {
                    // Null or empty values are left as they are; neither decryption nor trimming
                    // is tried on them.
                    if (!string.IsNullOrEmpty(item.Val))
                    {
                        // Decrypted text has NUL characters trimmed from both ends. Plain text has
                        // only whitespace trimmed.
                        item.Val = (item.Is_Encrypt ?? false) ? Encryptions.Decrypt_AESString(item.Val.Trim()).Trim('\0') : item.Val.Trim();
                    }
                    // A null flag is normalised so callers can treat Is_Encrypt as a plain bool.
                    // SaveChanges is never called in this method, so these in-memory edits to Val
                    // and Is_Encrypt never reach the database.
                    item.Is_Encrypt = item.Is_Encrypt ?? false;
                }
                return objConfig;
            }
        }


        /// <summary>
        /// Builds the JSON for the settings grid from the vw_Config view. It applies the visibility
        /// rule, maps grid column names to view columns, lets GridCommonSettings page the query,
        /// and wraps the page in a total/page/records/rows object.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, String KeyName)
        {
           
            using (STPEntities db = new STPEntities())
            {
                // A null KeyName lists every row. Otherwise only keys that start with it are
                // listed. Both queries are ordered by KeyName before the grid applies its own
                // sort.
                var query = KeyName == null ? db.vw_Config.AsQueryable().OrderBy(c => c.KeyName) : db.vw_Config.Where(c => c.KeyName.StartsWith(KeyName)).AsQueryable().OrderBy(c => c.KeyName);
                int totalRecords;
                bool IsDevAdmin = false;
                // True only when the session holds a UserGroup and that group's AdminSettings is
                // set. A missing session entry gives false without throwing, because the null
                // check short-circuits before AdminSettings is read.
                IsDevAdmin = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()) != null && SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).AdminSettings;
                // An admin-settings user who is not a developer admin is limited to rows with
                // DisplayForOther true. Developer admins, and users without AdminSettings, get the
                // unfiltered query.
                if (!CommonBL.Is_DevAdmin() && IsDevAdmin)
                {
                    query = query.Where(c => c.DisplayForOther == true).AsQueryable().OrderBy(c => c.KeyName);
                }

                // The grid sends its display names for the two flag columns. Those names are
                // swapped for the view's column names so sorting by them works on vw_Config.
                if (grid.SortColumn == "Is_DisplayForOther")
                {
                    grid.SortColumn = "DisplayForOther";
                }
                else if(grid.SortColumn == "Is_DoNotOverWrite")
                {
                    grid.SortColumn = "DoNotOverWrite";
                }

                // GridCommonSettings returns the rows for the requested page and reports the
                // unpaged row count through totalRecords, which the page total below is based on.
                vw_Config[] sp_result = query.GridCommonSettings(grid, out totalRecords);
                // The page count rounds up. For example, 45 records at a PageSize of 20 give 45 /
                // 20 = 2.25, which becomes 3 pages. The page value is the grid's own PageIndex,
                // echoed back.
                var result = new
                {
                    total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in sp_result
                            select new
                            {
                                // Val is sent exactly as stored, so encrypted settings reach the
                                // client as ciphertext. Edit treats a posted value equal to the
                                // stored ciphertext as no change.
                                host.KeyName,
                                host.Val,
                                host.Description,
                                host.DisplayForOther,
                                host.UserId,
                                host.Is_Encrypt,
                                host.CreatedBy,
                                host.CreatedOn,
                                host.ModifiedBy,
                                host.ModifiedOn,
                                host.IpAddress,
                                host.DoNotOverWrite
                            }).ToArray()
                };
                // The anonymous object is serialised as is, so the client sees the property names
                // total, page, records and rows, and the view's column names inside each row.
                return new JsonResult(result);
            }
        }
        /// <summary>
        /// Loads the whole Config table with no filtering or decryption. The entities come from a
        /// context that is disposed on return.
        /// </summary>
        public static List<Config> FetchAllList()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Config.ToList();
            }
        }
        /// <summary>
        /// Exact-match lookup. It returns null when no row has this KeyName, and SingleOrDefault
        /// throws if more than one does. The context is disposed on return, so the entity is
        /// detached; that is why Edit and UpdateConfigValue attach it to their own context with
        /// Update.
        /// </summary>
        public static Config FetchByKeyName(string KeyName)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Config.Where(c => c.KeyName == KeyName).SingleOrDefault();
            }
        }

        /// <summary>
        /// Returns the rows from the spGetConfig procedure with encrypted values decrypted, then
        /// applies the same DisplayForOther rule as FetchGridData.
        /// </summary>
        public static List<spGetConfig_Result> FetchConfigData()
        {
            bool IsDevAdmin = false;
            // The session is read before the database call, so the filter decision depends only on
            // the caller's group and CommonBL.Is_DevAdmin(), not on the data.
            IsDevAdmin = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()) != null && SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).AdminSettings;
            List<spGetConfig_Result> objConfig = new List<spGetConfig_Result>();
            using (STPEntities db = new STPEntities())
            {
                objConfig = db.spGetConfig().ToList();
                for (int i = 0; i < objConfig.Count; i++)
                {
                    // Only rows whose Is_Encrypt is exactly true are decrypted, and NUL characters
                    // are trimmed from the result. Plain values are kept untouched and are not
                    // trimmed, unlike in FetchAllByProvider.
                    objConfig[i].Val = (objConfig[i].Is_Encrypt != null && objConfig[i].Is_Encrypt == true) ? Encryptions.Decrypt_AESString(objConfig[i].Val).Trim('\0') : objConfig[i].Val;
                }

            }
            // Same condition as in FetchGridData: the group has AdminSettings but the user is not
            // a developer admin.
            if (!CommonBL.Is_DevAdmin() && IsDevAdmin)
            {

                List<spGetConfig_Result> lstResult = new List<spGetConfig_Result>();
                for (int i = 0; i < objConfig.Count; i++)
                {
                    // Only rows with DisplayForOther true are kept; both null and false are
                    // dropped. The relative order from the procedure is preserved.
                    if (!(objConfig[i].DisplayForOther == null) && objConfig[i].DisplayForOther!=false)
                    {
                        lstResult.Add(objConfig[i]);
                    }
                }
                return lstResult;
                
            }
            else
            {
                return objConfig;
            }
        }
        /// <summary>
        /// Hands the argument to spConfigSettingExport unchanged. How a list of key names is
        /// written inside this single string is up to the procedure.
        /// </summary>
        public static List<spConfigSettingExport_Result> FetchConfigSettingExport(string lstConfigKeyName)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.spConfigSettingExport(lstConfigKeyName).ToList();
            }
        }
        /// <summary>
        /// Reads an import file through the OLE DB ACE provider and returns an eight-column table
        /// of ConfigName, ConfigValue, Action, Description, ipaddress, userid, is_encrypt and
        /// DoNotOverWrite. Values flagged for encryption are already encrypted in the result. Any
        /// failure is logged with the file path and rethrown as a new Exception.
        /// </summary>
        public static DataTable GetDataTabletFromCSVFile(string FilePath)
        {
            DataTable dtAppSetting = new DataTable();
            DataTable dt = new DataTable();
            try
            {
                // The IP address and the session LoginId are stamped onto every output row. A
                // missing LoginId becomes the string "0".
                string ipaddress = Utility.GetClientIPAddress();
                string USerId = HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()) == null ? "0" : HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()).ToString();
                String connectionString = String.Empty;
                string extension = System.IO.Path.GetExtension(FilePath);
                string fileName = Path.GetFileName(FilePath);
                string query = "";
                // The extension test is case-sensitive, so a file ending ".CSV" is sent down the
                // workbook branch instead.
                if (extension == ".csv")
                {
                    // With the text driver, the Data Source is the folder and the file name is
                    // used as the table name. HDR=YES makes the first line column names rather
                    // than data.
                    connectionString = string.Format("Provider = Microsoft.ACE.OLEDB.12.0; Data Source = " + Path.GetDirectoryName(FilePath) + "; Extended Properties = \"Text;HDR=YES;FMT=Delimited\"");
                    query = string.Format("SELECT * FROM [" + fileName + "] ");
                }
                else
                {
                    // Every extension other than ".csv" is opened as an Excel 12.0 workbook with
                    // its first row used as the header.
                    connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=2\"";
                    using (OleDbConnection oleConnection = new OleDbConnection(connectionString))
                    {
                        oleConnection.Open();
                        // Asks the provider for its table list and reads the sheet from the first
                        // row's TABLE_NAME. A workbook with no tables throws here, and the outer
                        // catch logs and rethrows it.
                        DataTable dtSchema = oleConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                        fileName = dtSchema.Rows[0].Field<string>("TABLE_NAME");
                    }
                    query = string.Format("SELECT * FROM [" + fileName + "] ");
                }
                var fileInfo = new System.IO.FileInfo(FilePath);
                // Files of 69 bytes or fewer are never queried. In that case dt has no rows, the
                // loop below does nothing, and the method returns the eight columns with no rows.
                if (fileInfo.Length > 69)
                {
                    using (OleDbConnection connection = new OleDbConnection(connectionString))
                    {
                        try
                        {
                            OleDbDataAdapter adapter = new OleDbDataAdapter(query, connection);
                            // Fill opens and closes the connection by itself, so no explicit Open
                            // is needed for this adapter.
                            adapter.Fill(dt); //fill the DataTable
                        }
                        catch (Exception ex)
                        {
                            // Adapter errors are rethrown with this message prefix. The outer
                            // catch then logs them and wraps them once more.
                            throw new Exception("Table insert Colum" + ex.Message);
                        }
                    }
                }
                // The output columns are added after the read, in a fixed order. Each source row
                // is mapped into them by position, not by header name.
                dtAppSetting.Columns.Add("ConfigName");
                dtAppSetting.Columns.Add("ConfigValue");
                dtAppSetting.Columns.Add("Action");
                dtAppSetting.Columns.Add("Description");
                dtAppSetting.Columns.Add("ipaddress");
                dtAppSetting.Columns.Add("userid");
                dtAppSetting.Columns.Add("is_encrypt");
                dtAppSetting.Columns.Add("DoNotOverWrite");

                // Source rows are read by position: 0 name, 1 value, 2 action, 3 description, 4
                // encrypt flag, 5 do-not-overwrite flag. A sheet with fewer than six columns
                // throws an IndexOutOfRangeException here.
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // The row is added with the raw cell text first. ConfigValue, is_encrypt and
                    // DoNotOverWrite are then overwritten below with their processed values.
                    dtAppSetting.Rows.Add(dt.Rows[i][0].ToString(), dt.Rows[i][1].ToString(), dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), Convert.ToString(ipaddress), USerId, dt.Rows[i][4].ToString(), dt.Rows[i][5].ToString());

                    bool is_Encrypt = false;
                    bool DoNotOverWrite = false;

                    // An empty flag cell means false. A filled cell goes through
                    // Convert.ToBoolean, which accepts a numeric cell (non-zero is true) or the
                    // text "True"/"False". Other text throws, and the outer catch reports it.
                    if (!string.IsNullOrEmpty(dt.Rows[i][4].ToString()))
                    {
                        is_Encrypt = Convert.ToBoolean(dt.Rows[i][4]);
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[i][5].ToString()))
                    {
                        DoNotOverWrite = Convert.ToBoolean(dt.Rows[i][5]);
                    }

                    // For example, value " abc " with encrypt flag 1 is trimmed to "abc" and
                    // stored encrypted. With an empty flag, the cell value is stored exactly as
                    // read, untrimmed.
                    dtAppSetting.Rows[i]["ConfigValue"] = is_Encrypt ? Encryptions.Encrypt_AESString(dt.Rows[i][1].ToString().Trim()) : dt.Rows[i][1];
                    // An empty cell stores false. When the flag parsed as true, the cell is read
                    // through Convert.ToInt32 before becoming a bool; otherwise it is converted
                    // straight to bool again.
                    dtAppSetting.Rows[i]["is_encrypt"] = !string.IsNullOrEmpty(dt.Rows[i][4].ToString()) && (is_Encrypt ? Convert.ToBoolean(Convert.ToInt32(dt.Rows[i][4])) : Convert.ToBoolean(dt.Rows[i][4]));
                    // Same conversion as the encrypt flag, applied to the sixth source column.
                    dtAppSetting.Rows[i]["DoNotOverWrite"] = !string.IsNullOrEmpty(dt.Rows[i][5].ToString()) && (DoNotOverWrite ? Convert.ToBoolean(Convert.ToInt32(dt.Rows[i][5])) : Convert.ToBoolean(dt.Rows[i][5]));

                }
                return dtAppSetting;
            }
            catch (Exception ex)
            {
                // Every failure in the method ends here. It is logged with the file path, then
                // rethrown as a new Exception whose message is the prefix plus the original
                // message.
                Log.Error("Error in GetDataTableFromCSVFile FilePath: " + FilePath + " ConfigSettingBL", ex);
                throw new Exception("Table insert Colum" + ex.Message);
            }

        }

        /// <summary>
        /// Saves a new value for an existing key, encrypting it when the stored row is flagged
        /// Is_Encrypt. The audit IP and user are updated only when the stored value actually
        /// changes, and a key with no row is silently ignored. Errors are logged and rethrown.
        /// </summary>
        public static void Edit(MELTAFEN.Models.Config _Config)
        {
            try
            {
                var ipaddress = Utility.GetClientIPAddress();
               
                // The session LoginId, or "0" when absent, is later parsed with Convert.ToInt32. A
                // non-numeric id throws, and the catch below logs and rethrows it.
                var USerId = HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()) == null ? "0" : HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()).ToString();
                using (STPEntities db = new STPEntities())
                {
                    // The row is loaded through a separate context, so it arrives detached. Update
                    // below attaches it to db.
                    MELTAFEN.Models.Config _ConfigOld = FetchByKeyName(_Config.KeyName);
                    if (_ConfigOld != null)
                    {
                        string NewValEncryptVal = string.Empty;

                        // A null _Config.Val throws at Trim and is logged and rethrown. An empty
                        // or whitespace value leaves NewValEncryptVal empty, so the stored value
                        // is cleared.
                        if (!string.IsNullOrEmpty(_Config.Val.Trim()))
                        {
                            // Whether to encrypt is decided by the stored row's flag. The incoming
                            // _Config.Is_Encrypt is never used, so this method cannot change a
                            // row's encryption.
                            NewValEncryptVal = (_ConfigOld.Is_Encrypt == null || _ConfigOld.Is_Encrypt == false) ? _Config.Val.Trim() : Encryptions.Encrypt_AESString(_Config.Val.Trim());
                        }
                        // For encrypted rows, the posted value may be the stored ciphertext (as
                        // the grid shows it) or the plain text. Both are checked so an unchanged
                        // value keeps the stored ciphertext.
                        if (_ConfigOld.Is_Encrypt == true && !string.IsNullOrEmpty(NewValEncryptVal.Trim()))
                        {
                            string OldDecVal = Encryptions.Decrypt_AESString(_ConfigOld.Val.Trim());
                            // For example, stored ciphertext C decrypts to "abc". Posting "abc" or
                            // C keeps C. Posting "xyz" stores a fresh encryption of "xyz". The
                            // comparison uses the untrimmed posted value, so " abc" counts as a
                            // change.
                            if (_ConfigOld.Val != _Config.Val && OldDecVal != _Config.Val)
                            {
                                NewValEncryptVal = (!string.IsNullOrEmpty(NewValEncryptVal)) ? Encryptions.Encrypt_AESString(_Config.Val.Trim()) : NewValEncryptVal;
                            }
                            else
                            {
                                // Keeping the old stored string makes the later equality checks
                                // see no change, so the audit IP and user stay as they were.
                                NewValEncryptVal = _ConfigOld.Val;
                            }
                        }
                        _ConfigOld.KeyName = _Config.KeyName;
                        _ConfigOld.Is_Encrypt = _ConfigOld.Is_Encrypt;
                        _ConfigOld.description = _ConfigOld.description;
                        // The audit fields move to the current caller only when the new stored
                        // string differs from the old one. That is why they must be set before Val
                        // is overwritten.
                        _ConfigOld.ipaddress = _ConfigOld.Val == NewValEncryptVal ? _ConfigOld.ipaddress : ipaddress;
                        _ConfigOld.userid = _ConfigOld.Val == NewValEncryptVal ? _ConfigOld.userid : Convert.ToInt32(USerId);
                        _ConfigOld.Val = NewValEncryptVal;
                        // Update marks every column of the detached entity as modified, so the
                        // whole row is written back, including fields this method did not touch.
                        db.Config.Update(_ConfigOld);
                        db.SaveChanges();
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Error("Error in Edit ConfigSettingBL", ex);
                throw;
            }
        }
        /// <summary>
        /// Sets DisplayForOther to 1 or 0 for one key with a single UPDATE statement and stamps the
        /// caller's IP, LoginId, identity name and the database server's time. If no row has the
        /// key, nothing is changed and no error is raised.
        /// </summary>
        public static void ChangeConfigDisplayOther(bool Status, string KeyName)
        {
            DateTime now = DateTime.Now;
            var user = HttpContextHelper.Current.User.Identity.Name;
            var ClientIP = Utility.GetClientIPAddress();
            string ipaddress = Utility.GetClientIPAddress();
            string USerId = HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()) == null ? "0" : HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()).ToString();
            using (STPEntities db = new STPEntities())
            {
                // The two branches differ only in the literal written to DisplayForOther.
                if (Status == true)
                {
                    // ExecuteSqlInterpolated turns each interpolated value into a SQL parameter
                    // rather than pasting it into the text. A null key or user becomes an empty
                    // string, so a null key only matches a row whose KeyName is empty.
                    db.Database.ExecuteSqlInterpolated($"update dbo.Config set ipaddress={ipaddress ?? string.Empty},userid={USerId},ModifiedOn=GETDATE(),ModifiedBy={user ?? string.Empty},DisplayForOther=1 where KeyName={KeyName ?? string.Empty}");
                }
                else
                { 
                    db.Database.ExecuteSqlInterpolated($"update dbo.Config set ipaddress={ipaddress ?? string.Empty},userid={USerId},ModifiedOn=GETDATE(),ModifiedBy={user ?? string.Empty},DisplayForOther=0 where KeyName={KeyName ?? string.Empty}");
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Works like ChangeConfigDisplayOther but sets the DoNotOverWrite column to 1 or 0 for the
        /// given key, with the same audit columns and server-side GETDATE() timestamp.
        /// </summary>
        public static void ChangeConfigNotOverWrite(bool Status, string KeyName)
        {
            DateTime now = DateTime.Now;
            var user = HttpContextHelper.Current.User.Identity.Name;
            var ClientIP = Utility.GetClientIPAddress();
            string ipaddress = Utility.GetClientIPAddress();
            string USerId = HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()) == null ? "0" : HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()).ToString();
            using (STPEntities db = new STPEntities())
            {
                if (Status == true)
                {
                    // Values are passed as parameters. The key must match exactly, and ModifiedOn
                    // uses the database server's clock, not the local DateTime.Now.
                    db.Database.ExecuteSqlInterpolated($"update dbo.Config set ipaddress={ipaddress ?? string.Empty},userid={USerId},ModifiedOn=GETDATE(),ModifiedBy={user ?? string.Empty},DoNotOverWrite=1 where KeyName={KeyName ?? string.Empty}");
                    db.SaveChanges();
                }
                else
                {
                    db.Database.ExecuteSqlInterpolated($"update dbo.Config set ipaddress={ipaddress ?? string.Empty},userid={USerId},ModifiedOn=GETDATE(),ModifiedBy={user ?? string.Empty},DoNotOverWrite=0 where KeyName={KeyName ?? string.Empty}");
                    db.SaveChanges();
                }
            }

        }
        /// <summary>
        /// Updates the value, the description, or both for an existing key, applying the same
        /// encryption and no-change rules as Edit. Each supplied part is saved separately, and a
        /// null KeyName or a missing row makes the call do nothing.
        /// </summary>
        public static void UpdateConfigValue(string KeyName, string Val, string Description,int UserId)
        {
            try
            {
                DateTime now = DateTime.Now;
                var user = HttpContextHelper.Current.User.Identity.Name;
                string ipaddress = Utility.GetClientIPAddress();
                string USerId = HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()) == null ? "0" : HttpContextHelper.Current.Session.GetString(En_Session.LoginId.ToString()).ToString(); 
                // With a null KeyName no context is opened and nothing happens; no exception is
                // raised.
                if (KeyName != null)
                {
                    using (STPEntities db = new STPEntities())
                    {
                        MELTAFEN.Models.Config _ConfigOld = FetchByKeyName(KeyName);
                        if (_ConfigOld != null)
                        {

                            // A null Val leaves the stored value alone. An empty string clears it
                            // on plain rows; for encrypted rows the empty text is passed to
                            // Encrypt_AESString.
                            if (Val != null)
                            {
                                // Unlike Edit, there is no empty-value guard before encryption, so
                                // an encrypted row is always taken through the
                                // ciphertext-or-plaintext comparison below.
                                string NewValEncryptVal = (_ConfigOld.Is_Encrypt == null || _ConfigOld.Is_Encrypt == false) ? Val.Trim() : Encryptions.Encrypt_AESString(Val.Trim());

                                if (_ConfigOld.Is_Encrypt == true)
                                {
                                    string OldDecVal = Encryptions.Decrypt_AESString(_ConfigOld.Val.Trim());
                                    // For example, stored ciphertext C decrypts to "abc". Val
                                    // "abc" or C keeps C and the audit fields. Val " abc" matches
                                    // neither, so "abc" is encrypted again and the row counts as
                                    // changed.
                                    if (_ConfigOld.Val != Val && OldDecVal != Val)
                                    {
                                        NewValEncryptVal = (!string.IsNullOrEmpty(NewValEncryptVal)) ? Encryptions.Encrypt_AESString(Val.Trim()) : NewValEncryptVal;
                                    }
                                    else
                                    {
                                        NewValEncryptVal = _ConfigOld.Val;
                                    }
                                }
                                _ConfigOld.KeyName = KeyName;
                                _ConfigOld.Is_Encrypt = _ConfigOld.Is_Encrypt;
                                _ConfigOld.description = _ConfigOld.description;
                                _ConfigOld.ipaddress = _ConfigOld.Val == NewValEncryptVal ? _ConfigOld.ipaddress : ipaddress;
                                _ConfigOld.userid = _ConfigOld.Val == NewValEncryptVal ? _ConfigOld.userid : Convert.ToInt32(USerId);
                                _ConfigOld.Val = NewValEncryptVal;
                                // ModifiedBy and ModifiedOn are set whenever a Val is supplied,
                                // even when the stored value ends up unchanged. Only ipaddress and
                                // userid depend on a real change.
                                _ConfigOld.ModifiedBy = user;
                                _ConfigOld.ModifiedOn = now;
                                db.Config.Update(_ConfigOld);
                                db.SaveChanges();
                            }
                            // A non-null Description is saved in a second SaveChanges on the same
                            // tracked entity. This branch always overwrites the audit IP and user,
                            // whether or not the text differs.
                            if (Description != null)
                            {
                                _ConfigOld.KeyName = KeyName;
                                _ConfigOld.Is_Encrypt = _ConfigOld.Is_Encrypt;
                                _ConfigOld.description = Description;
                                _ConfigOld.ipaddress = ipaddress;
                                _ConfigOld.userid = Convert.ToInt32(USerId);
                                _ConfigOld.ModifiedBy = user;
                                _ConfigOld.ModifiedOn = now;
                                db.Config.Update(_ConfigOld);
                                db.SaveChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line includes the key and description but not Val, which may be the
                // plain text of an encrypted setting.
                Log.Error($"Error in UpdateConfigValue KeyName:{KeyName} Description:{Description} ConfigSettingBL", ex);
                throw;
            }
        }
        #region Config

        /// <summary>
        /// Builds the names of enabled suppliers for "Flight", "Hotel", "Insurance", "MeetGreet",
        /// "Activities" or "All". The match is case-sensitive, and any other string returns an
        /// empty list. Each name comes from an enum member's ToString().
        /// </summary>
        public static List<string> GetActiveSupplier(string Service)
        {
            List<string> list = new List<string>();
            var hotelTemplate = string.Empty;
            // A null or empty template setting counts as "0". Only "1" adds the manual provider,
            // and only inside the flight block.
            hotelTemplate = string.IsNullOrEmpty(Shared.Value("ManualBooking_Template_IsActive")) ? "0" : Shared.Value("ManualBooking_Template_IsActive");
            // The flight block runs for "Flight" and "All". It reads the first portal-settings
            // entry, and an empty ST_PORTAL_SETTINGS throws here.
            if (Service == "Flight" || Service == "All")
            {
                // Suppliers are skipped only when the service is hidden for both channels. If
                // either Flight_IsHide or Flight_IsHideB2C is false, every active flight supplier
                // is listed.
                if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Flight_IsHide || !OBVATOStaticData.ST_PORTAL_SETTINGS[0].Flight_IsHideB2C)
                {
                    if (hotelTemplate == "1")
                    {
                        list.Add(En_Provider.Manual.ToString());
                    }
                    // Each setting must be exactly "1". A null becomes an empty string, and values
                    // such as "true" or " 1" do not enable the supplier.
                    if ((Shared.Value("Fz_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.FlyDubai.ToString());
                    }
                    if ((Shared.Value("TBO_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.TBO.ToString());
                    }
                    if ((Shared.Value("TravelFusion_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.TRAVELFUSION.ToString());
                    }
                    if ((Shared.Value("AA_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.AA.ToString());
                    }
                    if ((Shared.Value("AA_IsActive3L") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Air_Arabia_3L.ToString());
                    }
                    if ((Shared.Value("AA_IsActive3O") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Air_Arabia_3O.ToString());
                    }
                    if ((Shared.Value("AA_IsActiveE5") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Air_Arabia_E5.ToString());
                    }
                    if ((Shared.Value("Sabre_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Sabre.ToString());
                    }
                    if ((Shared.Value("TravelPort_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Travelport.ToString());
                    }
                    if ((Shared.Value("Amadeus_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Amadeus.ToString());
                    }
                    if ((Shared.Value("AirIndiaExpress_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.AIX.ToString());
                    }
                    if ((Shared.Value("Almenix_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.PythonAPI.ToString());
                    }
                    if ((Shared.Value("Pobeda_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Pobeda.ToString());
                    }
                    if ((Shared.Value("Kiwi_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Kiwi.ToString());
                    }
                    if ((Shared.Value("Goldmedal_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Goldmedal.ToString());
                    }
                    if ((Shared.Value("OBVATO_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.OBVATO.ToString());
                    }
                    if ((Shared.Value("NDC_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.NDC.ToString());
                    }
                    if ((Shared.Value("Flybaghdad_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Flybaghdad.ToString());
                    }
                    if ((Shared.Value("ViaComFlight_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.ViaComFlight.ToString());
                    }
                    if ((Shared.Value("AmadeusQuick_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.AmadeusQuick.ToString());
                    }
                    if ((Shared.Value("FlyaDeal_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.FlyaDeal.ToString());
                    }
                    if ((Shared.Value("Pegasus_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Pegasus.ToString());
                    }
                    if ((Shared.Value("IRIXFlight_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.IRISFLY.ToString());
                    }
                    if ((Shared.Value("Jambojet_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Jambojet.ToString());
                    }
                    if ((Shared.Value("Flynas_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Flynas.ToString());
                    }
                    if ((Shared.Value("AirSial_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.AirSial.ToString());
                    }
                    if ((Shared.Value("Kplus_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Kplus.ToString());
                    }
                    if ((Shared.Value("Jazeera_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Jazeera.ToString());
                    }
                    if ((Shared.Value("MultireisenFlight_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Multireisen.ToString());
                    }
                    if ((Shared.Value("Ukraine_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Ukraine.ToString());
                    }
                    if ((Shared.Value("Akbar_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Akbar.ToString());
                    }
                    if ((Shared.Value("Myanmar_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Myanmar.ToString());
                    }
                    if ((Shared.Value("SereneAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.SereneAir.ToString());
                    }
                    if ((Shared.Value("Spicejet_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Spicejet.ToString());
                    }
                    if ((Shared.Value("BraveVo_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.BraveVo.ToString());
                    }
                    if ((Shared.Value("GoFirst_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.GoFirst.ToString());
                    }
                    if ((Shared.Value("Indigo_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Indigo.ToString());
                    }
                    if ((Shared.Value("AmadeusNDC_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.AmadeusNDC.ToString());
                    }
                    // This one entry is read through GetBoolConfigValue instead of the exact "1"
                    // comparison, so its accepted values are whatever that helper parses as true.
                    if (Shared.GetBoolConfigValue("Emirates_IsActive"))
                    {
                        list.Add(En_FlightSupplier.Emirates.ToString());
                    }
                    if ((Shared.Value("FlyJinnah_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.FlyJinnah.ToString());
                    }
                    if ((Shared.Value("Ariana_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Ariana.ToString());
                    }
                    if ((Shared.Value("URAirlines_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.URAirlines.ToString());
                    }
                    if ((Shared.Value("Paximum_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Paximum.ToString());
                    }
                    if ((Shared.Value("TouraBooking_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.TouraBooking.ToString());
                    }
                    if ((Shared.Value("BilletBank_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.BilletBank.ToString());
                    }
                    if ((Shared.Value("FlyEgypt_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.FlyEgypt.ToString());
                    }
                    if ((Shared.Value("SalamAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.SalamAir.ToString());
                    }
                    if ((Shared.Value("MahanAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.MahanAir.ToString());
                    }
                    if ((Shared.Value("AkasaAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.AkasaAir.ToString());
                    }
                    if ((Shared.Value("USBangla_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.USBangla.ToString());
                    }
                    if ((Shared.Value("FitsAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.FitsaAir.ToString());
                    }
                    if ((Shared.Value("BadrAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.BadrAir.ToString());
                    }
                    if ((Shared.Value("SereneAirQuicK_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.SereneAirQuicK.ToString());
                    }
                    if ((Shared.Value("MystiFly_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.MystiFly.ToString());
                    }
                    if ((Shared.Value("ChamWings_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.ChamWings.ToString());
                    }
                    if ((Shared.Value("KamAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.KamAir.ToString());
                    }
                    if ((Shared.Value("PIAHITIT_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.PIAHITIT.ToString());
                    }
                    if ((Shared.Value("AegeanAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.AegeanAir.ToString());
                    }
                    if ((Shared.Value("PKFares_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.PKFares.ToString());
                    }
                    if ((Shared.Value("FlyErbil_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.FlyErbil.ToString());
                    }
                    if ((Shared.Value("TravelPortNDC_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.TravelportNDC.ToString());
                    }
                    if ((Shared.Value("Flytoday_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Flytoday.ToString());
                    }
                    if ((Shared.Value("IKGlobal_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.IKGlobal.ToString());
                    }
                    if ((Shared.Value("Fly4All_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Fly4all.ToString());
                    }
                    if ((Shared.Value("VerteilNDC_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Verteil.ToString());
                    }
                    if ((Shared.Value("OmanAir_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.OmanAir.ToString());
                    }
                    if ((Shared.Value("Babylon_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Babylon.ToString());
                    }
                    if ((Shared.Value("CloudFares_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.CloudFaresBah.ToString());
                    }
                    if ((Shared.Value("SQNDC_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.SQNDC.ToString());
                    }
                    if ((Shared.Value("TKNDC_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.TKNDC.ToString());
                    }
                    if ((Shared.Value("CounterMan_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.CounterMan.ToString());
                    }
                    if ((Shared.Value("GTRSystem_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.GTRSystem.ToString());
                    }
                    if ((Shared.Value("CloudFaresTK_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.CloudFaresBahtk.ToString());
                    }
                    if ((Shared.Value("Cockpit_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Cockpit.ToString());
                    }
                    if ((Shared.Value("SabreNDC_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.SABRE_NDC.ToString());
                    }
                    if ((Shared.Value("Bookingagora_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.Bookingagora.ToString());
                    }
                    if ((Shared.Value("NesmaAirline_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_FlightSupplier.NesmaAirline.ToString());
                    }
                }
            }
            // Hotel suppliers follow the same rule, gated by the hotel hide flags for both
            // channels.
            if (Service == "Hotel" || Service == "All")
            {
                if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_IsHide || !OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_IsHideB2C)
                {
                    if ((Shared.Value("DOTW_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.DOTW.ToString());
                    }
                    if ((Shared.Value("GTA_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.GTA.ToString());
                    }
                    if ((Shared.Value("LOH_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.LOH.ToString());
                    }
                    if ((Shared.Value("GTE_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.GTE.ToString());
                    }
                    if ((Shared.Value("SabreHotel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.SabreHotel.ToString());
                    }
                    if ((Shared.Value("WTS_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.WTS.ToString());
                    }
                    if ((Shared.Value("24x7_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Attiko.ToString());
                    }
                    if ((Shared.Value("Yalago_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Yalago.ToString());
                    }
                    if ((Shared.Value("ViaCom_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.ViaComHotel.ToString());
                    }
                    if ((Shared.Value("ELP_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.ELP.ToString());
                    }
                    if ((Shared.Value("TBOHotel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.TBOHotel.ToString());
                    }
                    // Some keys end in "_Isactive" with a lower-case a. The name is passed as
                    // written, so the stored key must be spelled to match.
                    if ((Shared.Value("HotelBeds_Isactive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Hotelbeds.ToString());
                    }
                    if ((Shared.Value("TeamAmerica_Isactive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.TeamAmerica.ToString());
                    }
                    if ((Shared.Value("HooJooZat_Isactive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.HooJooZat.ToString());
                    }
                    if ((Shared.Value("Booking_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Booking.ToString());
                    }
                    if ((Shared.Value("Restel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Restel.ToString());
                    }
                    if ((Shared.Value("W2M_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.W2M.ToString());
                    }
                    if ((Shared.Value("Irix_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Irix.ToString());
                    }
                    if ((Shared.Value("Hotelsell_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Hotelsell.ToString());
                    }
                    if ((Shared.Value("RatesPro_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.RATESPRO.ToString());
                    }
                    if ((Shared.Value("DWT_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.DWT.ToString());
                    }
                    if ((Shared.Value("OBVATOHotel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.OBVATO.ToString());
                    }
                    if ((Shared.Value("TravelGateX_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.TravelGatex.ToString());
                    }
                    if ((Shared.Value("MultireisenHotel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Multireisen.ToString());
                    }
                    if ((Shared.Value("IrixHotel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.IRIXHotels.ToString());
                    }
                    if ((Shared.Value("RezLive_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.RezLive.ToString());
                    }
                    if ((Shared.Value("Expedia_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Expedia.ToString());
                    }
                    if ((Shared.Value("DidaTravel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.DidaTravel.ToString());
                    }
                    if ((Shared.Value("ITrip_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.ITrip.ToString());
                    }
                    if ((Shared.Value("Hotelaat_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Hotelaat.ToString());
                    }
                    if ((Shared.Value("Bondai_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Bondai.ToString());
                    }
                    if ((Shared.Value("Tripathon_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Tripathon.ToString());
                    }
                    if ((Shared.Value("RateHawk_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.RateHawk.ToString());
                    }
                    if ((Shared.Value("HotelRack_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.HotelRack.ToString());
                    }
                    if ((Shared.Value("Sbravetec_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Sbravetec.ToString());
                    }
                    if ((Shared.Value("WithinEarth_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.WithinEarth.ToString());
                    }
                    if ((Shared.Value("Fly4AllHotel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Fly4AllHotel.ToString());
                    }
                    if ((Shared.Value("TravelPortHotel_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.TravelPortHotel.ToString());
                    }
                    if ((Shared.Value("RateTiger_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.RateTiger.ToString());
                    }
                    if ((Shared.Value("Lemonde_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Lemonde.ToString());
                    }
                    if ((Shared.Value("GRN_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.GRN.ToString());
                    }
                    if ((Shared.Value("Almosafer_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Almosafer.ToString());
                    }
                    if ((Shared.Value("Ibyta_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_HotelSupplier.Ibyta.ToString());
                    }
                }
            }
            // Insurance providers are gated by the insurance hide flags, in the same way as
            // flights and hotels.
            if (Service == "Insurance" || Service == "All")
            {
                if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Insurance_IsHide || !OBVATOStaticData.ST_PORTAL_SETTINGS[0].Insurance_IsHideB2C)
                {
                    if ((Shared.Value("AXA_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.AXA.ToString());
                    }
                    if ((Shared.Value("AIG_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.AIG.ToString());
                    }
                    if ((Shared.Value("ISA_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.ISA.ToString());
                    }
                    if ((Shared.Value("TuneProtect_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.TuneProtect.ToString());
                    }
                    if ((Shared.Value("IxdalinTakaful_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.IxdalinTakaful.ToString());
                    }
                    if ((Shared.Value("WIS_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.WIS.ToString());
                    }
                    if ((Shared.Value("GIG_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.GIG.ToString());
                    }
                    if ((Shared.Value("Oriental_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.Oriental.ToString());
                    }
                    if ((Shared.Value("QIC_IsActive") ?? String.Empty) == "1")
                    {
                        list.Add(En_Provider.QIC.ToString());
                    }
                }
            }
            // Meet-and-greet has no portal hide check; only its own active setting decides.
            if (Service == "MeetGreet" || Service == "All")
            {
                if ((Shared.Value("MeetGreet_IsActive") ?? String.Empty) == "1")
                {
                    list.Add(En_Provider.MeetGreet.ToString());
                }
            }
            // Activities also skip the portal hide check and depend on one active setting.
            if (Service == "Activities" || Service == "All")
            {
                if ((Shared.Value("Ralvivio_IsActive") ?? String.Empty) == "1")
                {
                    list.Add(En_Provider.Ralvivio.ToString());
                }
            }
            // Nulls are removed, duplicates collapse (a name that exists in both the flight and
            // hotel enums appears once under "All"), and the result is sorted with the default
            // culture-aware string order.
            return list.Where(s => s != null).Distinct().Select(s => s ?? "").OrderBy(o => o).ToList();
        }
        #endregion
        /// <summary>
        /// Checks that an upload's first line is the header expected for the given import type. It
        /// returns false for a null file, a wrong column count or names, an unrecognised type, or
        /// any exception while reading.
        /// </summary>
        public static bool IsCSVFileTypeValid(IFormFile httpPostedFile, System.Enum Filetype)
        {
            bool IsvalidFiletype = false;
            var FilePath = string.Empty;
            if (httpPostedFile != null)
            {
                try
                {
                    // The whole upload is copied into memory. GetBuffer returns the stream's
                    // internal array, which can be longer than the data, but only the first line
                    // is used.
                    MemoryStream reader = new MemoryStream();
                    httpPostedFile.CopyTo(reader);
                    var Bytes = reader.GetBuffer();
                    // The bytes are decoded as UTF-8, and a leading byte order mark stays in the
                    // string as the character U+FEFF.
                    string theseBytes = System.Text.Encoding.UTF8.GetString(Bytes);

                    // The type is matched by enum member name. Any enum whose ToString equals
                    // "ConfigSetting" is accepted, not only En_CsvFilevalidationType.
                    if (Filetype.ToString() == En_CsvFilevalidationType.ConfigSetting.ToString())
                    {
                        string[] expected = { "ConfigName", "ConfigValue", "Action", "Description", "is_Encrypt", "DoNotOverWrite" };
                        // The header is the text before the first newline, with any carriage
                        // return cut off. This handles both \n and \r\n line endings.
                        string sEdited = theseBytes.Split('\n')[0].Split('\r')[0];
                        // The header is split on every comma, with no support for quoted names.
                        // The column count must match exactly; for example, "ConfigName,
                        // ConfigValue,Action,Description,is_Encrypt,DoNotOverWrite" gives 6 parts.
                        string[] actual = sEdited.Split(',');
                        if (actual.Length == 6)
                        {
                            for (int i = 0; i < actual.Length; i++)
                            {
                                actual[i] = actual[i].Trim();
                            }
                            // Names are compared case-insensitively after trimming, so
                            // "configname" or " ConfigName " passes.
                            if ((expected[0].ToLower() == actual[0].ToLower()) && (expected[1].ToLower() == actual[1].ToLower()) && (expected[2].ToLower() == actual[2].ToLower()) && (expected[3].ToLower() == actual[3].ToLower()) && (expected[4].ToLower() == actual[4].ToLower()))
                            {
                                IsvalidFiletype = true;
                            }
                        }
                        else
                        {
                            IsvalidFiletype = false;
                        }
                    }
                    if (Filetype.ToString() == En_CsvFilevalidationType.Labels.ToString())
                    {
                        // The first expected name carries a byte order mark, and string Trim does
                        // not remove U+FEFF, so the mark on the uploaded header survives into
                        // actual[0].
                        string[] expected = { "\uFEFFLanguageId", "ResourceName", "ResourceValue", "ResourceType", "Type", "Action", "DoNotOverWrite" };
                        string sEdited = theseBytes.Split('\n')[0].Split('\r')[0];
                        string[] actual = sEdited.Split(',');
                        if (actual.Length == 7)
                        {
                            for (int i = 0; i < actual.Length; i++)
                            {
                                actual[i] = actual[i].Trim();
                            }
                            // Each test asks whether the expected name contains the trimmed actual
                            // one. A header beginning "LanguageId" passes with or without the
                            // mark, and so would a shorter part of an expected name.
                            if ((expected[0].ToLower().Trim().Contains(actual[0].ToLower().Trim())) && (expected[1].ToLower().Trim().Contains(actual[1].ToLower().Trim())) && (expected[2].ToLower().Trim().Contains(actual[2].ToLower().Trim())) && (expected[3].ToLower().Trim().Contains(actual[3].ToLower().Trim())) && (expected[4].ToLower().Trim().Contains(actual[4].ToLower().Trim())) && (expected[5].ToLower().Trim().Contains(actual[5].ToLower().Trim())) && (expected[6].ToLower().Trim().Contains(actual[6].ToLower().Trim())))
                            {
                                IsvalidFiletype = true;
                            }
                        }
                        else
                        {
                            IsvalidFiletype = false;
                        }
                    }
                    if (Filetype.ToString() == En_CsvFilevalidationType.BlockAirline.ToString())
                    {
                        // Block-airline imports need exactly these seven names, compared
                        // case-insensitively for equality.
                        string[] expected = { "Origin", "Destination", "Airline", "ServiceType", "Supplier", "IsAllow", "IsActive" };
                        string sEdited = theseBytes.Split('\n')[0].Split('\r')[0];
                        string[] actual = sEdited.Split(',');
                        if (actual.Length == 7)
                        {
                            for (int i = 0; i < actual.Length; i++)
                            {
                                actual[i] = actual[i].Trim();
                            }
                            if ((expected[0].ToLower() == actual[0].ToLower()) && (expected[1].ToLower() == actual[1].ToLower()) && (expected[2].ToLower() == actual[2].ToLower()) && (expected[3].ToLower() == actual[3].ToLower()) && (expected[4].ToLower() == actual[4].ToLower()) && (expected[5].ToLower() == actual[5].ToLower()) && (expected[6].ToLower() == actual[6].ToLower()))
                            {
                                IsvalidFiletype = true;
                            }
                        }
                        else
                        {
                            IsvalidFiletype = false;
                        }
                    }
                    if (Filetype.ToString() == En_CsvFilevalidationType.AgencyEmployee.ToString())
                    {
                        // Employee imports need all 24 names in this order. "Meal Preference" and
                        // "Seat Preference" include a space, which trimming keeps.
                        string[] expected = { "Department", "StaffID", "Email", "FirstName", "LastName", "Gender", "Title", "DOB", "Nationality", "Mobile", "PhoneNo", "Address1", "Address2", "CityName", "CountryName", "SabreProfileID", "FamilyMember", "Relationship", "Meal Preference", "Seat Preference", "DocumentType", "DocumentNumber", "DocExpDate", "DocumentCountryOfIssue" };
                        string sEdited = theseBytes.Split('\n')[0].Split('\r')[0];
                        string[] actual = sEdited.Split(',');
                        if (actual.Length == 24)
                        {
                            for (int i = 0; i < actual.Length; i++)
                            {
                                actual[i] = actual[i].Trim();
                            }
                            if ((expected[0].ToLower() == actual[0].ToLower()) && (expected[1].ToLower() == actual[1].ToLower()) && (expected[2].ToLower() == actual[2].ToLower()) && (expected[3].ToLower() == actual[3].ToLower()) && (expected[4].ToLower() == actual[4].ToLower()) && (expected[5].ToLower() == actual[5].ToLower()) && (expected[6].ToLower() == actual[6].ToLower()) && (expected[7].ToLower() == actual[7].ToLower()) && (expected[8].ToLower() == actual[8].ToLower()) && (expected[9].ToLower() == actual[9].ToLower()) && (expected[10].ToLower() == actual[10].ToLower()) && (expected[11].ToLower() == actual[11].ToLower()) && (expected[12].ToLower() == actual[12].ToLower()) && (expected[13].ToLower() == actual[13].ToLower()) && (expected[14].ToLower() == actual[14].ToLower()) && (expected[15].ToLower() == actual[15].ToLower()) && (expected[16].ToLower() == actual[16].ToLower()) && (expected[17].ToLower() == actual[17].ToLower()) && (expected[18].ToLower() == actual[18].ToLower()) && (expected[19].ToLower() == actual[19].ToLower()) && (expected[20].ToLower() == actual[20].ToLower()) && (expected[21].ToLower() == actual[21].ToLower()) && (expected[22].ToLower() == actual[22].ToLower()) && (expected[23].ToLower() == actual[23].ToLower()))
                            {
                                IsvalidFiletype = true;
                            }
                        }
                        else
                        {
                            IsvalidFiletype = false;
                        }

                    }


                }
                catch
                {
                    // Any failure during the copy, decode or split is treated as an invalid file
                    // rather than thrown to the caller.
                    IsvalidFiletype = false;
                }
            }
            // Stays false for a null upload and for a type that matches none of the four names
            // above.
            return IsvalidFiletype;
        }
    }
}
