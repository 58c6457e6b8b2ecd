using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Sabre
{
    /// <summary>
    /// Prices the itinerary in the Sabre work area (OTA_AirPriceLLSRQ) for the passengers given.
    /// </summary>
    public static class OTA_AirPriceWS
    {
        private const string NS = "http://webservices.sabre.com/sabreXML/2011/10";

        /// <summary>
        /// "WP" prices the segments as booked; "WPNC" prices at the lowest fare and rebooks the
        /// segments into its classes (read them back from the itinerary). SegmentNumbers, when
        /// given, limits the pricing to those segments of the work area (1-based). The fare comes
        /// back as an AirResult: one PriceInfo per passenger type (per passenger amounts, NetPrice
        /// for all of them), its totals and currency.
        /// </summary>
        public static AirResult AirPrice(string ServiceType, int Adult, int Child, int Infant, IEnumerable<int> SegmentNumbers = null)
        {
            List<XElement> qualifiers = OTA_BargainFinderPlusWS.PassengerTypes(Adult, Child, Infant).ToList();
            if (ServiceType == "WPNC")
            {
                qualifiers.Add(new XElement(XName.Get("BargainFinder", NS), new XAttribute("Rebook", "true")));
            }
            if (SegmentNumbers != null && SegmentNumbers.Any())
            {
                qualifiers.Add(new XElement(XName.Get("ItineraryOptions", NS), SegmentNumbers.Select(n => new XElement(XName.Get("SegmentSelect", NS), new XAttribute("Number", n)))));
            }
            XElement body = new XElement(XName.Get("OTA_AirPriceRQ", NS), new XAttribute("Version", "2.17.0"),
                new XElement(XName.Get("PriceRequestInformation", NS), new XAttribute("Retain", "true"),
                    new XElement(XName.Get("OptionalQualifiers", NS), new XElement(XName.Get("PricingQualifiers", NS), qualifiers))));
            XDocument reply = SessionAllocateWS.SendInWorkArea("OTA_AirPriceLLSRQ", body);

            AirResult fare = new AirResult();
            var infos = OTA_BargainFinderPlusWS.Named(reply.Root, "AirItineraryPricingInfo").Select(OTA_BargainFinderPlusWS.ReadPricingInfo).ToList();
            if (infos.Count == 0)
            {
                throw new Exception("Sabre gave no fare for the itinerary");
            }
            fare.PriceInfo = infos.Select(info =>
            {
                PriceInfo price = new PriceInfo
                {
                    PaxType = info.PassengerTypeQuantity.Code,
                    PaxQty = Convert.ToInt32(info.PassengerTypeQuantity.Quantity),
                    Currency = info.ItinTotalFare.TotalFare.CurrencyCode,
                    EquivPrice = Convert.ToDecimal(info.ItinTotalFare.EquivFare.Amount, CultureInfo.InvariantCulture),
                    TotalPrice = Convert.ToDecimal(info.ItinTotalFare.TotalFare.Amount, CultureInfo.InvariantCulture),
                };
                price.TaxFee = price.TotalPrice - price.EquivPrice;
                price.NetPrice = price.TotalPrice * price.PaxQty;
                return price;
            }).ToArray();
            fare.Currency = fare.PriceInfo[0].Currency;
            fare.NetPrice = fare.PriceInfo.Sum(p => p.NetPrice);
            fare.TaxFee = fare.PriceInfo.Sum(p => p.TaxFee);
            fare.EquivPrice = fare.PriceInfo.Sum(p => p.EquivPrice);
            fare.TotalPrice = fare.PriceInfo.Sum(p => p.TotalPrice);
            return fare;
        }
    }
}
