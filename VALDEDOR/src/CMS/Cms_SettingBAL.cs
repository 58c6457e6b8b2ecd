/*
 * Reads portal-wide settings, per-language portal settings and image size records, and writes
 * PortalSettings_Lang rows and the PortalSettings hide flags. Each method opens its own
 * STPEntities context for one query or save. The language lookups, Add and EditPortalSettings_Lang
 * log errors with the method name and rethrow them. getImageWidthHieght logs errors and returns
 * null instead, while FetchAll and UpdateSettings do not catch errors.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;

#endregion USING_DIRECTIVES

namespace VALDEDOR.CMS;

public static class Cms_SettingBAL
{
    #region SELECT_METHODS

    /// <summary>
    /// To select the Cms_Setting.
    /// </summary>
    /// <returns>List of Cms_Setting</returns>
    public static List<vw_PortalSettings> FetchAll()
    {
        using (STPEntities objAirEntities = new STPEntities())
        {
            // ToList reads every row of the view before the context is disposed.
            return objAirEntities.vw_PortalSettings.ToList();
        }
    }
    #endregion

    #region INSERT_METHODS
    #endregion INSERT_METHODS

    #region UPDATE_METHODS
    #endregion UPDATE_METHODS

    #region DELETE_METHODS
    #endregion DELETE_METHODS

    #region CUSTOM_METHODS
    public static vw_PortalSettings FetchPortalSettingByLanguageId(int langaugeId)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                // Both LanguageId and CityLangId must equal the given id. AsNoTracking skips
                // change tracking for this read, and SingleOrDefault returns null on no match and
                // throws on more than one; that error is logged and rethrown.
                var PortalSetting = objAirEntities.vw_PortalSettings.Where(c => c.LanguageId == langaugeId && c.CityLangId == langaugeId).AsNoTracking().SingleOrDefault();
                objAirEntities.Dispose();
                return PortalSetting;
            }
        }
        catch (Exception exp)
        { Log.Error("Error in FetchPortalSettingByLanguageId" + " LanguageId:" + langaugeId + " "  + "CMS.Cms_SettingBAL", exp); throw; }
    }

    public static PortalSettings_Lang FetchPortalSetting_LangByLanguageId(int languageId)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                PortalSettings_Lang PortalSetting;
                // At most one row per language is expected; a second row makes SingleOrDefault
                // throw, and the error is logged and rethrown.
                PortalSetting = objAirEntities.PortalSettings_Lang.Where(p => p.LanguageId == languageId).SingleOrDefault();
                return PortalSetting;
            }
        }
        catch (Exception exp)
        { Log.Error("Error in FetchPortalSetting_LangByLanguageId" + " LanguageId:" + languageId + " "  + "CMS.Cms_SettingBAL", exp); throw; }
    }
    /// <summary>
    /// Inserts a new PortalSettings_Lang.
    /// </summary>
    /// <param name="objPortalSettings_Lang">A object of PortalSettings_Lang</param>
    public static void Add(PortalSettings_Lang objPortalSettings_Lang)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                // No audit fields are set here, unlike Cms_MenuBAL.Add, so the caller supplies
                // every value.
                objAirEntities.PortalSettings_Lang.Add(objPortalSettings_Lang);
                objAirEntities.SaveChanges();
            }
        }
        catch (Exception exp)
        { Log.Error("Error in Add" + " " + "CMS.Cms_SettingBAL", exp); throw; }
    }

    /// <summary>
    /// Updates a PortalSettings_Lang.
    /// </summary>
    /// <param name="objPortalSettings_Lang">A object of PortalSettings_Lang</param>
    public static void EditPortalSettings_Lang(PortalSettings_Lang objPortalSettings_Lang)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                // Update on a fresh context marks every property Modified, so all stored columns
                // are overwritten from the passed object.
                objAirEntities.PortalSettings_Lang.Update(objPortalSettings_Lang);
                objAirEntities.SaveChanges();
            }
        }
        catch (Exception exp)
        { Log.Error("Error in EditPortalSettings_Lang" + " " + "CMS.Cms_SettingBAL", exp); throw; }
    }

    /// <summary>
    /// To fetch the image size by type.
    /// </summary>
    /// <param name="Type">Image type</param>
    /// <returns>ImageSizeMaster instance, or null on error.</returns>
    public static ImageSizeMaster getImageWidthHieght(string Type)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                // Both sides are lowered and trimmed, and the stored type only has to contain the
                // argument. For example, "banner" matches a stored " Home Banner ". The first
                // match is returned, or null when there is none.
                return objAirEntities.ImageSizeMaster.Where(I => I.Type.ToLower().Trim().Contains(Type.ToLower().Trim())).FirstOrDefault();
            }
        }
        catch (Exception exp)
        {
            Log.Error("Error in getImageWidthHieght" + " " + "Type:" + Type + " " + "CMS.Cms_SettingBAL", exp); return null;
        }
    }

    public static void UpdateSettings(PortalSettings objPortalSettings)
    {
        using (var entities = new STPEntities())
        {
            // Convert.ToInt16 turns each bool flag into 1 or 0, so true is written as "1". With no
            // WHERE clause, every PortalSettings row receives these seven values.
            entities.ExecuteStoreCommand("update PortalSettings set " +
               "HolidayPackage_IsHide=" + Convert.ToInt16(objPortalSettings.HolidayPackage_IsHide).ToString() + "," +
               "HotelPackage_IsHide=" + Convert.ToInt16(objPortalSettings.HotelPackage_IsHide).ToString() + "," +
               "TransferPackage_IsHide=" + Convert.ToInt16(objPortalSettings.TransferPackage_IsHide).ToString() + "," +
               "VisaPackage_IsHide=" + Convert.ToInt16(objPortalSettings.VisaPackage_IsHide).ToString() + "," +
               "Deals_IsHide=" + Convert.ToInt16(objPortalSettings.Deals_IsHide).ToString() + "," +
               "TourPackage_IsHide=" + Convert.ToInt16(objPortalSettings.TourPackage_IsHide).ToString() + "," +
               "NomadFlightDeals_IsHide=" + Convert.ToInt16(objPortalSettings.NomadFlightDeals_IsHide).ToString()
               );
        }
    }

    #endregion CUSTOM_METHODS
}
