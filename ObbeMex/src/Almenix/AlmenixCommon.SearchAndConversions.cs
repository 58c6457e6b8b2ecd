using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using ZentaVik;

namespace ObbeMex.Air.Almenix
{
    public static partial class AlmenixCommon
    {
        /// <summary>
        /// Asks Almenix for the flights of the search (SearchFlights: the first leg's airports and
        /// date, the return date on a round trip, the passenger counts), with the credentials
        /// PrepareBookFlight uses, through the service client at Almenix_URL. ToAirResult maps the
        /// reply.
        /// </summary>
        public static AlmenixWS.SearchFlights SearchFlight(AirSearch objAirSearch)
        {
            MELTAFEN.Models.vw_Users user = Shared.Value("Consolidator_Application") == "1" ? STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.UserLogin.ToString()) : null;
            string username = user != null ? user.Almenix_Username : Shared.Value("Almenix_UserName");
            string password = user != null ? user.Almenix_Password : Encryptions.Decrypt_AESString(Shared.Value("Almenix_Password"));
            var client = new AlmenixWS.WebServiceSoapClient(CommonServiceUtility.GetBasicHttpBinding(new TimeSpan(0, 0, Shared.Value<int>("MISC_FlightTimeoutSeconds", "60"))), new System.ServiceModel.EndpointAddress(Shared.Value("Almenix_URL")));
            client.ClientCredentials.UserName.UserName = username;
            client.ClientCredentials.UserName.Password = password;
            FareLocation leg = objAirSearch.FareLocations[0];
            var request = new AlmenixWS.SearchFlightParams
            {
                DepCode = STPFunctions.GetAirlinesCode(leg.DepartureLocation),
                DestCode = STPFunctions.GetAirlinesCode(leg.ArrivalLocation),
                DepDate = AlmenixDateFormat(leg.DepartureOn),
                RetDate = objAirSearch.FlightType == En_FlightType.RoundTrip.ToString() && leg.ArrivalOn.HasValue ? AlmenixDateFormat(leg.ArrivalOn.Value) : null,
                NumADT = objAirSearch.PaxType.Where(p => p.Type == En_PaxType.ADT).Sum(p => p.Qty),
                NumCHD = objAirSearch.PaxType.Where(p => p.Type == En_PaxType.CNN).Sum(p => p.Qty),
                NumINF = objAirSearch.PaxType.Where(p => p.Type == En_PaxType.INF).Sum(p => p.Qty),
            };
            return client.SearchFlightsAsync(new AlmenixWS.SearchFlightsRequest1(new AlmenixWS.SearchFlights { Username = username, Password = password, LanguageCode = AlmenixWS.LanguageCode.EN, Request = request })).Result.SoapMessage;
        }

        /// <summary>An amount in minor units (cents), as Almenix gives prices, in the currency's units: 12345 gives 123.45.</summary>
        public static decimal PriceDevide(long Amount)
        {
            return Amount / 100m;
        }

        public static decimal PriceDevide(string Amount)
        {
            return PriceDevide(long.Parse(Amount.Trim(), CultureInfo.InvariantCulture));
        }

        /// <summary>An amount in minor units (cents), as Almenix takes prices: 123.45 gives 12345.</summary>
        public static long PriceMultiply(decimal Amount)
        {
            return (long)Math.Round(Amount * 100m, MidpointRounding.AwayFromZero);
        }

        /// <summary>The date as Almenix writes dates (yyyy-MM-dd).</summary>
        public static string AlmenixDateFormat(DateTime Date)
        {
            return Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>A two- or three-letter country code as Almenix's country code.</summary>
        public static AlmenixWS.CountryCode GetCountryCode(string Code)
        {
            string code = (Code ?? "").Trim().ToUpperInvariant();
            if (code.Length == 3)
            {
                code = CommonFunctions.CountryCode(code);
            }
            return (AlmenixWS.CountryCode)Enum.Parse(typeof(AlmenixWS.CountryCode), code);
        }

        /// <summary>Almenix's passenger type (ADULT, CHILD, INFANT) as the portal's.</summary>
        public static En_PaxType GetPaxType(string PaxType)
        {
            switch (PaxType)
            {
                case nameof(AlmenixWS.PaxType.CHILD):
                    return En_PaxType.CNN;
                case nameof(AlmenixWS.PaxType.INFANT):
                    return En_PaxType.INF;
                default:
                    return En_PaxType.ADT;
            }
        }

        /// <summary>
        /// The ticket flights of one direction of the booking for a passenger: each leg with its
        /// date, time, stations, the direction's booking status and cabin, and the passenger's bag.
        /// </summary>
        public static List<Flight> GetAlmenixFlightList(AlmenixWS.FlightDetail FlightDetail, AlmenixWS.GetBookingDetails CommitResult, PassengerDetails Pax, bool IsOutbound)
        {
            AlmenixWS.BookingResult booking = IsOutbound ? CommitResult.Response.BookFlightsResult.Outbound : CommitResult.Response.BookFlightsResult.Inbound;
            string baggage = Pax.PaxBaggage != null && Pax.PaxBaggage.Any() && Pax.PaxBaggage[0].BaggCode != "No Bag" ? Pax.PaxBaggage[0].BaggCode : null;
            return FlightDetail.Legs.Select(leg => new Flight
            {
                Marketing_Airline = leg.CarCode.Trim(),
                FlightNumber = leg.FlightNo,
                deptdate = leg.DepDateTime.ToString("ddMMM", CultureInfo.InvariantCulture),
                depttime = leg.DepDateTime.ToString("HH:mm", CultureInfo.InvariantCulture),
                Origin_Location = leg.DepCode,
                Destination_Location = leg.DestCode,
                CodedStatus = "",
                StatusCode = (booking?.BookingStatus ?? AlmenixWS.BookingStatus.Pending).ToString(),
                BookingClass = Shared.StpCabin(FlightDetail.FareClass),
                baggage = baggage,
            }).ToList();
        }
    }
}
