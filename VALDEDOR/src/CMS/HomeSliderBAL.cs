/*
 * Serves slider entries and the list of published languages. Each method creates its own
 * STPEntities context inside a using block, so calls share no state. The read methods differ in
 * filtering and order: all rows; visible rows for one language by DisplayOrder; a random sample of
 * visible rows for one language; and visible rows across all languages with unordered ones last.
 * Add and Edit stamp the user and time, and those two, FetchById and Delete log failures before
 * rethrowing them.
 */
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using TalviNex;
using ZentaVik;
using System;
using STPSessionHelper;

namespace VALDEDOR.CMS
{
    public class HomeSliderBAL
    {
        /// <summary>
        /// Select All Slider Content
        /// </summary>
        /// <returns></returns>
        public List<MELTAFEN.Models.Cms_Slider> SelectAll()
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                // Returns every slider row regardless of visibility or language.
                return _context.Cms_Slider.ToList();
            }
        }

        /// <summary>
        /// Fetch All Visible Slider
        /// </summary>
        /// <returns></returns>
        public List<MELTAFEN.Models.Cms_Slider> FetchAllVisible(int LanguageId)
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                // Only visible rows in the given language are returned, sorted by DisplayOrder;
                // AsNoTracking skips change tracking because the rows are only read.
                var obj = _context.Cms_Slider.Where(s => (s.Visible == true) && s.LanguageId == LanguageId).OrderBy(x=>x.DisplayOrder).AsNoTracking().ToList();
                _context.Dispose();
                return obj;
            }
        }

        /// <summary>
        /// Fetch Random Visible Slider
        /// </summary>
        /// <returns></returns>
        public List<MELTAFEN.Models.Cms_Slider> FetchOneVisible(int Take,int LanguageId)
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                // Ordering by a new Guid gives a random order on each call, so Take returns a
                // different random subset each time; a Take of 0 gives an empty list, and a value
                // above the match count returns all matches.
                var obj = _context.Cms_Slider.Where(s => (s.Visible == true) && s.LanguageId == LanguageId).OrderBy(x => Guid.NewGuid()).Take(Take).AsNoTracking().ToList();
                _context.Dispose();
                return obj;
            }
        }

        /// <summary>
        /// Fetch By Id
        /// </summary>
        /// <param name="sliderid"></param>
        /// <returns></returns>
        public MELTAFEN.Models.Cms_Slider FetchById(int sliderid)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // Null when the id is absent; duplicates throw and are logged.
                    return _context.Cms_Slider.Where(c => c.SliderId == sliderid).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Sliderid: {sliderid} CMS.HomeSlidBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="objslider"></param>
        /// <returns></returns>
        public void Add(MELTAFEN.Models.Cms_Slider objslider)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    objslider.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objslider.CreatedOn = System.DateTime.Now;
                    _context.Cms_Slider.Add(objslider);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.HomeSlidBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Edit
        /// </summary>
        /// <param name="objslider"></param>
        /// <returns></returns>
        public void Edit(MELTAFEN.Models.Cms_Slider objslider)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    objslider.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objslider.ModifiedOn = System.DateTime.Now;
                    // A null Title is saved as an empty string, so this method never writes null
                    // to that column.
                    if (string.IsNullOrEmpty(objslider.Title))
                    {
                        objslider.Title = string.Empty;
                    }
                    // Update marks all properties as modified, so the object must carry its key
                    // and every column, creation stamps included.
                    _context.Cms_Slider.Update(objslider);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.HomeSlidBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="sliderid"></param>
        public void Delete(int sliderid)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // Single throws when no slider has this id; that error is logged and rethrown.
                    var objSlider = _context.Cms_Slider.Single(c => c.SliderId == sliderid);
                    _context.Cms_Slider.Attach(objSlider);
                    _context.Cms_Slider.Remove(objSlider);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete Sliderid: {sliderid} CMS.HomeSlidBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Purpose         : Fetch Banner To Grid
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public JsonResult FetchSliderData(GridSettings grid)
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                int total;
                // GridCommonSettings returns the rows to show and sets total; pages rounds up, so
                // 21 records at a PageSize of 10 make 3 pages.
                var data = _context.Cms_Slider.AsQueryable().GridCommonSettings(grid, out total);
                return new JsonResult(new
                {
                    pages = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = (from host in data
                            select new
                            {
                                // ToArray runs the query before the context is disposed at the end
                                // of the using block.
                                host.SliderId, host.Title, host.ImageFile, host.Visible,host.DisplayOrder, host.CreatedOn
                            }).ToArray()
                });
            }
        }

        /// <summary>
        /// Returns visible sliders of every language: rows with a DisplayOrder come first in
        /// ascending order, then rows without one; for DisplayOrder values 2, null and 1 the result
        /// is 1, 2, null.
        /// </summary>
        public List<MELTAFEN.Models.Cms_Slider> FetchActiveSliderImage()
        {
            var Coversanimationlist = new List<MELTAFEN.Models.Cms_Slider>();
            List<MELTAFEN.Models.Cms_Slider> List = new List<MELTAFEN.Models.Cms_Slider>();
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {

                // Order Null DisplayOrder must be asc set
                Coversanimationlist = _context.Cms_Slider.Where(c => c.Visible == true && c.DisplayOrder == null).ToList();
                // Rows with a DisplayOrder are sorted here and the null ones are appended after,
                // so unordered sliders always trail; the appended rows keep whatever order the
                // database returned them in.
                var removeNullDisplayOrderComplaints = _context.Cms_Slider.Where(c => c.Visible == true && c.DisplayOrder != null).OrderBy(m => m.DisplayOrder).ToList();
                removeNullDisplayOrderComplaints.AddRange(Coversanimationlist);
                return removeNullDisplayOrderComplaints;
            }
        }

        /// <summary>
        /// Purpose         : Fetch Language
        /// </summary>
        /// <returns></returns>
        public List<MELTAFEN.Models.Language> FetchLanguage()
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                return _context.Language.Where(c => c.Published == true).OrderBy(c=>c.LanguageId).ToList();
            }
        }
    }
}
