/*
 * Runs the activity flow over session state. Search asks each active supplier and tags every
 * result with it. FilterResult narrows the results cached in session. RePricing and BookActivities
 * go back to the activity's own supplier, and InsertTourBooking writes the database records. The
 * selected activity moves between steps under the session key ActivitySelectedResult:
 * BookActivities writes the supplier's booking code onto it, Is_Duplicate_Process checks that code
 * against stored bookings, and InsertTourBooking stores the new booking id back on it. Each
 * database call opens and disposes its own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ObbeMex;
using ObbeMex.Tour;
using STPSessionHelper;
using TalviNex;
using TalviNex.Activities;
using ZentaVik;

namespace VALDEDOR.Activities
{
    /// <summary>
    /// Activities (tours): the destinations to search, the search at the active activity suppliers
    /// (Ralvivio, mgh; setting SUPPLIER_IsActive), the filters of the result page, the fresh price
    /// of the chosen activity, its booking at the supplier and its booking record.
    /// </summary>
    public static class ActivitiesBL
    {
        /// <summary>
        /// The supplier names are fixed here, and their order is the order in which Search queries
        /// them and appends results.
        /// </summary>
        private static readonly string[] Suppliers = { En_Provider.Ralvivio.ToString(), En_Provider.mgh.ToString() };

        public static List<Usp_Activities_SearchLocationResult> getLocationList(string term)
        {
            using (STPEntities context = new STPEntities())
            {
                // Result blocks until the stored procedure finishes. The rows are materialised by
                // ToList before the context is disposed, and a failure surfaces wrapped in an
                // AggregateException.
                return context.Procedures.Usp_Activities_SearchLocationAsync(term).Result.ToList();
            }
        }

        /// <summary>The country of the city (by the city's country code); 0 when either is unknown.</summary>
        public static int getCountryId(int CityId)
        {
            using (STPEntities context = new STPEntities())
            {
                // FirstOrDefault on an unknown city gives a null country code, which the second
                // query then uses as its filter.
                string countryCode = context.City.Where(c => c.CityId == CityId).Select(c => c.CountryCode).FirstOrDefault();
                // FirstOrDefault on an int column yields 0 when no country row matches.
                return context.Country.Where(c => c.CountryCode == countryCode).Select(c => c.CountryId).FirstOrDefault();
            }
        }

        /// <summary>The search in session at every active supplier; each activity carries its supplier.</summary>
        public static List<ActivityServiceResult> Search()
        {
            ActivitiesSearch objActivitiesSearch = SessionHelper.GetObjectFromJson<ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
            List<ActivityServiceResult> lstResult = new List<ActivityServiceResult>();
            // A supplier is queried only when its setting is exactly "1". For example, if only mgh
            // has "1", the list holds only mgh activities. Nothing catches an exception thrown by
            // a supplier's search, so it reaches the caller.
            foreach (string supplier in Suppliers.Where(s => Shared.Value(s + "_IsActive") == "1"))
            {
                // A null reply from a supplier counts as no activities, so the loop carries on
                // with the next one.
                List<ActivityServiceResult> lstSupplier = ActivitiesWS.Search(supplier, objActivitiesSearch) ?? new List<ActivityServiceResult>();
                // Stamping the supplier on each activity is what lets RePricing, BookActivities
                // and InsertTourBooking later route to, and record, the same supplier.
                lstSupplier.ForEach(a => a.Supplier = supplier);
                lstResult.AddRange(lstSupplier);
            }
            return lstResult;
        }

        /// <summary>The chosen activity as its supplier prices it now, with its tour options.</summary>
        public static ActivityServiceResult RePricing(ActivityServiceResult objActivity)
        {
            // The search criteria are read again from session, so repricing uses the same search
            // as the results it came from.
            ActivityServiceResult objRepriced = ActivitiesWS.RePricing(objActivity.Supplier, objActivity, SessionHelper.GetObjectFromJson<ActivitiesSearch>(En_Session.ActivitiesSearch.ToString()));
            // The supplier is copied onto the repriced object so that the next step, booking,
            // still knows where to send it.
            objRepriced.Supplier = objActivity.Supplier;
            return objRepriced;
        }

        /// <summary>The results in session within the price range, and of the name, ratings and types asked for.</summary>
        public static List<ActivityServiceResult> FilterResult(ActivitiesSearchFilter objFilter)
        {
            // Both price bounds are inclusive. With FromPrice 100 and ToPrice 200, activities
            // priced exactly 100 or 200 are kept. The query stays lazy and runs only at the final
            // ToList.
            IEnumerable<ActivityServiceResult> result = SessionHelper.GetObjectFromJson<List<ActivityServiceResult>>(En_Session.ActivitySearchResult.ToString())
                .Where(a => a.NetPrice >= objFilter.FromPrice && a.NetPrice <= objFilter.ToPrice);
            if (!string.IsNullOrEmpty(objFilter.SearchActivitieName))
            {
                // The name match is a case-insensitive substring test, and activities with no name
                // are dropped. For example, "desert" matches "Evening Desert Safari".
                result = result.Where(a => a.Name != null && a.Name.IndexOf(objFilter.SearchActivitieName, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            if (objFilter.SelectedRating != null)
            {
                // Ratings are compared as text against StarRating.ToString(), so the filter's
                // entries must be written the way that value prints. A null list skips this
                // filter, while a non-null empty list removes every result.
                result = result.Where(a => objFilter.SelectedRating.Contains(a.StarRating.ToString()));
            }
            if (objFilter.PropertyType != null)
            {
                // As with ratings, a null list skips the type filter but an empty list matches
                // nothing.
                result = result.Where(a => objFilter.PropertyType.Contains(a.ServiceType));
            }
            return result.OrderBy(a => a.NetPrice).ToList();
        }

        /// <summary>A booking already stored under the selected activity's supplier booking code.</summary>
        public static bool Is_Duplicate_Process()
        {
            try
            {
                ActivityServiceResult objActivity = SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                // An activity without a booking code is never reported as a duplicate.
                if (!string.IsNullOrEmpty(objActivity.Confirm_BookingCode))
                {
                    using (STPEntities context = new STPEntities())
                    {
                        // Matches any stored activity booking whose PNRNo equals this supplier
                        // code, whoever made it.
                        return context.BookMaster.Any(b => b.BookingType == En_BookingType.Activities.ToString() && b.PNRNo == objActivity.Confirm_BookingCode);
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Error("Error in Is_Duplicate_Process", ex);
                // On any error the answer is false, so a failed check lets the process continue as
                // if no duplicate existed.
                return false;
            }
        }

        /// <summary>
        /// Books the selected activity at its supplier; the supplier's booking code, reference and
        /// ticket go onto the activity in session. "true" when booked, else the reason.
        /// </summary>
        public static string BookActivities(PassengerDetails objPassengerDetails)
        {
            try
            {
                ActivityServiceResult objActivity = SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                ActivityServiceResult objBooked = ActivitiesWS.Book(objActivity.Supplier, objActivity, objPassengerDetails);
                // A null reply, or a reply without a booking code, counts as not booked. The
                // session is then left untouched and the message names the supplier.
                if (objBooked == null || string.IsNullOrEmpty(objBooked.Confirm_BookingCode))
                {
                    return "Booking not confirmed by " + objActivity.Supplier;
                }
                // Only the code, the reference and the ticket link are taken from the supplier's
                // reply. The rest of the session activity, including its prices, stays as it was.
                objActivity.Confirm_BookingCode = objBooked.Confirm_BookingCode;
                objActivity.TourReferenceNo = objBooked.TourReferenceNo;
                objActivity.TicketURL = objBooked.TicketURL;
                objActivity.BookingCheck = true;
                // The session must be written back here, because InsertTourBooking and
                // Is_Duplicate_Process read the booking code from it.
                SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), objActivity);
                return "true";
            }
            catch (Exception ex)
            {
                Log.Error("Error in BookActivities", ex);
                // The exception's message is returned as the reason, so callers must compare
                // against "true" and not just test for an empty result.
                return ex.Message;
            }
        }

        /// <summary>
        /// Records the selected activity as a booking (BookMaster with the lead traveller in
        /// BookPaxDetails); its booking id goes onto the activity in session.
        /// </summary>
        public static bool InsertTourBooking(bool PaymentSuccess)
        {
            ActivityServiceResult objActivity = SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
            ActivitiesSearch objActivitiesSearch = SessionHelper.GetObjectFromJson<ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
            PassengerDetails objPassengerDetails = SessionHelper.GetObjectFromJson<PassengerDetails>(En_Session.TravellerDetails.ToString());
            // Each count sums Qty over the search's entries of that type. For example, entries ADT
            // 2, ADT 1 and CNN 1 give 3 adults, 1 child, 0 infants and a PaxCount of 4.
            Func<En_PaxType, short> count = type => (short)objActivitiesSearch.PaxType.Where(p => p.Type == type).Sum(p => p.Qty);
            // The tour option is the first one marked IsSelect. It is null when there are no
            // options or none is selected, and the pax row then gets no option or transfer name.
            TourOptionService option = objActivity.TourOptionServices?.FirstOrDefault(t => t.IsSelect);
            using (STPEntities context = new STPEntities())
            {
                BookMaster objBookMaster = new BookMaster();
                objBookMaster.BookingType = En_BookingType.Activities.ToString();
                objBookMaster.Supplier = objActivity.Supplier;
                objBookMaster.PNRNo = objActivity.Confirm_BookingCode;
                // Success follows only from having a supplier booking code, so running this before
                // BookActivities stores an unsuccessful booking with no PNR.
                objBookMaster.Is_Booking_Success = !string.IsNullOrEmpty(objActivity.Confirm_BookingCode);
                objBookMaster.SearchId = objActivitiesSearch.SearchId;
                objBookMaster.TotalAmount = objActivity.TotalPrice;
                objBookMaster.NetAmount = objActivity.NetPrice;
                objBookMaster.ServiceFee = objActivity.ServiceFee;
                // Payment covers the net price, not TotalPrice. With a NetPrice of 250, a paid
                // booking stores Paid 250 and Remaining 0, while an unpaid one stores Paid 0 and
                // Remaining 250.
                objBookMaster.Paid = PaymentSuccess ? objActivity.NetPrice : 0;
                objBookMaster.Remaining = objActivity.NetPrice - objBookMaster.Paid;
                objBookMaster.CurrencyCode = objActivity.CurrencyCode;
                objBookMaster.BookDate = DateTime.Now;
                objBookMaster.TravelDate = objActivity.TravelDate;
                objBookMaster.AdultCount = count(En_PaxType.ADT);
                objBookMaster.ChildCount = count(En_PaxType.CNN);
                objBookMaster.InfantCount = count(En_PaxType.INF);
                objBookMaster.PaxCount = (short)(objBookMaster.AdultCount + objBookMaster.ChildCount + objBookMaster.InfantCount);
                objBookMaster.MainPersonName = objPassengerDetails.FirstName + " " + objPassengerDetails.LastName;
                objBookMaster.EmailAddress = objPassengerDetails.Email;
                objBookMaster.PaymentType = objPassengerDetails.PaymentType.ToString();
                // The user id is null when there is no user session.
                objBookMaster.UserId = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString())?.UserId;
                objBookMaster.CreatedOn = DateTime.Now;
                objBookMaster.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                objBookMaster.IPAddress = Utility.GetClientIPAddress();
                objBookMaster.BookingDevice = CommonBL.GetRequestDevice();
                context.BookMaster.Add(objBookMaster);
                // This first save is needed because the database assigns BookingId here, and the
                // pax row below refers to it. The two saves are separate, so a failure at the
                // second leaves the master row stored.
                context.SaveChanges();

                // Only the lead traveller is recorded, even when PaxCount is larger.
                BookPaxDetails objPax = new BookPaxDetails();
                objPax.BookingId = objBookMaster.BookingId;
                objPax.Type = objPassengerDetails.Type.ToString();
                objPax.Title = objPassengerDetails.Title;
                objPax.FirstName = objPassengerDetails.FirstName;
                objPax.LastName = objPassengerDetails.LastName;
                objPax.Email = objPassengerDetails.Email;
                objPax.ActivitiesTourOption = option?.OptionName;
                objPax.ActivitiesTransferName = option?.TourOptionTransferServices?.FirstOrDefault(t => t.IsSelected)?.TransferName;
                context.BookPaxDetails.Add(objPax);
                context.SaveChanges();

                // The new id goes back into session so later steps can find this booking. Errors
                // are not caught anywhere in this method, so true means both rows were saved.
                objActivity.NewBookingId = objBookMaster.BookingId;
                SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), objActivity);
            }
            return true;
        }
    }
}
