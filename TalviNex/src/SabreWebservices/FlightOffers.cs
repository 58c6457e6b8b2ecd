/*
 * Carries one flight offer's spot count, currency, amounts and codes as plain settable properties.
 * A new instance starts with zero numbers and null strings, and the copy constructor builds an
 * independent object from an existing one.
 */
using System;


namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class FlightOffers
    {
        public int AvailableSpots { get; set; }
        public string Currency { get; set; }
        public decimal Amount { get; set; }

        public decimal OriginalAmount { get; set; }
        public decimal BasePrice { get; set; }
        public decimal ServicePrice { get; set; }
        public decimal ServiceFlatPrice { get; set; }
        public decimal MerchantPrice { get; set; }
        public string SegmentCode { get; set; }
        public string Type { get; set; }

        public FlightOffers()
        {
            
        }

        /// <summary>
        /// Assigns each of the ten properties from the source one by one. Numbers are value types
        /// and strings cannot be changed, so setting a property on either object afterwards does
        /// not affect the other.
        /// </summary>
        public FlightOffers(FlightOffers objFlightOffers)
        {
            AvailableSpots = objFlightOffers.AvailableSpots;
            Currency = objFlightOffers.Currency;
            Amount = objFlightOffers.Amount;
            OriginalAmount = objFlightOffers.OriginalAmount;
            BasePrice = objFlightOffers.BasePrice;
            ServicePrice = objFlightOffers.ServicePrice;
            ServiceFlatPrice = objFlightOffers.ServiceFlatPrice;
            MerchantPrice = objFlightOffers.MerchantPrice;
            SegmentCode = objFlightOffers.SegmentCode;
            Type = objFlightOffers.Type;
        }

    }
}
