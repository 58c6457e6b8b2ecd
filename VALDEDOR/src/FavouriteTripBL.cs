/*
 * Stores and reads a user's saved favourite trips, and feeds them to a paged grid. Every method
 * opens its own STPEntities context and disposes of it before returning, so the entities it hands
 * back are detached. Delete relies on this: it loads through FetchById and attaches the result to
 * a second context. FetchGridData reads the current user from session, calls
 * spGetFavouriteTripDetail for that user id and pages the rows in memory. GetFavouriteResult and
 * AddFavourite make the same spGetFavouriteSearchResult call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN;
using MELTAFEN.Models;
using MELTAFEN.Data;
using TalviNex;
using STPSessionHelper;
namespace VALDEDOR
{
    public static class FavouriteTripBL
    {
        public static FavouriteTrip FetchById(Int32 TripId)
        {
            using (STPEntities context = new STPEntities())
            {
                // SingleOrDefault gives null when no trip has this id and throws if more than one
                // row matches.
                return context.FavouriteTrip.Where(t => t.TripId == TripId).SingleOrDefault();
            }
        }
        public static Int32 Insert(FavouriteTrip ObjFavouriteTrip)
        {
            using (STPEntities context = new STPEntities())
            {
                // Only CreatedOn is stamped here. The value returned below is TripId as it stands
                // after SaveChanges, so a key set by the database on insert is what the caller
                // receives.
                ObjFavouriteTrip.CreatedOn = DateTime.Now;
                context.FavouriteTrip.Add(ObjFavouriteTrip);
                context.SaveChanges();
                return ObjFavouriteTrip.TripId;
            }
        }
        public static void Update(FavouriteTrip ObjFavouriteTrip)
        {
            using (STPEntities context = new STPEntities())
            {
                ObjFavouriteTrip.ModifiedOn = DateTime.Now;
                // Update marks every property as modified, so CreatedOn and any field the caller
                // left unset overwrite the stored values.
                context.FavouriteTrip.Update(ObjFavouriteTrip);
                context.SaveChanges();
            }
        }
        public static void Delete(Int32 FavouriteTripId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // FetchById uses its own context, so the loaded trip must be attached to this
                    // one before Remove. An unknown id leaves nothing to delete, and the method
                    // returns without error.
                    FavouriteTrip ObjFavouriteTrip = FetchById(FavouriteTripId);
                    if (ObjFavouriteTrip != null)
                    {
                        context.FavouriteTrip.Attach(ObjFavouriteTrip);
                        context.FavouriteTrip.Remove(ObjFavouriteTrip);
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Delete FavouriteTripId: " + FavouriteTripId + " FavouriteTripBL", ex);
                throw;
            }
        }
        public static JsonResult FetchGridData(GridSettings grid)
        {
            // Needs a user stored in session under En_Session.User; the grid lists only that
            // user's trips.
            vw_Users ObjUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User.ToString());
            using (STPEntities context = new STPEntities())
            {
                int count;
                // ToList runs the call once, and AsQueryable lets GridCommonSettings apply the
                // grid settings to those rows in memory.
                var ObjUsersList = context.spGetFavouriteTripDetail(ObjUser.UserId).ToList().AsQueryable().GridCommonSettings(grid, out count);
                // total is the page count rounded up: 45 records at PageSize 20 give 2.25, so 3
                // pages.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)count / grid.PageSize),
                    page = grid.PageIndex,
                    records = count,
                    rows = (from host in ObjUsersList
                            select new
                            {
                                host.TripId,
                                host.TripName,
                                host.TripDetail,
                                host.TravelDateDetail,
                                host.PaxDetail,
                                host.OtherDetail,
                                host.ModifiedOn,
                                host.CreatedOn,
                                host.BookingType
                            }).ToArray()
                });
            }
        }

        public static List<spGetFavouriteSearchResult_Result> GetFavouriteResult(string Service,int SearchId,int UserId,int TripId)
        {
            using (STPEntities context = new STPEntities())
            {
                // Arguments go in as Service, UserId, SearchId, TripId, an order that differs from
                // this method's own parameter list.
                return context.spGetFavouriteSearchResult(Service,UserId, SearchId, TripId).ToList();
            }
        }

        public static List<spGetFavouriteSearchResult_Result> AddFavourite(string Service, int SearchId, int UserId, int TripId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.spGetFavouriteSearchResult(Service, UserId, SearchId, TripId).ToList();
            }
        }
    }
}
