/*
 * Maintains Hotel_Room_Master records and serves the room grid, opening a new STPEntities context
 * for each call. Add and update stamp the creator or modifier with the current user's identity
 * name and the server clock. Delete reuses FetchByID, which returns null on any error, and then
 * attaches the row to a new context to remove it. The grid method reads a commission type ID from
 * session, passes it to a grid stored query, and pages the rows in memory.
 */
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System;

using System.Collections.Generic;
using System.Linq;


namespace VALDEDOR.Hotel
{
    public class HotelRoomMasterBL
    {
        public static Hotel_Room_Master FetchByID(int id)
        {
            try
            {
                using (STPEntities _DBContext = new STPEntities())
                {
                    // FirstOrDefault gives null for an unknown ID. The catch also turns any query
                    // or connection error into null.
                    return _DBContext.Hotel_Room_Master.Where(x => x.HotelRoomId == id).FirstOrDefault();
                }
            }
            catch
            {
                return null;
            }
        }
        public static void UpdateHotel_RoomMaster(Hotel_Room_Master Obj)
        {
            using (STPEntities _DbContext = new STPEntities())
            {
                // Obj arrives from the caller untracked. It is attached, stamped, and marked as
                // modified with Update, so SaveChanges writes all of its columns.
                _DbContext.Hotel_Room_Master.Attach(Obj);
                Obj.ModifiedOn = DateTime.Now;
                Obj.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                _DbContext.Hotel_Room_Master.Update(Obj);
                _DbContext.SaveChanges();
            }
        }
        public static void DeleteHotel_RoomMaster(int ID)
        {
            Hotel_Room_Master Hotel_RoomMaster = FetchByID(ID);

            // Rows that are missing or could not be read are skipped without error.
            if (Hotel_RoomMaster != null)
            {
                using (STPEntities _DbContext = new STPEntities())
                {
                    _DbContext.Hotel_Room_Master.Attach(Hotel_RoomMaster);
                    _DbContext.Hotel_Room_Master.Remove(Hotel_RoomMaster);
                    _DbContext.SaveChanges();
                }
            }

        }

        public static void AddHotel_RoomPricing(Hotel_Room_Master Obj)
        {
            try
            {
                // A CreatedBy supplied by the caller is kept, and only an empty one falls back to
                // the logged-in user's name. CreatedOn is always set here.
                if (string.IsNullOrEmpty(Obj.CreatedBy))
                {
                    Obj.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                }
                Obj.CreatedOn = DateTime.Now;
                using (STPEntities _DbContext = new STPEntities())
                {

                    _DbContext.Hotel_Room_Master.Add(Obj);
                    _DbContext.SaveChanges();
                }


            }
            catch
            {
                throw;
            }
        }

        public static Microsoft.AspNetCore.Mvc.JsonResult FetchHotelRoomData(GridSettings grid)
        {
            UserGroup UserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            Int32 UserCommTypeId = 0;
            // UserCommTypeId stays 0 when the session value is absent or zero. A non-numeric value
            // makes Convert.ToInt32 throw.
            if (HttpContextHelper.Current.Session.GetString(En_Session.UserCommTypeId.ToString()) != null)
            {
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserCommTypeId.ToString())) != 0)
                {
                    UserCommTypeId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserCommTypeId.ToString()));
                }
            }
            using (STPEntities _DbContext = new STPEntities())
            {
                int totalRecords;

                // ToList runs the stored query for the commission type, so GridCommonSettings
                // pages and counts its full result in memory.
                var HotelRoomGrid = _DbContext.FetchHotelRoomGrid(UserCommTypeId).ToList().AsQueryable().GridCommonSettings(grid, out totalRecords).ToArray();
                return new Microsoft.AspNetCore.Mvc.JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in HotelRoomGrid
                            select new
                            {
                                // The order of values in cell sets the grid columns: ID, room
                                // name, hotel, sub agency, description, then the creation and
                                // modification stamps.
                                id = host.HotelRoomId,
                                cell = new object[] { 
                                    host.HotelRoomId,
                                    host.HotelRoomName,
                                    host.HotelName ,
                                    host.SubAgencyName,
                                    host.RoomDescription,
                                    host.Createdby,
                                    host.CreatedOn,
                                    host.ModifiedBy,
                                    host.ModifiedOn
                        }
                            }).ToArray()
                });
            }
        }
    }
}
