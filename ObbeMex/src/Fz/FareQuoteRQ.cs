using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using TalviNex;
using TalviNex.SabreWebservices;
using ObbeMex.FzFareQuote.Pricing.Response;

namespace ObbeMex.Air.Fz
{
    /// <summary>
    /// The ConnectPoint pricing call (RetrieveFareQuote) of FlyDubai and SalamAir: the chosen
    /// result's legs and the searched passengers go as a SOAP envelope to the pricing URL
    /// (settings Fz_PricingURL, SalamAir_PricingURL per MultiSupplierId) and
    /// the reply is read by the pricing parsers (Pricing.ToAirResultV1, SalamAirPricing.ToAirResult).
    /// </summary>
    public static class FareQuoteRQ
    {
        /// <summary>The reply envelope with its namespaces dropped, as the parsers read it.</summary>
        public static string RetrieveFareQuote(string Url, string SecurityGUID, string CarrierCode, string Currency, string IATANumber, AirSearch objAirSearch, AirResult objAirResult, string Provider)
        {
            string paxInfos = string.Concat(objAirSearch.PaxType.Where(p => p.Qty > 0).Select(p =>
                "<FareQuoteRequestInfo><PassengerTypeID>" + (p.Type == En_PaxType.ADT ? 1 : p.Type == En_PaxType.INF ? 5 : 6)
                + "</PassengerTypeID><TotalSeatsRequired>" + p.Qty + "</TotalSeatsRequired></FareQuoteRequestInfo>"));
            string details = string.Concat(objAirResult.AirResultFromTo.Select(leg =>
                "<FareQuoteDetail><Origin>" + leg.DepartureLocation + "</Origin><Destination>" + leg.ArrivalLocation
                + "</Destination><DateOfDeparture>" + leg.DepartureDateTime.ToString("yyyy-MM-ddT00:00:00")
                + "</DateOfDeparture><FareTypeCategory>1</FareTypeCategory><LFID>" + leg.LFID
                + "</LFID><NumberOfDaysBefore>0</NumberOfDaysBefore><NumberOfDaysAfter>0</NumberOfDaysAfter><LanguageCode>en</LanguageCode><TicketPackageID>1</TicketPackageID><FareQuoteRequestInfos>"
                + paxInfos + "</FareQuoteRequestInfos></FareQuoteDetail>"));
            string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><RetrieveFareQuote xmlns=\"http://tempuri.org/\"><RetrieveFareQuoteRequest>"
                + "<SecurityGUID>" + SecurityGUID + "</SecurityGUID><CarrierCodes><CarrierCode><AccessibleCarrierCode>" + CarrierCode + "</AccessibleCarrierCode></CarrierCode></CarrierCodes>"
                + "<CurrencyOfFareQuote>" + Currency + "</CurrencyOfFareQuote><IataNumberOfRequestor>" + IATANumber + "</IataNumberOfRequestor>"
                + "<FareQuoteDetails>" + details + "</FareQuoteDetails></RetrieveFareQuoteRequest></RetrieveFareQuote></s:Body></s:Envelope>";
            string reply = SupplierHttp.PostSoap(Url, envelope, "http://tempuri.org/IConnectPoint_Pricing/RetrieveFareQuote", Provider, "RetrieveFareQuote");
            XDocument doc = XDocument.Parse(reply);
            foreach (XElement e in doc.Descendants().ToList())
            {
                e.Name = e.Name.LocalName;
                e.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            }
            return doc.ToString();
        }

        /// <summary>The reply's RetrieveFareQuoteResult as the typed fare quote.</summary>
        public static ViewFareQuote ToViewFareQuote(string Reply)
        {
            XElement result = XDocument.Parse(Reply).Descendants("RetrieveFareQuoteResult").First();
            return (ViewFareQuote)new XmlSerializer(typeof(ViewFareQuote), new XmlRootAttribute("RetrieveFareQuoteResult")).Deserialize(result.CreateReader());
        }

        /// <summary>
        /// The requoted fare of the chosen result: the quote on the same flights (LFIDs) with the
        /// same fare type, else on the same flights; it keeps the chosen result's id.
        /// </summary>
        public static AirResult Chosen(List<AirResult> Quotes, AirResult objAirResult, Func<AirResult, int> FareTypeId)
        {
            List<int> lfids = objAirResult.AirResultFromTo.Select(l => l.LFID).ToList();
            var sameFlights = Quotes.Where(q => q.AirResultFromTo.Select(l => l.LFID).SequenceEqual(lfids)).ToList();
            AirResult quote = sameFlights.FirstOrDefault(q => FareTypeId(q) == FareTypeId(objAirResult)) ?? sameFlights.FirstOrDefault();
            if (quote == null)
            {
                throw new Exception(objAirResult.Supplier + " no longer quotes the chosen flights");
            }
            quote.AirResultId = objAirResult.AirResultId;
            quote.Supplier = objAirResult.Supplier;
            quote.MultiSupplierName = objAirResult.MultiSupplierName;
            quote.MultiSupplierId = objAirResult.MultiSupplierId;
            return quote;
        }
    }
}
