using MELTAFEN.Data;
using ZentaVik;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;

namespace VALDEDOR.CMS
{
    /// <summary>
    /// Business layer for destinations. Every method opens its own STPEntities context and
    /// disposes it before returning, so returned entities are detached and any later change needs
    /// Edit to be saved.
    /// </summary>
    public class DestinationBAL
    {
        /// <summary>
        /// This method fetches all records from destination table on the basis of languageId
        /// </summary>
        /// <param name="LanguageId"></param>
        /// <returns></returns>
        public List<Cms_Destination> SelectAll(int LanguageId)
        {
            using (STPEntities appEntities = new STPEntities())
            {
                // The query runs inside the using block through ToList, because a deferred query
                // returned past the using would run against a disposed context.
                return appEntities.Cms_Destination.Where(m => m.LanguageId == LanguageId).ToList();
            }
        }

        /// <summary>
        /// This method fetches the destinations that have a keyname
        /// </summary>
        public List<Cms_Destination> FetchAll()
        {

            using (STPEntities appEntities = new STPEntities())
            {
                // Rows with a null KeyName are left out; everything else is returned unordered and
                // for every language.
                return appEntities.Cms_Destination
                    .Where(c => c.KeyName != null)
                    .ToList();
            }
        }

        /// <summary>
        /// this method fetches all destination for the destination dropdown of the package
        /// </summary>
        /// <returns></returns>
        public List<Cms_Destination> SelectDestination()
        {
            using (STPEntities appEntities = new STPEntities())
            {
                // No filter on language or visibility, so hidden destinations also show up in the
                // package dropdown.
                return appEntities.Cms_Destination.ToList();
            }
        }

        /// <summary>
        /// This method fetches all languages
        /// </summary>
        /// <returns></returns>
        public List<Language> FetchLanguage()
        {
            using (STPEntities appEntities = new STPEntities())
            {
                // Only published languages are listed, ordered by LanguageId so the list keeps the
                // same order from call to call.
                return appEntities.Language
                    .Where(c => c.Published == true)
                    .OrderBy(c => c.LanguageId)
                    .ToList();
            }
        }

        /// <summary>
        /// This method fetches the destination visible records on the basis of languageId.
        /// </summary>
        /// <param name="LanguageId"></param>
        /// <returns></returns>
        public List<Cms_Destination> DestinationKeyValue(int LanguageId)
        {
            using (STPEntities appEntities = new STPEntities())
            {
                return appEntities.Cms_Destination
                    .Where(p => p.Visible == true && p.LanguageId == LanguageId)
                    .OrderBy(d => d.Title)
                    .ToList();
            }
        }

        /// <summary>
        /// fetches the destinationt hat has packages
        /// </summary>
        /// <returns></returns>
        public List<Sp_PackageDestination_Result> PackageDestination(int LanguageId)
        {
            using (STPEntities appEntities = new STPEntities())
            {
                // The stored procedure decides which destinations count as having packages; this
                // method only passes LanguageId through.
                return appEntities.Sp_PackageDestination(LanguageId).ToList();
            }
        }

        /// <summary>
        /// This method fetches all featured destinations
        /// </summary>
        /// <returns></returns>
        public List<Cms_Destination> SelectAllFeaturedDestination()
        {
            using (STPEntities appEntities = new STPEntities())
            {
                // Newest first by DestinationId, and across all languages, since LanguageId is not
                // filtered.
                return appEntities.Cms_Destination
                .Where(m => m.Featured == true &&
                            m.Visible == true)
                .OrderByDescending(m => m.DestinationId)
                .ToList();
            }
        }

        /// <summary>
        /// This method fetches the galleries of the destination on the basis of imagetypeid
        /// </summary>
        /// <param name="imagetypeid"></param>
        /// <returns></returns>
        public List<Cms_Gallery> FetchDestinationGallery(int imagetypeid)
        {
            // Gallery rows are shared by several owners, so ImageType has to match the Destination
            // enum name as well as the id; ImageTypeId alone could pick up another owner's images.
            string imagetype = En_GalleryType.Destination.ToString();
            using (STPEntities appEntities = new STPEntities())
            {
                return appEntities.Cms_Gallery
                    .Where(m => m.ImageTypeId == imagetypeid && m.ImageType == imagetype && m.Visible == true)
                    .OrderBy(m => m.DisplayOrder)
                    .ToList();
            }
        }

