/*
 * Stores one hotel booking's details: names, dates, chain, confirmation and status text, contact
 * data and extra text fields, all as settable properties. A new instance has null strings, zero
 * Nights and DateTime.MinValue dates. A copy constructor builds a second instance from an existing
 * one by direct assignment.
 */
using System;


namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class HotelDetails
    {
        public string HotelName { get; set; }
        public string FirstLocation { get; set; }
        /// <summary>
        /// The two dates and Nights are stored separately, and nothing here derives one from the
        /// others. With check-in on the 10th and check-out on the 13th, Nights reads 3 only if a
        /// caller also sets it to 3.
        /// </summary>
        public DateTime Checkin_Date { get; set; }
        public DateTime Checkout_Date { get; set; }
        public string Chain { get; set; }
        public string ConfirmationNo { get; set; }
        public int Nights { get; set; }
        public string RoomType { get; set; }
        public string Persons { get; set; }
        public string RoomBasis { get; set; }
        public string PersonName { get; set; }
        public string Status { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string TariffNotes { get; set; }
        public string SabrePaymentText { get; set; }
        public string SabreHotelAmountText { get; set; }
        public string SabreHotelStatus { get; set; }
        public string SabreHotelPhone { get; set; }

        public HotelDetails()
        {
            
        }

        /// <summary>
        /// Assigns the nineteen properties declared above it from the source, one per line. Dates
        /// are structs and strings cannot be changed, so the copy shares no changeable state with
        /// the source. A null argument throws NullReferenceException on the first read.
        /// </summary>
        public HotelDetails(HotelDetails objHotelDetails)
        {
            HotelName = objHotelDetails.HotelName;
            FirstLocation = objHotelDetails.FirstLocation;
            Checkin_Date = objHotelDetails.Checkin_Date;
            Checkout_Date = objHotelDetails.Checkout_Date;
            Chain = objHotelDetails.Chain;
            ConfirmationNo = objHotelDetails.ConfirmationNo;
            Nights = objHotelDetails.Nights;
            RoomType = objHotelDetails.RoomType;
            Persons = objHotelDetails.Persons;
            RoomBasis = objHotelDetails.RoomBasis;
            PersonName = objHotelDetails.PersonName;
            Status = objHotelDetails.Status;
            Address = objHotelDetails.Address;
            Phone = objHotelDetails.Phone;
            TariffNotes = objHotelDetails.TariffNotes;
            SabrePaymentText = objHotelDetails.SabrePaymentText;
            SabreHotelAmountText = objHotelDetails.SabreHotelAmountText;
            SabreHotelStatus = objHotelDetails.SabreHotelStatus;
            SabreHotelPhone = objHotelDetails.SabreHotelPhone;
        }

        public string HotelCode { get; set; }
        public string SourceCode { get; set; }
    }
}
