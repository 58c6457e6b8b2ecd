/*
 * Sets the refund-protection service rate on the hotel search request held in session, renders the
 * guest review and payment partials, and serves resale hotel deals. The three refund methods share
 * one rule: a parsed service-rate setting wins, otherwise the mandatory or optional premium
 * setting applies, and only the RES_HYP supplier value gives a non-zero rate. The deal actions
 * load resale hotels, add a service amount for auto-discount B2B pricing and filter by
 * destination. SearchManualHotel turns one deal into a search and redirects to Details, while
 * CopyHotelDetailsToMaster copies supplier details and downloaded images into a hotel master
 * record.
 */
using System;
using System.IO;
using System.Net;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Xml.Linq;

using STPSessionHelper;
using ZendeFen.Classes;

using VALDEDOR;
using VALDEDOR.CMS;
using VALDEDOR.Hotel;

using MELTAFEN.Data;
using MELTAFEN.Models;

using TalviNex;
using TalviNex.Hotel;

using ZentaVik;

using ObbeMex;



using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;


using static TalviNex.Hotel.Hotel_Master_Request;

using System.Transactions;

namespace ZendeFen.Areas.Hotel.Controllers
{
    public partial class HomeController : BaseController
    {
        #region :: ACTION RESULT ::

        #region Auth -1 : Supplier - Sits
        /// <summary>
        /// Reads the passenger and search requests from session, sets the refund-protection fields
        /// on the search request, stores it back under the same key so later steps read the new
        /// rate, and renders a review partial with the passenger request as model.
        /// </summary>
        public ActionResult SetRefundBookingPrice(string RefundBookingSupplier)
        {
            string strB2CVerticalFareType = string.Empty;
            // An empty setting counts as "0"; only the exact value "1" selects the vertical review
            // partial below.
            strB2CVerticalFareType = string.IsNullOrEmpty(Shared.Value("B2C_VerticalFareInfo")) ? "0" : Shared.Value("B2C_VerticalFareInfo");
            PassengerDetailsRequest objRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.Session_PassengerDetailsRequest.ToString());
            Hotel_Search_RQ objHotel_Search = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Session_HotelSearch_RQ.ToString());
            try
            {
                // Only the RES_HYP provider name turns refund protection on; any other value,
                // including null or empty, sets the rate to zero and the supplier to an empty
                // string.
                if (RefundBookingSupplier == En_Provider.RES_HYP.ToString())
                {
                    string strMandatory = Shared.Value("RefundProtect_IsMandetory");
                    string strM_rate = Shared.Value("RefundProtect_MandatoryPremiumRate");
                    string strO_rate = Shared.Value("RefundProtect_OptionalPremiumRate");
                    string strS_Rate = string.IsNullOrEmpty(Shared.Value("RefundProtect_ServiceRate")) ? "" : Shared.Value("RefundProtect_ServiceRate").ToString();
                    // An explicit service-rate setting wins. Example: "2.5" parses to 2.5 and is
                    // used as is; an empty setting fails TryParse, leaving ServiceRate at 0 until
                    // the premium fallback below replaces it. Parsing follows the current culture.
                    decimal ServiceRate; bool isRateParsed = decimal.TryParse(strS_Rate, out ServiceRate);
                    if (!isRateParsed)
                    {
                        // Fallback: a mandatory flag of "1" picks the mandatory premium rate, and
                        // any other flag value picks the optional one. A non-numeric premium
                        // setting makes Convert.ToDecimal throw, so the catch below leaves both
                        // search fields as they were.
                        if (strMandatory == "1")
                        {
                            ServiceRate = Convert.ToDecimal(strM_rate);
                        }
                        else
                        {
                            ServiceRate = Convert.ToDecimal(strO_rate);
                        }
                    }
                    objHotel_Search.RefundBookingServiceRate = ServiceRate;
                    objHotel_Search.RefundBookingSupplier = En_Provider.RES_HYP.ToString();
                }
                else
                {
                    objHotel_Search.RefundBookingServiceRate = decimal.Zero;
                    objHotel_Search.RefundBookingSupplier = string.Empty;
                }
            }
            catch (Exception ex) { }
            // This runs even when the try block threw, so the session keeps whatever fields were
            // set before the failure.
            SessionHelper.SetObjectAsJson(En_Session.Session_HotelSearch_RQ.ToString(), objHotel_Search);

