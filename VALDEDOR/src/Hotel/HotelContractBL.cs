/*
 * Reads, creates, updates and deletes hotel room contracts, and builds the contract grid data
 * filtered by the supplier id in session. Each method uses its own short-lived STPEntities
 * context, so the entities it returns are no longer tracked, and update and delete attach them
 * again. The single-record and room lookups swallow errors and return null or 0. The write methods
 * let exceptions reach the caller. Audit fields come from the current HTTP user and the local
 * server time.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using typeHtml = System.Web;
using Microsoft.AspNetCore.Mvc;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;
namespace VALDEDOR.Hotel
{
    public class HotelContractBL
    {
        public static Hotel_RoomContract FetchByID(int id)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // Null means either that no contract has this id or that the query failed.
                    return db.Hotel_RoomContract.Where(x => x.RoomContractId == id).FirstOrDefault();
                }
            }
            catch
            {
                return null;
            }
        }
        public static int FetchHotelID_By_RoomID(int _roomid)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // An unknown room makes FirstOrDefault null, and a room with a null HotelId
                    // makes .Value throw. Both are caught, so 0 covers not found, no hotel and
                    // error.
                    int? HotelId = db.Hotel_Room_Master.Where(x => x.HotelRoomId == _roomid).FirstOrDefault().HotelId;
                    return HotelId.Value;
                }
            }
            catch
            {
                return 0;
            }
        }
        public static List<Hotel_Room_Master> Hotel_Room_MasterByHotelId(int _HotelId)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    return db.Hotel_Room_Master.Where(x => x.HotelId == _HotelId).ToList();
                }
            }
            catch
            {
                // Null signals an error, while a hotel with no rooms gives an empty list.
                return null;
            }
        }

        public static void UpdateHotelContract(Hotel_RoomContract RoomContract)
        {
            using (var db = new STPEntities())
            {
                // Attach followed by Update marks every property as modified, so the whole row is
                // written. The passed object therefore needs its RoomContractId and all of its
                // column values set.
                db.Hotel_RoomContract.Attach(RoomContract);
                RoomContract.ModifiedOn = (DateTime?)(DateTime.Now);
                RoomContract.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                db.Hotel_RoomContract.Update(RoomContract);
                db.SaveChanges();
            }
        }

        public static void DeleteHotelContract(int RoomContractID)
        {
            // The row is read in a separate context first. If the id is missing or the read fails,
            // nothing is deleted and no error is raised. Otherwise the detached object is attached
            // to the new context before Remove.
            Hotel_RoomContract objRoomContract = FetchByID(RoomContractID);
            if (objRoomContract != null)
            {
                using (var db = new STPEntities())
                {
                    db.Hotel_RoomContract.Attach(objRoomContract);
                    db.Hotel_RoomContract.Remove(objRoomContract);
                    db.SaveChanges();
                }
            }
        }

        public static void AddHotelContract(Hotel_RoomContract RoomContract)
        {
            try
            {
                // A CreatedBy set by the caller is kept, but CreatedOn is always overwritten with
                // the current time.
                if (string.IsNullOrEmpty(RoomContract.CreatedBy))
                {
                    RoomContract.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                }
                RoomContract.CreatedOn = (DateTime?)(DateTime.Now);
                using (var db = new STPEntities())
                {
                    db.Hotel_RoomContract.Add(RoomContract);
                    db.SaveChanges();
                }
            }
            catch
            {
                throw;
            }
        }

        public static JsonResult FetchRoomContractData(GridSettings grid)
        {
            UserGroup objUsergroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            int QueryFromPageArea = 0;
            // The session holds the supplier id as a string. If it is absent or "0", the procedure
            // receives 0. "15" becomes 15, and a non-numeric value makes Convert.ToInt32 throw.
            if (HttpContextHelper.Current.Session.GetString(En_Session.HotelSupplierID.ToString()) != null)
            {
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.HotelSupplierID.ToString())) != 0)
                {
                    QueryFromPageArea = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.HotelSupplierID.ToString()));
                }
            }


            using (var db = new STPEntities())
            {
                int totalRecords;
                // The procedure's rows are loaded into memory before GridCommonSettings applies
                // the grid settings and reports the total through totalRecords. For example, 45
                // records with a PageSize of 20 give TotalPages = ceil(2.25) = 3.
                FetchHotelRoomContractGrid_Result[] itemList = db.FetchHotelRoomContractGrid(QueryFromPageArea).ToList().AsQueryable().GridCommonSettings(grid, out totalRecords);
                return new JsonResult(new
                {
                    TotalPages = (int)(Math.Ceiling((double)totalRecords / grid.PageSize)),
                    PageIndex = grid.PageIndex,
                    TotalRecords = totalRecords,
                    Items = itemList.Select(host => new
                    {
                        RoomContractId = host.RoomContractId,
                        HotelRoomId = host.HotelRoomId,
                        HotelName = host.HotelName,
                        RoomName = host.RoomName,
                        SubAgencyName = host.SubAgencyName,
                        FromDate = host.FromDate.ToString(),
                        ToDate = host.ToDate.ToString(),
                        Quantity = host.Quantity,
                        Type = host.Type,
                        IsAllowOnHoldBooking = host.IsAllowOnHoldBooking,
                        Createdby = host.Createdby,
                        CreatedOn = host.CreatedOn,
                        ModifiedBy = host.ModifiedBy,
                        ModifiedOn = host.ModifiedOn
                    }).ToArray()
                });
            }
        }

        public static void ChangeAllowOnHoldBooking(bool Status, int IsAllowOnHoldBooking)
        {
            // The time is sent as a string parameter in the format MM/dd/yyyy HH:mm:ss, not as a
            // DateTime.
            string modifiedOn = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            string modifiedby = HttpContextHelper.Current.User.Identity.Name;
            using (var db = new STPEntities())
            {
                if (Status)
                {
                    // The int argument is used as the RoomContractId in the WHERE clause. Status
                    // only decides whether the flag is set to 1 or 0.
                    string sql = "Update Hotel_RoomContract Set IsAllowOnHoldBooking = 1, ModifiedBy = @ModifiedBy, ModifiedOn = @ModifiedOn where RoomContractId = " + IsAllowOnHoldBooking.ToString();
                    // ExecuteSqlRaw runs the UPDATE at once, outside the change tracker. A null
                    // user name is written as an empty string.
                    db.Database.ExecuteSqlRaw(sql, new SqlParameter("@ModifiedBy", modifiedby ?? ""), new SqlParameter("@ModifiedOn", modifiedOn));
                }
                else
                {
                    string sql = "Update Hotel_RoomContract Set IsAllowOnHoldBooking = 0, ModifiedBy = @ModifiedBy, ModifiedOn = @ModifiedOn where RoomContractId = " + IsAllowOnHoldBooking.ToString() + " ";
                    db.Database.ExecuteSqlRaw(sql, new SqlParameter("@ModifiedBy", modifiedby ?? ""), new SqlParameter("@ModifiedOn", modifiedOn));
                }
                db.SaveChanges();
            }
        }

    }
}
