/*
 * Records the passenger step of a meet-and-greet booking on its stored search row. The search
 * request is read from session JSON, and its SearchId finds the SearchDetails record. That record
 * then gets a travel date-time, the chosen products, the supplier, a passenger summary, contact
 * details and the summed net price, and is saved. A small holder type for a reference number, date
 * and HTML text sits alongside.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.MeetGreet;
using STPSessionHelper;
using ZendeFen.Classes;

namespace ZendeFen.Areas.MeetGreet.Controllers
{

    public partial class HomeController : BaseController
    {
        public void addTravellerSearchDetails(PassengerDetailsRequest objPassengerDetailsRequest)
        {

            try
            {
                MeetGreet_Search_RQ _oSearchQuotes = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.MeetGreet_Search.ToString());
                // With no search in session, or a SearchId that is not positive, nothing is
                // written and the method just returns.
                if (_oSearchQuotes != null && _oSearchQuotes.SearchId > 0)
                {
                    using (STPEntities db = new STPEntities())
                    {
                        SearchDetails obj = db.SearchDetails.Where(c => c.SearchId == _oSearchQuotes.SearchId).FirstOrDefault();
                        if (obj != null)
                        {
                            // FlightTime is added to TravelDate, so a midnight date plus 14:30 is
                            // stored as that date at 14:30.
                            obj.TravelDate = _oSearchQuotes.TravelDate.Add(_oSearchQuotes.FlightTime);

                            if (_oSearchQuotes.SelectedProduct != null)
                            {

                                // Each product becomes "code#name", and these are joined with
                                // commas, e.g. "A1#Lounge,B2#Porter".
                                obj.BookingDetail = string.Join(",", _oSearchQuotes.SelectedProduct.Select(c => c.ProductCode + "#" + c.ProductName).ToArray());
                            }
                            obj.Supplier = En_Provider.MeetGreet.ToString();
                            int PaxCount = objPassengerDetailsRequest.PassengerDetails.Count;
                            // The first passenger's name is followed by a count of the others, so
                            // three passengers give "Ann Lee +2" and one gives no suffix. At least
                            // one passenger is required, or indexing [0] throws.
                            obj.PaxDetail = objPassengerDetailsRequest.PassengerDetails[0].FirstName + " " + objPassengerDetailsRequest.PassengerDetails[0].SurName + (PaxCount > 1 ? " +" + (PaxCount - 1).ToString() : "");

                            obj.PG_PaxEmailAddress = objPassengerDetailsRequest.Email;



                            // Amount is the sum of NetPrice over the selected products, e.g. 20.00
                            // and 15.50 give 35.50.
                            decimal total = 0;
                            foreach (MeetGreet_Selected_Product productData in _oSearchQuotes.SelectedProduct)
                            {

                                total += productData.NetPrice;
                            }
                            if (!String.IsNullOrEmpty(objPassengerDetailsRequest.Email))
                            {
                                obj.PG_PaxEmailAddress = objPassengerDetailsRequest.Email;
                            }
                            // A blank phone number leaves any contact number already stored
                            // unchanged.
                            if (!String.IsNullOrEmpty(objPassengerDetailsRequest.Phone_PhoneNumber))
                            {
                                obj.PG_PaxContactNo = objPassengerDetailsRequest.Phone_PhoneNumber;
                            }
                            obj.Amount = total;
                            // Update marks the row modified, and SaveChanges writes it before the
                            // using block disposes the context.
                            db.SearchDetails.Update(obj);
                            db.SaveChanges();
                        }

                    }

                }

            }
            catch (Exception)
            {


                throw;
            }

        }

        public string ValidateTravellersDetails(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            string Message = "Success";
            MeetGreet_Search_RQ _oSearchQuotes = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.MeetGreet_Search.ToString());

            return Message;
        }

        public class HtmlDivClass
        {
            public string keyPNRNo { get; set; }
            public DateTime keyDate { get; set; }
            public string HtmlString { get; set; }
        }
    }
}
