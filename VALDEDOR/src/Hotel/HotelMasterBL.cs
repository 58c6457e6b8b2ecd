/*
 * Reads and writes hotel master records, hotel images, manual hotel bookings, room stock records
 * and supplier city mappings through static methods that share no fields. Most reads open a
 * short-lived STPEntities context for each call. The grid methods fetch rows, often for the agency
 * id in the session (0 when absent), and pass them to GridCommonSettings, which returns the rows
 * to send and sets the total count. They then wrap those rows with totalPages, currentPage and
 * records in a JsonResult. Update and Delete load the entity through FetchById in a separate
 * context and attach it to their own context before saving. The city-mapping methods bypass Entity
 * Framework and run SQL text on a SqlConnection built from the OpendbSTPWSELP connection string,
 * choosing the column pair from the supplier name.
 */
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using VALDEDOR.Users;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using ZentaVik;

namespace VALDEDOR.Hotel
{
    public class HotelMasterBL
    {
        /// <summary>
        /// Returns every Hotel_Master row with no filter applied. Any exception while reading is
        /// swallowed and the caller gets null instead of a list, so callers must handle null.
        /// </summary>
        public static List<Hotel_Master> FetchAllActive()
        {
            try
            {
                using (var db = new STPEntities())
                {
                    return db.Hotel_Master.ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads one hotel by id in its own short-lived context. SingleOrDefault gives null when no
        /// row matches and throws if more than one row has the id. Update and Delete both start
        /// from this call.
        /// </summary>
        public static Hotel_Master FetchById(int hotelId)
        {
            using (var db = new STPEntities())
            {
                return db.Hotel_Master.Where(c => c.HotelId == hotelId).SingleOrDefault();
            }
        }
        /// <summary>
        /// Returns all service rule type rows. FetchAllServiceRuleType has the same body, so either
        /// call gives the same list.
        /// </summary>
        public static List<Hotel_ServiceRuleTypes> FetchAllServiceRule()
        {
            using (var db = new STPEntities())
            {
                return db.Hotel_ServiceRuleTypes.ToList();
            }
        }

        public static List<Hotel_ServiceRuleTypes> FetchAllServiceRuleType()
        {
            using (var db = new STPEntities())
            {
                return db.Hotel_ServiceRuleTypes.ToList();
            }
        }
        /// <summary>
        /// Builds the hotel master grid JSON for the agency in the session. The rows from
        /// FetchHotelMasterGrid are loaded into memory with ToList before GridCommonSettings runs,
        /// so it works over the full in-memory list rather than a database query.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            var userGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            // The agency id stays 0 unless the session holds a non-zero value: a session value
            // "12" gives 12, while "0" or no value leaves 0. A session value that is not a number
            // makes Convert.ToInt32 throw FormatException.
            int agencyid = 0;
            if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
            {
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString())) != 0)
                {
                    agencyid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()));
                }
            }
            using (var reportMonitorEntities = new STPEntities())
            {
                int totalrecords;
                var data = reportMonitorEntities.FetchHotelMasterGrid(agencyid).ToList().
                AsQueryable().GridCommonSettings(grid, out totalrecords);
                // totalPages rounds up. With 45 records and PageSize 20 the division gives 2.25,
                // so 3 pages; 40 records give exactly 2.
                var result = new
                {
                    totalPages = (int)Math.Ceiling((double)totalrecords / (double)grid.PageSize),
                    currentPage = grid.PageIndex,
                    records = totalrecords,
                    rows = data.Select(host => new
                    {
                        host.HotelId,
                        host.HotelName,
                        host.TemplateType,
                        host.SubAgencyName,
                        host.CountryName,
                        host.CityName,
                        host.StarRating,
                        host.FullAddress,
                        host.Location,
                        host.PropertyType,
                        host.Longitude,
                        host.Lattitude,
                        host.ModifiedBy,
                        host.ModifiedOn,
                        host.CreatedBy,
                        host.CreatedOn
                    }).ToArray()
                };
                var returnData = new JsonResult("");
                return new JsonResult(result);
            }
        }
        /// <summary>
        /// Lists the images of one hotel for a grid. There is no ToList before GridCommonSettings,
        /// so the HotelId filter stays part of the database query.
        /// </summary>
        public static JsonResult FetchHotelImageGridData(GridSettings grid, int HotelId)
        {
            var languageId = CommonBL.GetLanguageId();

            using (var reportMonitorEntities = new STPEntities())
            {
                int totalrecords;
                var data = reportMonitorEntities.Hotel_Image_Master.Where(u => u.HotelId == HotelId).
                AsQueryable().GridCommonSettings(grid, out totalrecords);
                var result = new
                {
                    totalPages = (int)Math.Ceiling((double)totalrecords / (double)grid.PageSize),
                    currentPage = grid.PageIndex,
                    records = totalrecords,
                    rows = data.Select(host => new
                    {
                        host.HotelId,
                        host.HotelImageId,
                        host.Type,
                        host.ImagePath,
                        host.Description,

                    }).ToArray()
                };
                var returnData = new JsonResult("");
                return new JsonResult(result);
            }
        }
        /// <summary>
        /// Adds a new hotel and saves at once. On failure the caller gets a plain Exception
        /// carrying only the original message, without the original exception type or inner
        /// exception.
        /// </summary>
        public static void Insert(Hotel_Master objHotel_Master)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    db.Hotel_Master.Add(objHotel_Master);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Copies the editable fields from the given object onto the stored row. The row is loaded
        /// by FetchById in another context and attached here so this context tracks the changes.
        /// Update then marks the entity modified, so SaveChanges writes all its columns.
        /// </summary>
        public static void Update(Hotel_Master objHotelMaster)
        {
            using (var db = new STPEntities())
            {
                var hotel_Master = HotelMasterBL.FetchById(objHotelMaster.HotelId);
                db.Hotel_Master.Attach(hotel_Master);
                hotel_Master.HotelName = objHotelMaster.HotelName;
                hotel_Master.SubagencyId = objHotelMaster.SubagencyId;
                hotel_Master.CountryCode = objHotelMaster.CountryCode;
                hotel_Master.CityCodeList = objHotelMaster.CityCodeList;
                hotel_Master.StarRating = objHotelMaster.StarRating;
                hotel_Master.FullAddress = objHotelMaster.FullAddress;
                hotel_Master.Location = objHotelMaster.Location;
                hotel_Master.PropertyType = objHotelMaster.PropertyType;
                hotel_Master.Amenities = objHotelMaster.Amenities;
                hotel_Master.Longitude = objHotelMaster.Longitude;
                hotel_Master.Lattitude = objHotelMaster.Lattitude;
                hotel_Master.Phone = objHotelMaster.Phone;
                hotel_Master.Hotel_MapHotelCode = objHotelMaster.Hotel_MapHotelCode;
                hotel_Master.Hotel_MapHotelName = objHotelMaster.Hotel_MapHotelName;
                hotel_Master.Hotel_MapSupplier = objHotelMaster.Hotel_MapSupplier;
                hotel_Master.Resell_HotelAttchment = objHotelMaster.Resell_HotelAttchment;
                hotel_Master.Description = objHotelMaster.Description;
                // ModifiedOn takes the server's local time and ModifiedBy the current user's
                // identity name; whatever the incoming object holds for these two is not used.
                hotel_Master.ModifiedOn = DateTime.Now;
                hotel_Master.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                hotel_Master.TemplateType = objHotelMaster.TemplateType;
                hotel_Master.TemplateName = objHotelMaster.TemplateName;
                hotel_Master.RoomName = objHotelMaster.RoomName;
                hotel_Master.FilterHotelName = objHotelMaster.FilterHotelName;
                hotel_Master.SupplierList = objHotelMaster.SupplierList;
                hotel_Master.ManualSupplier = objHotelMaster.ManualSupplier;
                hotel_Master.IsVisibleForPackage = objHotelMaster.IsVisibleForPackage;
                db.Hotel_Master.Update(hotel_Master);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Deletes a hotel by id; an unknown id finds no row and the method returns without error.
        /// The row comes from FetchById's own context, so it is attached to this context before
        /// Remove.
        /// </summary>
        public static void Delete(int HotelId)
        {
            var hotel_Master = HotelMasterBL.FetchById(HotelId);
            if (hotel_Master != null)
            {
                using (var db = new STPEntities())
                {
                    db.Hotel_Master.Attach(hotel_Master);
                    db.Hotel_Master.Remove(hotel_Master);
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Builds the manual booking grid with optional date filters. Each filter is an exclusive
        /// range and applies only when both of its bounds differ from DateTime.MinValue, so passing
        /// MinValue for either bound turns that filter off. The procedure result is loaded into
        /// memory first, so the filters and paging run as LINQ to Objects.
        /// </summary>
        public static JsonResult FetchManualHotelBookingRecordData(GridSettings grid, DateTime BookingFromDate, DateTime BookingToDate, DateTime check_inFromDate, DateTime check_intoDate, DateTime check_outFromDate, DateTime check_outtoDate, DateTime Night_FromDate, DateTime Night_ToDate)
        {


            // Same agency id rule as in FetchGridData: 0 unless the session holds a non-zero
            // number.
            int agencyid = 0;
            if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
            {
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString())) != 0)
                {
                    agencyid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()));
                }
            }
            using (var reportMonitorEntities = new STPEntities())
            {
                var bookingData = reportMonitorEntities.sp_GetAllManualHotelRecord(agencyid).ToList().AsQueryable();

                // The bounds are strict. With a range of 1 March to 31 March, a booking dated
                // exactly 1 March at midnight is left out, because BookDate must be greater than
                // the start.
                if (BookingFromDate != DateTime.MinValue && BookingToDate != DateTime.MinValue)
                {
                    bookingData= bookingData.Where(c=>c.BookDate>BookingFromDate && c.BookDate < BookingToDate);
                }
                if (check_inFromDate != DateTime.MinValue && check_intoDate != DateTime.MinValue)
                {
                    bookingData = bookingData.Where(c => c.FromDate > check_inFromDate && c.FromDate < check_intoDate);
                }
                if (check_outFromDate != DateTime.MinValue && check_outtoDate != DateTime.MinValue)
                {
                    bookingData = bookingData.Where(c => c.ToDate>check_outFromDate && c.ToDate < check_outtoDate);
                }
                // Keeps stays that start before Night_FromDate and end after Night_ToDate. For
                // nights 10 to 12, a stay from 9 to 13 is kept, but a stay from 10 to 13 is not,
                // since FromDate must be strictly earlier.
                if (Night_FromDate != DateTime.MinValue && Night_ToDate != DateTime.MinValue)
                {
                    bookingData= bookingData.Where(c=>c.FromDate <Night_FromDate && c.ToDate > Night_ToDate);
                }
                int totalrecords;
                var data = bookingData.GridCommonSettings(grid, out totalrecords);

                // For each row on the page, clientName comes from a separate
                // UsersBL.FetchClientNameById call, and RoomNameOnly joins room name and meal plan
                // with a hyphen. Amount is BaseFare and inputVAT, each rounded to two places and
                // then added: 100.456 and 15.004 give 100.46 + 15.00 = 115.46.
                return new JsonResult(new
                {
                    totalPages = (int)Math.Ceiling((double)totalrecords / (double)grid.PageSize),
                    currentPage = grid.PageIndex,
                    records = totalrecords,
                    rows = data.Select(host => new
                    {
                        clientName = UsersBL.FetchClientNameById(host.SubAgencyId, 0),
                        host.BookingId,
                        host.HotelId,
                        host.HotelName,
                        RoomNameOnly = host.RoomDisplayName + "-" + host.MealPlan,
                        Amount = Convert.ToDecimal(Math.Round(Convert.ToDouble(host.BaseFare), 2) + Math.Round(Convert.ToDouble(host.inputVAT), 2)),
                        host.FullName,
                        host.MasterPNRNo,
                        host.Hotel_BookingCode,
                        host.BookDate,
                        host.FromDate,
                        host.ToDate,
                        host.Phone,
                        host.PackageOnRequest,
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Returns every manual booking row for the session agency, without paging or filters, with
        /// Amount filled in by the same two-place rounding used in the grid.
        /// </summary>
        public static List<sp_GetAllManualHotelRecord_Result> FetchManualBookingDetails()
        {
            List<sp_GetAllManualHotelRecord_Result> bookingDetails = new List<sp_GetAllManualHotelRecord_Result>();
            // Same agency id rule as in FetchGridData.
            int agencyid = 0;
            if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
            {
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString())) != 0)
                {
                    agencyid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()));
                }
            }

            using (var db = new STPEntities())
            {
                bookingDetails = db.sp_GetAllManualHotelRecord(agencyid).ToList();
                for (int i = 0; i < bookingDetails.Count; i++)
                {
                    // BaseFare 200.004 and inputVAT 10.006 round to 200.00 and 10.01, so Amount
                    // becomes 210.01.
                    bookingDetails[i].Amount = Convert.ToDecimal(Math.Round(Convert.ToDouble(bookingDetails[i].BaseFare), 2) + Math.Round(Convert.ToDouble(bookingDetails[i].inputVAT), 2));
                }
            }
            return bookingDetails;
        }
        /// <summary>
        /// to get all hotel room record
        /// </summary>
        public static JsonResult FetchManualHotelRoomRecordData(GridSettings grid)
        {
            // Same agency id rule as in FetchGridData.
            int agencyid = 0;
            if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
            {
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString())) != 0)
                {
                    agencyid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()));
                }
            }
            using (var reportMonitorEntities = new STPEntities())
            {
                int totalrecords;
                // The procedure result is loaded into memory and then paged. Each row's clientName
                // is looked up through UsersBL.FetchClientNameById with that row's SubagencyId.
                var data = reportMonitorEntities.sp_GetAll_ManualHotel_Room_Record(agencyid).ToList().
                AsQueryable().GridCommonSettings(grid, out totalrecords);
                var result = new
                {
                    totalPages = (int)Math.Ceiling((double)totalrecords / (double)grid.PageSize),
                    currentPage = grid.PageIndex,
                    records = totalrecords,
                    rows = data.Select(host => new
                    {
                        clientName = UsersBL.FetchClientNameById(host.SubagencyId, 0),
                        host.HotelName,
                        host.RoomName,
                        host.Date,
                        host.Total,
                        host.AddedQty,
                        host.UsedQty,
                        host.HotelRoomId,
                    }).ToArray()
                };
                return new JsonResult(result);
            }
        }
        /// <summary>
        /// Returns an empty string for a null, zero or negative id without querying; otherwise it
        /// returns the name of the first hotel with that id.
        /// </summary>
        public static string FetchHotelNameById(int? HotelId)
        {
            using (var db = new STPEntities())
            {
                if (HotelId != null && HotelId > 0)
                {
                    return db.Hotel_Master.Where(c => c.HotelId == HotelId).FirstOrDefault().HotelName;
                }
                return "";
            }
        }
        /// <summary>
        /// Works like FetchHotelNameById but returns the whole row. It gives null for a null, zero
        /// or negative id and null when no row has the id.
        /// </summary>
        public static Hotel_Master FetchHotel_MasterById(int? HotelId)
        {
            using (var db = new STPEntities())
            {
                if (HotelId != null && HotelId > 0)
                {
                    return db.Hotel_Master.Where(c => c.HotelId == HotelId).FirstOrDefault();
                }
                return null;
            }
        }
        /// <summary>
        /// Gives the same list as FetchAllActive, but does not catch exceptions.
        /// </summary>
        public static List<Hotel_Master> GetAllHotelNamelst()
        {
            using (var db = new STPEntities())
            {
                return db.Hotel_Master.ToList();
            }
        }
        /// <summary>
        /// Lowers both sides before comparing, so "Sea View" matches "SEA VIEW". The object created
        /// first is only a placeholder that the query result replaces.
        /// </summary>
        public static bool CheckHotelExists(string hotelname)
        {
            Hotel_Master objHotels = new Hotel_Master();
            using (var db = new STPEntities())
            {
                objHotels = db.Hotel_Master.Where(x => x.HotelName.ToLower() == hotelname.ToLower()).FirstOrDefault();
            }
            if (objHotels != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Lists a supplier's city mapping rows, waiting synchronously on the async procedure
        /// through Result. MappedorNot "Mapped" keeps rows with a supplier city code, any other
        /// non-empty value keeps rows without one, and null or empty keeps all rows.
        /// </summary>
        public static JsonResult FetchGridMappedCityData(GridSettings grid, string Supplier, string MappedorNot)
        {

            using (var reportMonitorEntities = new STPEntities())
            {
                var result = reportMonitorEntities.Procedures.usp_FetchHotelCityDataBySupplierAsync(Supplier);
                var output = result.Result;
                var da = output.AsQueryable();
                if (!string.IsNullOrEmpty(MappedorNot))
                {
                    if (MappedorNot == "Mapped")
                    {
                        da = da.Where(c => !string.IsNullOrEmpty(c.SupplierCityCode));

                    }
                    else
                    {
                        da = da.Where(c => string.IsNullOrEmpty(c.SupplierCityCode));
                    }
                }
                int totalrecords;
                var data = da.GridCommonSettings(grid, out totalrecords);
                var new_result = new
                {
                    totalPages = (int)Math.Ceiling((double)totalrecords / (double)grid.PageSize),
                    currentPage = grid.PageIndex,
                    records = totalrecords,
                    rows = data.Select(host => new
                    {
                        host.CountryName,
                        host.CityName,
                        host.SupplierCityCode,
                        host.SupplierCountryCode,
                        host.SupplierCityName,
                        host.SupplierCountryName,
                        host.HotelCount
                    }).ToArray()
                };
                var returnData = new JsonResult("");
                return new JsonResult(new_result);
            }

        }

        /// <summary>
        /// Returns a supplier's city mapping info, blocking on the async procedure through Result.
        /// Exceptions are rethrown with throw ex, which restarts the stack trace at this method.
        /// </summary>
        public static List<usp_FetchSupplierCityDataInfoBySupplierResult> FetchSupplierCityHistory(string Supplier)
        {
            try
            {
                using (var reportMonitorEntities = new STPEntities())
                {
                    var result = reportMonitorEntities.Procedures.usp_FetchSupplierCityDataInfoBySupplierAsync(Supplier);
                    var output = result.Result;

                    return output.ToList();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the country rows from usp_FetchHotelCountry, always called with the fixed
        /// argument 1.
        /// </summary>
        public static List<usp_FetchHotelCountry_Result> FetchHotelCityCountry()
        {
            using (var reportMonitorEntities = new STPEntities())
            {
                var result = reportMonitorEntities.usp_FetchHotelCountry(1);
                var output = result;
                return output.ToList();

            }
        }

        /// <summary>
        /// Pages the unmapped cities for a supplier and country and returns only STBEId and
        /// STBECity for each row. Like the other procedure-based grids, it blocks on Result.
        /// </summary>
        public static JsonResult FetchGridUnMappedCityData(GridSettings grid, string Supplier, string Country)
        {
            using (var reportMonitorEntities = new STPEntities())
            {
                var result = reportMonitorEntities.Procedures.usp_FetchUnMappedCityBySupplierAndCountryAsync(Supplier, Country);
                var output = result.Result;
                int totalrecords;
                var data = output.AsQueryable().GridCommonSettings(grid, out totalrecords);
                var new_result = new
                {
                    totalPages = (int)Math.Ceiling((double)totalrecords / (double)grid.PageSize),
                    currentPage = grid.PageIndex,
                    records = totalrecords,
                    rows = data.Select(host => new
                    {
                        host.STBEId,
                        host.STBECity,

                    }).ToArray()
                };
                var returnData = new JsonResult("");
                return new JsonResult(new_result);

            }

        }

        /// <summary>
        /// Pages all supplier cities for a supplier and country and returns each row's supplier
        /// city code, city name and country code.
        /// </summary>
        public static JsonResult FetchAllSupplierCityData(GridSettings grid, string Supplier, string Country)
        {
            using (var reportMonitorEntities = new STPEntities())
            {
                var result = reportMonitorEntities.Procedures.usp_FetchAllSupplierCityBySupplierAndCountryAsync(Supplier, Country);
                var output = result.Result;
                int totalrecords;
                var data = output.AsQueryable().GridCommonSettings(grid, out totalrecords);
                var new_result = new
                {
                    totalPages = (int)Math.Ceiling((double)totalrecords / (double)grid.PageSize),
                    currentPage = grid.PageIndex,
                    records = totalrecords,
                    rows = data.Select(host => new
                    {
                        host.SupplierCityCode,
                        host.SupplierCityName,
                        host.SupplierCountryCode,

                    }).ToArray()
                };
                var returnData = new JsonResult("");
                return new JsonResult(new_result);

            }

        }

        /// <summary>
        /// Writes supplier city and country codes onto HotelCity rows, one UPDATE per item keyed by
        /// CityId. TeamAmerica writes the TA_ columns, HotelBeds the HB_ columns and
        /// MultireisenHotel the Multireisen_ columns; any other supplier uses its own name as the
        /// column prefix.
        /// </summary>
        public static void UpdateHotelCity(List<HotelCityUnMapped> citydata)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(ConfigurationAccessor.Configurations.GetConnectionString("OpendbSTPWSELP"));

            // An exception from any item ends the loop at that item. The empty catch block keeps
            // it from the caller, and updates already run stay in the database.
            try
            {
                string query_tosave = "";
                foreach (HotelCityUnMapped unmappedcity in citydata)
                {
                    if (unmappedcity.Supplier == "TeamAmerica")
                    {
                        query_tosave = "update HotelCity set TA_CityCode = @CityCode,TA_CountryCode = @CountryCode where CityId=@CityId";
                    }
                    else if (unmappedcity.Supplier == "HotelBeds")
                    {
                        query_tosave = "update HotelCity set HB_CityCode = @CityCode,HB_CountryCode = @CountryCode where CityId=@CityId";

                    }
                    else if (unmappedcity.Supplier == "MultireisenHotel")
                    {
                        query_tosave = "update HotelCity set Multireisen_CityCode = @CityCode,Multireisen_CountryCode = @CountryCode where CityId=@CityId";
                    }
                    else
                    {
                        // A supplier name that becomes part of column names must hold only
                        // letters, digits and underscores. Any other name, including null, skips
                        // that item while the loop goes on: "GoGlobal" passes, "Go Global" is
                        // skipped.
                        if (!Regex.IsMatch(unmappedcity.Supplier ?? "", "^[A-Za-z0-9_]+$"))
                        {
                            continue;
                        }
                        query_tosave = "update HotelCity set " + unmappedcity.Supplier + "_CityCode = @CityCode," + unmappedcity.Supplier + "_CountryCode = @CountryCode where CityId=@CityId";
                    }

                    cmd = new SqlCommand(query_tosave, conn);
                    cmd.CommandType = CommandType.Text;
                    // Null codes are sent as empty strings, and CityId is sent as the string form
                    // of STBEId.
                    cmd.Parameters.AddWithValue("@CityCode", unmappedcity.SupplierCityCode ?? "");
                    cmd.Parameters.AddWithValue("@CountryCode", unmappedcity.SupplierCountryCode ?? "");
                    cmd.Parameters.AddWithValue("@CityId", Convert.ToString(unmappedcity.STBEId) ?? "");
                    // The connection is opened and closed around each single update, so every item
                    // runs on its own and no transaction covers the whole list.
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closes a connection left open by a failed update and disposes the command from
                // the last item; each earlier command was replaced by the next one.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Inserts a city and country into HotelCity unless a row with the same city name and
        /// country name already exists; the check and the insert run as one SQL batch. Both names
        /// are upper-cased, and the same values are also stored in the Arb columns.
        /// </summary>
        public static void AddNewHotelCity(AddHotelCity addHotelCity)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(ConfigurationAccessor.Configurations.GetConnectionString("OpendbSTPWSELP"));
            string query_tosave = "";
            try
            {

                query_tosave = "If Not Exists (Select * From HotelCity Where CityName =@CityName And CountryName = @CountryName) BEGIN " +
                    "insert into HotelCity(CountryName,CountryNameArb,CityName,CityNameArb) Values(@CountryName,@CountryName,@CityName,@CityName) END";

                cmd = new SqlCommand(query_tosave, conn);
                cmd.CommandType = CommandType.Text;
                // A null STBECityName or STBECountryName throws here. The empty catch swallows it,
                // so nothing is inserted and the caller gets no error.
                cmd.Parameters.AddWithValue("@CityName", addHotelCity.STBECityName.ToUpper());
                cmd.Parameters.AddWithValue("@CountryName", addHotelCity.STBECountryName.ToUpper());
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception)
            {

            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Sets one supplier's city and country codes to empty strings on every HotelCity row with
        /// the given city and country names. It picks the columns by the same supplier rules as
        /// UpdateHotelCity.
        /// </summary>
        public static void RemoveMappedHotelCity(string Cityname, string CountryName, string Supplier)
        {

            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(ConfigurationAccessor.Configurations.GetConnectionString("OpendbSTPWSELP"));

            try
            {
                string query_tosave = "";
                if (Supplier == "TeamAmerica")
                {
                    // The table is named with its database and schema, so the update targets
                    // OpendbSTPWSELP.dbo.HotelCity whatever the connection's default database is.
                    query_tosave = "update OpendbSTPWSELP.dbo.HotelCity set TA_CityCode = '',TA_CountryCode = '' where CityName=@CityName and CountryName=@CountryName";
                }
                else if (Supplier == "HotelBeds")
                {
                    query_tosave = "update OpendbSTPWSELP.dbo.HotelCity set HB_CityCode = '',HB_CountryCode = '' where CityName=@CityName and CountryName=@CountryName";

                }
                else if (Supplier == "MultireisenHotel")
                {
                    query_tosave = "update OpendbSTPWSELP.dbo.HotelCity set Multireisen_CityCode = '',Multireisen_CountryCode = '' where CityName=@CityName and CountryName=@CountryName";
                }
                else
                {
                    // A supplier name with any character other than a letter, digit or underscore
                    // ends the method before any SQL runs. The finally block still runs and
                    // disposes the unused command.
                    if (!Regex.IsMatch(Supplier ?? "", "^[A-Za-z0-9_]+$"))
                    {
                        return;
                    }
                    query_tosave = "update OpendbSTPWSELP.dbo.HotelCity set " + Supplier + "_CityCode = ''," + Supplier + "_CountryCode = '' where CityName=@CityName and CountryName=@CountryName";
                }

                cmd = new SqlCommand(query_tosave, conn);
                cmd.CommandType = CommandType.Text;
                // Null names are sent as empty strings, which match only rows whose names are
                // empty.
                cmd.Parameters.AddWithValue("@CityName", Cityname ?? "");
                cmd.Parameters.AddWithValue("@CountryName", CountryName ?? "");
                // Any error while opening the connection or running the update is swallowed by the
                // empty catch, and the finally block closes the connection if it is still open.
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception)
            {

            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                cmd.Dispose();
            }
        }
    }
}
