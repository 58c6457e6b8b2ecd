/*
 * Prepares customer details for a payment gateway request and records the gateway's final charge
 * response. ADD_DataToPG reads the booking and passenger objects that the current session holds
 * for the chosen module. It returns name, email, phone and an order id of the form
 * searchId_random. add_PG_Receipt parses the gateway's JSON result, takes the search id back out
 * of the order reference, maps the status to Success or Failure and saves one PG_Receipt row. The
 * two methods are linked only through that order reference string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using AutoMapper;
using System.Net;
using Newtonsoft.Json.Linq;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;
using TalviNex;
using MELTAFEN.Data;
using System.Security.Cryptography.X509Certificates;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// Holds only static methods and no fields, so every call reads session and request data fresh.
    /// </summary>
    public class TapBL
    {
        #region "Payment_Request"
        /// <summary>
        /// StpModule is compared with the En_STP_Module names as plain strings, so it must match
        /// one exactly, case included. Any other value leaves every field empty, and the dictionary
        /// still holds all five keys with empty strings.
        /// </summary>
        public static Dictionary<string,string> ADD_DataToPG(string StpModule, string CartID)
        {
            Dictionary<string, string> Payment_DataToPG = new Dictionary<string, string>();

            string EmailAddress = "";
            string FirstName = "";
            string LastName = "";
            string PhoneNumber = "";
            Random random = new Random();
            // Next(1000000000) yields 0 to 999,999,999, so the suffix runs from 1 to
            // 1,000,000,000. This gives repeated payment attempts for one search distinct order
            // ids; for example, search 4521 with a draw of 836 gives "4521_837".
            string RandomNo = (random.Next(1000000000) + 1).ToString();
            string OrderId = "";
            // Each branch loads its module's search request and passenger request from session
            // JSON. Both must already be stored, because a missing object or field fails on the
            // first dereference.
            if (StpModule == En_STP_Module.Hotel.ToString())
            {
                TalviNex.Hotel.Hotel_Search_RQ Hotel_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                TalviNex.Hotel.PassengerDetailsRequest PassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.Hotel_PassengerDetailsRequest.ToString());
                OrderId = Hotel_Search_RQ.SearchId.ToString() + "_" + RandomNo;
                bool SendMailForItinerary = Hotel_Search_RQ.SendMailForItinerary;
                EmailAddress = PassengerDetailsRequest.Email.Trim();
                PhoneNumber = PassengerDetailsRequest.Phone_PhoneNumber.Trim();
                // Only the first passenger is used as the paying contact, so the PassengerDetails
                // list must hold at least one entry.
                FirstName = PassengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                LastName = PassengerDetailsRequest.PassengerDetails[0].SurName.Trim();

            }
            else if (StpModule == En_STP_Module.Flights.ToString())
            {
                TalviNex.SabreWebservices.AirResult AirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.Air_AirResult.ToString());
                TalviNex.SabreWebservices.AirSearch AirSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSearch.ToString());
                TalviNex.SabreWebservices.PassengerDetailsRequest PassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Air_PassengerDetailsRequest.ToString());
                OrderId = AirSearch.SearchId.ToString() + "_" + RandomNo;
                EmailAddress = PassengerDetailsRequest.Email.Trim();
                PhoneNumber = PassengerDetailsRequest.Phone_PhoneNumber.Trim();
                FirstName = PassengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                LastName = PassengerDetailsRequest.PassengerDetails[0].SurName.Trim();
            }
            else if (StpModule == En_STP_Module.Insurance.ToString())
            {
                TalviNex.Insurance.Ins_Search_RQ Ins_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                TalviNex.Insurance.PassengerDetailsRequest PassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());
                OrderId = Ins_Search_RQ.SearchId.ToString() + "_" + RandomNo;
                EmailAddress = PassengerDetailsRequest.Email.Trim();
                PhoneNumber = PassengerDetailsRequest.Phone_PhoneNumber.Trim();
                FirstName = PassengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                LastName = PassengerDetailsRequest.PassengerDetails[0].SurName.Trim();
            }
            else if (StpModule == En_STP_Module.MeetGreet.ToString())
            {
                TalviNex.MeetGreet.MeetGreet_Search_RQ MeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreet_Search_RQ.ToString());
                TalviNex.MeetGreet.PassengerDetailsRequest PassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString());
                OrderId = MeetGreet_Search_RQ.SearchId.ToString() + "_" + RandomNo;
                EmailAddress = PassengerDetailsRequest.Email.Trim();
                PhoneNumber = PassengerDetailsRequest.Phone_PhoneNumber.Trim();
                FirstName = PassengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                LastName = PassengerDetailsRequest.PassengerDetails[0].SurName.Trim();
            }
            else if (StpModule == En_STP_Module.Visa.ToString())
            {
                TalviNex.Visa.Visa_Search_RQ Visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                TalviNex.Visa.PassengerDetailsRequest PassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(En_Session.Visa_PassengerDetailsRequest.ToString());
                OrderId = Visa_Search_RQ.SearchId.ToString() + "_" + RandomNo;
                EmailAddress = PassengerDetailsRequest.Email.Trim();
                PhoneNumber = PassengerDetailsRequest.Phone_PhoneNumber.Trim();
                FirstName = PassengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                LastName = PassengerDetailsRequest.PassengerDetails[0].SurName.Trim();
            }
            else if (StpModule == En_STP_Module.Packages_Combi.ToString())
            {
                // Packages keep the name fields on the passenger object itself rather than in a
                // PassengerDetails list. The order id is built in two steps but ends in the same
                // searchId_random form.
                TalviNex.PackageBooking.PassengerDetails PassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PassengerDetails>(En_Session.Package_PassengerDetailsRequest.ToString());
                TalviNex.PackageBooking.PackageBooking Package_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PackageBooking>(En_Session.Package_Search_RQ.ToString());
                OrderId = Package_Search_RQ.SearchId.ToString();
                OrderId = OrderId + "_" + RandomNo;
                EmailAddress = PassengerDetailsRequest.Email.Trim();
                PhoneNumber = PassengerDetailsRequest.Phone_PhoneNumber.Trim();
                FirstName = PassengerDetailsRequest.FirstName.Trim();
                LastName = PassengerDetailsRequest.LastName.Trim();
            }


            // The keys are fixed literals added once each, so Add never meets a duplicate here.
            // Callers look the values up by these exact names.
            Payment_DataToPG.Add("FirstName", FirstName);
            Payment_DataToPG.Add("LastName", LastName);
            Payment_DataToPG.Add("Email", EmailAddress);
            Payment_DataToPG.Add("PhoneNumber", PhoneNumber);
            Payment_DataToPG.Add("OrderId", OrderId);

            return Payment_DataToPG;
        }
        /// <summary>
        /// Expects the gateway charge JSON with id, amount, status, description, currency,
        /// reference.order, and customer email and first_name. Any missing field raises while
        /// filling pg, and the outer catch logs and rethrows it, so nothing is saved.
        /// </summary>
        public static MELTAFEN.Models.PG_Receipt add_PG_Receipt(string JsonData)
        {
            MELTAFEN.Models.PG_Receipt pg = new MELTAFEN.Models.PG_Receipt();
            try
            {
                JObject joResponse;
                joResponse = JObject.Parse(JsonData);

                pg.PG_ReceiptNo = joResponse["id"].ToString();
                pg.PG_Amount = Convert.ToDecimal(joResponse["amount"]);


                // reference.order is expected to carry the OrderId built by ADD_DataToPG, which is
                // how the receipt is tied back to a search.
                string OrderId = (string)joResponse["reference"]["order"];
                pg.PG_TrackID = OrderId;

                pg.PG_Status = joResponse["status"].ToString();
                // The text before the first underscore is the search id, so "4521_837" gives 4521.
                // An order with no underscore is converted whole, and a non-numeric prefix throws
                // FormatException into the outer catch.
                pg.SearchId = Convert.ToInt32(OrderId.Split('_').FirstOrDefault());
                pg.BookingType = joResponse["description"].ToString();
                pg.CurrencyCode = joResponse["currency"].ToString();
                pg.EmailAddress = (string)joResponse["customer"]["email"];
                pg.MainPersonName = (string)joResponse["customer"]["first_name"];
                pg.Provider = "TAP";
                // Only the exact, case-sensitive status CAPTURED counts as paid. Every other
                // status is stored as Failure.
                if (pg.PG_Status == "CAPTURED")
                {
                    pg.PaymentStatus = En_Payment_ResponseType.Success.ToString();
                }
                else
                {
                    pg.PaymentStatus = En_Payment_ResponseType.Failure.ToString();
                }
                using (STPEntities db = new STPEntities())
                {
                    // The IP and device lookups are each wrapped on their own, so a failure only
                    // writes a log line and leaves that field unset. The receipt is still saved.
                    try
                    {
                        pg.IPAddress = ZentaVik.Utility.GetClientIPAddress();
                    }
                    catch (Exception ex)
                    {
                        ZentaVik.Log.Error("Error in add_PG_Receipt JsonData " + JsonData.ToString(), ex);
                    }

                    try
                    {
                        pg.BookingDevice = CommonBL.GetRequestDevice();
                    }
                    catch (Exception ex)
                    {
                        ZentaVik.Log.Error("Error in add_PG_Receipt Booking Device JsonData " + JsonData.ToString(), ex);
                    }

                    // Outside an HTTP request there is no context, so an empty session id is
                    // stored instead of throwing.
                    pg.SessionId = HttpContextHelper.Current != null ? HttpContextHelper.Current.Session.Id : "";
                    // Uses local server time, not UTC.
                    pg.CollectedOn = DateTime.Now;
                    db.PG_Receipt.Add(pg);
                    // The row is written in a single SaveChanges call. If it fails, the exception
                    // reaches the outer catch.
                    db.SaveChanges();
                }
            }
            catch (Exception Ex)
            {
                // The error is logged and then rethrown with throw, which keeps the original stack
                // trace. The caller gets the exception, not a partly filled receipt.
                ErrorLogBL.MyLog("Confirmation_InputStream_Error_Response_", Ex.Message.ToString(), "Tap", "Log", Ex);
                throw;
            }
            return pg;
        }
        #endregion
    }
}
