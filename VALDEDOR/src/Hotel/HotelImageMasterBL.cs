/*
 * Reads and writes hotel image rows through a new STPEntities context opened and disposed inside
 * each call, so entities returned to callers are no longer tracked. The lookups filter by image
 * id, hotel id or hotel id plus type, and the path helpers turn those rows into one display path.
 * Writes stamp audit fields from the current HTTP user and the local clock. Some methods log and
 * rethrow errors, while others log and return null or "Success"/"Failed". UpdateImageTopDisplay
 * and DeleteAllImageFileFromDirectory build on FetchByHotelId, HotelImageUpdate and Delete.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Hotel
{
    public class HotelImageMasterBL
    {
        /// <summary>
        /// Returns every row with no filter, or null after logging when the query fails, so callers
        /// must check for null.
        /// </summary>
        public static List<Hotel_Image_Master> FetchAllActive()
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.Hotel_Image_Master.ToList();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchAllActive Hetel.HotelImageMasterBL", ex);
                return null;
            }

        }


        /// <summary>
        /// SingleOrDefault gives null when no row has the id and throws when more than one does;
        /// nothing is caught here.
        /// </summary>
        public static Hotel_Image_Master FetchById(int hotelimageId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.Hotel_Image_Master.Where(c => c.HotelImageId == hotelimageId).SingleOrDefault();
            }
        }


        public static List<Hotel_Image_Master> FetchByHotelId(int hotelId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.Hotel_Image_Master.Where(c => c.HotelId == hotelId).ToList();
            }
        }

        public List<Hotel_Image_Master> SelectAll(int hotelid, string type)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.Hotel_Image_Master.Where(m => m.HotelId == hotelid && m.Type == type).ToList();
            }
        }

        /// <summary>
        /// Takes the first row for the hotel in whatever order the query returns it. Returns ""
        /// when there is no row or the path is empty; a null path fails the != "" test and is
        /// returned as null.
        /// </summary>
        public string GetHotelImage(int hotelid)
        {
            using (STPEntities entity = new STPEntities())
            {
                Hotel_Image_Master obj = entity.Hotel_Image_Master.Where(m => m.HotelId == hotelid).FirstOrDefault();
                if (obj != null && obj.ImagePath != "")
                {
                    return obj.ImagePath;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Prefers the row flagged IsDisplayTopImage, then the first row. With HotelID 0 no query
        /// runs, the list stays empty, and the default image is returned. A hotel that has rows but
        /// an empty path on the chosen row yields "", not the default.
        /// </summary>
        public static string GetHotelImagePathByHotelName(int HotelID)
        {
            List<Hotel_Image_Master> lstHotelImages = new List<Hotel_Image_Master>();
            string defaultImg = "/Sell_HotelDefaultimg.jpg";
            if (HotelID != 0)
                lstHotelImages = FetchByHotelId(HotelID);
            string imgPath = "";
            if (lstHotelImages != null)
            {
                Hotel_Image_Master obj = lstHotelImages.Where(x => x.IsDisplayTopImage == true).FirstOrDefault();
                if (obj != null)
                {
                    if (!string.IsNullOrEmpty(obj.ImagePath))
                        imgPath = obj.ImagePath;
                }
                else
                {
                    if (lstHotelImages.FirstOrDefault() != null)
                    {
                        if (!string.IsNullOrEmpty(lstHotelImages.FirstOrDefault().ImagePath))
                            imgPath = lstHotelImages.FirstOrDefault().ImagePath;
                    }
                    else
                    {
                        imgPath = defaultImg;
                    }
                }
            }
            return imgPath;
        }

        /// <summary>
        /// Sets CreatedBy and CreatedOn before saving, then logs and rethrows any failure.
        /// HotelImageInsert does the same work but reports the outcome as a string.
        /// </summary>
        public void Add(Hotel_Image_Master objhotelimg)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    objhotelimg.CreatedBy = (STPSessionHelper.HttpContextHelper.Current.User.Identity.Name);
                    objhotelimg.CreatedOn = DateTime.Now;
                    entity.Hotel_Image_Master.Add(objhotelimg);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Add Hetel.HotelImageMasterBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Update marks every property of the passed object as modified, so its Created fields are
        /// written back as they are.
        /// </summary>
        public void Edit(Hotel_Image_Master objhotelimg)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    objhotelimg.ModifiedBy = (STPSessionHelper.HttpContextHelper.Current.User.Identity.Name);
                    objhotelimg.ModifiedOn = DateTime.Now;
                    entity.Hotel_Image_Master.Update(objhotelimg);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Edit Hetel.HotelImageMasterBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Single throws when no row has the id; the exception is logged with the id and rethrown.
        /// </summary>
        public void Delete(int hotelimageid)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    var obj = entity.Hotel_Image_Master.Single(c => c.HotelImageId == hotelimageid);
                    entity.Hotel_Image_Master.Remove(obj);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in Delete hotelimageid {hotelimageid} Hetel.HotelImageMasterBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Single throws unless exactly one row matches the type and hotel; that exception is
        /// logged and rethrown.
        /// </summary>
        public void DeleteAllHotelImage(string type, int hotelid)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    var obj = entity.Hotel_Image_Master.Single(c => c.HotelId == hotelid && c.Type == type);
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in DeleteAllHotelImage type {type} and Hotel Id {hotelid} Hetel.HotelImageMasterBL", ex);
                throw;
            }
        }

        public static string HotelImageInsert(Hotel_Image_Master ohotel)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    ohotel.CreatedBy = (STPSessionHelper.HttpContextHelper.Current.User.Identity.Name);
                    ohotel.CreatedOn = DateTime.Now;
                    entity.Hotel_Image_Master.Add(ohotel);
                    entity.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in HotelImageInsert Hetel.HotelImageMasterBL", ex);
                return "Failed";
            }
        }

        /// <summary>
        /// Loads the stored row and copies five fields plus the Modified audit fields onto it, so
        /// CreatedBy and CreatedOn keep their stored values. If no row has the id, the resulting
        /// exception is caught and "Failed" is returned.
        /// </summary>
        public static string HotelImageUpdate(Hotel_Image_Master ohotel)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    Hotel_Image_Master odesti = entity.Hotel_Image_Master.Where(u => u.HotelImageId == ohotel.HotelImageId).FirstOrDefault();

                    odesti.Type = ohotel.Type;
                    odesti.ImagePath = ohotel.ImagePath;
                    odesti.Description = ohotel.Description;
                    odesti.HotelId = ohotel.HotelId;
                    odesti.IsDisplayTopImage = ohotel.IsDisplayTopImage;
                    odesti.ModifiedBy = (STPSessionHelper.HttpContextHelper.Current.User.Identity.Name);
                    odesti.ModifiedOn = DateTime.Now;
                    entity.Hotel_Image_Master.Update(odesti);
                    entity.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in HotelImageUpdate Hetel.HotelImageMasterBL", ex);
                return "Failed";
            }
        }


        /// <summary>
        /// The id is an Int16, so callers converting larger ids get an
        /// OverflowException for values above 32767.
        /// </summary>
        public static void DeleteHotelImage(Int16 HotelImageId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // FetchById loads the row in its own context, so it is attached here before
                    // Remove can delete it through this context.
                    Hotel_Image_Master objHotelImage = FetchById(Convert.ToInt32(HotelImageId));
                    entity.Hotel_Image_Master.Attach(objHotelImage);
                    entity.Hotel_Image_Master.Remove(objHotelImage);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in DeleteHotelImage Hetel.HotelImageMasterBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Clears IsDisplayTopImage on every other image of the hotel, leaving imgid as the only
        /// one flagged. FetchByHotelId runs outside the try, so its errors still reach the caller.
        /// Each HotelImageUpdate returns "Failed" instead of throwing, and the result is not
        /// checked.
        /// </summary>
        public static void UpdateImageTopDisplay(int hotelid, int imgid)
        {
            List<Hotel_Image_Master> objHotelImg = FetchByHotelId(hotelid).Where(x => x.IsDisplayTopImage == true && x.HotelImageId != imgid).ToList();
            try
            {
                foreach (var item in objHotelImg)
                {
                    item.IsDisplayTopImage = false;
                    HotelImageUpdate(item);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Each row is deleted before its files. Delete rethrows and sits outside the inner try, so
        /// a failed row delete stops the loop, while file errors are swallowed.
        /// </summary>
        public static void DeleteAllImageFileFromDirectory(int HotelID)
        {
            List<Hotel_Image_Master> HotelImages = FetchByHotelId(HotelID);
            foreach (var item in HotelImages)
            {
                new HotelImageMasterBL().Delete(item.HotelImageId);
                try
                {
                    if (item.HotelImageId != 0)
                    {
                        // For ImagePath "a.jpg" this gives
                        // "/Uploads/CMS_Image/Hotel/Origin_a.jpg". The next line turns it into
                        // ContentRootPath + "wwwroot\Uploads\CMS_Image\Hotel\Origin_a.jpg".
                        string hotelImage = @"/Uploads/CMS_Image/Hotel/Origin_" + item.ImagePath;
                        System.IO.File.Delete(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot" + (hotelImage.Replace("~", "").Replace("/", @"\")));

                        // The Small_ copy of the same file is removed the same way.
                        string hotelsmallImage = @"/Uploads/CMS_Image/Hotel/Small_" + item.ImagePath;
                        System.IO.File.Delete(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot" + (hotelsmallImage.Replace("~", "").Replace("/", @"\")));
                    }

                }
                catch
                { }
            }
        }
    }
}
