/*
 * Builds the hotel search results page and looks up reference data for hotel booking screens.
 * FetchAllPagedHotelList runs a fresh search or reloads the stored list from session, applies any
 * stored filter, sorts on request, saves the full list back to session, and returns one 50-row
 * page through GetRecordsForPage. FilterOrderResult and FilterOrderFromRoomDetails narrow the
 * session's hotel list and room details to the items of the booking held in session. The remaining
 * methods each open their own STPEntities context to read titles, countries, cities or
 * stored-procedure rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalviNex.Hotel;
using ZentaVik;
using ObbeMex;
using ObbeMex.Hotel;
using TalviNex;
using STPSessionHelper;
using Webdiyer.WebControls.Mvc;
using MELTAFEN.Models;
using System.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Data.OleDb;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.Hotel
{
    public partial class HotelCommonBL
    {
        public static List<usp_fetchRateTigerHotelDetailsResult> GetRateTiger_HotelDetails(string CityCode, string Rating, string hotelName)
        {
            List<usp_fetchRateTigerHotelDetailsResult> lstHotel = new List<usp_fetchRateTigerHotelDetailsResult>();
            // Blocks on the async stored-procedure call through Result. A null result gives an
            // empty list, so callers never get null from this method.
            var hotelResult = new STPEntities().Procedures.usp_fetchRateTigerHotelDetailsAsync
                  (CityCode, Rating, hotelName, null);
            var hotel = hotelResult.Result;
            if (hotel != null) { lstHotel = hotel.ToList(); }
            return lstHotel;
        }
        public static PagedList<Hotel_Search_Result> FetchAllPagedHotelList(Hotel_Search_RQ objHotel_Search_RQ, bool IsRefreshSession, string? SortColum=null, string? SortOrder=null)
        {
            // An empty or missing Giata_IsActive setting is read as 0.
            int IsGiataActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Giata_IsActive")) ? "0" : Shared.Value("Giata_IsActive"));
            using (STPEntities objData = new STPEntities())
            {

                List<Hotel_Search_Result> lstHotel = new List<Hotel_Search_Result>();
                if (IsRefreshSession)
                {
                    // A refresh runs a new search, and its results replace the list stored in
                    // session under ALHotels.
                    lstHotel = Hotel_Search_WS.Search(objHotel_Search_RQ);

                    if (Shared.Value("MISC_DefaultSortingbyPrefer") == "1")
                    {
                        // With prefer-sorting on, the session copy is ordered by PreferedNo,
                        // highest first. The local lstHotel keeps the search's own order for the
                        // rest of this call.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ALHotels.ToString(), lstHotel.OrderByDescending(c => c.PreferedNo).ToList());

                    }
                    else
                    {
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ALHotels.ToString(), lstHotel);

                    }
                }
                else
                {
                    // Without a refresh, the list comes from the one saved in session by an
                    // earlier refreshed call. Prefer-sorting is then applied to the local list as
                    // well.
                    lstHotel = STPSessionHelper.SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.ALHotels.ToString());
                    if (Shared.Value("MISC_DefaultSortingbyPrefer") == "1")
                    {
                        lstHotel = lstHotel.OrderByDescending(c => c.PreferedNo).ToList();
                    }
                }

                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.AHotelSearchFilter.ToString()) != null)
                {
                    // When a filter is stored in session, the list is replaced by FilterResult's
                    // output. FilterResult receives only the filter, not lstHotel, so the list
                    // built above is not passed to it.
                    lstHotel = FilterResult(STPSessionHelper.SessionHelper.GetObjectFromJson<HotelSearchFilter>(En_Session.AHotelSearchFilter.ToString()));
                }

                //Sorting with column
                if (SortColum != null && SortOrder != null)
                {
                    // Any SortOrder other than "asc" sorts descending. The IsPreferred check is
                    // followed by a plain if, but the later column tests cannot match once this
                    // one has.
                    if (SortColum == En_HotelSortOrderColumn.IsPreferred.ToString())
                    {
                        if (SortOrder == "asc")
                        {
                            // False sorts before true. Here the key is false for preferred hotels,
                            // and in the descending branch it is true for them, so both directions
                            // put preferred hotels first.
                            lstHotel = lstHotel.OrderBy(c => c.Is_Preferred != true).ToList();
                        }
                        else
                        {
                            lstHotel = lstHotel.OrderByDescending(c => c.Is_Preferred == true).ToList();
                        }
                    }
                    if (SortColum == En_HotelSortOrderColumn.Price.ToString())
                    {
                        if (SortOrder == "asc")
                        {
                            lstHotel = lstHotel.OrderBy(c => c.PriceFrom).ToList();
                        }
                        else
                        {
                            lstHotel = lstHotel.OrderByDescending(c => c.PriceFrom).ToList();
                        }
                    }
                    else if (SortColum == En_HotelSortOrderColumn.HotelName.ToString())
                    {
                        if (SortOrder == "asc")
                        {
                            lstHotel = lstHotel.OrderBy(c => c.HotelName).ToList();
                        }
                        else
                        {
                            lstHotel = lstHotel.OrderByDescending(c => c.HotelName).ToList();
                        }
                    }
                    else if (SortColum == En_HotelSortOrderColumn.Category.ToString())
                    {
                        if (SortOrder == "asc")
                        {
                            // Categories are compared as text, so a category of "10" orders before
                            // "9".
                            lstHotel = lstHotel.OrderBy(c => Convert.ToString(c.HotelCategory)).ToList();
                        }
                        else
                        {
                            lstHotel = lstHotel.OrderByDescending(c => Convert.ToString(c.HotelCategory)).ToList();
                        }
                    }
                }

                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.AHotelSearchFilter.ToString()) == null)
                {
                    // The full sorted list, before paging, is saved under ALHotelDetails only when
                    // no filter is stored in session.
                    STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ALHotelDetails.ToString(), lstHotel);
                }


                // Paging is done here with a fixed page of 50, so PagedList below gets only the
                // page's rows. It is told the page size is 50 and the total is the request's
                // TotalHotels, so the pager's page count comes from that total, not from this
                // list. A null PageId means page 1.
                lstHotel = GetRecordsForPage(objHotel_Search_RQ.PageId == null ? 1 : (int)objHotel_Search_RQ.PageId, lstHotel);

                return new PagedList<Hotel_Search_Result>(lstHotel, (objHotel_Search_RQ.PageId == null ? 1 : (int)objHotel_Search_RQ.PageId), Convert.ToInt32(En_PageSize.Fifty), (int)objHotel_Search_RQ.TotalHotels);

            }
        }

        public static List<Hotel_Search_Result> GetRecordsForPage(int pageNum, List<Hotel_Search_Result> lstHotel)
        {
            List<Hotel_Search_Result> dataPage = new List<Hotel_Search_Result>();
            try
            {
                // Despite its name, this is the row offset. Page 3 skips (3 - 1) * 50 = 100 rows
                // and takes rows 101 to 150, and page 1 skips none.
                int pageSize = (pageNum - 1) * Convert.ToInt32(En_PageSize.Fifty);

                // A page past the end yields an empty list. A page of 0 or below gives a negative
                // skip, which Skip treats as zero, so it returns the first 50 rows.
                dataPage = lstHotel.Select(rec => rec).Skip(pageSize).Take(Convert.ToInt32(En_PageSize.Fifty)).ToList<Hotel_Search_Result>();
            }
            catch
            {
            }
            // Any exception, such as a null list, is swallowed and leaves the empty list as the
            // result.
            return dataPage;
        }

        public static List<string> FetchTitles()
        {
            using (STPEntities _dbContext = new STPEntities())
            {
                // The code type is lower-cased here and on the column, so the match ignores case.
                // Only English-language entries are read.
                string Type = En_Hotel_InternalCodeTypes.Title.ToString().ToLower();
                int langId = OBVATOStaticData.ST_Language_English_Id;
                // Returns the names of all Title codes, ordered alphabetically.
                return (from c in _dbContext.Hotel_DOTW_InternalCode where c.CodeType.ToLower() == Type && c.LanguageId == langId orderby c.CodeName select c.CodeName).ToList();
            }
        }

        public static string FetchTitlesByName(string Title)
        {
            using (STPEntities _dbContext = new STPEntities())
            {
                string Type = En_Hotel_InternalCodeTypes.Title.ToString().ToLower();
                int langId = OBVATOStaticData.ST_Language_English_Id;
                // Matches the given title without regard to case and returns the name as stored,
                // or null when none matches.
                return (from c in _dbContext.Hotel_DOTW_InternalCode where c.CodeType.ToLower() == Type && c.LanguageId == langId && c.CodeName.ToLower() == Title.ToLower() select c.CodeName).FirstOrDefault();
            }
        }

        public static List<Country> FetchCountry()
        {
            using (STPEntities _dbContext = new STPEntities())
            {
                // Uses the current language from CommonBL.
                int? langaugeId = CommonBL.GetLanguageId();
                // Only countries with a DOTW code are listed. A null DisplayNo counts as 9999, so
                // countries with a lower DisplayNo come first in that order, and ties are ordered
                // by name.
                List<Country> lstCountry = (from c in _dbContext.Country where c.LanguageId == langaugeId && c.DOTW_CountryCode != null select c).OrderBy(c => c.DisplayNo != null ? c.DisplayNo : 9999).ThenBy(c => c.CountryName).ToList();
                _dbContext.Dispose();
                return lstCountry;
            }
        }

        public static List<Country> FetchCountry(int LanguageId)
        {
            using (STPEntities _dbContext = new STPEntities())
            {
                // Same filter and ordering as the parameterless overload, but for the language
                // passed in.
                List<Country> lstCountry = (from c in _dbContext.Country where c.LanguageId == LanguageId && c.DOTW_CountryCode != null select c).OrderBy(c => c.DisplayNo != null ? c.DisplayNo : 9999).ThenBy(c => c.CountryName).ToList();
                return lstCountry;
            }
        }

        public static List<Country> FetchCountry_Nationality()
        {
            using (STPEntities _dbContext = new STPEntities())
            {
                int? langaugeId = CommonBL.GetLanguageId();
                // Unlike FetchCountry, this keeps countries that have a CountryCode, whether or
                // not they have a DOTW code.
                List<Country> lstCountry = (from c in _dbContext.Country where c.LanguageId == langaugeId && c.CountryCode != null select c).OrderBy(c => c.DisplayNo != null ? c.DisplayNo : 9999).ThenBy(c => c.CountryName).ToList();
                return lstCountry;
            }
        }

        public static string FetchCountryCode_Nationality(string CountryCode)
        {
            using (STPEntities _dbContext = new STPEntities())
            {
                int? langaugeId = CommonBL.GetLanguageId();
                // Maps a CountryCode to that country's DOTW code in the current language.
                // SingleOrDefault expects at most one matching row.
                return (from c in _dbContext.Country where c.LanguageId == langaugeId && c.CountryCode != null && c.CountryCode == CountryCode select c).SingleOrDefault().DOTW_CountryCode;
            }
        }

        public static string FetchCountryCode_Residence(string CountryCode)
        {
            using (STPEntities _dbContext = new STPEntities())
            {
                int? langaugeId = CommonBL.GetLanguageId();
                // Returns the CountryCode of the matched row in the current language, so the
                // result equals the input when a row is found.
                return (from c in _dbContext.Country where c.LanguageId == langaugeId && c.CountryCode != null && c.CountryCode == CountryCode select c).SingleOrDefault().CountryCode;
            }
        }

        /// <summary>
        /// If data not found then it will return empty string as ",".
        /// </summary>
        /// <param name="CityName"></param>
        /// <returns>CityName-Code-Id,Country-Code,Id </returns>
        public static string FetchDotwDestinationDetails(string CityName)
        {
            City objCity = null;
            Country objCountry = null;
            string cityDetails = "";
            string CountryDetails = "";
            using (STPEntities _dbContext = new STPEntities())
            {
                int? langaugeId = CommonBL.GetLanguageId();
                // The city is the first with exactly this name, whatever its language.
                objCity = (from c in _dbContext.City where c.CityName == CityName select c).FirstOrDefault();
                if (objCity != null)
                {
                    // The country is looked up by the city's country name, in the current
                    // language, among countries with a DOTW code.
                    objCountry = (from c in _dbContext.Country where c.LanguageId == langaugeId && c.DOTW_CountryCode != null && c.CountryName == objCity.CountryName select c).FirstOrDefault();
                }

            }
            if (objCity != null)
            {
                cityDetails = objCity.CityName + "-" + objCity.CityCode + "-" + objCity.CityId;
            }
            if (objCountry != null)
            {
                CountryDetails = objCountry.CountryName + "-" + objCountry.CountryCode + "-" + objCountry.CountryId;
            }
            // Each half is empty when its lookup fails. For example, a city "X" with code "C1" and
            // id 7 whose country is not found gives "X-C1-7,".
            return cityDetails + "," + CountryDetails;

        }


        public static PagedList<Hotel_Search_Result> FilterOrderResult()
        {
            // The booking held in session under BookingId supplies the rating, name, code and
            // supplier to match.
            BookMaster objFilter = STPSessionHelper.SessionHelper.GetObjectFromJson<BookMaster>(En_Session.BookingId.ToString());
            List<Hotel_Search_Result> lstHotels = STPSessionHelper.SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.ALHotels.ToString());
            List<Hotel_Search_Result> lstFilteredhotel = new List<Hotel_Search_Result>();
            foreach (var item in lstHotels)
            {
                // Each hotel from the ALHotels session list is rebuilt through the
                // Hotel_Search_Result constructor before filtering and flagging.
                lstFilteredhotel.Add(new Hotel_Search_Result(item));
            }
            // Keeps only hotels whose category, name, code and ServiceType all equal the booking's
            // rating, name, code and supplier.
            lstFilteredhotel = lstFilteredhotel.Where(c => c.HotelCategory == objFilter.HotelRating && c.HotelName == objFilter.HotelName && c.HotelCode == objFilter.HotelCode && c.ServiceType == objFilter.Supplier).ToList();
            if (lstFilteredhotel != null && lstFilteredhotel.Count > 0)
            {
                lstFilteredhotel.ForEach(cc => { cc.IsHotelQuote = true; });
            }
            // The result is a single page with page size 5000 and a total of 1.
            return new PagedList<Hotel_Search_Result>(lstFilteredhotel, 1, 5000, 1);
        }

        public static Hotel_RoomDetail_Result FilterOrderFromRoomDetails()
        {
            Hotel_RoomDetail_Result objSessionHotelRoomDetails = STPSessionHelper.SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.AHotelRoomDetail.ToString());
            Hotel_RoomDetail_Result objSessionHotelRoomDetailsFiltered = null;
            // This value is not read later in the method.
            string DecimalFormat = string.IsNullOrEmpty(Shared.Value("Currency_DecimalDigit_Format").ToString()) ? "2" : "";
            try
            {
                bool _isflag = false;


                STPEntities _dbcontext = new STPEntities();
                BookMaster objFilter = STPSessionHelper.SessionHelper.GetObjectFromJson<BookMaster>(En_Session.BookingId.ToString());
                // Reads the booking's passenger rows, one source of room type, category and base
                // fare each.
                List<BookPaxDetails> lstPax = _dbcontext.BookPaxDetails.Where(c => c.BookingId == objFilter.BookingId).ToList();
                objSessionHotelRoomDetailsFiltered = new Hotel_RoomDetail_Result();
                // The filtered result reuses the session's hotel detail and starts with an empty
                // room list.
                objSessionHotelRoomDetailsFiltered.HotelDetail = new Hotel_Search_Result(objSessionHotelRoomDetails.HotelDetail);
                objSessionHotelRoomDetailsFiltered.RoomList = new List<RoomDetail>();
                
                int i = 0;
                foreach (RoomDetail item in objSessionHotelRoomDetails.RoomList)
                {
                    _isflag = false;
                    foreach (BookPaxDetails objPax in lstPax)
                    {
                        _isflag = false;
                        // A room matches a pax row when one of its room types has the pax RoomType
                        // name.
                        foreach (var item2 in item.RoomTypeList.Where(c => c.RoomTypeName == objPax.RoomType))
                        {
                            if (item2.RateBasisList != null)
                            {
                                // A rate basis matches the pax RoomCategory by name and the
                                // BaseFare by original price. A null BaseFare is compared as 0.
                                foreach (var item3 in item2.RateBasisList.Where(c => c.RateBasisName == objPax.RoomCategory.ToString() && c.OrignalPrice == objPax.BaseFare.GetValueOrDefault()))
                                {
                                    objSessionHotelRoomDetailsFiltered.RoomList.Add(item);
                                    // The added room's room types are cut down to the single
                                    // matching room type.
                                    objSessionHotelRoomDetailsFiltered.RoomList[objSessionHotelRoomDetailsFiltered.RoomList.Count - 1].RoomTypeList = new List<RoomType>();
                                    objSessionHotelRoomDetailsFiltered.RoomList[objSessionHotelRoomDetailsFiltered.RoomList.Count - 1].RoomTypeList.Add(item2);
                                    _isflag = true;
                                }
                                // Once a room type matches, this break and the one below stop
                                // checking further room types and pax rows for this room.
                                if (_isflag) { break; }
                            }
                        }
                        if (_isflag) { break; }
                    }
                    
                    i++;
                }
                return objSessionHotelRoomDetailsFiltered;
            }
            catch (Exception ex)
            {
                // On any exception, the unfiltered room details from session are returned.
                return objSessionHotelRoomDetails;
            }
        }
    }
}
