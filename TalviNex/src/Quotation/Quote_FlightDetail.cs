using System;

namespace TalviNex.Quotation
{
    /// <summary>
    /// Entity class Quote_FlightDetail
    /// </summary>
    [Serializable]
    public partial class Quote_FlightDetail
    {
        /// <summary>
        /// Gets or sets the AirlineName.
        /// </summary>
        /// <value>
        /// The AirlineName.
        /// </value>
        public string AirlineName { get; set; }
        /// <summary>
        /// Gets or sets the AirlineCode.
        /// </summary>
        /// <value>
        /// The AirlineCode.
        /// </value>
        public string AirlineCode { get; set; }
        /// <summary>
        /// Gets or sets the FlightNumber.
        /// </summary>
        /// <value>
        /// The FlightNumber.
        /// </value>
        public string FlightNumber { get; set; }
        /// <summary>
        /// Gets or sets the DepartureCode.
        /// </summary>
        /// <value>
        /// The DepartureCode.
        /// </value>
        public string DepartureCode { get; set; }
        /// <summary>
        /// Gets or sets the DepartureCity.
        /// </summary>
        /// <value>
        /// The DepartureCity.
        /// </value>
        public string DepartureCity { get; set; }
        /// <summary>
        /// Gets or sets the DepartureLocation.
        /// </summary>
        /// <value>
        /// The DepartureLocation.
        /// </value>
        public string DepartureLocation { get; set; }
        /// <summary>
        /// Gets or sets the Dep_TravelDate.
        /// </summary>
        /// <value>
        /// The Dep_TravelDate.
        /// </value>
        public DateTime Dep_TravelDate { get; set; }
        /// <summary>
        /// Gets or sets the Dep_TravelTime.
        /// </summary>
        /// <value>
        /// The Dep_TravelTime.
        /// </value>
        public string Dep_TravelTime { get; set; }
        /// <summary>
        /// Gets or sets the Dep_ArrivalDate.
        /// </summary>
        /// <value>
        /// The Dep_ArrivalDate.
        /// </value>
        public DateTime Dep_ArrivalDate { get; set; }
        /// <summary>
        /// Gets or sets the Dep_ArrivalTime.
        /// </summary>
        /// <value>
        /// The Dep_ArrivalTime.
        /// </value>
        public string Dep_ArrivalTime { get; set; }
        /// <summary>
        /// Gets or sets the ArrivalCode.
        /// </summary>
        /// <value>
        /// The ArrivalCode.
        /// </value>
        public string ArrivalCode { get; set; }
        /// <summary>
        /// Gets or sets the ArrivalCity.
        /// </summary>
        /// <value>
        /// The ArrivalCity.
        /// </value>
        public string ArrivalCity { get; set; }
        /// <summary>
        /// Gets or sets the ArrivalLocation.
        /// </summary>
        /// <value>
        /// The ArrivalLocation.
        /// </value>
        public string ArrivalLocation { get; set; }
        /// <summary>
        /// Gets or sets the ArrivalAirportName.
        /// </summary>
        /// <value>
        /// The ArrivalAirportName.
        /// </value>
        public string ArrivalAirportName { get; set; }
        /// <summary>
        /// Gets or sets the DepartureAirportName.
        /// </summary>
        /// <value>
        /// The DepartureAirportName.
        /// </value>
        public string DepartureAirportName { get; set; }
        /// <summary>
        /// Gets or sets the PNRNo.
        /// </summary>
        /// <value>
        /// The PNRNo.
        /// </value>
        public string PNRNo { get; set; }
        /// <summary>
        /// Gets or sets the Duration.
        /// </summary>
        /// <value>
        /// The Duration.
        /// </value>
        public string Duration { get; set; }
        /// <summary>
        /// Gets or sets the Class.
        /// </summary>
        /// <value>
        /// The Class.
        /// </value>
        public string Class { get; set; }
        /// <summary>
        /// Gets or sets the RBD.
        /// </summary>
        /// <value>
        /// The RBD.
        /// </value>
        public string RBD { get; set; }
        /// <summary>
        /// Gets or sets the NoOfPax.
        /// </summary>
        /// <value>
        /// The NoOfPax.
        /// </value>
        public int NoOfPax { get; set; }
        /// <summary>
        /// Gets or sets the Price.
        /// </summary>
        /// <value>
        /// The Price.
        /// </value>
        public decimal Price { get; set; }
        /// <summary>
        /// Gets or sets the Rules.
        /// </summary>
        /// <value>
        /// The Rules.
        /// </value>
        public string Rules { get; set; }
        /// <summary>
        /// Gets or sets the TimeBetweenFlights.
        /// </summary>
        /// <value>
        /// The TimeBetweenFlights.
        /// </value>
        public string TimeBetweenFlights { get; set; }

        /// <summary>
        /// Terminal codes are plain strings; an empty or null value means only that no terminal was
        /// supplied for this leg.
        /// </summary>
        public string ArrivalTerminal { get; set; }
        /// <summary>
        /// The departure terminal sits alongside DepartureCode and DepartureAirportName, and
        /// nothing here links the three or checks them against each other.
        /// </summary>
        public string DepartureTerminal { get; set; }
        /// <summary>
        /// The operating airline can differ from AirlineCode on a codeshare, so the two codes are
        /// stored separately and neither is derived from the other.
        /// </summary>
        public string OperatingAirlineCode { get; set; }
    }
}
