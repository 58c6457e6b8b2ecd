/*
 * Static data-access helpers for room pricing rows and their day-wise price rows, each method
 * opening and disposing its own STPEntities context. Writes stamp audit fields from the current
 * request's user name, the clock and Utility.GetClientIPAddress, so they need an active HTTP
 * context. Lookups mostly swallow errors and return null, 0 or an empty string, while Add and the
 * day-wise update rethrow. The two grid methods load rows into memory, hand them to
 * GridCommonSettings for the grid's settings and total count, and wrap the result as JSON with
 * page count, page index, record count and rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using Microsoft.Data.SqlClient;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Data;
using VALDEDOR.Users;

namespace VALDEDOR.Hotel
{
    public class HotelRoomPricingBL
    {
        /// <summary>
        /// Returns null both when no row has this id and when the query throws, so callers cannot
        /// tell the two apart.
        /// </summary>
        public static Hotel_RoomPricing FetchByID(int id)
        {
            try
            {
                using (STPEntities dba = new STPEntities())
                {
                    return dba.Hotel_RoomPricing.Where(x => x.RoomPricingId == id).FirstOrDefault();
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// A missing room makes FirstOrDefault return null, and a null HotelId makes .Value throw;
        /// both are caught, so 0 means "not found" as well as "failed".
        /// </summary>
        public static int FetchHotelID_By_RoomID(int _roomid)
        {
            try
            {
                using (STPEntities dba = new STPEntities())
                {
                    var hotelid = dba.Hotel_Room_Master.Where(x => x.HotelRoomId == _roomid).FirstOrDefault().HotelId;

                    return hotelid.Value;
                }
            }
            catch
            {
                return 0;
            }
        }
        public static void UpdateHotel_RoomPricing(Hotel_RoomPricing ObjHotel_RoomPricing)
        {
            using (STPEntities dba = new STPEntities())
            {
                // Update marks the whole entity as modified, so every column is written from the
                // caller's object, not just the audit stamps; the caller must pass a fully
                // populated row.
                dba.Hotel_RoomPricing.Attach(ObjHotel_RoomPricing);
                ObjHotel_RoomPricing.ModifiedOn = System.DateTime.Now;
                ObjHotel_RoomPricing.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                ObjHotel_RoomPricing.ModifiedIPAddress = Utility.GetClientIPAddress();
                dba.Hotel_RoomPricing.Update(ObjHotel_RoomPricing);
                dba.SaveChanges();
            }
        }
        public static void DeleteHotel_RoomPricing(int ID)
        {
            // The row is loaded in a separate context, so it arrives detached; an unknown id or a
            // failed lookup makes the method do nothing.
            Hotel_RoomPricing objHotel_RoomPricing = FetchByID(ID);
            if (objHotel_RoomPricing != null)
            {
                using (STPEntities dba = new STPEntities())
                {                                  
                    objHotel_RoomPricing.ModifiedOn = System.DateTime.Now;
                    objHotel_RoomPricing.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    objHotel_RoomPricing.ModifiedIPAddress = Utility.GetClientIPAddress();
                    dba.SaveChanges();
                    // Attaching the detached row to this context is what lets Remove mark it
                    // deleted, and the delete is keyed on its primary key.
                    dba.Hotel_RoomPricing.Attach(objHotel_RoomPricing);
                    dba.Hotel_RoomPricing.Remove(objHotel_RoomPricing);
                    dba.SaveChanges();
                }
            }
        }
        public static void AddHotel_RoomPricing(Hotel_RoomPricing ObjHotel_RoomPricing)
        {
            // Any failure, including the save, is rethrown to the caller.
            try
            {
                // A CreatedBy supplied by the caller is kept; only a null or empty one is filled
                // with the current user's name.
                if (string.IsNullOrEmpty(ObjHotel_RoomPricing.CreatedBy))
                {
                    ObjHotel_RoomPricing.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                }
                ObjHotel_RoomPricing.CreatedOn = System.DateTime.Now;
                ObjHotel_RoomPricing.CreatedIPAddress = Utility.GetClientIPAddress();
                using (STPEntities dba = new STPEntities())
                {
                    dba.Hotel_RoomPricing.Add(ObjHotel_RoomPricing);
                    dba.SaveChanges();
                }
            }
            catch
            {
                throw;
 
            }
        }

        public static JsonResult FetchHotelRoomPricingData(GridSettings grid)
        {
            UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());

            int hotelId = 0;
            // A missing session value or "0" leaves hotelId at 0; a non-numeric value makes
            // Convert.ToInt32 throw a FormatException.
            if (HttpContextHelper.Current.Session.GetString(En_Session.SessionHotelId.ToString()) != null)
            {
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionHotelId.ToString())) != 0)
                {
                    hotelId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SessionHotelId.ToString()));
                }
            }
            using (STPEntities dba = new STPEntities())
            {
                int total;
                // ToList runs the stored-procedure query in full before GridCommonSettings works
                // in memory and reports the record count through total; the dates are turned into
                // strings with ToString, so their format follows the server's current culture.
                var item = dba.FetchHotelRoomPricingGrid(hotelId).ToList().AsQueryable().GridCommonSettings(grid, out total).Select(host => new
                {
                    host.RoomPricingId,
                    host.HotelRoomId,
                    host.HotelName,
                    host.RoomName,
                    host.SubAgencyName,
                    host.RoomDisplayName,
                    host.IsRefundable,
                    host.RefundPolicy,
                    host.IsMealIncluded,
                    host.MealPlan,
                    host.MaxAdult,
                    host.MaxChild,
                    host.IsAllowBookWithLessPax,
                    host.IsActive,
                    FromDate = host.FromDate.ToString(),
                    ToDate = host.ToDate.ToString(),
                    host.Amount,
                    host.CreatedBy,
                    host.CreatedOn,
                    host.ModifiedBy,
                    host.ModifiedOn
                });
                // Page count is rounded up, e.g. 45 records with PageSize 20 gives ceiling(2.25) =
                // 3.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = item.ToArray()
                });
            }
        }

        /// <summary>
        /// The audit values are taken before the context opens; an unknown id does nothing, and
        /// SingleOrDefault throws if more than one row shares the id.
        /// </summary>
        public static void ChangeIsRefundable(bool Status, int id)
        {
            DateTime _ModifiedOn = DateTime.Now;
            string _ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
            string _ModifiedIPAddress = Utility.GetClientIPAddress();
            using (STPEntities dba = new STPEntities())
            {
                var item = dba.Hotel_RoomPricing.SingleOrDefault(rp => rp.RoomPricingId == id);
                if (item != null)
                {
                    item.IsRefundable = Status;
                    item.ModifiedBy = _ModifiedBy;
                    item.ModifiedOn = _ModifiedOn;
                    item.ModifiedIPAddress = _ModifiedIPAddress;
                    dba.SaveChanges();

                }
            }
        }
        /// <summary>
        /// Same pattern as ChangeIsRefundable, applied to IsMealIncluded.
        /// </summary>
        public static void ChangeIsMealIncluded(bool Status, int id)
        {
            DateTime _ModifiedOn = DateTime.Now;
            string _ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
            string _ModifiedIPAddress = Utility.GetClientIPAddress();
            using (STPEntities dba = new STPEntities())
            {
                var item = dba.Hotel_RoomPricing.SingleOrDefault(rp => rp.RoomPricingId == id);
                if (item != null)
                {
                    item.IsMealIncluded = Status;
                    item.ModifiedBy = _ModifiedBy;
                    item.ModifiedOn = _ModifiedOn;
                    item.ModifiedIPAddress = _ModifiedIPAddress;
                    dba.SaveChanges();

                }
            }
        }
        /// <summary>
        /// Same pattern as ChangeIsRefundable, applied to IsAllowBookWithLessPax.
        /// </summary>
        public static void ChangeIsAllowBookWithLessPax(bool Status, int id)
        {
            DateTime _ModifiedOn = DateTime.Now;
            string _ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
            string _ModifiedIPAddress = Utility.GetClientIPAddress();
            using (STPEntities dba = new STPEntities())
            {
                var item = dba.Hotel_RoomPricing.SingleOrDefault(rp => rp.RoomPricingId == id);
                if (item != null)
                {
                    item.IsAllowBookWithLessPax = Status;
                    item.ModifiedBy = _ModifiedBy;
                    item.ModifiedOn = _ModifiedOn;
                    item.ModifiedIPAddress = _ModifiedIPAddress;
                    dba.SaveChanges();

                }
            }
        }
        /// <summary>
        /// Same pattern as ChangeIsRefundable, applied to IsActive.
        /// </summary>
        public static void ChangeIsActive(bool Status, int id)
        {
            DateTime _ModifiedOn = DateTime.Now;
            string _ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
            string _ModifiedIPAddress = Utility.GetClientIPAddress();
            using (STPEntities dba = new STPEntities())
            {
                var item = dba.Hotel_RoomPricing.SingleOrDefault(rp => rp.RoomPricingId == id);
                if (item != null)
                {
                    item.IsActive = Status;
                    item.ModifiedBy = _ModifiedBy;
                    item.ModifiedOn = _ModifiedOn;
                    item.ModifiedIPAddress = _ModifiedIPAddress;
                    dba.SaveChanges();

                }
            }
        }
        /// <summary>
        /// The value argument picks the result, compared in lower case: "subagency" (e.g.
        /// "SubAgency") returns the hotel's subagency name, an empty string returns the hotel name,
        /// and anything else returns "". A null value, missing room or hotel, or null SubagencyId
        /// throws inside the try and also yields "".
        /// </summary>
        public static string HotelNameByRoomID(int RoomID, string value)
        {
            try
            {
                using (STPEntities dba = new STPEntities())
                {
                    var _HotelId = dba.Hotel_Room_Master.Where(x => x.HotelRoomId == RoomID).FirstOrDefault().HotelId;
                    if (value.ToLower() == "subagency")
                    {
                        var SID = dba.Hotel_Master.Where(x => x.HotelId == _HotelId).FirstOrDefault().SubagencyId;
                        return SubAgencyBL.GetSubAgencyName(SID.Value);
                    }
                    else if (value.ToLower() == "")
                    {
                        return dba.Hotel_Master.Where(x => x.HotelId == _HotelId).FirstOrDefault().HotelName;
                    }
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Unlike AddHotel_RoomPricing, this always overwrites CreatedBy with the current user. It
        /// sets no IP stamp, and errors are rethrown.
        /// </summary>
        public static void AddHotel_RoomDayWisePrice(Hotel_RoomDayWisePrice ObjHotel_RoomDayWisePrice)
        {
            try
            {
                ObjHotel_RoomDayWisePrice.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                ObjHotel_RoomDayWisePrice.CreatedOn = System.DateTime.Now;
                using (STPEntities dba = new STPEntities())
                {
                    dba.Hotel_RoomDayWisePrice.Add(ObjHotel_RoomDayWisePrice);
                    dba.SaveChanges();
                }
            }
            catch
            {
                throw;

            }
        }
        /// <summary>
        /// Rows are filtered by RoomPricingId and loaded before GridCommonSettings runs, and the
        /// projection is deferred until ToArray below, still inside the using block.
        /// </summary>
        public static JsonResult FetchHotelRoomDayWisePriceRecordData(GridSettings grid, int RoomPricingID)
        {
            using (STPEntities dba = new STPEntities())
            {
                int total;
                var item = dba.Hotel_RoomDayWisePrice.Where(c => c.RoomPricingId == RoomPricingID).ToList().AsQueryable().GridCommonSettings(grid, out total).Select(host => new
                {
                    host.DayWisePriceId,
                    Hotel = HotelMasterBL.FetchHotelNameById(host.HotelId),
                    RoomPricing = FetchRoomPricingNameById(host.RoomPricingId),
                    host.FromDate,
                    host.ToDate,
                    host.Amount
                });
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = item.ToArray()
                });
            }
        }
        /// <summary>
        /// A null or non-positive id returns "" without querying; a positive id with no matching
        /// row makes FirstOrDefault return null, and the resulting NullReferenceException reaches
        /// the caller.
        /// </summary>
        public static string FetchRoomPricingNameById(int? RoomPricingId)
        {
            using (STPEntities dba = new STPEntities())
            {
               if (RoomPricingId != null && RoomPricingId > 0)
                {
                    return dba.Hotel_RoomPricing.Where(c => c.RoomPricingId == RoomPricingId).FirstOrDefault().RoomDisplayName;

                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Same contract as FetchByID: null for a missing row or any failure.
        /// </summary>
        public static Hotel_RoomDayWisePrice FetchHotel_RoomDayWisePriceByID(int id)
        {
            try
            {
                using (STPEntities dba = new STPEntities())
                {
                    return dba.Hotel_RoomDayWisePrice.Where(x => x.DayWisePriceId == id).FirstOrDefault();
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Unlike DeleteHotel_RoomPricing, no audit fields are touched; the detached row is
        /// attached and removed by key.
        /// </summary>
        public static void DeleteHotel_RoomDayWisePricing(int ID)
        {
            Hotel_RoomDayWisePrice objHotel_RoomDayWisePrice = FetchHotel_RoomDayWisePriceByID(ID);
            if (objHotel_RoomDayWisePrice != null)
            {
                using (STPEntities dba = new STPEntities())
                {                    
                    dba.Hotel_RoomDayWisePrice.Attach(objHotel_RoomDayWisePrice);
                    dba.Hotel_RoomDayWisePrice.Remove(objHotel_RoomDayWisePrice);
                    dba.SaveChanges();
                }
            }
        }
        /// <summary>
        /// All arguments are optional, and only the first non-null of FromDate, ToDate and Amount
        /// is applied, in that order; e.g. passing both FromDate and Amount updates only FromDate.
        /// </summary>
        public static void UpdateHotel_RoomDayWisePricing(string FromDate = null, string ToDate = null, string Amount = null, int DayWisePriceId = 0)
        {
            try
            {
                using (STPEntities dba = new STPEntities())
                {
                    // Both dates are converted before any branch is chosen: a null string becomes
                    // DateTime.MinValue, and an unparsable ToDate throws even when only FromDate
                    // would be written.
                    DateTime Fromdate = Convert.ToDateTime(FromDate);
                    DateTime Todate = Convert.ToDateTime(ToDate);

                    SqlParameter[] spam = new SqlParameter[3]
                    {
                        new SqlParameter("fromdate", Fromdate),
                        new SqlParameter("todate", Todate),
                        new SqlParameter("Amount", Amount)
                    };

                    // An id with no matching row skips every update.
                    if (dba.Hotel_RoomDayWisePrice.Where(X => X.DayWisePriceId == DayWisePriceId).FirstOrDefault() != null)
                    {
                        if (FromDate != null)
                        {
                            // Each statement is given only the one parameter it names.
                            SqlParameter[] spam1 = new SqlParameter[1]
                            {
                                spam[0]
                            };
                            // The id is inserted into the SQL text as an integer, while the new
                            // value goes in as a parameter.
                            dba.ExecuteStoreCommand("update Hotel_RoomDayWisePrice set FromDate=@fromdate where DayWisePriceId=" + DayWisePriceId.ToString(), (object[])spam1);
                        }
                        else if (ToDate != null)
                        {
                            SqlParameter[] spam2 = new SqlParameter[1]
                            {
                                spam[1]
                            };
                            dba.ExecuteStoreCommand("update Hotel_RoomDayWisePrice set ToDate=@todate where DayWisePriceId=" + DayWisePriceId.ToString(), (object[])spam2);
                        }
                        else if (Amount != null)
                        {
                            SqlParameter[] spam3 = new SqlParameter[1]
                            {
                                spam[2]
                            };
                            dba.ExecuteStoreCommand("update Hotel_RoomDayWisePrice set Amount=@Amount where DayWisePriceId=" + DayWisePriceId.ToString(), (object[])spam3);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the Add methods, the error is logged with the incoming dates before it is
                // rethrown.
                Log.Error("Error in UpdateHotel_RoomDayWisePricing() FromDate " + FromDate + " ToDate " + ToDate, ex);
                throw;
            }
        }


        /// <summary>
        /// A missing row gives FirstOrDefault's default and a null column gives null, and
        /// Convert.ToDecimal turns either into 0, so 0 cannot be told apart from a stored zero.
        /// </summary>
        public static decimal FetchStrikethrough_AmountByRoomPricingId(int _id)
        {
            decimal Strikethrough_Amount = 0;
            using (STPEntities dba = new STPEntities())
            {

                Strikethrough_Amount = Convert.ToDecimal(dba.Hotel_RoomPricing.Where(x => x.RoomPricingId == _id).Select(x => x.Strikethrough_Amount).FirstOrDefault());

            }
            return Strikethrough_Amount;
        }
    }
}
