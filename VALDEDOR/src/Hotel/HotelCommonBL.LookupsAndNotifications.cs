/*
 * Supports hotel search and booking. One method finds the cheapest starting price among search
 * results that pass a named filter. Several methods read lookup data (languages, document types,
 * resell hotels, city codes, city mappings), each through its own STPEntities context. Four batch
 * methods scan bookings and act on them. The three that scan BookMaster count days as the date
 * after Cancel_Before minus today's date, so the count is 1 on the cancel-before day and 0 the day
 * after. Each batch method logs any exception and rethrows it, so one failing booking stops the
 * rest of that run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using Newtonsoft.Json;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using ObbeMex;
using TalviNex;
using TalviNex.Hotel;
using VALDEDOR.Users;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;


namespace VALDEDOR.Hotel
{
    public partial class HotelCommonBL
    {
        /// <summary>
        /// Returns the lowest PriceFrom, as an int, among results that pass the filter named by
        /// filtername. Only the parameter that belongs to that filter is read. Selection strings
        /// are matched with substring Contains, so a joined list works: a starrating of "4,5" keeps
        /// hotels of category 4 and 5 and drops category 3. An unknown filtername matches no branch
        /// and returns 0.
        /// </summary>
        public static int HotelFilterWiseMinPrice(List<Hotel_Search_Result> objFilterHotelResults, string filtername,string starrating="", string SelectedPrefered="",int ChainId=0, string One_amenty="",string one_Property="",string one_meal="")
        {
            // Stays 0 when no branch runs or the chosen query throws, so 0 is the "no price"
            // result.
            decimal mindata = new decimal();
            try
            {
                if (filtername == "starrating")
                {
                    // Min over an empty sequence of a non-nullable price throws
                    // InvalidOperationException. The catch below turns that into 0, so a filter
                    // that matches no hotel yields 0.
                    mindata = objFilterHotelResults.Where(c => starrating.Contains(c.HotelCategory.ToString())).Min(a => a.PriceFrom);
                   
                }
                else if(filtername=="refundable")
                {
                    mindata = objFilterHotelResults.Where(c => c.Refundable==true).Min(a => a.PriceFrom);
                   
                }
                else if (filtername == "nonrefundable")
                {
                    mindata = objFilterHotelResults.Where(c => c.Refundable == false).Min(a => a.PriceFrom);
                    
                }
                else if (filtername == "preferd")
                {
                    // "preferd" matches each hotel's PreferedNo text inside SelectedPrefered,
                    // unlike the "preferred" branch below, which reads only the Is_Preferred flag.
                    mindata = objFilterHotelResults.Where(c => SelectedPrefered.Contains(c.PreferedNo.ToString())).Min(a => a.PriceFrom);
                   
                }
                else if (filtername == "inpolicy")
                {
                    mindata = objFilterHotelResults.Where(c => c.Is_InPolicy==true).Min(a => a.PriceFrom);
                    
                }
                else if (filtername == "outpolicy")
                {
                    mindata = objFilterHotelResults.Where(c => c.Is_InPolicy == false).Min(a => a.PriceFrom);
                    
                }
                else if (filtername == "preferred")
                {
                    mindata = objFilterHotelResults.Where(c => c.Is_Preferred == true).Min(a => a.PriceFrom);
                    
                }
                else if (filtername == "hotelchain")
                {
                    // The containment runs the other way here: the hotel's HotelChainCode must
                    // appear inside the text of ChainId. With a ChainId of 123, the codes "123",
                    // "12" and "3" are all kept. A null HotelChainCode makes Contains throw, which
                    // the catch turns into 0.
                    mindata = objFilterHotelResults.Where(c => ChainId.ToString().Contains(c.HotelChainCode)).Min(a => a.PriceFrom);
                   
                }
                else if (filtername == "amenities")
                {
                    // A hotel qualifies when any of its amenity values appears inside One_amenty.
                    // Hotels without an amenity list are skipped rather than throwing.
                    mindata = objFilterHotelResults.Where(c => (c.AmenitiesList != null && c.AmenitiesList.Any(a =>One_amenty.Contains(a.Value)))).Min(a => a.PriceFrom);
                }
                else if (filtername == "meal")
                {
                    mindata = objFilterHotelResults.Where(c => (c.Meal!=null && c.Meal.Any(a => one_meal.Contains(a)))).Min(a => a.PriceFrom);
                }
                else if (filtername == "propertytype")
                {
                    // The property type is lower-cased before the lookup but one_Property is not.
                    // A one_Property of "Hotel" does not match a PropertyType of "Hotel"; "hotel"
                    // does.
                    mindata = objFilterHotelResults.Where(c => (c.PropertyType!=null && one_Property.Contains(c.PropertyType.ToLower()))).Min(a => a.PriceFrom);
                }
            }
            catch
            { }
            // Convert.ToInt32 rounds the decimal to the nearest integer and takes the even one at
            // a half, so 99.5 gives 100 and 100.5 also gives 100.
            return Convert.ToInt32(mindata);
        }

        /// <summary>
        /// Returns only languages marked Published. ToList runs the query before the using block
        /// disposes the context.
        /// </summary>
        public static List<Language> FetchLanguage()
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Language.Where(c => c.Published == true).ToList();
            }
        }

        /// <summary>
        /// Builds a drop-down of document types in the order Enum.GetNames returns them, which is
        /// by underlying value, with text from the "B2C" resources. Only five names are mapped, so
        /// any other enum name leaves Value null and is dropped. Passport is the preselected item.
        /// </summary>
        public static List<SelectListItem> FetchDocType()
        {
            List<SelectListItem> obj_list = new List<SelectListItem>();
            var candidates = new List<string>();
            candidates = Enum.GetNames(typeof(En_DocsType)).ToList();
            for (int i = 0; i < candidates.Count(); i++)
            {
                SelectListItem obj = new SelectListItem();
                if (candidates[i] == "Passport")
                {
                    obj.Text =TalviNex.Resources.GetResourceString("Common.DocsType.Passport", true, "B2C");
                    obj.Value = "Passport";
                    obj.Selected = true;

                }
                else if (candidates[i] == "National_ID")
                {
                    obj.Text = TalviNex.Resources.GetResourceString("Common.DocsType.National_ID", true, "B2C");
                    obj.Value = "National_ID";
                }
                else if (candidates[i] == "Fiscal_Identification_Number")
                {
                    // Three values use spaces in place of the enum's underscores, matching the
                    // spaced resource keys. The posted value therefore differs from the enum name,
                    // and Enum.Parse on it would throw.
                    obj.Text = TalviNex.Resources.GetResourceString("Common.DocsType.Fiscal Identification Number", true, "B2C");
                    obj.Value = "Fiscal Identification Number";

                }
                else if (candidates[i] == "Foreign_Identification_Number")
                {
                    obj.Text = TalviNex.Resources.GetResourceString("Common.DocsType.Foreign Identification Number", true, "B2C");
                    obj.Value = "Foreign Identification Number";

                }
                else if (candidates[i] == "Fiscal_Identification_Code")
                {
                    obj.Text = TalviNex.Resources.GetResourceString("Common.DocsType.Fiscal Identification Code", true, "B2C");
                    obj.Value = "Fiscal Identification Code";

                }
                // This check also drops a mapped type whose resource lookup returned null text.
                if (obj.Value != null && obj.Text != null)
                {
                    obj_list.Add(obj);
                }
            }
            return obj_list;
        }

        /// <summary>
        /// Returns every row of Sp_FetchResellHotel, or an empty list when it yields none. Returns
        /// null when the call throws, so callers must handle null apart from empty.
        /// </summary>
        public static List<Sp_FetchResellHotel_Result> GetAllSellHotel()
        {
            List<Sp_FetchResellHotel_Result> ListResell = new List<Sp_FetchResellHotel_Result>();
            using (STPEntities context = new STPEntities())
            {
                try
                {
                    ListResell = context.Sp_FetchResellHotel().ToList();
                }
                catch
                {
                    ListResell = null;
                }
                return ListResell;
            }
        }

        /// <summary>
        /// Looks up the city code for a city name in the current language. CityName must not be
        /// null because it is trimmed, and the result is null when no row matches.
        /// </summary>
        public static string FetchOBVATO_CityCode(string CityName)
        {
            string CityCode = "";
            int Langid = CommonBL.GetLanguageId();
            using (STPEntities context = new STPEntities())
            {
                 // The language id is narrowed to short for the procedure, and Convert.ToInt16
                 // throws OverflowException for ids above 32767.
                 CityCode = context.usp_Fetch_STPHotel_CityCode(CityName.Trim(), Convert.ToInt16(Langid)).Select(s => s.CityCode).FirstOrDefault();
            }
            return CityCode;
        }

        /// <summary>
        /// Returns the first mapping whose city and country names equal the arguments exactly, or
        /// null when none does. The object created first is always replaced.
        /// </summary>
        public static HotelCityMapping getIrixLocalData(string cityName, string countryName)
        {
            HotelCityMapping hotelCityMapping = new HotelCityMapping();
            using(STPEntities context = new STPEntities())
            {
                hotelCityMapping = context.HotelCityMapping.Where(c => c.CityName == cityName && c.CityCountry== countryName).FirstOrDefault();
            }
            return hotelCityMapping;
        }

        /// <summary>
        /// Mails a free-cancellation reminder for each row of Usp_GetHotelFreecancellation. When
        /// the template is missing, rows are read but nothing is sent.
        /// </summary>
        public static void FetchHotelFreeCancelNotification()
        {
            try
            {
                List<Usp_GetHotelFreecancellationResult> AllHotelFreecancellationresult = new List<Usp_GetHotelFreecancellationResult>();
                EmailTemplates objEmailtemplate = EmailTemplatesBL.FetchByEmailType("HotelFreecancelNotification_EmailTemplate");

                using (STPEntities context = new STPEntities())
                {
                    // .Result blocks until the asynchronous procedure finishes. The rows are held
                    // in a list before the context is disposed, so the loop runs without an open
                    // context.
                    AllHotelFreecancellationresult = context.Procedures.Usp_GetHotelFreecancellationAsync().Result.ToList();
                }
                if (AllHotelFreecancellationresult != null && AllHotelFreecancellationresult.Count() > 0)
                {
                    foreach (var item in AllHotelFreecancellationresult)
                    {
                        if (objEmailtemplate != null)
                        {
                            string[] mailingList = new string[] { };
                            SubAgency objSubAgency = new SubAgency();
                            MELTAFEN.Models.User objUser = new MELTAFEN.Models.User();
                            Corporate objCorporate = new Corporate();
                            // Sub-agency and corporate are exclusive: the corporate is fetched
                            // only when the row has no sub-agency id. The placeholder objects stay
                            // in place when the ids are zero, so the null checks below still pass.
                            if (item.SubAgencyId > 0)
                            {
                                objSubAgency = SubAgencyBL.FetchById(Convert.ToInt32(item.SubAgencyId));
                            }
                            else if (item.CorporateId > 0)
                            {
                                objCorporate = CorporateBL.FetchById(Convert.ToInt32(item.CorporateId));
                            }
                            if (item.UserId > 0)
                            {
                                objUser = UsersBL.FetchUserById(Convert.ToInt32(item.UserId));
                            }

                            // Dates and the amount use default ToString here, so they follow the
                            // server culture, unlike the dd/MM/yyyy format of the pay-later
                            // reminder.
                            string messageBody = objEmailtemplate.Body.ToString();
                            messageBody = messageBody.Replace("#DateTime#", DateTime.Now.ToString());
                            messageBody = messageBody.Replace("#PaxName#", item.MainPersonName);
                            messageBody = messageBody.Replace("#ConfirmationNumber#", item.BookingDetail);
                            messageBody = messageBody.Replace("#SuperPNRNo#", item.MasterPNRNo.ToString());
                            messageBody = messageBody.Replace("#CheckInDate#", item.TravelDate.ToString());
                            messageBody = messageBody.Replace("#CheckOutDate#", item.Hotel_Checkout.ToString());
                            messageBody = messageBody.Replace("#HotelName#", item.HotelName);
                            messageBody = messageBody.Replace("#Cancel_Before#", item.Cancel_Before.ToString());
                            // A null TotalAmount becomes 0 through Convert.ToDecimal rather than
                            // throwing.
                            messageBody = messageBody.Replace("#Amount#", Convert.ToDecimal(item.TotalAmount).ToString());
                            // A fetched sub-agency takes priority. The corporate branch runs for
                            // bookings without a sub-agency.
                            if (item.SubAgencyId > 0 && objSubAgency != null && objUser != null)
                            {
                                // Each assignment replaces the whole array, so only one address is
                                // kept, and the user's email overrides the agency's.
                                if (!string.IsNullOrEmpty(objSubAgency.Email)) { mailingList = new string[] { objSubAgency.Email }; }
                                if (!string.IsNullOrEmpty(objUser.Email)) { mailingList = new string[] { objUser.Email }; }
                            }
                            else if (objCorporate != null && objUser != null)
                            {
                                if (!string.IsNullOrEmpty(objCorporate.Email)) { mailingList = new string[] { objCorporate.Email }; }
                                if (!string.IsNullOrEmpty(objUser.Email)) { mailingList = new string[] { objUser.Email }; }
                            }
                            // The booking's own EmailAddress overrides any address chosen above.
                            // Precedence is the booking address, then the user, then the
                            // sub-agency or corporate.
                            if (!string.IsNullOrEmpty(item.EmailAddress)) { mailingList = new string[] { item.EmailAddress }; }
                            if (mailingList.Count() > 0)
                            {
                                Utility.SendMail(messageBody, mailingList, objEmailtemplate.Subject.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchHotelFreeCancelNotification", ex);
                throw;
            }
        }

        /// <summary>
        /// Sends a payment reminder for each pending pay-later booking whose cancel-before date
        /// falls inside the configured window. Nothing here marks a booking as reminded, so a
        /// booking inside the window is mailed again on each run.
        /// </summary>
        public static void FetchPendingPayLaterBookingsNotification()
        {
            try
            {
                List<MELTAFEN.Models.BookMaster> ListBookMaster = new List<MELTAFEN.Models.BookMaster>();
                MELTAFEN.Models.EmailTemplates objEmailtemplate = EmailTemplatesBL.FetchByEmailType("HotelPayLaterPaymentNotification_EmailTemplate");
                // An empty B2B_HotelPaymentReminderDays setting becomes 0, which disables
                // reminders because the window test needs TotalDays between 1 and this value.
                // Non-numeric text makes Convert.ToInt32 throw.
                int HotelPaymentReminderDays = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_HotelPaymentReminderDays")) ? "0" : ObbeMex.Shared.Value("B2B_HotelPaymentReminderDays"));

                using (STPEntities context = new STPEntities())
                {
                    ListBookMaster = context.BookMaster.Where(c => c.IsPayLater == true && c.PayLaterStatus == TalviNex.En_PayLater_Status.Pending.ToString()).ToList();
                }
                if (ListBookMaster != null && ListBookMaster.Count() > 0)
                {
                    foreach (var item in ListBookMaster)
                    {
                        if (item != null)
                        {
                            if (item.Cancel_Before != null && item.Cancel_Before != DateTime.MinValue)
                            {
                                // Suppose Cancel_Before is the 10th at 15:00 and today is the 8th.
                                // The 11th minus the 8th gives 3. On the 10th itself the count is
                                // 1, and from the 11th on it is 0 or less.
                                int TotalDays = (item.Cancel_Before.Value.AddDays(1).Date - DateTime.Now.Date).Days;

                                // With a setting of 3, a booking is mailed when 3, 2 or 1 days
                                // remain. That is from two days before its cancel-before day
                                // through that day.
                                if (TotalDays > 0 && (HotelPaymentReminderDays >= TotalDays))
                                {
                                    if (objEmailtemplate != null)
                                    {
                                        string[] mailingList = new string[] { };
                                        string AgencyName = string.Empty;
                                        SubAgency objSubAgency = new SubAgency();
                                        MELTAFEN.Models.User objUser = new MELTAFEN.Models.User();
                                        Corporate objCorporate = new Corporate();
                                        if (item.SubAgencyId > 0)
                                        {
                                            objSubAgency = SubAgencyBL.FetchById(Convert.ToInt32(item.SubAgencyId));
                                            // FirstOrDefault yields null when there are no
                                            // language rows, and reading AgencyName then throws.
                                            // That aborts the whole run through the catch below.
                                            AgencyName = objSubAgency.SubAgency_Lang.FirstOrDefault().AgencyName;
                                        }
                                        else if (item.CorporateId > 0)
                                        {
                                            objCorporate = CorporateBL.FetchById(Convert.ToInt32(item.CorporateId));
                                            AgencyName = objCorporate.Corporate_Lang.FirstOrDefault().CompanyName;
                                        }

                                        if (item.UserId > 0)
                                        {
                                            objUser = UsersBL.FetchUserById(Convert.ToInt32(item.UserId));
                                        }

                                        string messageBody = objEmailtemplate.Body.ToString();
                                        messageBody = messageBody.Replace("#DateTime#", DateTime.Now.ToString());
                                        messageBody = messageBody.Replace("#PaxName#", item.MainPersonName);
                                        messageBody = messageBody.Replace("#Company#", AgencyName);
                                        messageBody = messageBody.Replace("#ConfirmationNumber#", item.BookingDetail);
                                        messageBody = messageBody.Replace("#SuperPNRNo#", item.MasterPNRNo.ToString());
                                        messageBody = messageBody.Replace("#CheckInDate#", Convert.ToDateTime(item.TravelDate).ToString("dd/MM/yyyy"));
                                        messageBody = messageBody.Replace("#CheckOutDate#", Convert.ToDateTime(item.Hotel_Checkout).ToString("dd/MM/yyyy"));
                                        messageBody = messageBody.Replace("#HotelName#", item.HotelName);
                                        messageBody = messageBody.Replace("#Cancel_Before#", Convert.ToDateTime(item.Cancel_Before).ToString("dd/MM/yyyy"));
                                        messageBody = messageBody.Replace("#Amount#", Convert.ToDecimal(item.TotalAmount).ToString());
                                        // Unlike the free-cancel mail, addresses are collected
                                        // rather than overwritten. Both the agency or corporate
                                        // email and the user's email receive the reminder.
                                        if (item.SubAgencyId > 0 && objSubAgency != null && objUser != null)
                                        {
                                            List<string> EmailAddress = new List<string>();
                                            if (!string.IsNullOrEmpty(objSubAgency.Email)) { EmailAddress.Add(objSubAgency.Email); }
                                            if (!string.IsNullOrEmpty(objUser.Email)) { EmailAddress.Add(objUser.Email); }
                                            mailingList = EmailAddress.ToArray();
                                        }
                                        else if (objCorporate != null && objUser != null)
                                        {
                                            List<string> EmailAddress = new List<string>();
                                            if (!string.IsNullOrEmpty(objCorporate.Email)) { EmailAddress.Add(objCorporate.Email); }
                                            if (!string.IsNullOrEmpty(objUser.Email)) { EmailAddress.Add(objUser.Email); }
                                            mailingList = EmailAddress.ToArray();
                                        }

                                        if (mailingList.Count() > 0)
                                        {
                                            Utility.SendMail(messageBody, mailingList, objEmailtemplate.Subject.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchPendingPayLaterBookingsNotification", ex);
                throw;
            }
        }

        /// <summary>
        /// Expires pending pay-later bookings whose cancel-before date has passed. Each one is
        /// voided, marked Expire and sent a cancellation mail. The context stays open over the loop
        /// because rows are updated and saved inside it.
        /// </summary>
        public static void FetchPendingPayLaterBookingsCancel()
        {
            try
            {
                List<MELTAFEN.Models.BookMaster> ListBookMaster = new List<MELTAFEN.Models.BookMaster>();
                MELTAFEN.Models.EmailTemplates objEmailtemplate = EmailTemplatesBL.FetchByEmailType("HotelPayLaterPaymentNotification_EmailTemplate");
                int HotelPaymentReminderDays = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_HotelPaymentReminderDays")) ? "0" : ObbeMex.Shared.Value("B2B_HotelPaymentReminderDays"));

                using (STPEntities context = new STPEntities())
                {
                    ListBookMaster = context.BookMaster.Where(c => c.IsPayLater == true && c.PayLaterStatus == TalviNex.En_PayLater_Status.Pending.ToString()).ToList();
                    if (ListBookMaster != null && ListBookMaster.Count() > 0)
                    {
                        foreach (var item in ListBookMaster)

                        {
                            if (item != null)
                            {
                                if (item.Cancel_Before != null && item.Cancel_Before != DateTime.MinValue)
                                {

                                    int TotalDays = (item.Cancel_Before.Value.AddDays(1).Date - DateTime.Now.Date).Days;


                                    // TotalDays <= 0 means today is after the Cancel_Before date,
                                    // for example Cancel_Before the 10th and today the 11th gives
                                    // 0. The && short-circuits, so VoidBookingJobs runs only for
                                    // such bookings. Its result must contain "success" in any
                                    // letter case. A failed void leaves the booking Pending, so
                                    // the next run tries it again.
                                    if (TotalDays <= 0 && HotelBookingBL.VoidBookingJobs(item.BookingId).ToLower().Contains("success"))
                                    {
                                        // The row is read again by BookingId from the same
                                        // context. EF Core returns the instance already tracked
                                        // from the list query, so the update applies to it.
                                        var Row = context.BookMaster.Where(c => c.BookingId == item.BookingId).FirstOrDefault();
                                        Row.PayLaterStatus = TalviNex.En_PayLater_Status.Expire.ToString();
                                        context.BookMaster.Update(Row);
                                        // The Expire status is saved before the cancellation mail.
                                        // A mail failure therefore still leaves the booking
                                        // expired and out of later Pending queries, while the
                                        // rethrow stops the remaining bookings.
                                        context.SaveChanges();
                                        HotelBookingBL.HotelCancelMail(Row.BookingId);
                                    }


                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchFetchPendingPayLaterBookingsCancel", ex);
                throw;
            }
        }


        /// <summary>
        /// Passes each supplier-held booking whose cancel-before date has passed (TotalDays &lt;=
        /// 0, counted as in the pay-later jobs) to ProcessHotelHoldBookingById. No status is
        /// changed here, so which bookings leave later runs depends on what that call stores.
        /// </summary>
        public static void FetchHoldHotelBooking()
        {

            try
            {

                List<MELTAFEN.Models.BookMaster> ListBookMaster = new List<MELTAFEN.Models.BookMaster>();

                using (STPEntities context = new STPEntities())
                {
                    ListBookMaster = context.BookMaster.Where(c => c.SupplierBookingStatus != null && c.SupplierBookingStatus == TalviNex.En_SupplierBookingstatus.Hold.ToString()).ToList();
                    if (ListBookMaster != null && ListBookMaster.Count() > 0)
                    {
                        foreach (var item in ListBookMaster)

                        {
                            if (item != null)
                            {
                                if (item.Cancel_Before != null && item.Cancel_Before != DateTime.MinValue)
                                {

                                    int TotalDays = (item.Cancel_Before.Value.AddDays(1).Date - DateTime.Now.Date).Days;


                                    if (TotalDays <= 0)
                                    {
                                        var Row = context.BookMaster.Where(c => c.BookingId == item.BookingId).FirstOrDefault();
                                        string ResquestData = string.Empty;
                                        // Bookings with TotalDays above 0 are left for a later
                                        // run.
                                        VALDEDOR.Hotel.HotelBookingBL.ProcessHotelHoldBookingById(Row.BookingId);


                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in GenerateVoucherofPendingHotelBooking", ex);
                throw;
            }
        }


    }
}
