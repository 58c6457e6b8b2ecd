/*
 * Declares serializable data holders for booking work: a company credit card record, a flat and
 * mostly string record of passenger, contact, address, fare, tax and payment fields, a per-segment
 * record for resold bookings, and a route entry for manual bookings. None of these classes has
 * logic or validation; they only carry values between the code that fills them and the code that
 * reads them.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace TalviNex.SabreWebservices
{
    #region

    /// <summary>
    /// ExpirationDate is a non-nullable DateTime, so an unset card reads DateTime.MinValue rather
    /// than null; IsActive and IsDeleted are independent flags.
    /// </summary>
    [Serializable]
    public class CompanyCreditCard
    {
        public int CreditCardTypeID { get; set; }
        public string creditCardName { get; set; }
        public string cardName { get; set; }
        public string CreditCardNumber { get; set; }
        public DateTime ExpirationDate { get; set; }
        public decimal Amount { get; set; }
        public string CreditCardType { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }

    }
    #endregion 

    #region

    /// <summary>
    /// Nearly every member is a string, prices and dates included (BasePrice, TotalPrice,
    /// Birthdate, ExpireDate), so values keep whatever text form they were given and readers must
    /// parse them; AgeQualifyingCode is the one int and defaults to 0.
    /// </summary>
    [Serializable]
    public class SyrivexRetrieveBooking
    {
        public string A { get; set; }
        public string B { get; set; }
        public string C { get; set; }
        public string D { get; set; }
        public string E { get; set; }
        public string F { get; set; }
        public string LocationCode { get; set; }
        public string LocationInfo { get; set; }
        public string MiddleName { get; set; }

        public string MobileNo { get; set; }
        public string MobilePhone { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string ProvinceName { get; set; }
        public string AddressLine { get; set; }
        public string AddressLine1 { get; set; }

        public string CityName { get; set; }
        public string PostalCode { get; set; }
        public string CountryName { get; set; }
        public string PhoneLocationType { get; set; }
        public string PhoneUseType { get; set; }
        public string PhoneTechType { get; set; }
        public string age { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }

        public int AgeQualifyingCode { get; set; }

        public string AreaCityCode { get; set; }

        public string Birthdate { get; set; }
        public string DateOfBirth { get; set; }
        public string CityAreaCode { get; set; }
        public string NameNumber { get; set; }
        public string NameReferenceNumber { get; set; }
        public string NamePrefix { get; set; }
        public string PassengerTypeCode { get; set; }
        public string BasePrice { get; set; }

        public string TAFvalue { get; set; }
        public string TotalTax { get; set; }
        public string TotalPrice { get; set; }

        public string taxvalue { get; set; }
        public string taxcurrency { get; set; }
        public string taxcode { get; set; }

        public string PaymentType { get; set; }
        public string CardCode { get; set; }
        public string CardNumber { get; set; }

        public string ExpireDate { get; set; }
        public string Freetext { get; set; }
        public string ContactType { get; set; }
        public string GivenName { get; set; }
        public string IATANumber { get; set; }
        public string TotalCommission { get; set; }
        public string PaxID { get; set; }

        public SyrivexRetrieveBooking()
        {

        }

    }
    #endregion 

    #region

    /// <summary>
    /// Describes one segment: Isroundtrip and IsTourFare are ints, not bools, the three dates are
    /// nullable so a missing date stays null, and MarketingAirlineFltNumber is an int, so a flight
    /// number such as "0123" would be held as 123.
    /// </summary>
    [Serializable]
    public class AirResellerRetrieveBooking
    {
        public int Isroundtrip { get; set; }
        public string CountryCode { get; set; }
        public int Segmentno { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? DepartureDate { get; set; }
        public DateTime? ArrivalDate { get; set; }
        public int MarketingAirlineFltNumber { get; set; }
        public string DepartureLoc { get; set; }
        public string ArrivalLoc { get; set; }
        public string SegStatus { get; set; }
        public bool IsInternational { get; set; }
        public string ClassOfService { get; set; }
        public string ResBookDesigCode { get; set; }
        public string FareBasisCode { get; set; }
        public string OperatingAirline { get; set; }
        public string MarketingAirline { get; set; }
        public string Dealcode { get; set; }
        public int IsTourFare { get; set; }
        public string MealCode { get; set; }
        public string SeatRow { get; set; }
        public string SeatCode { get; set; }
        public string Supplier { get; set; }
        public string Userid { get; set; }
        public string PNRNo { get; set; }

    }
    #endregion 

    #region
    /// <summary>
    /// Holds one route entry: an int routid that defaults to 0 until set, and From and To as plain
    /// strings.
    /// </summary>
    [Serializable]
    public class ManualBookingFlights
    {

        public int routid { get; set; }
        public string From { get; set; }
        public string To { get; set; }

    }
    #endregion 
}
