/*
 * Serves as the data-access layer for CMS templates: each method opens its own STPEntities
 * context, runs one query or save, and disposes it, so entities come back detached. Key lookups
 * (GetPagesByPageKeyName and GetPagesByPageKeyNameV1) first call IsKeyNameExists and then read the
 * language from session to pick a language-specific template. Is_Key_Available and FetchPagesData
 * return JsonResult objects for callers. The upload helpers check that the stream decodes as an
 * image, then write an original and resized copies under wwwroot with a shared tick-based file
 * name.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.CMS
{
    /// <summary>
    /// Holds no fields; all state lives in the database, the current HTTP context and session, or
    /// the upload folders.
    /// </summary>
    public class TemplateBAL
    {
        /// <summary>
        /// Loads every template row, active or not, into memory.
        /// </summary>
        public List<Cms_Template> SelectAll()
        {
            using (STPEntities _context = new STPEntities())
            {
                return _context.Cms_Template.ToList();
            }
        }

        /// <summary>
        /// SingleOrDefault gives null when no row has the id and throws when more than one does;
        /// any exception is logged with the id and rethrown unchanged.
        /// </summary>
        public static Cms_Template FetchById(int Cms_Templateid)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {

                    return _context.Cms_Template.Where(c => c.TemplateId == Cms_Templateid).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchById TemplateId: " + Cms_Templateid + " " + "CMS.TemplateBAL", ex);
                throw;
            }
        }

        //Fetch Langauge
        public List<Language> FetchLanguage()
        {
            // Returns only published languages, ordered by id.
            using (STPEntities _context = new STPEntities())
            {
                return _context.Language
                    .Where(c => c.Published == true)
                    .OrderBy(c => c.LanguageId)
                    .ToList();
            }
        }

        /// <summary>
        /// Filters to LanguageId 1, the value the grid below shows as English, so each airline
        /// appears once; sorted by name.
        /// </summary>
        public List<Air_Airlines> FetchAirlinesList()
        {
            using (STPEntities _context = new STPEntities())
            {
                return _context.Air_Airlines
                    .Where(c => c.LanguageId == 1)
                    .OrderBy(c => c.AirlineName)
                    .ToList();
            }
        }
        
        /// <summary>
        /// Same rows as FetchAirlinesList, ordered by airline code instead.
        /// </summary>
        public List<Air_Airlines> FetchAirlinesCodeList()
        {
            using (STPEntities _context = new STPEntities())
            {
                return _context.Air_Airlines
                    .Where(c => c.LanguageId == 1)
                    .OrderBy(c => c.AirlineCode)
                    .ToList();
            }
        }
       

        public void Add(Cms_Template objCms_Template)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {
                    // The audit fields are stamped from the signed-in user and local server time,
                    // so this method needs an active HTTP context.
                    objCms_Template.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objCms_Template.CreatedOn = DateTime.Now;
                    _context.Cms_Template.Add(objCms_Template);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.TemplateBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Update marks every property as modified, so all columns are written from the passed
        /// object, including CreatedBy and CreatedOn; the caller must supply those values.
        /// </summary>
        public void Edit(Cms_Template objCms_Template)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {
                    // Attach starts tracking the detached entity before the audit fields are set
                    // on it.
                    _context.Cms_Template.Attach(objCms_Template);
                    objCms_Template.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objCms_Template.ModifiedOn = DateTime.Now;
                    _context.Cms_Template.Update(objCms_Template);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.TemplateBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Single throws when no template or more than one template has the id; that exception is
        /// logged and rethrown.
        /// </summary>
        public void Delete(int Cms_Templateid)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {
                    var Cms_TemplateQ = _context.Cms_Template.Single(c => c.TemplateId == Cms_Templateid);
                    _context.Cms_Template.Remove(Cms_TemplateQ);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Delete TemplateId:" + Cms_Templateid + " " + "CMS.TemplateBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the admin grid payload: GridCommonSettings applies the grid settings to the
        /// ordered view and outputs the total count used for the paging fields.
        /// </summary>
        public JsonResult FetchPagesData(GridSettings grid)
        {
            using (STPEntities _context = new STPEntities())
            {
                int totalRecords;
                // TotalPages rounds up, so 23 records with PageSize 10 gives Math.Ceiling(2.3) =
                // 3.
                var data = _context.vw_Cms_Template.OrderBy(c => c.TemplateId).AsQueryable().GridCommonSettings(grid, out totalRecords);
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling(totalRecords / (double)grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    Records = totalRecords,
                    Rows = (from host in data
                            select new
                            {
                                // Rows are projected to an anonymous shape; the language id is
                                // turned into a display name, with any value outside 1–5 shown as
                                // Kurdish.
                                TemplateId = host.TemplateId,
                                KeyName = host.KeyName,
                                TemplateTitle = host.TemplateTitle,
                                FlightType = host.FlightType,
                                Destination = host.Destination,
                                Origin = host.Origin,
                                ShortDescription = host.ShortDescription,
                                HeaderContent = host.HeaderContent,
                                BodyContent = host.BodyContent,
                                LanguageId=(host.LanguageId == 1 ? "English": host.LanguageId == 2 ? "Arabic" : host.LanguageId == 3 ? "Chinese" : host.LanguageId == 4 ? "Italian" : host.LanguageId == 5 ? "Spanish" : "Kurdish"),
                                MetaTitle = host.MetaTitle,
                                MetaTag = host.MetaTag,
                                MetaDescription = host.MetaDescription,
                                ServiceType=host.ServiceType,
                                FareClass=host.FareClass,
                                IsActive = host.IsActive,
                                CreatedBy = host.CreatedBy,
                                CreatedOn = host.CreatedOn,
                            }).ToArray()
                });
            }
        }
        /// <summary>
        /// Matches the title exactly and only among active templates; returns null if none match
        /// and throws if several do.
        /// </summary>
        public Cms_Template FetchByTitle(string Cms_Templatetitle)
        {
            using (STPEntities _context = new STPEntities())
            {
                return _context.Cms_Template.Where(c => c.TemplateTitle == Cms_Templatetitle && c.IsActive == true).SingleOrDefault();
            }
        }
        /// <summary>
        /// Compares keys case-insensitively inside one language. It returns the first active match
        /// or null; the blank instance created first is always replaced.
        /// </summary>
        public Cms_Template FetchByKey(string keyName,int LanguageId)
        {
            Cms_Template _Template = new Cms_Template();
            using (STPEntities _context = new STPEntities())
            {
                _Template = _context.Cms_Template.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true && c.LanguageId == LanguageId).FirstOrDefault();
            }

            return _Template;
        }
        /// <summary>
        /// Returns every active template across all languages.
        /// </summary>
        public List<Cms_Template> FetchAllPages()
        {
            using (STPEntities _context = new STPEntities())
            {
                return _context.Cms_Template.Where(c => c.IsActive == true).ToList();
            }
        }
        /// <summary>
        /// Returns "Key" when an active template has this key, ignoring case, and otherwise returns
        /// an empty string. Only in the "Key" case does it set Count, counting rows whose key
        /// matches exactly with no active filter, so Count keeps the caller's value when no key is
        /// found.
        /// </summary>
        public string IsKeyNameExists(string KeyName, ref int Count)
        {
            string str = "";
            try
            {
                STPEntities _Context = new STPEntities();
                Cms_Template objTemplate = new Cms_Template();

                objTemplate = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == KeyName.ToLower() && c.IsActive == true).FirstOrDefault();

                if (objTemplate != null)
                {
                    str = "Key";
                    Count = _Context.Cms_Template.Count(c => c.KeyName == KeyName);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in IsKeyNameExists KeyName: " + KeyName + " " + "CMS.TemplateBAL", ex);
                throw;
            }
            return str;
        }
        /// <summary>
        /// Resolves a page for the session language. The session branch finds the active template
        /// by key, falling back to a title match. For a language other than 1, it then looks for
        /// the template whose TemplateTitle equals the found key in the session language, which can
        /// give null. If the key is unknown, the blank Cms_Template created first is returned
        /// instead of null.
        /// </summary>
        public Cms_Template GetPagesByPageKeyName(string keyName)
        {            
                Cms_Template page = new Cms_Template();
                STPEntities _Context = new STPEntities();
                int LanguageId = 0;
                int count = 0;
                string IsKeyExists = "";
                
                // The "Key" result gates every query below; the count it writes back is not read
                // here.
                IsKeyExists = IsKeyNameExists(keyName, ref count);

                if (HttpContextHelper.Current.Session.GetString((En_Session.Language).ToString()) != null)
                {
                    // The session value must be a numeric string; Convert.ToInt32 throws
                    // FormatException otherwise.
                    LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString((En_Session.Language).ToString()));

                    if (IsKeyExists == "Key")
                    {
                        page = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();

                        if (page == null)
                        {
                            page = _Context.Cms_Template.Where(c => c.TemplateTitle.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                        }
                        else if (LanguageId != 1)
                        {
                            // The lambda captures page, so the query matches on the key of the
                            // template found just above, not on the incoming keyName.
                            page = _Context.Cms_Template.Where(c => c.TemplateTitle.ToLower() == page.KeyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                        }

                    }
                }
                else if (IsKeyExists == "Key")
                {
                    // With no session language, LanguageId is still 0, so this looks for a
                    // key-matching row with language 0 before falling back to any active language.
                    page = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();

                    if (page == null)
                    {
                        page = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();

                    }                    
                }
            
            return page;
        }

        /// <summary>
        /// Follows the same flow as GetPagesByPageKeyName. Translations are matched by KeyName
        /// rather than TemplateTitle. When the General session value is present, the query for the
        /// session language runs only if the found page is in a different language. Otherwise it
        /// runs for any language other than 1.
        /// </summary>
        public Cms_Template GetPagesByPageKeyNameV1(string keyName)
        {
            Cms_Template page = new Cms_Template();
            STPEntities _Context = new STPEntities();
            int LanguageId = 0;
            int count = 0;
            string IsKeyExists = "";

            IsKeyExists = IsKeyNameExists(keyName, ref count);

            if (HttpContextHelper.Current.Session.GetString((En_Session.Language).ToString()) != null)
            {
                LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString((En_Session.Language).ToString()));

                if (IsKeyExists == "Key")
                {
                    page = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();

                    if (page == null)
                    {
                        page = _Context.Cms_Template.Where(c => c.TemplateTitle.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.General.ToString()) != null)
                    {
                        int generalLanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.General.ToString()));
                        if (page.LanguageId != LanguageId)
                        {
                            // Re-queries by the found page's key in the session language; the
                            // result is null if that language has no active translation.
                            page = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == page.KeyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                        }

                    }
                    else if (LanguageId != 1)
                    {
                        page = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == page.KeyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    }
                }
            }
            else if (IsKeyExists == "Key")
            {
                // LanguageId is 0 here, the same as in the non-V1 method, with the same fallback
                // to any language.
                page = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();

                if (page == null)
                {
                    page = _Context.Cms_Template.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();

                }
            }

            return page;
        }
        /// <summary>
        /// Checks whether a key can be used by the given template. If that template already holds
        /// the key, the count resets to 0 and the result is true. Otherwise every row with the key
        /// is counted. For example, if template 5 holds "about", checking ("about", 5) gives true,
        /// while ("about", 7) returns the message string.
        /// </summary>
        public JsonResult Is_Key_Available(string KeyName, int Cms_Templateid)
        {
             
            JsonResult result;
            int Count = 0;
            using (STPEntities _context = new STPEntities())
            {
                // The exact-case comparison and the lack of an IsActive filter mean inactive
                // templates also block a key here.
                Count = _context.Cms_Template.Count(c => c.KeyName == KeyName && c.TemplateId == Cms_Templateid);
                if (Count > 0)
                {
                    Count = 0;
                }
                else
                {
                    Count = _context.Cms_Template.Count(c => c.KeyName == KeyName);
                }
            }
            if (Count == 0)
            {
                result = new JsonResult(true);
            }
            else
            {
                result = new JsonResult("Key Name is already used.");
            }
            return result;
        }
        /// <summary>
        /// Takes the extension from the image's decoded format instead of trusting the upload name.
        /// GDI+ lists decoder extensions such as "*.JPG;*.JPEG", which are split and stripped to
        /// ".JPG" and ".JPEG". A matching uploaded extension such as ".jpeg" is kept as given. A
        /// mismatch, such as PNG data named ".jpg", falls back to the first listed extension in
        /// lower case, ".png".
        /// </summary>
        private static string ImageExtension(Image image, string ext)
        {
            ImageCodecInfo codec = ImageCodecInfo.GetImageDecoders().FirstOrDefault(c => c.FormatID == image.RawFormat.Guid);
            if (codec == null || string.IsNullOrEmpty(codec.FilenameExtension))
            {
                // Thrown when no installed decoder matches the format, which stops the upload
                // before any file is written.
                throw new ArgumentException("Unsupported image format.");
            }
            string[] extensions = codec.FilenameExtension.Split(';').Select(e => e.Trim().TrimStart('*')).ToArray();
            if (!string.IsNullOrEmpty(ext) && extensions.Any(e => e.Equals(ext, StringComparison.OrdinalIgnoreCase)))
            {
                return ext;
            }
            return extensions[0].ToLowerInvariant();
        }

        /// <summary>
        /// Saves an airline logo twice: an untouched Origin_ copy and a resized Small_ copy, both
        /// under one name made of the current tick count plus the detected extension. That name is
        /// returned for the caller to store.
        /// </summary>
        public static string UploadImage(IFormFile file)
        {
            MemoryStream ms = new MemoryStream();
            file.CopyTo(ms);

            byte[] data = ms.GetBuffer();

            string fileName = null;
            string ext;
            // Image.FromStream throws for data that is not an image, so bad uploads fail here
            // before anything reaches disk.
            using (Image source = Image.FromStream(new MemoryStream(data)))
            {
                ext = ImageExtension(source, Path.GetExtension(file.FileName));
            }
            fileName = DateTime.Now.Ticks.ToString() + ext;

            // The path is ContentRootPath + "wwwroot" with no separator in between, so it relies
            // on ContentRootPath ending in a separator; the relative folder is converted to
            // backslashes.
            using (FileStream stream = System.IO.File.Create(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/AirlineLogo/".Replace("~", "").Replace("/", @"\") + "Origin_" + fileName))
            {
                file.CopyTo(stream);
                stream.Flush();
            }

            Boolean CustomImageSize = false;
            // Size settings come from the "Cms_Airline" entry; custom sizing is used only when
            // both width and height are positive.
            ImageSizeMaster objImgeSize = Cms_SettingBAL.getImageWidthHieght("Cms_Airline");

            if (objImgeSize != null && objImgeSize.Width > 0 && objImgeSize.Hieght > 0)
            {
                CustomImageSize = true;
            }

            string file_Small_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/AirlineLogo/".Replace("~", "").Replace("/", @"\") + "Small_" + fileName;

            // The raw bytes copied here are overwritten by img.Save below with the resized image.
            using (FileStream stream = System.IO.File.Create(file_Small_path))
            {
                file.CopyTo(stream);
                stream.Flush();
            }

            Image img = null;
            // The small copy is half the configured size, so 800×400 gives 400×200; without a
            // setting it is 365×190.
            if (CustomImageSize)
            { img = ZentaVik.ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), (objImgeSize.Width / 2), (objImgeSize.Hieght / 2)); }
            else
            { img = ZentaVik.ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), 365, 190); }

            img.Save(file_Small_path);

            return fileName;
        }

        /// <summary>
        /// Same as UploadImage but for template headers, using the "Cms_Template" size setting and
        /// the Template folder. It also writes a Large_ copy.
        /// </summary>
        public static string UploadHeaderImage(IFormFile file)
        {
            MemoryStream ms = new MemoryStream();
            file.CopyTo(ms);

            byte[] data = ms.GetBuffer();

            string fileName = null;
            string ext;
            using (Image source = Image.FromStream(new MemoryStream(data)))
            {
                ext = ImageExtension(source, Path.GetExtension(file.FileName));
            }
            fileName = DateTime.Now.Ticks.ToString() + ext;

            using (FileStream stream = System.IO.File.Create(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Template/".Replace("~", "").Replace("/", @"\") + "Origin_" + fileName))
            {
                file.CopyTo(stream);
                stream.Flush();
            }

            Boolean CustomImageSize = false;
            // A missing or non-positive setting falls back to the fixed default sizes below.
            ImageSizeMaster objImgeSize = Cms_SettingBAL.getImageWidthHieght("Cms_Template");

            if (objImgeSize != null && objImgeSize.Width > 0 && objImgeSize.Hieght > 0)
            {
                CustomImageSize = true;
            }

            string file_Small_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Template/".Replace("~", "").Replace("/", @"\") + "Small_" + fileName;
            using (FileStream stream = System.IO.File.Create(file_Small_path))
            {
                file.CopyTo(stream);
                stream.Flush();
            }

            Image img = null;
            // The small header is half the configured width and height, or 365×190 by default.
            if (CustomImageSize)
            { img = ZentaVik.ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), (objImgeSize.Width / 2), (objImgeSize.Hieght / 2)); }
            else
            { img = ZentaVik.ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), 365, 190); }

            img.Save(file_Small_path);

            string file_Large_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Template/".Replace("~", "").Replace("/", @"\") + "Large_" + fileName;
            // Like the small file, this raw copy is replaced by the resized image saved below.
            using (FileStream stream = System.IO.File.Create(file_Large_path))
            {
                file.CopyTo(stream);
                stream.Flush();
            }

            Image img1 = null;
            // The large header uses the full configured size, or 1350×485 by default.
            if (CustomImageSize)
            { img1 = ZentaVik.ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), (objImgeSize.Width), (objImgeSize.Hieght)); }
            else
            { img1 = ZentaVik.ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), 1350, 485); }

            img1.Save(file_Large_path);

            return fileName;
        }

        /// <summary>
        /// Unlike Add, this does not set CreatedBy or CreatedOn, so it needs no HTTP context and
        /// saves whatever audit values the caller supplies.
        /// </summary>
        public static void Insert(Cms_Template objCms_Template)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {
                    _context.Cms_Template.Add(objCms_Template);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Insert CMS.TemplateBAL", ex);
                // The original exception is wrapped as a plain Exception carrying only its
                // message, so callers lose the original type and inner stack.
                throw new Exception(ex.Message);
            }
        }


    }
}
