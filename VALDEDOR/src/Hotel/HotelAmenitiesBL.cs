/*
 * Static data-access helpers for the Hotel_Amenities table, each opening its own STPEntities
 * context in a using block, doing one query or save, and disposing the context before returning,
 * so returned entities are detached. Lookup methods serve single rows, active rows or dropdown
 * items. FetchGridData pages rows through LinqExtensions.GridCommonSettings into a JSON payload.
 * Update and Delete first reload the row with FetchById and then attach that copy to a fresh
 * context before changing it. ChangeHotelAmenityActivationStatus sets the IsActive flag through a
 * raw store command instead of tracked entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.AspNetCore.Mvc;
using System.Xml.Linq;
using System.Data.SqlClient;
using MELTAFEN.Models;
using MELTAFEN;
using MELTAFEN.Data;
using TalviNex;
using ZentaVik;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;

namespace VALDEDOR.Hotel
{
    public class HotelAmenitiesBL
    {
        /// <summary>
        /// Returns the amenity whose AmenitiesID equals Id, or null when none matches;
        /// SingleOrDefault throws if more than one row shares the id.
        /// </summary>
        public static Hotel_Amenities FetchById(int Id)
        {
            using (var OBVATOModel = new MELTAFEN.Data.STPEntities())
            {
                Hotel_Amenities Model = OBVATOModel.Hotel_Amenities.Where(c => (c.AmenitiesID == Id)).SingleOrDefault();
                return Model;
            }
        }

        /// <summary>
        /// Splits a comma-separated string into parts with no trimming or parsing: "3,7" gives
        /// ["3","7"], "3, 7" keeps " 7" with its space, "3,,7" yields an empty middle entry, and
        /// null or empty input gives an empty list.
        /// </summary>
        public static List<string> GetSelectedAmenities(string Id)
        {
            List<string> AmenitiesList = new List<string>();
            if (!String.IsNullOrEmpty(Id))
            {
                foreach (string amenity in Id.Split(','))
                {
                    AmenitiesList.Add(amenity);
                }
            }
            return AmenitiesList;

        }
        public static Hotel_Amenities FetchByAmenityName(string AmenityName)
        {
            using (var OBVATOModel = new MELTAFEN.Data.STPEntities())
            {
                // The whole table is loaded and filtered in memory. The name test is a substring
                // match; an exact name match is preferred, otherwise more than one active hit makes
                // SingleOrDefault throw. No hit returns null.
                List<Hotel_Amenities> Matches = OBVATOModel.Hotel_Amenities.ToList().Where(c => (c.AmenitiesName.Contains(AmenityName) && c.IsActive == true)).ToList();
                // With active names "Pool" and "Pool Bar", the search "Pool" hits both but the
                // exact match wins, while "Bar" hits only "Pool Bar", so SingleOrDefault returns
                // it.
                Hotel_Amenities Model = Matches.FirstOrDefault(c => c.AmenitiesName == AmenityName) ?? Matches.SingleOrDefault();
                return Model;
            }
        }
        /// <summary>
        /// Only rows with IsActive true are returned, unlike GetAmenities, which lists every row.
        /// </summary>
        public static List<Hotel_Amenities> FetchAllAmenities()
        {
            using (var OBVATOModel = new MELTAFEN.Data.STPEntities())
            {
                List<Hotel_Amenities> Model = OBVATOModel.Hotel_Amenities.Where(c => (c.IsActive == true)).ToList();
                return Model;
            }
        }
        /// <summary>
        /// Builds dropdown items from every row, active or not, with the name as text and the id
        /// converted to a string as value.
        /// </summary>
        public static List<SelectListItem> GetAmenities()
        {
            using (var Context = new MELTAFEN.Data.STPEntities())
            {
                var GetAmenities = (from x in Context.Hotel_Amenities

                                    select new SelectListItem()
                                    {
                                        Text = x.AmenitiesName,
                                        Value = Convert.ToString(x.AmenitiesID)
                                    }).ToList();


                return GetAmenities;
            }
        }

        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (var dataContext = new MELTAFEN.Data.STPEntities())
            {
                int total;

                // Rows are ordered by AmenitiesID before GridCommonSettings applies the grid
                // settings; the count it hands back through the out parameter drives the paging
                // figures below.
                var host = LinqExtensions.GridCommonSettings(dataContext.Hotel_Amenities.OrderBy(c=>c.AmenitiesID).AsQueryable(), grid, out total);

                // PageCount rounds up, so 23 rows at a PageSize of 10 give ceiling(2.3) = 3 pages.
                return new JsonResult(new
                {
                    PageCount = (int)Math.Ceiling((double)total /
                     (double)grid.PageSize),
                    PageIndex = grid.PageIndex,
                    Total = total,
                    Data = host.Select(host => new
                    {
                        host.AmenitiesID,
                        host.AmenitiesName,
                        host.IconPath,
                        host.SupplierText,
                        host.IsActive,

                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Adds the entity and saves it in a fresh context; any failure is rethrown as a plain
        /// Exception that carries only the original message, not its type or inner exception.
        /// </summary>
        public static void Insert(Hotel_Amenities objHotel_Amenities)
        {
            try
            {
                using (var OBVATOModel = new MELTAFEN.Data.STPEntities())
                {
                    OBVATOModel.Hotel_Amenities.Add(objHotel_Amenities);
                    OBVATOModel.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// FetchById loads the stored row in its own context, which it disposes; this method
        /// attaches that detached copy here, copies every field from objAmenities onto it and
        /// saves.
        /// </summary>
        public static void Update(Hotel_Amenities objAmenities)
        {
            using (var OBVATOModel = new MELTAFEN.Data.STPEntities())
            {
                var Hotel_Amenities = FetchById(objAmenities.AmenitiesID);
                OBVATOModel.Hotel_Amenities.Attach(Hotel_Amenities);



                Hotel_Amenities.AmenitiesID = objAmenities.AmenitiesID;
                Hotel_Amenities.AmenitiesName = objAmenities.AmenitiesName;
                Hotel_Amenities.IconPath = objAmenities.IconPath;
                Hotel_Amenities.SupplierText = objAmenities.SupplierText;
                Hotel_Amenities.IsActive = objAmenities.IsActive;
                OBVATOModel.Hotel_Amenities.Update(Hotel_Amenities);
                OBVATOModel.SaveChanges();


            }

        }

        /// <summary>
        /// An unknown id leaves the table untouched. The entity comes from FetchById's disposed
        /// context, so it is attached to this context before Remove marks it for deletion.
        /// </summary>
        public static void Delete(int AmenitiesID)
        {
            Hotel_Amenities Amenity = FetchById(AmenitiesID);
            if (Amenity != null)
            {
                using (var OBVATOModel = new MELTAFEN.Data.STPEntities())
                {

                    OBVATOModel.Hotel_Amenities.Attach(Amenity);
                    OBVATOModel.Hotel_Amenities.Remove(Amenity);
                   
                    OBVATOModel.SaveChanges();

                }
            }


        }

        public static void ChangeHotelAmenityActivationStatus(bool Status, int AmenitiesID)
        {
            using (var OBVATOModel = new MELTAFEN.Data.STPEntities())
            {

                // Status true writes IsActive=1 and false writes 0, for the single given id only.
                if (Status)
                    OBVATOModel.ExecuteStoreCommand("update Hotel_Amenities set IsActive=1 where AmenitiesID='" + AmenitiesID.ToString() + "'");
                else
                    OBVATOModel.ExecuteStoreCommand("update Hotel_Amenities set IsActive=0 where AmenitiesID='" + AmenitiesID.ToString() + "'");

                OBVATOModel.SaveChanges();

            }

        }
        /// <summary>
        /// Returns a different row that already uses exactly this name, or null; because the
        /// record's own id is excluded, saving a row under its unchanged name finds no clash.
        /// </summary>
        public static Hotel_Amenities checkAmenityName(int AmenitiesID, string AmenitiesName)
        {
            using (var OBVATOModel = new MELTAFEN.Data.STPEntities())
            {
                Hotel_Amenities Model = OBVATOModel.Hotel_Amenities.Where(c => (c.AmenitiesID != AmenitiesID && c.AmenitiesName == AmenitiesName)).ToList().FirstOrDefault();
                return Model;
            }
        }

    }
}