        /// <summary>
        /// This method fetches top destination
        /// </summary>
        /// <returns></returns>
        public Webdiyer.WebControls.Mvc.PagedList<TalviNex.Model.Topdestination> FetchTopDestination(int PageId)
        {
            using (STPEntities appEntities = new STPEntities())
            {
                string ImageType = En_GalleryType.Destination.ToString();
                List<TalviNex.Model.Topdestination> topdestination = new List<TalviNex.Model.Topdestination>();
                // Ids of destinations that have at least one visible gallery image. The second
                // query then loads every image for those ids, hidden ones included.
                List<int?> imgids = (appEntities.Cms_Gallery.Where(m => m.ImageType == ImageType && m.Visible == true).Select(m => m.ImageTypeId).Distinct()).ToList();
                List<Cms_Gallery> destinationgallery = appEntities.Cms_Gallery.Where(m => m.ImageType == ImageType && imgids.Contains(m.ImageTypeId)).ToList();

                // Each visible destination takes its first gallery row in unspecified order, with
                // no DisplayOrder applied. A visible destination that has no visible gallery image
                // is left out of the list.
                foreach (Cms_Destination destination in appEntities.Cms_Destination.Where(m => m.Visible == true).OrderByDescending(m => m.DestinationId).ToList())
                {
                    TalviNex.Model.Topdestination topdest = new TalviNex.Model.Topdestination();
                    topdest.Title = destination.Title;
                    topdest.Destinationid = destination.DestinationId;
                    topdest.DestinationIsFeatured = destination.Featured;
                    topdest.Description = destination.ShortDescription;
                    // The same filtered First is evaluated for each field, so all five values come
                    // from the same first match.
                    if (!destinationgallery.Any(m => m.ImageTypeId == destination.DestinationId)) continue;
                    topdest.Imageid = destinationgallery.Where(m => m.ImageTypeId == destination.DestinationId).First().ImageId;
                    topdest.ImageIsVisible = destinationgallery.Where(m => m.ImageTypeId == destination.DestinationId).First().Visible;
                    topdest.Image = destinationgallery.Where(m => m.ImageTypeId == destination.DestinationId).First().Image;
                    topdest.Link = destinationgallery.Where(m => m.ImageTypeId == destination.DestinationId).First().Link;
                    topdest.ImageTypeId = destinationgallery.Where(m => m.ImageTypeId == destination.DestinationId).First().ImageTypeId;
                    topdestination.Add(topdest);
                }
                // The page size is fixed at 6. For example, 14 destinations give pages of 6, 6 and
                // 2, and PageId picks one of them.
                return new Webdiyer.WebControls.Mvc.PagedList<TalviNex.Model.Topdestination>(
                                   topdestination.OrderByDescending(m => m.Destinationid).ToList(), PageId, 6
                            );
            }
        }

        /// <summary>
        /// This method fetches all visible destinations
        /// </summary>
        /// <returns></returns>
        public List<Cms_Destination> SelectAllVisibleDestination()
        {
            using (STPEntities appEntities = new STPEntities())
            {
                return appEntities.Cms_Destination
                .Where(m => m.Visible == true)
                .OrderByDescending(m => m.DestinationId)
                .ToList();
            }
        }

