/*
 * Holds one flight segment's availability: its identifiers, departure and arrival places and
 * times, a second set of the same fields under Resultfromto names, airline and flight number, and
 * a list of per-cabin entries. Each class has a parameterless constructor and a copy constructor.
 * The outer copy constructor builds its list by calling the inner copy constructor for each entry,
 * so the copy shares no list with its source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class AvailabilitySearchResult
    {
        public string SegmentID { get; set; }
        public string DepartureLocation { get; set; }
        public string DepartureCity { get; set; }
        public string ArrivalLocation { get; set; }
        public string ArrivalCity { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public DateTime ArrivalDateTime { get; set; }

        /// <summary>
        /// These six Resultfromto fields mirror the place and time fields above but are set and
        /// copied separately, and nothing here keeps the two sets in step.
        /// </summary>
        public string ResultfromtoDepartureLocation { get; set; }
        public string ResultfromtoDepartureCity { get; set; }
        public string ResultfromtoArrivalLocation { get; set; }
        public string ResultfromtoArrivalCity { get; set; }
        public DateTime ResultfromtoDepartureDateTime { get; set; }
        public DateTime ResultfromtoArrivalDateTime { get; set; }


        public string AirlineName { get; set; }
        public string AirlineCode { get; set; }
        public string FlightNo { get; set; }
        /// <summary>
        /// This list is null by default, and the copy constructor leaves it null rather than making
        /// an empty list, so readers must check for null.
        /// </summary>
        public List<AirAvailInfo> AirAvailInfo { get; set; }

        public AvailabilitySearchResult() { }
        /// <summary>
        /// Strings are immutable and DateTime is a value type, so assigning them directly is
        /// enough. A null argument throws NullReferenceException on the first property read.
        /// </summary>
        public AvailabilitySearchResult(AvailabilitySearchResult objAvailabilitySearchResult)
        {
            this.SegmentID = objAvailabilitySearchResult.SegmentID;
            this.DepartureLocation = objAvailabilitySearchResult.DepartureLocation;
            this.DepartureCity = objAvailabilitySearchResult.DepartureCity;
            ArrivalLocation = objAvailabilitySearchResult.ArrivalLocation;
            ArrivalCity = objAvailabilitySearchResult.ArrivalCity;
            DepartureDateTime = objAvailabilitySearchResult.DepartureDateTime;
            ArrivalDateTime = objAvailabilitySearchResult.ArrivalDateTime;

            ResultfromtoDepartureLocation = objAvailabilitySearchResult.ResultfromtoDepartureLocation;
            ResultfromtoDepartureCity = objAvailabilitySearchResult.ResultfromtoDepartureCity;
            ResultfromtoArrivalLocation = objAvailabilitySearchResult.ResultfromtoArrivalLocation;
            ResultfromtoArrivalCity = objAvailabilitySearchResult.ResultfromtoArrivalCity;
            ResultfromtoDepartureDateTime = objAvailabilitySearchResult.ResultfromtoDepartureDateTime;
            ResultfromtoArrivalDateTime = objAvailabilitySearchResult.ResultfromtoArrivalDateTime;

            AirlineName = objAvailabilitySearchResult.AirlineName;
            AirlineCode = objAvailabilitySearchResult.AirlineCode;
            FlightNo = objAvailabilitySearchResult.FlightNo;
            // The list is rebuilt only when it is non-null, and each entry goes through the
            // AirAvailInfo copy constructor, so changes to the copy's entries or their
            // BookingCounts don't reach the source.
            if (objAvailabilitySearchResult.AirAvailInfo != null)
            {
                List<AirAvailInfo> oLstAirAvailInfo = new List<AirAvailInfo>();
                for (int i = 0; i < objAvailabilitySearchResult.AirAvailInfo.Count; i++)
                {
                    oLstAirAvailInfo.Add(new AirAvailInfo(objAvailabilitySearchResult.AirAvailInfo[i]));
                }
                this.AirAvailInfo = oLstAirAvailInfo;
            }
        }
    }
    [Serializable]
    public class AirAvailInfo
    {
        public string CabinClass { get; set; }
        public List<string> BookingCounts { get; set; }

        public AirAvailInfo()
        {

        }
        /// <summary>
        /// For example, a source BookingCounts of three strings gives a separate three-item list,
        /// so adding to one leaves the other at three. A null BookingCounts stays null.
        /// </summary>
        public AirAvailInfo(AirAvailInfo objAirAvailInfo)
        {
            this.CabinClass = objAirAvailInfo.CabinClass;
            if (objAirAvailInfo.BookingCounts != null)
            {
                List<string> oLstBookingCounts = new List<string>();
                for (int i = 0; i < objAirAvailInfo.BookingCounts.Count(); i++)
                {
                    oLstBookingCounts.Add(objAirAvailInfo.BookingCounts[i]);
                }
                this.BookingCounts = oLstBookingCounts;
            }
        }

    }
}
