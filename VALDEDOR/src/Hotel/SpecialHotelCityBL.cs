/*
 * Reads and writes SpecialHotelCity rows through the STPEntities data context, and builds paged
 * JSON for a grid. Each method opens its own short-lived context and disposes it before returning.
 * Update and Delete first load the row with FetchById in a separate context, then save the change
 * through a new context.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR;
using MELTAFEN.Data;

namespace VALDEDOR.Hotel
{
    public class SpecialHotelCityBL
    {
        public static SpecialHotelCity FetchById(int CityId)
        {
            using (MELTAFEN.Data.STPEntities context = new MELTAFEN.Data.STPEntities())
            {
                // SingleOrDefault returns null when no row has this CityId and throws if more than
                // one does.
                return context.SpecialHotelCity.Where(x => x.CityId == CityId).SingleOrDefault();
            }
        }

        public static List<SpecialHotelCity> FetchAll()
        {
            using (MELTAFEN.Data.STPEntities context = new MELTAFEN.Data.STPEntities())
            {
                return context.SpecialHotelCity.ToList();
            }
        }

        public static JsonResult FetchGridData(TalviNex.GridSettings grid)
        {
            int totalRecords;
            using (MELTAFEN.Data.STPEntities context = new MELTAFEN.Data.STPEntities())
            {
                // Rows are sorted by CityId before the grid helper runs, and the helper fills
                // totalRecords.
                var db_Company = context.SpecialHotelCity.OrderBy(h => h.CityId).AsQueryable().GridCommonSettings(grid, out totalRecords);

                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in db_Company
                            select new
                            {
                                host.CityId,
                                host.CityCode
                            }).ToArray()
                });
            }
        }

        public static void Insert(SpecialHotelCity obj_SpecialHotelCity)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities context = new MELTAFEN.Data.STPEntities())
                {
                    context.SpecialHotelCity.Add(obj_SpecialHotelCity);
                    context.SaveChanges();
                }
            }
            catch (Exception Ex)
            {
                // Callers get a plain Exception that carries only the original message.
                throw new Exception(Ex.Message);
            }
        }

        public static void Update(SpecialHotelCity objSpecialHotelCity)
        {
            using (MELTAFEN.Data.STPEntities context = new MELTAFEN.Data.STPEntities())
            {
                // FetchById returns null for an unknown CityId, so the row must already exist.
                var Detail = FetchById(objSpecialHotelCity.CityId);
                //Map the modified values
                Detail.CityId = objSpecialHotelCity.CityId;
                Detail.CityCode = objSpecialHotelCity.CityCode;

                // Detail was loaded by another context, so Update makes this context track it as
                // modified.
                context.SpecialHotelCity.Update(Detail);
                context.SaveChanges();
            }
        }

        public static void Delete(int CityId)
        {
            SpecialHotelCity objSpecialHotelCity = FetchById(CityId);

            if (objSpecialHotelCity != null)
            {
                using (MELTAFEN.Data.STPEntities context = new MELTAFEN.Data.STPEntities())
                {
                    // The loaded row is tracked by FetchById's disposed context, so it is attached
                    // here before it is removed.
                    context.SpecialHotelCity.Attach(objSpecialHotelCity);
                    context.SpecialHotelCity.Remove(objSpecialHotelCity);
                    context.SaveChanges();
                }
            }
        }
    }   
}