        /// <summary>
        /// This method fetches the form data on the basis of destinationid
        /// </summary>
        /// <param name="destinationid"></param>
        /// <returns></returns>
        public Cms_Destination FetchById(int destinationid)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // SingleOrDefault returns null when the id is absent and throws if the id
                    // matches more than one row.
                    return appEntities.Cms_Destination
                        .Where(c => c.DestinationId == destinationid)
                        .SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Destinationid: {destinationid} CMS.DestinationBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method fetches the destination title on the basis of destinationid
        /// </summary>
        /// <param name="destinationid"></param>
        /// <returns></returns>
        public string FetchDestinationById(int destinationid)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // Checking with Any first means an unknown id returns an empty string, never a
                    // null dereference; this costs two round trips for a found id.
                    if (appEntities.Cms_Destination.Any(c => c.DestinationId == destinationid))
                        return appEntities.Cms_Destination.Where(c => c.DestinationId == destinationid).SingleOrDefault().Title;
                    return "";
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Destinationid: {destinationid} CMS.DestinationBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method inserts new record in the destination table
        /// </summary>
        /// <param name="objdestination"></param>
        public void Add(Cms_Destination objdestination)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // Needs an HTTP request with a user, because CreatedBy is read from the
                    // current identity.
                    objdestination.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    // Local server time, not UTC.
                    objdestination.CreatedOn = DateTime.Now;
                    appEntities.Cms_Destination.Add(objdestination);
                    appEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.DestinationBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method edits  record in the destination table on the basis of destinationid
        /// </summary>
        /// <param name="objdestination"></param>
        public void Edit(Cms_Destination objdestination)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // Attach followed by Update marks every column as modified. CreatedBy and
                    // CreatedOn must therefore arrive already filled in on objdestination, or they
                    // are overwritten with whatever the object holds.
                    appEntities.Cms_Destination.Attach(objdestination);
                    objdestination.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objdestination.ModifiedOn = DateTime.Now;
                    appEntities.Cms_Destination.Update(objdestination);
                    appEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.DestinationBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method deletes record in the destination table on the basis of destinationid
        /// </summary>
        /// <param name="destinationid"></param>
        public void Delete(int destinationid)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // Single throws when the id does not exist. That exception is logged and
                    // rethrown to the caller rather than treated as a no-op.
                    var dest = appEntities.Cms_Destination
                        .Where(c => c.DestinationId == destinationid)
                        .Single();
                    appEntities.Cms_Destination.Remove(dest);
                    appEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete Destinationid:{destinationid} CMS.DestinationBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method fetches the destination gridsettings 
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public JsonResult FetchDestinationData(GridSettings grid)
        {
            using (STPEntities appEntities = new STPEntities())
            {
                // A fixed order by DestinationId is applied before grid paging, so paging stays
                // stable; GridCommonSettings also returns the total row count through rowcount.
                IQueryable<vw_Cms_Destination> query = appEntities.vw_Cms_Destination
                    .OrderBy(c => c.DestinationId)
                    .AsQueryable();
                var rowcount = 0;
                var list = query.GridCommonSettings(grid, out rowcount);
                var jsonData = new
                {
                    total = (int)Math.Ceiling((double)rowcount / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = rowcount,
                    rows = (from host in list
                            select new
                            {
                                host.DestinationId,
                                host.Title,
                                host.ShortDescription,
                                host.FieldDescription,
                                host.Visible,
                                host.Featured,
                                host.MetaTitle,
                                host.MetaTag,
                                host.MetaDescription,
                                host.Tab1Name,
                                host.Tab1Description,
                                Language = host.LanguageId == 1 ? "English" : host.LanguageId == 2 ? "Arabic" : host.LanguageId == 3 ? "Chinese" : host.LanguageId == 4 ? "Italian" : host.LanguageId == 5 ? "Spanish" : "Kurdish",
                                host.Tab1IsVisible,
                                host.CreatedBy,
                                host.CreatedOn
                            }
                   ).ToArray()
                };
                return new JsonResult(
                    jsonData
                );
            }
        }

        /// <summary>
        /// This method fetches the featured destiantion
        /// </summary>
        /// <returns></returns>
        public List<Sp_FeaturedDestination_Result> FeaturedDestination(int Take, int LanguageId)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    List<Sp_FeaturedDestination_Result> featdest = new List<Sp_FeaturedDestination_Result>();
                    // Take runs before OrderBy, so it keeps the first Take rows in the procedure's
                    // own order and only those rows are then sorted by DisplayOrder.
                    featdest = appEntities.Sp_FeaturedDestination(LanguageId).Take(Take).OrderBy(s => s.DisplayOrder).ToList();

                    //Convert the price to the selected currency
                    for (int i = 0; i < featdest.Count; i++)
                    {
                        if (featdest[i].PriceBaseCurrency != null)
                        {
                            // Only rows with a base currency are converted; rows without one keep
                            // their stored Price unchanged.
                            featdest[i].Price = CommonFunctions.getPackagePrice(featdest[i].PriceBaseCurrency, featdest[i].Price);
                        }
                    }

                    // The extra Dispose is harmless, because disposing an EF Core context twice
                    // does not throw.
                    appEntities.Dispose();
                    return featdest;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FeaturedDestination LanguageId:{LanguageId} CMS.DestinationBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method fetches all visible destinations
        /// </summary>
        /// <returns></returns>
        public List<Cms_Destination> FetchAllDestinationPackage()
        {
            using (STPEntities appEntities = new STPEntities())
            {
                return appEntities.Cms_Destination
                    .Where(d => d.Visible == true)
                    .ToList();
            }
        }
    }
}
