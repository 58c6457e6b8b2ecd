/*
 * Manages gallery image rows, which are grouped by the pair ImageTypeId and ImageType. Each method
 * opens its own STPEntities context in a using block and disposes it before returning, so no state
 * carries between calls. Listing and bulk deletion match on both parts of that pair, while
 * GetPackageImage matches only on ImageTypeId and picks the first visible image by DisplayOrder.
 * Add and Edit stamp the signed-in user's name and the local time; the fetch-by-id and write
 * methods log failures and rethrow them.
 */
using Microsoft.EntityFrameworkCore;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using STPSessionHelper;
namespace VALDEDOR.CMS
{
    public class GalleryBAL
    {
        /// <summary>
        /// Select All Gallery Image
        /// </summary>
        /// <returns></returns>
        public List<MELTAFEN.Models.Cms_Gallery> SelectAll(int imagetypeid, string imagetype)
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                // Both the id and the type string must match exactly; an unknown pair gives an
                // empty list, not null.
                return _context.Cms_Gallery.Where(m => m.ImageTypeId == imagetypeid && m.ImageType == imagetype).ToList();
            }
        }

        /// <summary>
        /// Get Package Image
        /// </summary>
        /// <param name="packageid"></param>
        /// <returns></returns>
        public string GetPackageImage(int packageid)
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                // Only ImageTypeId is compared here, not ImageType, so rows of any image type with
                // this id are candidates; the visible one with the lowest DisplayOrder wins.
                var objImage = _context.Cms_Gallery.Where(m => m.ImageTypeId == packageid && m.Visible == true).OrderBy(c => c.DisplayOrder).FirstOrDefault();
                // Returns an empty string when no visible image exists or its Image is empty; a
                // null Image passes this check and is returned as null.
                if (objImage != null && objImage.Image != "")
                {
                    return objImage.Image;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// FetchById
        /// </summary>
        /// <param name="imageid"></param>
        /// <returns></returns>
        public MELTAFEN.Models.Cms_Gallery FetchById(int imageid)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // Null when the id is absent; more than one match throws, and that is logged
                    // and rethrown.
                    return _context.Cms_Gallery.Where(c => c.ImageId == imageid).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Imageid: {imageid} CMS.GalleryBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="objgallery"></param>
        /// <returns></returns>
        public void Add(MELTAFEN.Models.Cms_Gallery objgallery)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    objgallery.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objgallery.CreatedOn = System.DateTime.Now;
                    _context.Cms_Gallery.Add(objgallery);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.GalleryBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Edit
        /// </summary>
        /// <param name="objgallery"></param>
        /// <returns></returns>
        public void Edit(MELTAFEN.Models.Cms_Gallery objgallery)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    objgallery.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objgallery.ModifiedOn = System.DateTime.Now;
                    // A null ImageType is stored as an empty string instead, so the row still
                    // matches SelectAll and DeleteAllGalleryImage calls that pass an empty type.
                    if(string.IsNullOrEmpty(objgallery.ImageType))
                    {
                        objgallery.ImageType = string.Empty;
                    }
                    // Update writes every property of the passed object, so it must hold the full
                    // row, including its key and creation stamps.
                    _context.Cms_Gallery.Update(objgallery);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.GalleryBAL", ex);
                throw;
            }
     
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="galleryid"></param>
        public void Delete(int galleryid)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // Single throws if no image has this id, so deleting a missing image raises an
                    // error rather than doing nothing.
                    var objgallery = _context.Cms_Gallery.Single(c => c.ImageId == galleryid);
                    _context.Cms_Gallery.Remove(objgallery);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteAllGalleryImage Galleryid: {galleryid} CMS.GalleryBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Delete All Gallery Image
        /// </summary>
        /// <param name="imagetype"></param>
        /// <param name="imagetypeid"></param>
        public void DeleteAllGalleryImage(string imagetype, int imagetypeid)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // All rows of the given type pair are loaded and removed in one SaveChanges;
                    // when none match, the list is empty and nothing is deleted.
                    var objgallery = _context.Cms_Gallery.Where(c => c.ImageTypeId == imagetypeid && c.ImageType == imagetype).ToList();
                    _context.Cms_Gallery.RemoveRange(objgallery);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteAllGalleryImage Imagetype: {imagetype} Imagetypeid: {imagetypeid} CMS.GalleryBAL", ex);
                throw;
            }
        }
    }
}
