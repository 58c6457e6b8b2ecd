/*
 * Loads the visible gallery images of one package: those whose ImageType equals the name of
 * En_GalleryType.Package and whose ImageTypeId is the package id. Images that have a DisplayOrder
 * come first, in ascending order, followed by those that have none. Errors are logged with the
 * package id and rethrown rather than turned into null.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;

using System.Linq;
using System.Web;
using TalviNex;
using Newtonsoft.Json;
using ZentaVik;


namespace VALDEDOR.DynamicPackage
{
    public static class PackageGalleryBL
    {
        /// <summary>
        /// Fetch Package Gallery
        /// </summary>
        /// <param name="packageid"></param>
        /// <returns></returns>
        public static List<Cms_Gallery> FetchPackageGallery(int packageid)
        {
            // The enum member's name is compared with a stored string column, so the column value
            // must match the member name exactly.
            string imagetype = En_GalleryType.Package.ToString();
            try
            {

                List<Cms_Gallery> allGalleryImage = new List<Cms_Gallery>();
                List<Cms_Gallery> otherGalleryImage = new List<Cms_Gallery>();

                using (var context = new STPEntities())
                {
                    allGalleryImage = context.Cms_Gallery.Where(m => m.ImageTypeId == packageid
                    && m.ImageType == imagetype
                    && m.Visible == true
                    && m.DisplayOrder != null
                    ).
                    OrderBy(m => m.DisplayOrder).ToList();

                    // This second query picks up only the images with no DisplayOrder, so they can
                    // be placed after the ordered ones.
                    otherGalleryImage = context.Cms_Gallery.Where(m => m.ImageTypeId == packageid
                    && m.ImageType == imagetype
                    && m.Visible == true
                    && m.DisplayOrder == null
                    ).
                    OrderBy(m => m.DisplayOrder).ToList();

                    // Appending keeps unordered images last; for example, orders 2, null, 1 come
                    // out as 1, 2, null.
                    allGalleryImage.AddRange(otherGalleryImage);


                    return allGalleryImage;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchPackageGallery packageid {packageid}", ex);
                // A bare throw passes the same exception on to the caller with its stack trace
                // kept.
                throw;
            }
        }
    }
}
