using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using ObbeMex;
using ObbeMex.Tour.Ralvivio;
using STPSessionHelper;
using TalviNex;
using TalviNex.Activities;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Activities
{
    /// <summary>
    /// Activities (tours) search, repricing, filtering and booking. The search request, its results
    /// and the chosen result live in the session (ActivitiesSearch, ActivitySearchResult,
    /// ActivitySelectedResult); supplier calls go to the Ralvivio client (setting Ralvivio_URL,
    /// switched on by Ralvivio_IsActive).
    /// </summary>
    public static class ActivitiesBL
    {
        public static List<Usp_Activities_SearchLocationResult> getLocationList(string term)
        {
            return new RENLERIXContext().Procedures.Usp_Activities_SearchLocationAsync(term).Result.ToList();
        }

        /// <summary>The country of a tour city (Cms_TourCity); 0 when the city is unknown.</summary>
        public static int getCountryId(int CityId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Database.SqlQueryRaw<int>("SELECT CountryId AS Value FROM Cms_TourCity WHERE CityId = @CityId", new SqlParameter("@CityId", CityId)).AsEnumerable().FirstOrDefault();
            }
        }

        public static List<ActivityServiceResult> Search()
        {
            ActivitiesSearch objActivitiesSearch = SessionHelper.GetObjectFromJson<ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
            List<ActivityServiceResult> result = new List<ActivityServiceResult>();
            if (Shared.Value("Ralvivio_IsActive") == "1")
            {
                foreach (ActivityServiceResult r in RalvivioSearch.Search(objActivitiesSearch))
                {
                    r.Supplier = En_Provider.Ralvivio.ToString();
                    result.Add(r);
                }
            }
            return result;
        }

        public static ActivityServiceResult RePricing(ActivityServiceResult objActivityServiceResult)
        {
            if (objActivityServiceResult.Supplier == En_Provider.Ralvivio.ToString())
            {
                return RalvivioTourOption.TourOption(objActivityServiceResult);
            }
            return objActivityServiceResult;
        }

        /// <summary>The session's search results within the price range whose name, rating and tour type match the filter.</summary>
        public static List<ActivityServiceResult> FilterResult(ActivitiesSearchFilter objFilter)
        {
            List<ActivityServiceResult> result = SessionHelper.GetObjectFromJson<List<ActivityServiceResult>>(En_Session.ActivitySearchResult.ToString()) ?? new List<ActivityServiceResult>();
            IEnumerable<ActivityServiceResult> filtered = result.Where(c => c.NetPrice >= objFilter.FromPrice && (objFilter.ToPrice <= 0 || c.NetPrice <= objFilter.ToPrice));
            if (!string.IsNullOrEmpty(objFilter.SearchActivitieName))
            {
                filtered = filtered.Where(c => c.Name != null && c.Name.Contains(objFilter.SearchActivitieName, StringComparison.OrdinalIgnoreCase));
            }
            if (objFilter.SelectedRating != null && objFilter.SelectedRating.Count > 0)
            {
                filtered = filtered.Where(c => objFilter.SelectedRating.Contains(c.StarRating.ToString()));
            }
            if (objFilter.PropertyType != null && objFilter.PropertyType.Count > 0)
            {
                filtered = filtered.Where(c => objFilter.PropertyType.Contains(c.ProviderCityTourType));
            }
            return filtered.OrderBy(c => c.NetPrice).ToList();
        }

        /// <summary>True when the chosen result's supplier booking is already stored (a repeated confirmation).</summary>
        public static bool Is_Duplicate_Process()
        {
            try
            {
                ActivityServiceResult objActivityServiceResult = SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                if (objActivityServiceResult == null || string.IsNullOrEmpty(objActivityServiceResult.Confirm_BookingCode))
                {
                    return false;
                }
                using (STPEntities context = new STPEntities())
                {
                    return context.BookMaster.Any(w => w.SuppilerReferenceKey == objActivityServiceResult.Confirm_BookingCode);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Is_Duplicate_Process", ex);
                return false;
            }
        }

        /// <summary>Books the chosen result with its supplier; "true" on success, else the error text.</summary>
        public static string BookActivities(PassengerDetails objPassengerDetails)
        {
            try
            {
                ActivityServiceResult objActivityServiceResult = SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                if (objActivityServiceResult.Supplier != En_Provider.Ralvivio.ToString())
                {
                    throw new Exception("No booking service for supplier " + objActivityServiceResult.Supplier);
                }
                objActivityServiceResult = RalvivioBooking.Book(objActivityServiceResult, objPassengerDetails);
                objActivityServiceResult.BookingCheck = true;
                SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), objActivityServiceResult);
                return "true";
            }
            catch (Exception ex)
            {
                Log.Error("Error in BookActivities", ex);
                return ex.Message;
            }
        }

        /// <summary>Stores the chosen result as a booking (BookMaster) and keeps its id on the result in session.</summary>
        public static bool InsertTourBooking(bool PaymentSuccess)
        {
            try
            {
                ActivitiesSearch objAS = SessionHelper.GetObjectFromJson<ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
                ActivityServiceResult objResult = SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                PassengerDetails objPax = SessionHelper.GetObjectFromJson<PassengerDetails>(En_Session.TravellerDetails.ToString());
                using (STPEntities context = new STPEntities())
                {
                    BookMaster bm = new BookMaster();
                    bm.BookingType = En_BookingType.Activities.ToString();
                    bm.IsLiveUrlBooking = CommonBL.Is_LiveBooking();
                    bm.SearchId = objAS.SearchId;
                    bm.Supplier = objResult.Supplier;
                    bm.SuppilerReferenceKey = objResult.Confirm_BookingCode;
                    bm.ServiceTypeName = objResult.Name;
                    bm.ServiceCityName = objAS.ActivitiesLocations?.FirstOrDefault()?.DestinationCity;
                    bm.AdultCount = (short)objAS.PaxType.Where(p => p.Type == En_PaxType.ADT).Sum(p => p.Qty);
                    bm.ChildCount = (short)objAS.PaxType.Where(p => p.Type == En_PaxType.CNN).Sum(p => p.Qty);
                    bm.InfantCount = (short)objAS.PaxType.Where(p => p.Type == En_PaxType.INF).Sum(p => p.Qty);
                    bm.PaxCount = Convert.ToInt16(objAS.PaxType.Sum(p => p.Qty));
                    bm.EmailAddress = objPax.Email;
                    bm.MainPersonName = objPax.FirstName + " " + objPax.LastName;
                    bm.PaymentType = objPax.PaymentType.ToString();
                    bm.TotalAmount = objResult.NetPrice;
                    bm.NetAmount = objResult.NetPrice;
                    bm.ServiceFee = objResult.ServiceFee;
                    bm.AutoDiscount = objResult.NetDiscount;
                    bm.Paid = PaymentSuccess && (objPax.PaymentType == En_PaymentType.CreditCard || objPax.PaymentType == En_PaymentType.CreditCard_Select) ? objResult.NetPrice : 0;
                    bm.Remaining = objResult.NetPrice - bm.Paid;
                    bm.CurrencyCode = OBVATOStaticData.ST_Currency;
                    bm.Currency = string.IsNullOrEmpty(objPax.BookCurrency) ? CurrencyMasterBL.FindSessionCurrency() : objPax.BookCurrency;
                    bm.Rate = objPax.BookCurrencyRate;
                    bm.Is_Booking_Success = !string.IsNullOrEmpty(objResult.Confirm_BookingCode);
                    bm.BookDate = DateTime.Now;
                    bm.TravelDate = objResult.TravelDate;
                    bm.CreatedOn = DateTime.Now;
                    bm.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    bm.IPAddress = Utility.GetClientIPAddress();
                    bm.BookingDevice = CommonBL.GetRequestDevice();
                    context.BookMaster.Add(bm);
                    context.SaveChanges();
                    objResult.NewBookingId = bm.BookingId;
                }
                SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), objResult);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Error in InsertTourBooking", ex);
                return false;
            }
        }
    }
}
