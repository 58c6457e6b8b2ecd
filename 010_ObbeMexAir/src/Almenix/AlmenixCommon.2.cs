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
                    return En_PaxType.CHD;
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
