/*
 * Reads and writes banner records, opening a new database context for each call and disposing it
 * before returning. Add and Edit stamp the current request user's name and local time on the
 * banner before saving. Most methods log a failure with the banner id or type and rethrow it, so
 * callers still see the exception.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

namespace VALDEDOR.CMS
{
    public class BannerBAL
    {
        public List<Cms_Banner> SelectAll()
        {
            using (RENLERIXContext db = new STPEntities())
            {
                return db.Cms_Banner.ToList();
            }
        }
        public List<Language> FetchLanguage()
        {
            using (RENLERIXContext db = new STPEntities())
            {
                // Only published languages are returned, sorted by their id.
                return db.Language.Where(c => c.Published == true).OrderBy(c => c.LanguageId).ToList();
            }
        }
        public Cms_Banner FetchById(int bannerid)
        {
            try
            {
                using (RENLERIXContext db = new STPEntities())
                {
                    // SingleOrDefault gives null when no banner has this id and throws if more
                    // than one does; that throw is logged and rethrown below.
                    return db.Cms_Banner.Where(c => c.BannerId == bannerid).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchById Bannerid: " + bannerid + " CMS.BannerBAL", ex);
                throw;
            }
        }
        public List<Cms_Banner> FetchAllByBannerType(string bannerType)
        {
            try
            {
                using (RENLERIXContext db = new STPEntities())
                {
                    // Hidden banners are left out even when their type matches.
                    return db.Cms_Banner.Where(c => c.BannerType == bannerType && c.Visible == true ).OrderBy(s => s.DisplayOrder).ToList();

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAllByBannerType BannerType: " + bannerType + " CMS.BannerBAL", ex);
                throw;
            }
        }
        public void Add(Cms_Banner objbanner)
        {
            try
            {
                using (RENLERIXContext db = new STPEntities())
                {
                    // The name is read from the current request's user, so Add only works inside a
                    // request that has a user identity.
                    objbanner.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objbanner.CreatedOn = DateTime.Now;
                    db.Cms_Banner.Add(objbanner);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.BannerBAL", ex);
                throw;
            }
        }
        public void Edit(Cms_Banner objbanner)
        {
            try
            {
                using (RENLERIXContext db = new STPEntities())
                {
                    objbanner.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objbanner.ModifiedOn = DateTime.Now;
                    // Update marks every property as modified, so all columns, including the
                    // creation fields, are written from whatever objbanner holds.
                    db.Cms_Banner.Update(objbanner);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.BannerBAL", ex);
                throw;
            }
        }
        public void Delete(int bannerid)
        {
            try
            {
                using (RENLERIXContext db = new STPEntities())
                {
                    // Single throws when no banner has this id, so deleting a missing id is logged
                    // and rethrown instead of passing silently.
                    var banner = db.Cms_Banner.Where(c => c.BannerId == bannerid).Single();
                    db.Cms_Banner.Attach(banner);
                    db.Cms_Banner.Remove(banner);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Delete BannerID:" + bannerid + " CMS.BannerBAL", ex);
                throw;
            }
        }
        public List<Cms_Banner> FetchActiveBanners()
        {
            using (RENLERIXContext db = new STPEntities())
            {
                List<Cms_Banner> lstdisplayorder = new List<Cms_Banner>();
                List<Cms_Banner> lstdisplaynull = new List<Cms_Banner>();
                // Visible banners with a display order come first in that order, and those without
                // one are appended afterwards in database order. For example, orders 2, null, 1
                // come back as 1, 2, null.
                lstdisplayorder = db.Cms_Banner.Where(c => c.Visible == true && c.DisplayOrder != null).OrderBy(c => c.DisplayOrder).ToList();
                lstdisplaynull = db.Cms_Banner.Where(c => c.Visible == true && c.DisplayOrder == null).ToList();
                lstdisplayorder.AddRange(lstdisplaynull);
                return lstdisplayorder ;
            }
        }

    }
}
