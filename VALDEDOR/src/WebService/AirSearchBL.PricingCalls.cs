using System.Collections.Generic;
using System.Linq;
using ObbeMex.Air;
using ObbeMex.Air.Sabre;
using TalviNex.SabreWebservices;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// After a repricing with extra services, converts the extra-service (baggage, meal) amounts
        /// of every leg, which the supplier quotes in its own currency, to the base currency.
        /// </summary>
        public static void SetCurrencyConvertToAirBaggage(List<AirResult> objAirResult)
        {
            foreach (AirResult airResult in objAirResult)
            {
                foreach (AirResultFromTo fromTo in (airResult.AirResultFromTo ?? new List<AirResultFromTo>()).Where(f => f.listExtraServices != null))
                {
                    foreach (Air_ExtraService service in fromTo.listExtraServices.Where(s => !string.IsNullOrEmpty(s.Currency)))
                    {
                        service.Amount = service.Amount * CurrencyMasterBL.FetchConversionRateFromBaseCurrency(service.Currency);
                    }
                }
            }
        }

        /// <summary>
        /// Sells journey LegIndex of a result chosen from availability (its classes as chosen) for
        /// Seats passengers into the Sabre work area, which the pricing calls then price; the
        /// first journey of a selection (IsFirstIndex) starts a new session, an empty work area.
        /// Each segment keeps the status Sabre gave it. The selection comes back.
        /// </summary>
        public static string CallSSPricing(AirResult objAirResult, string ResultSelected, AirSearch objAirSearch, int Seats, int LegIndex, bool IsFirstIndex, string SearchFor, string CallFrom)
        {
            AirResultFromTo leg = objAirResult.AirResultFromTo[LegIndex];
            string[] status = OTA_AirBookWS.ShortSell(leg, Seats, IsFirstIndex).Split(',');
            for (int i = 0; i < leg.FlightDetails.Count && i < status.Length; i++)
            {
                leg.FlightDetails[i].Status = status[i];
                leg.FlightDetails[i].StatusCode = status[i];
            }
            return ResultSelected;
        }

        /// <summary>
        /// Prices the itinerary sold into the Sabre work area (ServiceType "WP" as booked, "WPNC"
        /// at the lowest fare, rebooking the classes) and puts the fare on objAirResult, which
        /// comes back. With a result of the confirmed selection (objPriceResult), only the
        /// segments of its journey LegIndex are priced and their fare is added to objAirResult's,
        /// the first call of the confirmation (ResultIndex and LegIndex 0) replacing it.
        /// </summary>
        public static AirResult CallAirPrice(AirResult objAirResult, AirResult objPriceResult, string ServiceType, int Adult, int Child, int Infant, int LegIndex = 0, bool IsConfirm = false, int LastIndex = 0, int ResultIndex = 0)
        {
            AirResult fare;
            bool replace = true;
            if (objPriceResult == null)
            {
                fare = OTA_AirPriceWS.AirPrice(ServiceType, Adult, Child, Infant);
            }
            else
            {
                List<FlightDetails> all = objAirResult.AirResultFromTo.SelectMany(f => f.FlightDetails).ToList();
                List<int> segments = objPriceResult.AirResultFromTo[LegIndex].FlightDetails
                    .Select(f => all.FindIndex(a => SameFlight(a, f)) + 1).Where(n => n > 0).ToList();
                fare = OTA_AirPriceWS.AirPrice("WP", Adult, Child, Infant, segments);
                replace = ResultIndex == 0 && LegIndex == 0;
            }
            if (replace || objAirResult.PriceInfo == null)
            {
                objAirResult.PriceInfo = fare.PriceInfo;
                objAirResult.NetPrice = fare.NetPrice;
                objAirResult.TaxFee = fare.TaxFee;
                objAirResult.EquivPrice = fare.EquivPrice;
                objAirResult.TotalPrice = fare.TotalPrice;
            }
            else
            {
                foreach (PriceInfo price in fare.PriceInfo)
                {
                    PriceInfo same = objAirResult.PriceInfo.FirstOrDefault(p => p.PaxType == price.PaxType);
                    if (same != null)
                    {
                        same.EquivPrice += price.EquivPrice;
                        same.TotalPrice += price.TotalPrice;
                        same.TaxFee += price.TaxFee;
                        same.NetPrice += price.NetPrice;
                    }
                }
                objAirResult.NetPrice += fare.NetPrice;
                objAirResult.TaxFee += fare.TaxFee;
                objAirResult.EquivPrice += fare.EquivPrice;
                objAirResult.TotalPrice += fare.TotalPrice;
            }
            objAirResult.Currency = fare.Currency;
            int pax = Adult + Child + Infant;
            objAirResult.AvgPrice = pax > 0 ? objAirResult.NetPrice / pax : objAirResult.NetPrice;
            return objAirResult;
        }

        /// <summary>
        /// After a "WPNC" pricing rebooked the work area, takes the classes and statuses Sabre now
        /// holds for its segments onto the result.
        /// </summary>
        public static AirResult CallReadTravelItinerary_RBD(AirResult objAirResult)
        {
            SetWorkAreaClasses(TravelItineraryWS.Read_WorkAreaSegments(), objAirResult);
            return objAirResult;
        }

        /// <summary>
        /// Reads the work area of the confirmed selection and takes the classes and statuses Sabre
        /// holds onto the combined result and onto each result of the selection.
        /// </summary>
        public static AirResult CallReadTravelItinerary_Confirm(AirResult objAirResult, ref List<AirResult> Result)
        {
            List<FlightDetails> segments = TravelItineraryWS.Read_WorkAreaSegments();
            SetWorkAreaClasses(segments, objAirResult);
            foreach (AirResult result in Result)
            {
                SetWorkAreaClasses(segments, result);
            }
            return objAirResult;
        }

        /// <summary>
        /// The lowest fares Sabre finds for the itinerary in the work area, other classes and
        /// flights allowed (the "WPNI" pricing), each as a result.
        /// </summary>
        public static List<AirResult> CallBargainFinderPlus(int Adult, int Child, int Infant)
        {
            return OTA_BargainFinderPlusWS.ToAirResult(OTA_BargainFinderPlusWS.BargainFinderPlusRQ(Adult, Child, Infant));
        }

        private static void SetWorkAreaClasses(List<FlightDetails> Segments, AirResult objAirResult)
        {
            foreach (FlightDetails flight in objAirResult.AirResultFromTo.SelectMany(f => f.FlightDetails))
            {
                FlightDetails held = Segments.FirstOrDefault(s => SameFlight(s, flight));
                if (held != null)
                {
                    flight.ResBookDesigCode = held.ResBookDesigCode;
                    flight.FlightClassCode = held.ResBookDesigCode;
                    flight.FlightClass = ObbeMex.SabreUtility.GetFareClass_String(held.ResBookDesigCode);
                    flight.Status = held.Status;
                    flight.StatusCode = held.StatusCode;
                }
            }
        }

        private static bool SameFlight(FlightDetails a, FlightDetails b)
        {
            return (a.FlightNo ?? "").TrimStart('0') == (b.FlightNo ?? "").TrimStart('0') && a.DepartureDateTime.ToString("yyyyMMddHHmm") == b.DepartureDateTime.ToString("yyyyMMddHHmm");
        }
    }
}