            GetPaymentGateway();
            if (strB2CVerticalFareType == "1")
            {
                return RenderPartialView("Guests", "_GuestVerticalReview", objRequest);
            }
            else
            {
                return RenderPartialView("Guests", "_GuestReview", objRequest);
            }
        }

        /// <summary>
        /// Same rate rule as SetRefundBookingPrice, for the B2B flow: it saves the search request
        /// to session and always renders the standard _GuestReview partial, with no fare-type
        /// setting read.
        /// </summary>
        public ActionResult SetRefundBookingPriceForB2B(string RefundBookingSupplier)
        {
            PassengerDetailsRequest objRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.Session_PassengerDetailsRequest.ToString());
            Hotel_Search_RQ objHotel_Search = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Session_HotelSearch_RQ.ToString());
            try
            {
                if (RefundBookingSupplier == En_Provider.RES_HYP.ToString())
                {
                    string strMandatory = Shared.Value("RefundProtect_IsMandetory");
                    string strM_rate = Shared.Value("RefundProtect_MandatoryPremiumRate");
                    string strO_rate = Shared.Value("RefundProtect_OptionalPremiumRate");
                    string strS_Rate = string.IsNullOrEmpty(Shared.Value("RefundProtect_ServiceRate")) ? "" : Shared.Value("RefundProtect_ServiceRate").ToString();
                    decimal ServiceRate; bool isRateParsed = decimal.TryParse(strS_Rate, out ServiceRate);
                    if (!isRateParsed)
                    {
                        if (strMandatory == "1")
                        {
                            ServiceRate = Convert.ToDecimal(strM_rate);
                        }
                        else
                        {
                            ServiceRate = Convert.ToDecimal(strO_rate);
                        }
                    }
                    objHotel_Search.RefundBookingServiceRate = ServiceRate;
                    objHotel_Search.RefundBookingSupplier = En_Provider.RES_HYP.ToString();
                }
                else
                {
                    objHotel_Search.RefundBookingServiceRate = decimal.Zero;
                    objHotel_Search.RefundBookingSupplier = string.Empty;
                }
            }
            catch (Exception ex) { }
            SessionHelper.SetObjectAsJson(En_Session.Session_HotelSearch_RQ.ToString(), objHotel_Search);
            GetPaymentGateway();
            return RenderPartialView("Guests", "_GuestReview", objRequest);

        }
        /// <summary>
        /// Applies the same refund-protection rule to a search request the caller passes in. It
        /// neither reads nor writes session, so the caller must store the object if the change is
        /// to outlast the request.
        /// </summary>
        public void SetdefaultRefundBookingPrice(string RefundBookingSupplier, Hotel_Search_RQ objHotel_Search)
        {
            try
            {
                if (RefundBookingSupplier == En_Provider.RES_HYP.ToString())
                {
                    string strMandatory = Shared.Value("RefundProtect_IsMandetory");
                    string strM_rate = Shared.Value("RefundProtect_MandatoryPremiumRate");
                    string strO_rate = Shared.Value("RefundProtect_OptionalPremiumRate");
                    string strS_Rate = string.IsNullOrEmpty(Shared.Value("RefundProtect_ServiceRate")) ? "" : Shared.Value("RefundProtect_ServiceRate").ToString();
                    decimal ServiceRate; bool isRateParsed = decimal.TryParse(strS_Rate, out ServiceRate);
                    if (!isRateParsed)
                    {
                        if (strMandatory == "1")
                        {
                            ServiceRate = Convert.ToDecimal(strM_rate);
                        }
                        else
                        {
                            ServiceRate = Convert.ToDecimal(strO_rate);
                        }
                    }
                    objHotel_Search.RefundBookingServiceRate = ServiceRate;
                    objHotel_Search.RefundBookingSupplier = En_Provider.RES_HYP.ToString();
                }
                else
                {
                    objHotel_Search.RefundBookingServiceRate = decimal.Zero;
                    objHotel_Search.RefundBookingSupplier = string.Empty;
                }
            }
            catch (Exception ex) { }
        }
        #endregion

        #region Auth -2 : PG - Payment

        /// <summary>
        /// Puts the card list in ViewBag and renders the payment partial with a null model, so the
        /// view gets its data from ViewBag rather than a model.
        /// </summary>
        public ActionResult GuestsPaymentDetails()
        {
            ViewBag.CardMasterList = VALDEDOR.CommonBL.GetCardDetails();
            GetPaymentGateway();
            Hotel_Search_RQ objHotel_Search = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Session_HotelSearch_RQ.ToString());
            return RenderPartialView("Guests", "_GuestsPaymentDetails", null);
        }
        #endregion

        #region Auth -3: CommonRelated Action
        [HttpPost]
        public JsonResult GetCouponList(string term)
        {
            // The coupon lookup is limited to the hotel module by passing the module name string
            // along with the typed term.
            return VALDEDOR.CouponCodeMasterBL.FetchCouponCode(term, En_STP_Module.Hotel.ToString());
        }
        #endregion

        #region Auth-4. Hotel Deal And ManualHotel Search
        /// <summary>
        /// Lists resale hotel deals for the manual deals page. Prices are adjusted before the
        /// destination filter, so every resale hotel gets its B2B lookup even when it is then
        /// filtered out; HotelDealsResult does the same steps in the opposite order.
        /// </summary>
        public ActionResult HotelDeals(string Hoteldestination = "", int LanguageId = 1, int MobileAccess = 0)
        {
            List<Hotel_ServiceRule> lstServiceRule = VALDEDOR.Hotel.HotelServiceRuleBL.FetchAllActive();
            List<Sp_FetchResellHotel_Result> lstresellhotel = VALDEDOR.Hotel.HotelCommonBL.GetAllSellHotel();
            decimal dsameresell = 0;
            foreach (var item in lstresellhotel)
            {
                // The B2B registration is matched by the resale hotel's ID. Deals with no
                // registration, or with any pricing type other than the exact lowercase
                // "autodiscount", keep their stored Amount.
                var objb2B = VALDEDOR.RequestedUserBL.FetchB2BRegistrationByResell_ServiceID(item.Hotelid);
                if (objb2B != null)
                {
                    if (objb2B.PricingType == "autodiscount")
                    {
                        // The service amount is added to the price: a deal of 100 with a service
                        // amount of 12 shows 112. dsameresell is overwritten for each item and
                        // never accumulates.
                        dsameresell = VALDEDOR.Hotel.HotelServiceRuleBL.ApplyServiceOnResellHotelDeals(item);
                        item.Amount = item.Amount + dsameresell;
                    }
                }

            }

            if (!string.IsNullOrEmpty(Hoteldestination))
            {
                // This is an exact, case-sensitive match on HotelLocation; an empty destination
                // keeps all deals.
                lstresellhotel = lstresellhotel.Where(x => x.HotelLocation == Hoteldestination).ToList();
            }

            //Check Session Script
            try
            {
                // These session writes are driven by the query string, not by the method
                // parameters. MobileAccess "1" stores "True" and any other value stores "False",
                // while LanguageId is stored as the raw string. Keys missing from the query leave
                // the existing session values as they are.
                if (this.Request.Query.Count > 0)
                {
                    if (this.Request.Query.Keys.Count() > 0)
                    {
                        ICollection<string> c = this.Request.Query.Keys;
                        if (c.Contains("MobileAccess"))
                        {
                            bool status = false;
                            string _MobileAccess = this.Request.Query["MobileAccess"].ToString();
                            if (_MobileAccess == "1")
                            { status = true; }
                            else { status = false; }
                            HttpContextHelper.Current.Session.SetString(En_Session.Session_MobileAccess.ToString(), status.ToString());
                        }
                    }
                    if (this.Request.Query.Keys.Count() > 0)
                    {
                        ICollection<string> c = this.Request.Query.Keys;
                        if (c.Contains("LanguageId"))
                        {
                            string _LanguageId = this.Request.Query["LanguageId"].ToString();
                            HttpContextHelper.Current.Session.SetString(En_Session.Session_LanguageId.ToString(), _LanguageId);
                        }
                    }
                }
            }
            catch (Exception ex) { }
            return RenderPartialView("Search", "ManualHotelDeals", lstresellhotel);
        }
        /// <summary>
        /// Returns only the results partial for a destination. Here the filter runs first, so only
        /// matching deals get the auto-discount lookup.
        /// </summary>
        public ActionResult HotelDealsResult(string Hoteldestination = "")
        {
            List<Hotel_ServiceRule> lstServiceRule = VALDEDOR.Hotel.HotelServiceRuleBL.FetchAllActive();
            List<Sp_FetchResellHotel_Result> lstresellhotel = VALDEDOR.Hotel.HotelCommonBL.GetAllSellHotel();

            if (!string.IsNullOrEmpty(Hoteldestination))
            {
                lstresellhotel = lstresellhotel.Where(x => x.HotelLocation == Hoteldestination).ToList();
            }
            decimal dsameresell = 0;
            foreach (var item in lstresellhotel)
            {
                var objb2B = VALDEDOR.RequestedUserBL.FetchB2BRegistrationByResell_ServiceID(item.Hotelid);
                if (objb2B != null && objb2B.PricingType == "autodiscount")
                {
                    dsameresell = VALDEDOR.Hotel.HotelServiceRuleBL.ApplyServiceOnResellHotelDeals(item);
                    item.Amount = item.Amount + dsameresell;
                }

            }
            return RenderPartialView("Search", "_ManualHotelDealsResult", lstresellhotel);
        }
        /// <summary>
        /// Builds a new search request from one resale deal, runs the policy and search steps,
        /// narrows the session results to that hotel and loads its details before redirecting to
        /// Details. If there is no deal with this ID (FirstOrDefault gives null) or no result with
        /// the deal's hotel name, the catch puts the message in TempData and redirects to
        /// HotelDeals.
        /// </summary>
        public ActionResult SearchManualHotel(int SellHotelID)
        {

            try
            {
                List<Sp_FetchResellHotel_Result> lstresellhotel = VALDEDOR.Hotel.HotelCommonBL.GetAllSellHotel();
                Sp_FetchResellHotel_Result hoteldata = new Sp_FetchResellHotel_Result();
                hoteldata = lstresellhotel.Where(x => x.Hotelid == SellHotelID).FirstOrDefault();
                Hotel_Search_RQ objHotel_Search = new Hotel_Search_RQ();
                objHotel_Search.CheckInDate = Convert.ToDateTime(hoteldata.ChekinDate);
                objHotel_Search.CheckOutDate = Convert.ToDateTime(hoteldata.CheckOutdate);
                objHotel_Search.Destination = hoteldata.HotelLocation;
                objHotel_Search.Nationality_DOTWCode = "6";
                objHotel_Search.CountryOfResidence_DOTWCode = "6";
                // Nights are the whole days between the two dates, and the cast truncates.
                // Check-in on the 10th and check-out on the 13th gives 3, and a 2.5-day span gives
                // 2.
                TimeSpan diff = Convert.ToDateTime(hoteldata.CheckOutdate) - Convert.ToDateTime(hoteldata.ChekinDate);
                objHotel_Search.Night = (int)diff.TotalDays;

                // One room is built with the deal's adult count; no child details are set.
                Room objRoom = new Room();
                List<Room> objRoomList = new List<Room>();
                objRoom.NumberOfAdult = (short)hoteldata.Adult;
                objRoomList.Add(objRoom);
                objHotel_Search.RoomDetail = objRoomList;

                objHotel_Search.SelectedSupplier = "ManualBooking_Hotel";

                string s = PolicyMessage(objHotel_Search);
                string t = SearchHotels(objHotel_Search);

                List<Hotel_Search_Result> lstHotelSearchResult = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.Session_Hotel_Search_Result.ToString());
                // Matching is on the exact hotel name. The narrowed list replaces the session
                // results, so later pages see only this hotel.
                lstHotelSearchResult = lstHotelSearchResult.Where(x => x.HotelName == hoteldata.Hotelname).ToList();
                SessionHelper.SetObjectAsJson(En_Session.Session_Hotel_Search_Result.ToString(), lstHotelSearchResult);

                // Uses the first match's code and service type. An empty list makes FirstOrDefault
                // return null, and the exception that follows is handled by the catch.
                GetHotelDetails(lstHotelSearchResult.FirstOrDefault().HotelCode, lstHotelSearchResult.FirstOrDefault().ServiceType, "");
                return RedirectToAction("Details");
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("HotelDeals");
            }
        }

        /// <summary>
        /// Copies one supplier hotel's details and images into the hotel master whose ID is in
        /// CopyManualHotelID on the session search request. Returns a status object as JSON: false
        /// with a message when the master is already mapped and overwrite is off, or when any step
        /// throws; true otherwise, including when CopyManualHotelID is empty and nothing is copied.
        /// </summary>
        public JsonResult CopyHotelDetailsToMaster(string Id, string ServiceType = "-1", bool OverWriteDataIfExists = false)
        {
            JsonResult objJsonResult = new JsonResult("");
            VALDEDOR.CommonBL.DefaultStatusClass objDefaultStatusClass = new VALDEDOR.CommonBL.DefaultStatusClass();
            try
            {
                Hotel_Search_RQ Hotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Session_HotelSearch_RQ.ToString());
                Hotel_Search_RQ.Selected_HotelCode = Id;
                Hotel_Search_RQ.CurrentServiceCode = ServiceType;
                // Runs the details lookup for the chosen code and service type. The copied values
                // are then read from the Session_HotelRoomDetailImageData entry, not from a return
                // value.
                HotelSearchBL.GetHotelDetails(Hotel_Search_RQ);
                Hotel_RoomDetail_Result objHotelRoomDetails_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.Session_HotelRoomDetailImageData.ToString());

                if (!string.IsNullOrEmpty(Hotel_Search_RQ.CopyManualHotelID))
                {
                    Hotel_Master _Hotel_Master = new Hotel_Master();
                    _Hotel_Master = HotelMasterBL.FetchById(int.Parse(Hotel_Search_RQ.CopyManualHotelID));
                    // The master counts as already mapped when any one of the three mapping fields
                    // is non-empty. With OverWriteDataIfExists false the copy stops here and the
                    // message names the existing mapping; with it true the mapping and details are
                    // replaced.
                    if (!string.IsNullOrEmpty(_Hotel_Master.Hotel_MapHotelCode) || !string.IsNullOrEmpty(_Hotel_Master.Hotel_MapSupplier) || !string.IsNullOrEmpty(_Hotel_Master.Hotel_MapHotelName))
                    {
                        if (!OverWriteDataIfExists)
                        {
                            objDefaultStatusClass.Status = false;
                            objDefaultStatusClass.Message = "this hotel already mapped with " + _Hotel_Master.Hotel_MapHotelName + "(" + _Hotel_Master.Hotel_MapHotelCode + ") of supplier " + _Hotel_Master.Hotel_MapSupplier;
                            objJsonResult = new JsonResult(objDefaultStatusClass);
                            return objJsonResult;
                        }

                    }

                    _Hotel_Master.Lattitude = Convert.ToDouble(objHotelRoomDetails_Result.HotelDetail.Latitude);
                    _Hotel_Master.Longitude = Convert.ToDouble(objHotelRoomDetails_Result.HotelDetail.Longitude);
                    _Hotel_Master.StarRating = (int)objHotelRoomDetails_Result.HotelDetail.HotelCategory;

                    Dictionary<string, string> Amenities = objHotelRoomDetails_Result.HotelDetail.AmenitiesList;
                    List<TalviNex.Hotel.ImageData> Image = objHotelRoomDetails_Result.HotelDetail.ImageCollection;

                    #region :: Amenities Code ::

                    // Amenity names are mapped to local amenity IDs, and names with no local match
                    // are dropped. Example: matches 4 and 9 build "4,9,", and the trailing comma
                    // is removed to store "4,9". If nothing matches, the master keeps its current
                    // Amenities value.
                    string strAmenities = string.Empty;
                    foreach (var item in Amenities)
                    {
                        Hotel_Amenities objHotel_Amenities = new Hotel_Amenities();
                        objHotel_Amenities = HotelAmenitiesBL.FetchByAmenityName(item.Value);
                        if (objHotel_Amenities != null)
                        {
                            strAmenities = strAmenities + objHotel_Amenities.AmenitiesID.ToString() + ",";
                        }
                    }
                    //for Amenities field
                    if (!string.IsNullOrEmpty(strAmenities))
                    { _Hotel_Master.Amenities = strAmenities.Remove(strAmenities.Length - 1); }

                    #endregion

                    _Hotel_Master.Description = objHotelRoomDetails_Result.HotelDetail.HotelDescription;
                    _Hotel_Master.Hotel_MapSupplier = Hotel_Search_RQ.CurrentServiceCode;
                    _Hotel_Master.Hotel_MapHotelCode = Id;
                    _Hotel_Master.Hotel_MapHotelName = objHotelRoomDetails_Result.HotelDetail.HotelName;
                    // The master is updated before any image work, so a failure while saving
                    // images still leaves the new mapping and details stored.
                    HotelMasterBL.Update(_Hotel_Master);

                    if (OverWriteDataIfExists) { HotelImageMasterBL.DeleteAllImageFileFromDirectory(_Hotel_Master.HotelId); }

                    //image Part
                    string bigImagepath = "/Uploads/CMS_Image/Hotel/Origin_";
                    string smallImagepath = "/Uploads/CMS_Image/Hotel/Small_";
                    int i = 0;
                    bool status = false;
                    // The Cms_Hotel size setting is used only when both width and height are
                    // positive; otherwise fixed sizes apply: 780 by 410 for large images and 365
                    // by 190 for small ones.
                    ImageSizeMaster _Cms_Setting = VALDEDOR.CMS.Cms_SettingBAL.getImageWidthHieght("Cms_Hotel");
                    if (_Cms_Setting != null)
                    {
                        if (_Cms_Setting.Width > 0 && _Cms_Setting.Hieght > 0)
                        { status = true; }
                    }

                    foreach (var items in Image)
                    {
                        Hotel_Image_Master obj = new Hotel_Image_Master();
                        // The filename is built from the hotel name, the current time down to
                        // the second and a unique suffix, so images saved in the same second
                        // still get distinct names.
                        string filename = objHotelRoomDetails_Result.HotelDetail.HotelName.Replace(" ", "_") + "_" + DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                        //Large Image
                        byte[] imageData = new byte[0];
                        // A failed download hits continue before i is incremented, so the first
                        // image that downloads gets the small copy and the top-image flag.
                        using (var client = new WebClient())
                        {
                            try
                            {
                                imageData = client.DownloadData(items.URL);
                            }
                            catch { continue; }
                        }
                        System.Drawing.Image bigimage;

                        if (status)
                        { bigimage = ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(imageData)), _Cms_Setting.Width, _Cms_Setting.Hieght); }
                        else
                        { bigimage = ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(imageData)), 780, 410); }

                        // Builds the disk path under wwwroot by turning the slashes of
                        // "/Uploads/CMS_Image/Hotel/Origin_" plus the filename into backslashes
                        // and prefixing ContentRootPath and "wwwroot".
                        string bigimagepath1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + (bigImagepath + filename).Replace("~", "").Replace("/", "\\");
                        bigimage.Save(bigimagepath1);

                        //Small Image
                        if (i == 0)
                        {
                            // Only the first saved image also gets a small copy. It is half the
                            // configured size using integer division, so 801 by 401 gives 400 by
                            // 200; without the setting it is 365 by 190.
                            System.Drawing.Image smallimage;
                            if (status)
                            { smallimage = ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(imageData)), _Cms_Setting.Width / 2, _Cms_Setting.Hieght / 2); }
                            else
                            { smallimage = ZentaVik.ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(imageData)), 365, 190); }

                            string smallimagepath1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + (smallImagepath + filename).Replace("~", "").Replace("/", "\\");
                            smallimage.Save(smallimagepath1);
                        }

                        //insert in table
                        obj.Type = "Hotel";
                        obj.HotelId = _Hotel_Master.HotelId;
                        // Only the bare filename is stored. The folder and the Origin_ and Small_
                        // prefixes used on disk are not part of the stored value.
                        obj.ImagePath = filename;
                        obj.Description = "";
                        // The first inserted image is flagged as the top image, the same one that
                        // got a small copy.
                        if (i == 0) { obj.IsDisplayTopImage = true; } else { obj.IsDisplayTopImage = false; }
                        obj.CreatedBy = "CopyHotel";
                        obj.CreatedOn = DateTime.Now;
                        HotelImageMasterBL.HotelImageInsert(obj);
                        i = i + 1;
                    }
                }
                objDefaultStatusClass.Status = true;
                objDefaultStatusClass.Message = "Hoteldata Suucessfully copied from supplier";

                objJsonResult = new JsonResult(objDefaultStatusClass);
            }
            catch (Exception ex)
            {
                objDefaultStatusClass.Status = false;
                // The failure message comes from ErrorHandling, built from the exception and the
                // current method info under the Api exception type.
                objDefaultStatusClass.Message = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Api, MethodBase.GetCurrentMethod(), ex, ""), true);
                objJsonResult = new JsonResult(objDefaultStatusClass);
            }

            return objJsonResult;
        }
        /// <summary>
        /// Autocomplete over resale hotels. Hotels with a null name are skipped, and matching is a
        /// case-insensitive substring test done by lowercasing both sides. Each item shows
        /// "name_location" as text and the hotel ID as value, sorted by text. A null term throws
        /// inside the try and returns an empty-string JSON result.
        /// </summary>
        public JsonResult GetManualHotelNameAutoComplate(string term)
        {
            JsonResult results = new JsonResult("");
            try
            {
                List<SelectListItem> actions = new List<SelectListItem>();
                List<Sp_FetchResellHotel_Result> lstresellhotel = VALDEDOR.Hotel.HotelCommonBL.GetAllSellHotel();
                if (lstresellhotel != null)
                {
                    actions = lstresellhotel.Where(x => x.Hotelname != null)
                    .Where(x => x.Hotelname.ToLower().Contains(term.ToLower())).Select(x => new SelectListItem()
                    {
                        Text = x.Hotelname + "_" + x.HotelLocation,
                        Value = x.Hotelid.ToString()
                    }).OrderBy(x => x.Text)
                    .ToList();
                }
                results = new JsonResult(actions.ToList());
            }
            catch
            {
                results = new JsonResult("");
            }
            return results;
        }

        /// <summary>
        /// Returns each distinct non-null resale hotel location once. Any failure returns an
        /// empty-string JSON result instead of a list.
        /// </summary>
        public JsonResult GetHotelDestination()
        {
            JsonResult results = new JsonResult("");
            try
            {
                List<Sp_FetchResellHotel_Result> lstresellhotel = VALDEDOR.Hotel.HotelCommonBL.GetAllSellHotel();
                using (STPEntities _OBVATOEntities = new STPEntities())
                {
                    results = new JsonResult(lstresellhotel.Select(x => x.HotelLocation).Distinct().Where(x => x != null).ToList());
                }
            }
            catch
            {
                results = new JsonResult("");
            }
            return results;
        }


        #endregion
        #endregion
    }
}
