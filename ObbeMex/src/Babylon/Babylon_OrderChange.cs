using System.Xml.Linq;
using TalviNex.SabreWebservices;
using static ObbeMex.Air.Babylon.Babylon_Common;

namespace ObbeMex.Air.Babylon
{
    /// <summary>
    /// Babylon: pays and tickets the order (an NDC IATA_OrderChangeRQ, as Babylon_OfferPrice writes
    /// its request, to Babylon_URL/AirOrderChange); the reply of a retrieve tells whether the order
    /// is ticketed.
    /// </summary>
    public class Babylon_OrderChange
    {
        public static bool Babylon_OrderChangeRQ(string OrderID, string OwnerCode)
        {
            string strReq = "<IATA_OrderChangeRQ>";
            strReq += "<MessageDoc><RefVersionNumber>" + Shared.Value<string>("Babylon_RefVersionNumber", "") + "</RefVersionNumber><Name>" + Shared.Value<string>("Babylon_Name", "") + "</Name></MessageDoc>";
            strReq += "<Party>" + ".." + "</Party>";
            strReq += "<Request>";
            strReq += "<Order><OrderID>" + OrderID + "</OrderID><OwnerCode>" + OwnerCode + "</OwnerCode></Order>";
            strReq += "<PaymentFunctions><PaymentProcessingDetails><PaymentMethod><Cash><CashInd>true</CashInd></Cash></PaymentMethod></PaymentProcessingDetails></PaymentFunctions>";
            strReq += "</Request>";
            strReq += "</IATA_OrderChangeRQ>";
            XElement objRS = XDocument.Parse(PostMethodGetResponse(strReq, "AirOrderChange")).Element("IATA_OrderViewRS");
            // The order is changed when the reply is an order view with a Response and no Error.
            return objRS != null && objRS.Element("Error") == null && objRS.Element("Response") != null;
        }

        public static bool Babylon_OrderChangeRS(string Response)
        {
            return AirSupplierJson.Accepted(Response);
        }
    }
}
