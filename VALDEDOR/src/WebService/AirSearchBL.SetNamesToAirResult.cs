/*
 * Fills display names into air search results in place, using the static airline and airport lists
 * held by OBVATOStaticData. Segments are resolved first; each leg then copies its names from its
 * first and last segment, so the leg values depend on that order. Lookups that miss leave the
 * existing values alone.
 */
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// Fills in the names a result shows from the static airline and airport lists: each
        /// segment's marketing and operating airline, its departure and arrival airport, city and
        /// country (looked up by airport code, else city code), each leg's names from its first
        /// and last segment, and the result's list of the cabin classes its segments fly.
        /// </summary>
        public static void SetNamesToAirResult(List<AirResult> lstAirResult)
        {
            // A missing static list becomes an empty one, so every lookup below misses and
            // segments keep the names they already carry instead of failing.
            List<Air_Airlines> airlines = OBVATOStaticData.ST_AirLine ?? new List<Air_Airlines>();
            List<Air_Airport> airports = OBVATOStaticData.ST_Airports ?? new List<Air_Airport>();
            foreach (AirResult airResult in lstAirResult.Where(a => a != null && a.AirResultFromTo != null))
            {
                airResult.ClassList ??= new List<string>();
                // Legs with no segments get no names, and skipping them keeps the First and Last
                // calls below from throwing on an empty list.
                foreach (AirResultFromTo leg in airResult.AirResultFromTo.Where(l => l.FlightDetails != null && l.FlightDetails.Count > 0))
                {
                    foreach (FlightDetails segment in leg.FlightDetails)
                    {
                        // The first airline with an exactly matching code wins; with no match, the
                        // segment keeps its current name.
                        segment.AirlineName = airlines.FirstOrDefault(a => a.AirlineCode == segment.AirlineCode)?.AirlineName ?? segment.AirlineName;
                        segment.OperatingAirlineName = airlines.FirstOrDefault(a => a.AirlineCode == segment.OperatingAirlineCode)?.AirlineName ?? segment.OperatingAirlineName;
                        // An exact airport code match wins. Only when it finds nothing does the
                        // city code pick the first airport of that city in list order. If both
                        // miss, the departure fields stay unchanged.
                        Air_Airport from = airports.FirstOrDefault(a => a.AirportCode == segment.DepartureLocation) ?? airports.FirstOrDefault(a => a.CityCode == segment.DepartureCityCode);
                        if (from != null)
                        {
                            segment.DepartureAirportName = from.AirportName;
                            segment.DepartureCity = from.CityName;
                            segment.DepartureCountryName = from.CountryName;
                        }
                        Air_Airport to = airports.FirstOrDefault(a => a.AirportCode == segment.ArrivalLocation) ?? airports.FirstOrDefault(a => a.CityCode == segment.ArrivalCityCode);
                        if (to != null)
                        {
                            segment.ArrivalAirportName = to.AirportName;
                            segment.ArrivalCity = to.CityName;
                            segment.ArrivalCountryName = to.CountryName;
                        }
                        // ClassList is shared by every leg of the result, so a repeated class is
                        // added once, in first-seen order: Y, Y, C gives [Y, C]. The comparison is
                        // case-sensitive.
                        if (!string.IsNullOrEmpty(segment.FlightClass) && !airResult.ClassList.Contains(segment.FlightClass))
                        {
                            airResult.ClassList.Add(segment.FlightClass);
                        }
                    }
                    // These are read after the segment loop so the leg picks up the names just
                    // filled in. With one segment, first and last are the same.
                    FlightDetails first = leg.FlightDetails.First();
                    FlightDetails last = leg.FlightDetails.Last();
                    leg.AirlineName = first.AirlineName;
                    leg.DepartureAirportName = first.DepartureAirportName;
                    leg.DepartureCity = first.DepartureCity;
                    leg.ArrivalAirportName = last.ArrivalAirportName;
                    leg.ArrivalCity = last.ArrivalCity;
                }
            }
        }
    }
}
