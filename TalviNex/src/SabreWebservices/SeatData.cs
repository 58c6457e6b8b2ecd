/*
 * Holds one seat's row, number, availability and code as strings, with a copy constructor that
 * assigns all four.
 */
using System;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class SeatData
    {
        public string RowNumber { get; set; }
        public string SeatNumber { get; set; }
        public string SeatAvailability { get; set; }
        public string SeatCode { get; set; }

        public SeatData() { }
        /// <summary>
        /// Strings are immutable, so the copy needs no further cloning. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public SeatData(SeatData objSeatData)
        {
            this.RowNumber = objSeatData.RowNumber;
            this.SeatNumber = objSeatData.SeatNumber;
            this.SeatAvailability = objSeatData.SeatAvailability;
            this.SeatCode = objSeatData.SeatCode;

        }
    }
}
