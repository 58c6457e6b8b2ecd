/*
 * Reads and writes the portal settings rows through STPEntities, stores uploaded logo images in
 * three sizes, and builds the terms and fare-rule text shown for each product. Reads pick the row
 * whose language id matches the request. Most open a new context per call, while
 * PortalSettings_User queries the OBVATOStaticData.ST_PORTAL_SETTINGS collection instead. The
 * partial editors reload the stored row with FetchPortalSettingById, copy one group of fields onto
 * it and save it through a second context, while Edit and EditPortalSettings_Lang save the
 * caller's object as given. The rule builders start from a supplier-specific remark or the
 * portal's own rule text and fill in placeholders such as #AgencyName. Every context is created
 * and disposed inside a single method, so no tracked entity is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System.Drawing;
using System.IO;
using System.Linq;
using ZentaVik;
using VALDEDOR.Supplier;



namespace VALDEDOR
{
    /// <summary>
    /// Stateless helpers; every method is static and takes all its input from parameters, the
    /// session, CommonBL or OBVATOStaticData.
    /// </summary>
    public static class PortalSettingsBL
    {


        /// <summary>
        /// Uses the language id from CommonBL.GetLanguageId(). SingleOrDefault returns null when no
        /// row has that language and throws InvalidOperationException when more than one does.
        /// </summary>
        public static MELTAFEN.Models.PortalSettings FetchDefault()
        {
            using (STPEntities context =new STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();
                return (from c in context.PortalSettings where c.LanguageId == _langId select c).SingleOrDefault();
            }
        }


        /// <summary>
        /// Loads every row of the vw_PortalSettings view without change tracking, so the returned
        /// objects are plain snapshots that the disposed context no longer watches.
        /// </summary>
        public static List<MELTAFEN.Models.vw_PortalSettings> FetchAll()
        {
            using (STPEntities context = new STPEntities())
            {
                return context.vw_PortalSettings.AsNoTracking().ToList<MELTAFEN.Models.vw_PortalSettings>();
            }
        }


        /// <summary>
        /// Arabic maps to the Arabic id and every other enum value to the English id, so the
        /// initial 1 is always replaced. The view row must match that id both as LanguageId and as
        /// CityLangId, so a row whose city text is in another language is not returned.
        /// </summary>
        public static MELTAFEN.Models.vw_PortalSettings FetchByLanguage(En_Language language)

        {
            using (STPEntities context = new STPEntities())
            {
                int _languageId = 1;
                if (language == En_Language.Arabic)
                {
                    _languageId = OBVATOStaticData.ST_Language_Arabic_Id;
                }
                else
                {
                    _languageId = OBVATOStaticData.ST_Language_English_Id;
                }

                return (from c in context.vw_PortalSettings where c.LanguageId == _languageId && c.CityLangId == _languageId select c).SingleOrDefault();
            }
        }

        /// <summary>
        /// Same selection as FetchByLanguage, but it reads OBVATOStaticData.ST_PORTAL_SETTINGS
        /// instead of opening a context and is keyed by a string. An empty string (the default)
        /// uses the current language, and the exact, case-sensitive text "Arabic" selects Arabic.
        /// Any other text, such as "arabic" or "English", falls to English. Returns null when
        /// nothing matches, and the getters below dereference the result directly.
        /// </summary>
        public static MELTAFEN.Models.vw_PortalSettings PortalSettings_User(string language = "")
        {
            int _languageId = 0;
            if (language == "")
            {
                _languageId = CommonBL.GetLanguageId();
            }
            else if (language == En_Language.Arabic.ToString())
            {
                _languageId = OBVATOStaticData.ST_Language_Arabic_Id;
            }
            else
            {
                _languageId = OBVATOStaticData.ST_Language_English_Id;
            }
            return (from c in OBVATOStaticData.ST_PORTAL_SETTINGS where c.LanguageId == _languageId && c.CityLangId == _languageId select c).SingleOrDefault();
        }

        /// <summary>
        /// Returns the PortalSettings_Lang row for languageId, or null if there is none. Any
        /// exception, including more than one matching row, is logged with the id and rethrown
        /// unchanged.
        /// </summary>
        public static MELTAFEN.Models.PortalSettings_Lang FetchPortalSetting_LangByLanguageId(int languageId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return (from p in context.PortalSettings_Lang where p.LanguageId == languageId select p).SingleOrDefault();
                }
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("Error in FetchPortalSetting_LangByLanguageId languageId {0}", languageId), exc);
                throw;
            }
        }


        /// <summary>
        /// Matches on CompanyId, so the result is the settings row of that company. The partial
        /// editors below use it to reload the stored row before changing a few fields; more than
        /// one row for the company makes SingleOrDefault throw, and that is logged and rethrown.
        /// </summary>
        public static MELTAFEN.Models.PortalSettings FetchPortalSettingById(int Id)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return (from p in context.PortalSettings where p.CompanyId == Id select p).SingleOrDefault();
                }
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("Error in FetchPortalSettingById Id {0}", Id), exc);
                throw;
            }
        }

        /// <summary>
        /// Same filter as FetchByLanguage, but it takes the raw id, so any language id can be
        /// passed. It returns null when no view row matches the id in both language columns.
        /// </summary>
        public static MELTAFEN.Models.vw_PortalSettings FetchPortalSettingByLanguageId(int langaugeId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var PortalSetting = (from c in context.vw_PortalSettings where c.LanguageId == langaugeId && c.CityLangId == langaugeId select c).SingleOrDefault();
                    context.Dispose();
                    return PortalSetting;
                }

                
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("Error in FetchPortalSettingByLanguageId langaugeId {0}", langaugeId), exc);
                throw;
            }
        }

        /// <summary>
        /// Update marks every property of the passed object as modified, so the row its key
        /// identifies is overwritten with all of the caller's values, including ones left at their
        /// defaults. Failures are logged and rethrown.
        /// </summary>
        public static void Edit(MELTAFEN.Models.PortalSettings objPortalSettings)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.PortalSettings.Update(objPortalSettings);
                    context.SaveChanges();
                }
            }
            catch(Exception exc)
            {
                Log.Error("Error in Edit PortalSettings", exc);
                throw;
            }
        }

        /// <summary>
        /// Reloads the stored row for objPortalSettings.CompanyId and copies only
        /// B2CBackgroundImageIsActive onto it. That entity came from another context that is
        /// already disposed, so Update attaches it here and SaveChanges writes all its columns, the
        /// untouched ones with their stored values. If no row has that CompanyId, the fetch returns
        /// null and the assignment throws NullReferenceException, which is logged and rethrown.
        /// </summary>
        public static void EditB2CBGImageIsActive(MELTAFEN.Models.PortalSettings objPortalSettings)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var PortalSettingKeys = FetchPortalSettingById(objPortalSettings.CompanyId);
                    PortalSettingKeys.B2CBackgroundImageIsActive = objPortalSettings.B2CBackgroundImageIsActive;
                    context.PortalSettings.Update(PortalSettingKeys);
                    context.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                Log.Error("Error in EditB2CBGImageIsActive", exc);
                throw;
            }
        }

        /// <summary>
        /// Same reload-copy-save pattern as EditB2CBGImageIsActive, carrying over only
        /// Theme_IsHide.
        /// </summary>
        public static void EditB2CThemeIsActive(MELTAFEN.Models.PortalSettings objPortalSettings)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var PortalSettingKeys = FetchPortalSettingById(objPortalSettings.CompanyId);
                    PortalSettingKeys.Theme_IsHide = objPortalSettings.Theme_IsHide;
                    context.PortalSettings.Update(PortalSettingKeys);
                    context.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                Log.Error("Error in EditB2CThemeIsActive", exc);
                throw;
            }
        }


        /// <summary>
        /// Same reload-copy-save pattern for the ten banners. For each of Banner1 to Banner10 it
        /// copies the image URL, active flag and link URL, so a banner the caller leaves null or
        /// false is cleared in the stored row as well.
        /// </summary>
        public static void EditBanner(MELTAFEN.Models.PortalSettings objPortalSettings)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var PortalSettingKeys = FetchPortalSettingById(objPortalSettings.CompanyId);
                    PortalSettingKeys.Banner1ImageUrl = objPortalSettings.Banner1ImageUrl;
                    PortalSettingKeys.Banner1IsActive = objPortalSettings.Banner1IsActive;

                    PortalSettingKeys.Banner2ImageUrl = objPortalSettings.Banner2ImageUrl;
                    PortalSettingKeys.Banner2IsActive = objPortalSettings.Banner2IsActive;

                    PortalSettingKeys.Banner3ImageUrl = objPortalSettings.Banner3ImageUrl;
                    PortalSettingKeys.Banner3IsActive = objPortalSettings.Banner3IsActive;

                    PortalSettingKeys.Banner1LinkUrl = objPortalSettings.Banner1LinkUrl;
                    PortalSettingKeys.Banner2LinkUrl = objPortalSettings.Banner2LinkUrl;
                    PortalSettingKeys.Banner3LinkUrl = objPortalSettings.Banner3LinkUrl;

                    PortalSettingKeys.Banner4IsActive = objPortalSettings.Banner4IsActive;
                    PortalSettingKeys.Banner4ImageUrl = objPortalSettings.Banner4ImageUrl;
                    PortalSettingKeys.Banner4LinkUrl = objPortalSettings.Banner4LinkUrl;

                    PortalSettingKeys.Banner5IsActive = objPortalSettings.Banner5IsActive;
                    PortalSettingKeys.Banner5ImageUrl = objPortalSettings.Banner5ImageUrl;
                    PortalSettingKeys.Banner5LinkUrl = objPortalSettings.Banner5LinkUrl;

                    PortalSettingKeys.Banner6IsActive = objPortalSettings.Banner6IsActive;
                    PortalSettingKeys.Banner6ImageUrl = objPortalSettings.Banner6ImageUrl;
                    PortalSettingKeys.Banner6LinkUrl = objPortalSettings.Banner6LinkUrl;

                    PortalSettingKeys.Banner7IsActive = objPortalSettings.Banner7IsActive;
                    PortalSettingKeys.Banner7ImageUrl = objPortalSettings.Banner7ImageUrl;
                    PortalSettingKeys.Banner7LinkUrl = objPortalSettings.Banner7LinkUrl;

                    PortalSettingKeys.Banner8IsActive = objPortalSettings.Banner8IsActive;
                    PortalSettingKeys.Banner8ImageUrl = objPortalSettings.Banner8ImageUrl;
                    PortalSettingKeys.Banner8LinkUrl = objPortalSettings.Banner8LinkUrl;

                    PortalSettingKeys.Banner9IsActive = objPortalSettings.Banner9IsActive;
                    PortalSettingKeys.Banner9ImageUrl = objPortalSettings.Banner9ImageUrl;
                    PortalSettingKeys.Banner9LinkUrl = objPortalSettings.Banner9LinkUrl;

                    PortalSettingKeys.Banner10IsActive = objPortalSettings.Banner10IsActive;
                    PortalSettingKeys.Banner10ImageUrl = objPortalSettings.Banner10ImageUrl;
                    PortalSettingKeys.Banner10LinkUrl = objPortalSettings.Banner10LinkUrl;

                    context.PortalSettings.Update(PortalSettingKeys);
                    context.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                Log.Error("Error in EditBanner", exc);
                throw;
            }
        }

        /// <summary>
        /// Same reload-copy-save pattern for the VAT group. It copies the module flag, name, agency
        /// number and the free-zone, local, GCC and supplier settings. It then copies the rate,
        /// code and input-tax values for hotel, insurance, MnG and flight across the local, GCC and
        /// other regions, plus Rate_Visa. Any of these the caller leaves unset overwrites the
        /// stored value.
        /// </summary>
        public static void EditVAT(MELTAFEN.Models.PortalSettings objPortalSettings)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var PortalSettingKeys = FetchPortalSettingById(objPortalSettings.CompanyId);
                    PortalSettingKeys.VATModule = objPortalSettings.VATModule;
                    PortalSettingKeys.VATName = objPortalSettings.VATName;
                    PortalSettingKeys.VATAgencyNumber = objPortalSettings.VATAgencyNumber;
                    PortalSettingKeys.VAT_FreeZoneCity = objPortalSettings.VAT_FreeZoneCity;
                    PortalSettingKeys.VAT_LocalCountry = objPortalSettings.VAT_LocalCountry;
                    PortalSettingKeys.VAT_GCCCountry = objPortalSettings.VAT_GCCCountry;
                    PortalSettingKeys.VAT_Supplier = objPortalSettings.VAT_Supplier;

                    PortalSettingKeys.Rate_LocalVATHotel = objPortalSettings.Rate_LocalVATHotel;
                    PortalSettingKeys.Rate_LocalVATInsurance = objPortalSettings.Rate_LocalVATInsurance;
                    PortalSettingKeys.Rate_LocalVATMnG = objPortalSettings.Rate_LocalVATMnG;
                    PortalSettingKeys.Rate_LocalVATFlight = objPortalSettings.Rate_LocalVATFlight;

                    PortalSettingKeys.Rate_GCCVATHotel = objPortalSettings.Rate_GCCVATHotel;
                    PortalSettingKeys.Rate_GCCVATInsurance = objPortalSettings.Rate_GCCVATInsurance;
                    PortalSettingKeys.Rate_GCCVATMnG = objPortalSettings.Rate_GCCVATMnG;
                    PortalSettingKeys.Rate_GCCVATFlight = objPortalSettings.Rate_GCCVATFlight;

                    PortalSettingKeys.Rate_OtherVATHotel = objPortalSettings.Rate_OtherVATHotel;
                    PortalSettingKeys.Rate_OtherVATInsurance = objPortalSettings.Rate_OtherVATInsurance;
                    PortalSettingKeys.Rate_OtherVATMnG = objPortalSettings.Rate_OtherVATMnG;
                    PortalSettingKeys.Rate_OtherVATFlight = objPortalSettings.Rate_OtherVATFlight;

                    PortalSettingKeys.Code_LocalVATHotel = objPortalSettings.Code_LocalVATHotel;
                    PortalSettingKeys.Code_LocalVATInsurance = objPortalSettings.Code_LocalVATInsurance;
                    PortalSettingKeys.Code_LocalVATMnG = objPortalSettings.Code_LocalVATMnG;
                    PortalSettingKeys.Code_LocalVATFlight = objPortalSettings.Code_LocalVATFlight;

                    PortalSettingKeys.Code_GCCVATHotel = objPortalSettings.Code_GCCVATHotel;
                    PortalSettingKeys.Code_GCCVATInsurance = objPortalSettings.Code_GCCVATInsurance;
                    PortalSettingKeys.Code_GCCVATMnG = objPortalSettings.Code_GCCVATMnG;
                    PortalSettingKeys.Code_GCCVATFlight = objPortalSettings.Code_GCCVATFlight;

                    PortalSettingKeys.Code_OtherVATHotel = objPortalSettings.Code_OtherVATHotel;
                    PortalSettingKeys.Code_OtherVATInsurance = objPortalSettings.Code_OtherVATInsurance;
                    PortalSettingKeys.Code_OtherVATMnG = objPortalSettings.Code_OtherVATMnG;
                    PortalSettingKeys.Code_OtherVATFlight = objPortalSettings.Code_OtherVATFlight;

                    PortalSettingKeys.InputTax_LocalVATHotel = objPortalSettings.InputTax_LocalVATHotel;
                    PortalSettingKeys.InputTax_LocalVATInsurance = objPortalSettings.InputTax_LocalVATInsurance;
                    PortalSettingKeys.InputTax_LocalVATMnG = objPortalSettings.InputTax_LocalVATMnG;
                    PortalSettingKeys.InputTax_LocalVATFlight = objPortalSettings.InputTax_LocalVATFlight;

                    PortalSettingKeys.InputTax_GCCVATHotel = objPortalSettings.InputTax_GCCVATHotel;
                    PortalSettingKeys.InputTax_GCCVATInsurance = objPortalSettings.InputTax_GCCVATInsurance;
                    PortalSettingKeys.InputTax_GCCVATMnG = objPortalSettings.InputTax_GCCVATMnG;
                    PortalSettingKeys.InputTax_GCCVATFlight = objPortalSettings.InputTax_GCCVATFlight;

                    PortalSettingKeys.InputTax_OtherVATHotel = objPortalSettings.InputTax_OtherVATHotel;
                    PortalSettingKeys.InputTax_OtherVATInsurance = objPortalSettings.InputTax_OtherVATInsurance;
                    PortalSettingKeys.InputTax_OtherVATMnG = objPortalSettings.InputTax_OtherVATMnG;
                    PortalSettingKeys.InputTax_OtherVATFlight = objPortalSettings.InputTax_OtherVATFlight;
                    PortalSettingKeys.Rate_Visa = objPortalSettings.Rate_Visa;

                    context.PortalSettings.Update(PortalSettingKeys);
                    context.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                Log.Error("Error in EditVat", exc);
                throw;
            }
        }

        /// <summary>
        /// Saves the caller's PortalSettings_Lang object whole, like Edit, so every column of that
        /// row takes the object's values.
        /// </summary>
        public static void EditPortalSettings_Lang(MELTAFEN.Models.PortalSettings_Lang objPortalSettings_Lang)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.PortalSettings_Lang.Update(objPortalSettings_Lang);
                    context.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                Log.Error("Error in EditPortalSettings_Lang PortalSettingsBL", exc);
                throw;
            }
        }


        /// <summary>
        /// Decodes the upload once, checks that its extension fits the decoded format, and then
        /// writes a 90, 250 and 450 px wide copy under the same unique name into the Small, Medium
        /// and Large company-logo folders. It returns that name.
        /// </summary>
        public static string UploadImage(IFormFile file, int langaugeId)
        {
            // Buffers the upload so that each resize below can decode from a fresh MemoryStream
            // over the same bytes.
            MemoryStream target = new MemoryStream();
            file.CopyTo(target);
            //copying the posted file content into target stream 
            byte[] fileData = target.GetBuffer();

            // The validate flag is true, so data that isn't a decodable image throws here, before
            // any file is created. The decoded image also supplies the size and the raw format
            // that GetImageExtension checks.
            System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(fileData), true, true);
            string extension = GetImageExtension(file, img);

            // The name is the original base name, a language tag, the current tick count and the
            // checked extension. For example, "logo.png" uploaded in English becomes "logo_Eng",
            // then the ticks, then ".png". Any language id other than English gets "_Arb".
            string fileName = null;
            if (langaugeId == OBVATOStaticData.ST_Language_English_Id)
            {
                fileName = Path.GetFileNameWithoutExtension(file.FileName) + "_Eng" + DateTime.Now.Ticks.ToString() + extension;
            }
            else
            {
                fileName = Path.GetFileNameWithoutExtension(file.FileName) + "_Arb" + DateTime.Now.Ticks.ToString() + extension;
            }

            int width = img.Width;
            int height = img.Height;
            // The small copy is 90 px wide, or the original width if that is narrower, so an image
            // is never enlarged. The height keeps the aspect ratio using integer division:
            // 1200x800 gives 90*800/1200 = 60, and 60x40 stays 60x40. Convert.ToInt16 throws
            // OverflowException when the computed height exceeds 32767.
            int _widthSmall = 90;
            if (width < 90)
            {
                _widthSmall = width;
            }
            int _heightSmall = System.Convert.ToInt16((_widthSmall * height) / width);

            // ContentRootPath is followed directly by "wwwroot", so it must end with a separator.
            // The forward slashes become backslashes, giving ...wwwroot\Uploads\CompanyLogo\Small\
            // plus the file name. File.Create needs the folder to exist already and truncates any
            // file with the same name.
            string pathSmall = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Small".Replace("~", "").Replace("/", "\\") + "\\" + fileName;
            using (FileStream fs = System.IO.File.Create(pathSmall))
            {

                file.CopyTo(fs);
                fs.Flush();
            }
            // Decodes a new Image from the buffered bytes, scales it to the computed size through
            // ZentaVik.ImageFunctions.ResizeImage and saves the result to the small path.
            ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(fileData)), _widthSmall, _heightSmall).Save(pathSmall);

            // The medium cap is 250 px, and _heightSmall is reused as the height of each size in
            // turn. For 1200x800, 250*800/1200 = 166.67 is truncated to 166.
            int _widthMedium = 250;
            if (width < 250)
            {
                _widthMedium = width;
            }
            _heightSmall = System.Convert.ToInt16((_widthMedium * height) / width);
            string _pathMedium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Medium".Replace("~", "").Replace("/", "\\") + "\\" + fileName;

            using (FileStream fs = System.IO.File.Create(_pathMedium))
            {
                file.CopyTo(fs);
                fs.Flush();
            }

            ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(fileData)), _widthMedium, _heightSmall).Save(_pathMedium);


            // The large cap is 450 px: 1200x800 gives 450*800/1200 = 300, while a 300x200 original
            // keeps its own size because it is narrower than the cap.
            int _widthLarge = 450;
            if (width < 450)
            {
                _widthLarge = width;
            }
            _heightSmall = System.Convert.ToInt16((_widthLarge * height) / width);
            string _pathLarge = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Large".Replace("~", "").Replace("/", "\\") + "\\" + fileName;

            using (FileStream fs = System.IO.File.Create(_pathLarge))
            {
                file.CopyTo(fs);
                fs.Flush();
            }

            ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(fileData)), _widthLarge, _heightSmall).Save(_pathLarge);
            // Only the bare file name is returned. Because the name is identical in all three
            // folders, a caller reaches each size by choosing the folder.
            return fileName;

        }

        /// <summary>
        /// Does the same decode, extension check and three-size resize as UploadImage, but uses
        /// fixed names Small_CompLogo, Medium_CompLogo and Large_CompLogo plus the extension, all
        /// in one B2CCompLogo folder. Each upload therefore replaces the previous logo that has the
        /// same extension, and a logo with another extension stays beside it. Both language
        /// branches build identical names, so langaugeId does not change the result.
        /// </summary>
        public static string UploadImageB2C(IFormFile file, int langaugeId)
        {
            MemoryStream target = new MemoryStream();
            file.CopyTo(target);
            //copying the posted file content into target stream 
            byte[] fileData = target.GetBuffer();
            System.Drawing.Image img = System.Drawing.Image.FromStream(new MemoryStream(fileData), true, true);
            string extension = GetImageExtension(file, img);
            string fileNameSmall = "";
            string fileNameMedium = "";
            string fileNameLarge = "";
            if (langaugeId == OBVATOStaticData.ST_Language_English_Id)
            {
                fileNameSmall = "Small_CompLogo" + extension;
                fileNameMedium = "Medium_CompLogo" + extension;
                fileNameLarge = "Large_CompLogo" + extension;
            }
            else
            {
                fileNameSmall = "Small_CompLogo" + extension;
                fileNameMedium = "Medium_CompLogo" + extension;
                fileNameLarge = "Large_CompLogo" + extension;
            }
            int width = img.Width;
            int height = img.Height;
            int _widthSmall = 90;
            if (width < 90)
            {
                _widthSmall = width;
            }
            // The sizing rule is the same as in UploadImage: a width cap of 90, 250 or 450 and a
            // height scaled by integer division, with OverflowException above 32767.
            int _heightSmall = System.Convert.ToInt16((_widthSmall * height) / width);

            // The "~" is stripped and the slashes become backslashes, so a PNG ends up at
            // ...wwwroot\Uploads\B2CCompLogo\Small_CompLogo.png.
            string pathSmall = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/B2CCompLogo".Replace("~", "").Replace("/", "\\") + "\\" + fileNameSmall;
            using (FileStream fs = System.IO.File.Create(pathSmall))
            {

                file.CopyTo(fs);
                fs.Flush();
            }
            ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(fileData)), _widthSmall, _heightSmall).Save(pathSmall);

            int _widthMedium = 250;
            if (width < 250)
            {
                _widthMedium = width;
            }
            _heightSmall = System.Convert.ToInt16((_widthMedium * height) / width);
            string _pathMedium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/B2CCompLogo".Replace("~", "").Replace("/", "\\") + "\\" + fileNameMedium;

            using (FileStream fs = System.IO.File.Create(_pathMedium))
            {
                file.CopyTo(fs);
                fs.Flush();
            }

            ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(fileData)), _widthMedium, _heightSmall).Save(_pathMedium);


            int _widthLarge = 450;
            if (width < 450)
            {
                _widthLarge = width;
            }
            _heightSmall = System.Convert.ToInt16((_widthLarge * height) / width);
            string _pathLarge = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/B2CCompLogo".Replace("~", "").Replace("/", "\\") + "\\" + fileNameLarge;

            using (FileStream fs = System.IO.File.Create(_pathLarge))
            {
                file.CopyTo(fs);
                fs.Flush();
            }

            ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(fileData)), _widthLarge, _heightSmall).Save(_pathLarge);
            // Returns the small name only; the medium and large names differ from it by the prefix
            // alone.
            return fileNameSmall;

        }

        /// <summary>
        /// Returns the file name's own extension, keeping its casing, only when a decoder for the
        /// format the bytes actually decoded as lists that extension. Otherwise it throws.
        /// </summary>
        private static string GetImageExtension(IFormFile file, System.Drawing.Image img)
        {
            string extension = Path.GetExtension(file.FileName);
            if (!string.IsNullOrEmpty(extension))
            {
                // Each decoder has a format GUID and a semicolon-separated list of patterns. A
                // ".jpeg" name with JPEG data matches the JPEG decoder because one of its
                // patterns, with the "*" removed, equals ".jpeg" when case is ignored. The match
                // checks both the format and the extension, so a known extension on data of
                // another format does not pass.
                foreach (var codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
                {
                    if (codec.FormatID == img.RawFormat.Guid && codec.FilenameExtension != null
                        && codec.FilenameExtension.Split(';').Any(e => string.Equals(e.Trim().TrimStart('*'), extension, StringComparison.OrdinalIgnoreCase)))
                    {
                        return extension;
                    }
                }
            }
            // Reached when the name has no extension, or when no decoder for the decoded format
            // lists it, for example PNG data named "logo.jpg". The upload methods call this before
            // creating any file, so nothing is written in that case.
            throw new ArgumentException("The file extension does not match a supported image format.", nameof(file));
        }

        /// <summary>
        /// Sends one UPDATE with no WHERE clause, so every row of PortalSettings gets the same
        /// values. Boolean flags are written as 0 or 1 through Convert.ToInt16. The attempt and
        /// service-call counters also go through Convert.ToInt16, so a value above 32767 throws
        /// OverflowException before the command runs. The booking and policy limits are appended as
        /// their text. A null BCC_EmailID becomes empty text, and single quotes in it are doubled
        /// so the value stays inside its SQL string literal.
        /// </summary>
        public static void Set_Devadmin_Settings(PortalSettings PortalSettings)
        {
            using (STPEntities context = new STPEntities())
            {
                context.ExecuteStoreCommand("update PortalSettings set Air_IsApply_ChangeAAA=" + Convert.ToInt16(PortalSettings.Air_IsApply_ChangeAAA).ToString()
                    + " ,Air_Is_CERT_Mode=" + Convert.ToInt16(PortalSettings.Air_Is_CERT_Mode).ToString()
                    + ", Is_SMS_Verification_Required=" + Convert.ToInt16(PortalSettings.Is_SMS_Verification_Required).ToString()
                    + ",Hotel_Is_Apply_SF_From_ResultPage=" + Convert.ToInt16(PortalSettings.Hotel_Is_Apply_SF_From_ResultPage).ToString()
                    + ",Flight_IsHide=" + Convert.ToInt16(PortalSettings.Flight_IsHide).ToString()
                     + ",Hotel_IsHide=" + Convert.ToInt16(PortalSettings.Hotel_IsHide).ToString()
                     + ",Insurance_IsHide=" + Convert.ToInt16(PortalSettings.Insurance_IsHide).ToString()
                     + ",Visa_IsHide=" + Convert.ToInt16(PortalSettings.Visa_IsHide).ToString()
                     + ",Flight_IsHideB2C=" + Convert.ToInt16(PortalSettings.Flight_IsHideB2C).ToString()
                     + ",Hotel_IsHideB2C=" + Convert.ToInt16(PortalSettings.Hotel_IsHideB2C).ToString()
                     + ",Insurance_IsHideB2C=" + Convert.ToInt16(PortalSettings.Insurance_IsHideB2C).ToString()
                     + ",Visa_IsHideB2C=" + Convert.ToInt16(PortalSettings.Visa_IsHideB2C).ToString()
                     + ",Car_IsHideB2C=" + Convert.ToInt16(PortalSettings.Car_IsHideB2C).ToString()
                     + ",Car_IsHide=" + Convert.ToInt16(PortalSettings.Car_IsHide).ToString()
                     + ",Corporate_IsActive=" + Convert.ToInt16(PortalSettings.Corporate_IsActive).ToString()
                     + ",Subagency_IsActive=" + Convert.ToInt16(PortalSettings.Subagency_IsActive).ToString()
                     + ",TC_IsActive=" + Convert.ToInt16(PortalSettings.TC_IsActive).ToString()
                     + ",MultiLanguage_IsActive=" + Convert.ToInt16(PortalSettings.MultiLanguage_IsActive)
                    + ",Air_MaxAttempt_For_IssueTicket=" + Convert.ToInt16(PortalSettings.Air_MaxAttempt_For_IssueTicket).ToString()
                    + ",Air_NoOfServiceCall_Allowed=" + Convert.ToInt16(PortalSettings.Air_NoOfServiceCall_Allowed).ToString()
                    + ",Hotel_NoOfServiceCall_Allowed=" + Convert.ToInt16(PortalSettings.Hotel_NoOfServiceCall_Allowed).ToString()
                    + ",Ins_NoOfServiceCall_Allowed=" + Convert.ToInt16(PortalSettings.Ins_NoOfServiceCall_Allowed).ToString()
                    + ",Air_NoOfBookings_Allowed=" + PortalSettings.Air_NoOfBookings_Allowed
                    + ",Hotel_NoOfBookings_Allowed=" + PortalSettings.Hotel_NoOfBookings_Allowed
                    + ",Ins_NoOfPolicies_Allowed=" + PortalSettings.Ins_NoOfPolicies_Allowed
                    + ", AppIsB2C=" + (PortalSettings.AppIsB2C ? 1 : 0)
                    + ",BCC_EmailID='" + (PortalSettings.BCC_EmailID ?? "").Replace("'", "''") + "'"
                    );
            }
        }


        /// <summary>
        /// Returns the portal's Air_FareCommonRules for the current language with #AgencyName
        /// replaced by CompanyName, or by empty text when the name is null. Any failure, such as a
        /// missing settings row or null rule text, is logged and turned into "".
        /// </summary>
        public static string Get_Air_CommonRules()
        {
            try
            {
                MELTAFEN.Models.vw_PortalSettings pSettings =PortalSettingsBL.PortalSettings_User();
                return pSettings.Air_FareCommonRules.Replace("#AgencyName", pSettings.CompanyName == null ? "" : pSettings.CompanyName);
            }
            catch (Exception exc)
            {
                Log.Error("Error in Get_Air_CommonRules", exc);
                return "";
            }
        }
        /// <summary>
        /// Builds the air fare rules for one offer. It chooses the rule text from the supplier's
        /// remark or the portal settings, keeps only the role blocks meant for the current user,
        /// fills in the agency, ticketing-time and penalty placeholders, and puts an AA fare note
        /// in front for some carriers.
        /// </summary>
        public static string Get_Air_CommonRules(string ChangePenalty, string CancelPenalty, string LatestTicketingTime, string Suplier, bool IsFlexifare, int fzFareTypeId = 0)
        {
            string aaFareRule = "";
            try
            {
                // Only the five listed providers get the AA flexi or non-flexi note; Amadeus and
                // every other supplier get none.
                if (Suplier != En_Provider.Amadeus.ToString())
                {
                    if (Suplier == En_Provider.MohaAir.ToString()
                        || Suplier == En_Provider.Flynas.ToString()
                        || Suplier == En_Provider.FlyEmirates.ToString()
                        || Suplier == En_Provider.Taraavo.ToString()
                         || Suplier == En_Provider.FlydubaiAPI.ToString())
                    {
                        aaFareRule += AAFareRule(IsFlexifare);
                    }
                }
                string fareRules = string.Empty;
                MELTAFEN.Models.vw_PortalSettings pSettings =PortalSettingsBL.PortalSettings_User();
                int supplierId = 0;
                int CompanyID = 0;
                // The name "Manual" is looked up within the Air group, and every other supplier by
                // name alone.
                if (Suplier != "Manual")
                {
                    supplierId = SupplierBL.FetchBySupplierName(Suplier);
                }
                else
                {
                    supplierId = SupplierBL.FetchBySupplierName(Suplier, Convert.ToString(En_GroupType.Air), true);
                }
                // The company id comes from the session as a string. A missing key gives null,
                // which Convert.ToInt32 turns into 0, while non-numeric text throws and ends in
                // the catch below.
                CompanyID = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CompanyId.ToString()));
                // A non-empty remark for this supplier and company wins; the portal's
                // Air_FareCommonRules is used only when the remark is missing or empty.
                MELTAFEN.Models.SupplierWiseRemark supplierAirFareCommonRules = SupplierBL.SupplierWiseRemarkDescription(supplierId, CompanyID, En_SupplierWiceRemark.AirFareCommonRules.ToString(), true);
                if (supplierAirFareCommonRules != null && !string.IsNullOrEmpty(supplierAirFareCommonRules.Description))
                {
                    fareRules = supplierAirFareCommonRules.Description;
                }
                if (string.IsNullOrEmpty(fareRules))
                {
                    fareRules = pSettings.Air_FareCommonRules;
                }

                // Falls back to the role "Traveler" when no role is known, so role blocks are
                // always filtered against some role name.
                string RoleName = CommonBL.GetRolename(); ;
                if (string.IsNullOrEmpty(RoleName))
                {
                    RoleName = "Traveler";
                }

                MyString strNew = new MyString(fareRules);


                // Handles role blocks of the form @@[roles]text@@. For example, with "A
                // @@[Agent]Pay at desk@@ B", the role Agent gives "A Pay at desk B", while
                // Traveler gives "A  B".
                while (strNew.ContainsTag("@@", "@@"))
                {
                    MyString roleStr = new MyString(strNew.ExtractedVal);
                    if (!string.IsNullOrEmpty(RoleName))
                    {
                        if (roleStr.ExtractStr("[", "]").Contains(RoleName))
                        {
                            // Removes the bracketed role list (its length plus the two brackets)
                            // and then the first two "@@" in the text, leaving the block's own
                            // words in place.
                            fareRules = fareRules.Remove(fareRules.IndexOf("[" + roleStr.ExtractedVal + "]"), roleStr.ExtractedVal.Length + 2);
                            fareRules = fareRules.Remove(fareRules.IndexOf("@@"), 2);
                            fareRules = fareRules.Remove(fareRules.IndexOf("@@"), 2);
                        }
                        else
                        {
                            // A block whose role list doesn't contain the role is removed whole,
                            // markers included.
                            fareRules = fareRules.Replace("@@" + strNew.ExtractedVal + "@@", "");
                        }
                    }
                    else
                    {
                        fareRules = fareRules.Replace("@@" + strNew.ExtractedVal + "@@", "");
                    }
                    // Points strNew at the edited text so that the next ContainsTag call scans the
                    // current version. Each pass removes one block's markers, so the loop ends
                    // once no @@ pair is left.
                    strNew.Val = fareRules;
                }

                fareRules = fareRules.Replace("#AgencyName", pSettings.CompanyName == null ? "" : pSettings.CompanyName);

                var changePenaltyResourceString = Resources.GetResourceString("Flight.ChangePenalty");
                var CancelPenaltyResourceString = Resources.GetResourceString("Flight.CancelPenalty");
                var LatestTicketingTimeResourceString = Resources.GetResourceString("Flight.LatestTicketingTime");
                DateTime latestTicketingTime;
                // A parseable time is shown after the localized label as dd-MM-yyyy, and parsing
                // uses the current culture. An unparseable or empty value leaves only the label
                // and a colon.
                if (DateTime.TryParse(LatestTicketingTime, out latestTicketingTime))
                {
                    fareRules = fareRules.Replace("#LatestTicketingTime", string.Format("{0}: {1}", LatestTicketingTimeResourceString, latestTicketingTime.ToString("dd-MM-yyyy")));
                }
                else
                {
                    fareRules = fareRules.Replace("#LatestTicketingTime", LatestTicketingTimeResourceString + ":");
                }
                // The penalties are inserted as passed, so an empty value still produces its label
                // and colon.
                fareRules = fareRules.Replace("#ChangePenalty", string.Format("{0}: {1}", changePenaltyResourceString, ChangePenalty));
                fareRules = fareRules.Replace("#CancelPenalty", string.Format("{0}: {1}", CancelPenaltyResourceString, CancelPenalty));
                // The AA note goes first, joined to the rules by a comma.
                if (!string.IsNullOrEmpty(aaFareRule))
                {
                    return aaFareRule + "," + fareRules;
                }
                else
                {
                    return fareRules;
                }
            }
            catch (Exception exc)
            {
                // Any failure is logged with both penalties and returns "", so callers see the
                // same result as for empty rules.
                Log.Error(string.Format("Error in Get_Air_CommonRules ChangePenalty {0} CancelPenalty {1}", ChangePenalty, CancelPenalty), exc);
                return "";
            }
        }

        /// <summary>
        /// Adds IncreaseCount to Air_NoOfServiceCall_Used in every PortalSettings row, treating
        /// NULL as 0. For example, NULL + 3 = 3 and 5 + 1 = 6, and a negative count lowers the
        /// value.
        /// </summary>
        public static void Update_Air_NoOfService_Used_Counter(short IncreaseCount)
        {
            using (STPEntities context = new STPEntities())
            {
                context.ExecuteStoreCommand("Update PortalSettings Set Air_NoOfServiceCall_Used= Isnull(Air_NoOfServiceCall_Used,0)+" + IncreaseCount.ToString());
            }
        }

        /// <summary>
        /// This and the three getters below return a text field of the settings row for the current
        /// language. None of them catches errors, so a missing row throws NullReferenceException to
        /// the caller.
        /// </summary>
        public static string AATermCondition()
        {
            return PortalSettingsBL.PortalSettings_User().AATerms;
        }
        public static string PobedaTermCondition()
        {
            return PortalSettingsBL.PortalSettings_User().PobedaTerms;
        }
        public static string B2BDynamicPackageTermCondition()
        {
            return PortalSettingsBL.PortalSettings_User().B2BDynamicPackage_Terms;
        }

        public static string BankDetails()
        {
            return PortalSettingsBL.PortalSettings_User().BankDetails;
        }

        /// <summary>
        /// Ids 1 to 4 map to the HB, HF, FB and FF resource texts; any other id returns an empty
        /// string rather than throwing.
        /// </summary>
        public static string FzFareRule(int fareTypeId)
        {
            if (fareTypeId == 1)
            {
                return Resources.GetResourceString(En_FlyDubai.HB.ToString());
            }
            if (fareTypeId == 2)
            {
                return Resources.GetResourceString(En_FlyDubai.HF.ToString());
            }
            if (fareTypeId == 3)
            {
                return Resources.GetResourceString(En_FlyDubai.FB.ToString());
            }
            if (fareTypeId == 4)
            {
                return Resources.GetResourceString(En_FlyDubai.FF.ToString());
            }
            return string.Empty;
        }

        /// <summary>
        /// Picks one of two localized resource texts by the flexi flag. Get_Air_CommonRules puts
        /// the result in front of the air rules for the listed carriers.
        /// </summary>
        public static string AAFareRule(bool IsFlaxifare)
        {
            if (IsFlaxifare)
            {
                return Resources.GetResourceString("AAFlexiFare");
            }
            else
            {
                return Resources.GetResourceString("AAlFlexiRule");
            }
        }


        /// <summary>
        /// Same pattern as the parameterless air rules, using Car_CommonRules. A missing row or
        /// null text is logged and returns "".
        /// </summary>
        public static string Get_Car_CommonRules()
        {
            try
            {
                MELTAFEN.Models.vw_PortalSettings pSettings = PortalSettingsBL.PortalSettings_User();
                return pSettings.Car_CommonRules.Replace("#AgencyName", pSettings.CompanyName == null ? "" : pSettings.CompanyName);
            }
            catch (Exception exc)
            {
                Log.Error("Error in Get_Car_CommonRules", exc);
                return "";
            }
        }


        /// <summary>
        /// Same pattern using Hotel_FareCommonRules, with #AgencyName filled in.
        /// </summary>
        public static string Get_Hotel_CommonRules()
        {
            try
            {
                MELTAFEN.Models.vw_PortalSettings pSettings = PortalSettingsBL.PortalSettings_User();
                return pSettings.Hotel_FareCommonRules.Replace("#AgencyName", pSettings.CompanyName == null ? "" : pSettings.CompanyName);
            }
            catch (Exception exc)
            {
                Log.Error("Error in Get_Hotel_CommonRules", exc);
                return "";
            }
        }
        /// <summary>
        /// Chooses the rule text like the air overload, but looks up "Manual" within the Hotel
        /// group and falls back to the portal's Hotel_FareCommonRules. No placeholder is replaced,
        /// so any #AgencyName stays in the returned text.
        /// </summary>
        public static string GetHotelRules(string SuplierName)
        {
            try
            {
                string fareRules = string.Empty;
                int supplierId = 0;

                if (SuplierName != "Manual")
                {
                    supplierId = SupplierBL.FetchBySupplierName(SuplierName);
                }
                else
                {
                    supplierId = SupplierBL.FetchBySupplierName(SuplierName, Convert.ToString(En_GroupType.Hotel), true);
                }

                int companyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CompanyId.ToString()));

                // The remark is requested with the AirFareCommonRules type, the same remark type
                // the air rules use.
                MELTAFEN.Models.SupplierWiseRemark supplierAirFareCommonRules = SupplierBL.SupplierWiseRemarkDescription(supplierId, companyId, En_SupplierWiceRemark.AirFareCommonRules.ToString(), true);

                if (supplierAirFareCommonRules != null && !string.IsNullOrEmpty(supplierAirFareCommonRules.Description))
                {
                    fareRules = supplierAirFareCommonRules.Description;
                }

                if (string.IsNullOrEmpty(fareRules))
                {
                    fareRules = PortalSettingsBL.PortalSettings_User().Hotel_FareCommonRules;
                }
                return fareRules;
            }
            catch (Exception exc)
            {
                Log.Error("Error in GetHotelRules SuplierName " + SuplierName, exc);
                return "";
            }
        }


        public static string Get_Insurance_CommonRules()
        {
            try
            {
                MELTAFEN.Models.vw_PortalSettings pSettings = PortalSettingsBL.PortalSettings_User();
                return pSettings.Ins_FareCommonRules.Replace("#AgencyName", pSettings.CompanyName == null ? "" : pSettings.CompanyName);
            }
            catch (Exception exc)
            {
                Log.Error("Error in Get_Insurance_CommonRules", exc);
                return "";
            }
        }
        /// <summary>
        /// Uses the same remark-then-portal choice, with no special case for "Manual" and
        /// Ins_FareCommonRules as the fallback. Its catch returns "" without logging.
        /// </summary>
        public static string GetInsuranceRules(string SuplierName)
        {
            try
            {
                string fareRules = string.Empty;
                int supplierId = 0;

                supplierId = SupplierBL.FetchBySupplierName(SuplierName);
                
                int companyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CompanyId.ToString()));

                MELTAFEN.Models.SupplierWiseRemark supplierAirFareCommonRules = SupplierBL.SupplierWiseRemarkDescription(supplierId, companyId, En_SupplierWiceRemark.AirFareCommonRules.ToString(), true);

                if (supplierAirFareCommonRules != null && !string.IsNullOrEmpty(supplierAirFareCommonRules.Description))
                {
                    fareRules = supplierAirFareCommonRules.Description;
                }

                if (string.IsNullOrEmpty(fareRules))
                {
                    fareRules = PortalSettingsBL.PortalSettings_User().Ins_FareCommonRules;
                }

                return fareRules;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern using MNG_FareCommonRules, with #AgencyName replaced.
        /// </summary>
        public static string Get_MNG_CommonRules()
        {
            try
            {
                MELTAFEN.Models.vw_PortalSettings pSettings =PortalSettingsBL.PortalSettings_User();
                return pSettings.MNG_FareCommonRules.Replace("#AgencyName", pSettings.CompanyName == null ? "" : pSettings.CompanyName);
            }
            catch (Exception exc)
            {
                Log.Error("Error in Get_MNG_CommonRules", exc);
                return "";
            }
        }

        /// <summary>
        /// Same pattern using Visa_FareCommonRules. Failures are logged and return "".
        /// </summary>
        public static string Get_Visa_CommonRules()
        {
            try
            {
                MELTAFEN.Models.vw_PortalSettings pSettings =PortalSettingsBL.PortalSettings_User();
                return pSettings.Visa_FareCommonRules.Replace("#AgencyName", pSettings.CompanyName == null ? "" : pSettings.CompanyName);
            }
            catch (Exception exc)
            {
                Log.Error("Error in Get_Visa_CommonRules", exc);
                return "";
            }
        }
    }
}
