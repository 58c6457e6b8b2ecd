using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;

namespace ObbeMex
{
    /// <summary>Enrols the booking's customer as a member at the reward service (Reward_URL).</summary>
    public class RegisterCustomer
    {
        /// <summary>
        /// Sends the guest of the booking in session (name, e-mail, mobile) with the module and
        /// country to POST Reward_URL/RegisterCustomer; true when the service reports success.
        /// </summary>
        public static bool RegisterCustomerWS(string Module, string CountryName)
        {
            TalviNex.Hotel.PassengerDetailsRequest guest = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.guestBookingModel.ToString());
            string request = JsonConvert.SerializeObject(new
            {
                Module,
                CountryName,
                guest.Email,
                Mobile = guest.Phone_PhoneNumber,
                DialCode = guest.CountyISd_Code,
                guest.PassengerDetails[0].FirstName,
                LastName = guest.PassengerDetails[0].SurName
            });
            string reply = Air.SupplierHttp.Post(Shared.Value("Reward_URL") + "/RegisterCustomer", request, "application/json", null, "Reward", "RegisterCustomer");
            return string.Equals((string)JObject.Parse(reply)["Status"], "Success", StringComparison.OrdinalIgnoreCase);
        }
    }
}
