/*
 * Builds the itinerary view for a master PNR and stores it in the session itinerary cart. The
 * method opens the master PNR and refreshes the itinerary. It then loads each booking's saved
 * HTML, first from a local file, then from S3, then from Azure blob storage. Using
 * HtmlAgilityPack, it pulls out segment, passenger, header and ticketing divs by id prefix and
 * orders the segments by a date parsed from their ids. Finally it joins the pieces with portal
 * terms and bank details and writes them onto the cart, which is saved back to the session as
 * JSON.
 */
using HtmlAgilityPack;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.WebService;
using TalviNex;
using TalviNex.ItineraryCart;
using STPSessionHelper;
using ZendeFen.Classes;
using VALDEDOR.Classes;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using static TalviNex.OBVATOStaticData;

namespace ZendeFen.Areas.Itinerary.Controllers
{
    [Area("Itinerary")]
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Fill Itinerary cart.
        /// </summary>
        /// <param name="MasterPNRNo">MasterPNRNo.</param>
        public void FillItineraryCartWithHtml(string MasterPNRNo)
        {
            // Every exception raised below, including date parsing and storage errors, reaches the
            // catch at the end and is rethrown as a plain Exception carrying only the message.
            try
            {
                // Clears the paging response stored in the session before the PNR is reopened, so
                // paging data from an earlier itinerary is not shown with this one.
                SessionHelper.SetObjectAsJson(Convert.ToString(En_Session.PagingResponseBasedOnSet), null);

                // Convert.ToInt64 throws FormatException for non-numeric text and returns 0 for a
                // null string.
                Int64 IntMasterPNRNo = Convert.ToInt64(MasterPNRNo);

                // The master PNR is opened before the refresh, and the refresh result is checked
                // before the cart is read from session.
                AirSearchBL.OpenMasterPNR(IntMasterPNRNo);

                // RefreshItinerary reports its outcome as a status string, and only the exact text
                // "success" counts as a clean refresh.
                string ReturnStatus = RefreshItinerary();

                // A cancelled PNR is not fatal: the message is queued for display and the cart is
                // still built. Any other non-success status aborts by throwing the returned text.
                if (ReturnStatus != "success")
                {
                    if (ReturnStatus.Contains("This PNR is Cancelled."))
                    {
                        TempData["errormsg"] = Resources.GetErrorResourceString("This PNR is Cancelled.", true, "");
                        // Keep marks the TempData entry to survive past the next read, so the
                        // message is still there when the page that shows it renders.
                        TempData.Keep("errormsg");
                    }
                    else
                    {
                        throw new Exception(ReturnStatus);
                    }
                }
                // The cart is read back from the session as JSON, and its ItineraryItemList drives
                // both loops below.
                ItineraryCart ic = SessionHelper.GetObjectFromJson<ItineraryCart>(Convert.ToString(En_Session.ItineraryCart));

                string InventorySupplier = "";

                // Fill ItineraryDiv from file.
                foreach (ItineraryItem itineraryItem in ic.ItineraryItemList)
                {
                    // SearchID stays 0 for items without a positive BookingId, so those items look
                    // for a file named like "0_0.html".
                    int SearchID = 0;
                    if (itineraryItem.BookingId > 0)
                    {
                        SearchID = CommonBL.FatchSearchIDByBookingID(itineraryItem.BookingId);
                    }

                    // File name is "<SearchID>_<BookingId>.html". For example, SearchID 12 and
                    // BookingId 57 give "12_57.html".
                    InventorySupplier = SearchID.ToString() + "_" + itineraryItem.BookingId.ToString() + ".html";

                    // Both storage flags read as 0 when the setting is empty. A non-numeric
                    // setting makes Convert.ToInt32 throw.
                    var AWSS3_IsActive = Convert.ToInt32((String.IsNullOrEmpty(ObbeMex.Shared.Value("AWSS3_IsActive"))) ? "0" : ObbeMex.Shared.Value("AWSS3_IsActive"));
                    var AzureIsActive = Convert.ToInt32((String.IsNullOrEmpty(ObbeMex.Shared.Value("Azure_IsActive"))) ? "0" : ObbeMex.Shared.Value("Azure_IsActive"));
                    // The replaces turn the relative path into "\Itinerary\MasterPNRTransections",
                    // so the full path is ContentRootPath +
                    // "wwwroot\Itinerary\MasterPNRTransections\" + file name. A local file takes
                    // priority over both cloud stores.
                    if (System.IO.File.Exists(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNRTransections".Replace("~", "").Replace("/", @"\") + "\\" + InventorySupplier))
                    {
                        itineraryItem.BookingDiv = System.IO.File.ReadAllText(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNRTransections".Replace("~", "").Replace("/", @"\") + "\\" + InventorySupplier);

                        // The ticketing part is cut out of the full booking HTML so it can later
                        // be joined per PNR into the cart's TicketingHtml.
                        HtmlDocument html = new HtmlDocument();
                        html.LoadHtml(itineraryItem.BookingDiv);

                        if (html.GetElementbyId("divFlightTicketingPart") != null)
                        {
                            itineraryItem.TicketingDiv = html.GetElementbyId("divFlightTicketingPart").OuterHtml;
                        }
                        else
                        {
                            // An empty string, rather than null, is stored when the booking has no
                            // ticketing div, so the later string concatenation adds nothing for
                            // it.
                            itineraryItem.TicketingDiv = "";
                        }
                    }
                    else if (AWSS3_IsActive == 1)
                    {
                        string BucketName = null;
                        string mediatype = string.IsNullOrEmpty(ObbeMex.Shared.Value("AWSS3_ClientName")) ? "" : ObbeMex.Shared.Value("AWSS3_ClientName");
                        string fileContents = AWSUtility.DownloadFromAWS<string>(BucketName, mediatype, "~/Itinerary/MasterPNRTransections".Replace("~/", "") + "/" + InventorySupplier);

                        // An empty or null download is treated as a missing file. The placeholder
                        // text is stored, and TicketingDiv is left as it was.
                        if (!String.IsNullOrEmpty(fileContents))
                        {
                            itineraryItem.BookingDiv = fileContents;

                            HtmlDocument html = new HtmlDocument();
                            html.LoadHtml(itineraryItem.BookingDiv);
                            if (html.GetElementbyId("divFlightTicketingPart") != null)
                            {
                                itineraryItem.TicketingDiv = html.GetElementbyId("divFlightTicketingPart").OuterHtml;
                            }
                            else
                            {
                                itineraryItem.TicketingDiv = "";
                            }
                        }
                        else
                        {
                            // This placeholder becomes the booking HTML. It contains no segment
                            // divs, so the item adds nothing to the sorted itinerary in the next
                            // loop.
                            itineraryItem.BookingDiv = "Itinerary transection file does not exist.";
                        }
                    }
                    else if (AzureIsActive == 1)
                    {
                        string containerName = null;
                        // The Azure_Container setting, or an empty string, is the second argument
                        // to the blob download, with the same relative path as the S3 key.
                        string container = string.IsNullOrEmpty(ObbeMex.Shared.Value("Azure_Container")) ? "" : ObbeMex.Shared.Value("Azure_Container");
                        string fileContents = AzureUtility.DownloadFileFromBlobStorage<string>(containerName, container, "~/Itinerary/MasterPNRTransections".Replace("~/", "") + "/" + InventorySupplier);

                        if (!String.IsNullOrEmpty(fileContents))
                        {
                            itineraryItem.BookingDiv = fileContents;

                            HtmlDocument html = new HtmlDocument();
                            html.LoadHtml(itineraryItem.BookingDiv);
                            if (html.GetElementbyId("divFlightTicketingPart") != null)
                            {
                                itineraryItem.TicketingDiv = html.GetElementbyId("divFlightTicketingPart").OuterHtml;
                            }
                            else
                            {
                                itineraryItem.TicketingDiv = "";
                            }
                        }
                        else
                        {
                            itineraryItem.BookingDiv = "Itinerary transection file does not exist.";
                        }
                    }
                    else
                    {
                        // Reached when no local file exists and neither cloud store is switched
                        // on.
                        itineraryItem.BookingDiv = "Itinerary transection file does not exist.";
                    }
                }

                // These accumulators and lists are shared by every itinerary item. Values such as
                // the header HTML and segmentDate carry over from one item to the next.
                string AllHtml = "";
                string OtherServiceInformation = "";
                string phtHtml = "";
                string EMDTicketingHtml = "";
                string FllBookingPaymentDiv = "";
                string PassengerHtml = "";
                string TermCondition = "";
                string BankDetailsDiv = "";
                string KeyValue = "";
                // segmentDate starts as DateTime's default value and always holds the most
                // recently parsed segment date. Header, OSI and EMD entries are keyed on it.
                DateTime segmentDate = new DateTime();
                List<HtmlDivClass> lstItinerary = new List<HtmlDivClass>();
                List<HtmlDivClass> lstHotel = new List<HtmlDivClass>();
                List<HtmlDivClass> lstMeetGreet = new List<HtmlDivClass>();
                List<HtmlDivClass> lstInsurance = new List<HtmlDivClass>();
                List<HtmlDivClass> lstManualServices = new List<HtmlDivClass>();
                List<HtmlDivClass> lstServiceDetailsHeader = new List<HtmlDivClass>();
                List<HtmlDivClass> lstAllHtml = new List<HtmlDivClass>();
                List<HtmlDivClass> lstOtherServiceInformation = new List<HtmlDivClass>();
                List<HtmlDivClass> lstFlightEMDTicketingPart = new List<HtmlDivClass>();
                List<HtmlDivClass> lstVisa = new List<HtmlDivClass>();
                List<HtmlDivClass> lstTour = new List<HtmlDivClass>();
                List<HtmlDivClass> lstDynamicPackage = new List<HtmlDivClass>();
                // Passenger divs keyed by the id text after "Flight_Passenger_". The first div
                // seen for a key is kept and later duplicates are skipped.
                Dictionary<string, string> dicPax = new Dictionary<string, string>();
                string SupplierName = "";
                string ItineraryHeaderHtml = "";

                foreach (ItineraryItem itineraryItem in ic.ItineraryItemList)
                {
                    HtmlDocument doc = new HtmlDocument();
                    doc.LoadHtml(itineraryItem.BookingDiv);

                    // The status span is rewritten with the class's ItineraryDivStatus only for
                    // items served from a cached div, so stored HTML shows the current status.
                    if (doc.GetElementbyId("spanDispStaus") != null && itineraryItem.IsCacheDiv)
                    {
                        doc.GetElementbyId("spanDispStaus").InnerHtml = ItineraryDivStatus;
                    }

                    // Checking the booking Type.
                    if (itineraryItem.BookingType == En_BookingType.Air)
                    {
                        //Itinerary Header HTML
                        HtmlNodeCollection IHNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'divServiceVoucherHeader')]");
                        if (IHNodeCollect != null)
                        {
                            // Each Air item that has a voucher header overwrites this value, so
                            // the last such item in the list provides the header.
                            ItineraryHeaderHtml = IHNodeCollect.FirstOrDefault().OuterHtml;
                        }

                        // Find Itinerary segments from itinerary file and sort by departure date and time.
                        HtmlNodeCollection xpathNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Flight_')]");
                        if (xpathNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in xpathNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                // The div id carries the departure date after the prefix, and it
                                // must parse under the current culture or the whole method fails.
                                // Flight entries keep the full date and time for ordering.
                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_Flight_", ""));

                                if ((itineraryItem.Supplier == En_Provider.TalmoPlus))
                                {
                                    bool _issuable = false;
                                    // For TalmoPlus bookings whose PNR is not issuable, the
                                    // voucher footer is removed from the segment before its HTML
                                    // is captured below.
                                    _issuable = BookingBL.IsTPPNRIssuable(itineraryItem.PNRNo);
                                    if (!_issuable)
                                    {
                                        htmlNode.InnerHtml = SavePrintHtmlPdf.RemoveDivFromParentContent(htmlNode.OuterHtml, "divServiceVoucherFooter");
                                    }
                                }

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = segmentDate;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                // A flight segment is skipped when the same PNR already has a
                                // segment at exactly the same date and time. No other list is
                                // checked for duplicates.
                                if (!lstItinerary.Any(x => x.keyDate == segmentDate && x.keyPNRNo == itineraryItem.PNRNo))
                                {
                                    lstItinerary.Add(objHtmlDivClass);
                                }
                            }
                        }

                        //PassengerHTMnL
                        HtmlNodeCollection xpathNodePassenger = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'Flight_Passenger_')]");
                        if (xpathNodePassenger != null)
                        {
                            foreach (HtmlNode htmlNode in xpathNodePassenger)
                            {
                                KeyValue = htmlNode.Id;
                                SupplierName = KeyValue.Replace("Flight_Passenger_", "");
                                if (!dicPax.ContainsKey(SupplierName))
                                {
                                    dicPax.Add(SupplierName, htmlNode.OuterHtml);
                                }
                            }
                        }

                        //ServiceDetailsHeader
                        HtmlNodeCollection phtHtmlNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'ServiceDetailsHeader')]");
                        if (phtHtmlNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in phtHtmlNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                // Keyed at 23:00 on the day of the last flight segment parsed so
                                // far. If none has been parsed, that day is the default DateTime's
                                // first day.
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                // Every header is collected, but only the last one is kept once
                                // the loop after the sort finishes.
                                lstServiceDetailsHeader.Add(objHtmlDivClass);
                            }
                        }

                        //OtherServiceInformation
                        HtmlNodeCollection NodeOSI = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'OtherServiceInformation')]");
                        if (NodeOSI != null)
                        {
                            foreach (HtmlNode htmlNode in NodeOSI)
                            {
                                KeyValue = htmlNode.Id;
                                // Same 23:00 keying on the last parsed segment date as the service
                                // details header. The key only labels the entry, because this list
                                // is never sorted.
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstOtherServiceInformation.Add(objHtmlDivClass);
                            }
                        }

                        //FlightEMDTicketingPart
                        HtmlNodeCollection NodeTicketing = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'divFlightEMDTicketingPart')]");
                        if (NodeTicketing != null)
                        {
                            foreach (HtmlNode htmlNode in NodeTicketing)
                            {
                                KeyValue = htmlNode.Id;
                                // Every EMD ticketing div is collected, and the last one collected
                                // becomes the cart's EMDTicketingHtml.
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstFlightEMDTicketingPart.Add(objHtmlDivClass);
                            }
                        }


                        // Find Hotel segments from itinerary file and sort by CheckIn date and time.
                        HtmlNodeCollection HotelXpathNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                        if (HotelXpathNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in HotelXpathNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_Hotel_", ""));
                                // Non-flight segments are moved to 23:00 on their own date so they
                                // sort after flights that day. For example, a flight at 14:30
                                // comes before a hotel check-in on the same day.
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstHotel.Add(objHtmlDivClass);
                            }
                        }
                    }

                    //Checking the booking Type.
                    if (itineraryItem.BookingType == En_BookingType.Hotel)
                    {
                        // Find Hotel segments from itinerary file and sort by CheckIn date and time.
                        HtmlNodeCollection HotelXpathNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                        if (HotelXpathNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in HotelXpathNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                // Parsing here also overwrites segmentDate, which later Air items
                                // use for their header and OSI keys if they have no flight
                                // segments of their own.
                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_Hotel_", ""));
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstHotel.Add(objHtmlDivClass);
                            }
                        }
                    }
                    if (itineraryItem.BookingType == En_BookingType.Meetandgreet)
                    {
                        // Find MeetGreet segments from itinerary file and sort by PickUp date and time.
                        HtmlNodeCollection MeetGreetXpathNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_MeetGreet_')]");
                        if (MeetGreetXpathNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in MeetGreetXpathNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                // Meet-and-greet pickup date is read from the id suffix and moved
                                // to 23:00 like the other non-flight segments.
                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_MeetGreet_", ""));
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstMeetGreet.Add(objHtmlDivClass);
                            }
                        }
                    }
                    if (itineraryItem.BookingType == En_BookingType.Insurance)
                    {
                        // Find Insurance segments from itinerary file and sort by start date and time (as Departure time).
                        HtmlNodeCollection InsuranceXpathNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Insurance_')]");
                        if (InsuranceXpathNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in InsuranceXpathNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_Insurance_", ""));
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;

                                // Removes the " m-b-00" text wherever it occurs in the insurance
                                // div, not only inside class attributes.
                                string newTravelInsurance = htmlNode.OuterHtml.Replace(" m-b-00", "");
                                objHtmlDivClass.HtmlString = newTravelInsurance;

                                lstInsurance.Add(objHtmlDivClass);
                            }
                        }
                    }
                    if (itineraryItem.BookingType == En_BookingType.ManualService)
                    {
                        // Find Manual Services segments from itinerary file and sort by PickUp date and time.
                        HtmlNodeCollection ManualServicesXpathNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_ManualService_')]");
                        if (ManualServicesXpathNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in ManualServicesXpathNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                // Manual service ids must end in a parseable date, as with the
                                // other segment types.
                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_ManualService_", ""));
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstManualServices.Add(objHtmlDivClass);
                            }
                        }

                    }
                    if (itineraryItem.BookingType == En_BookingType.Visa)
                    {
                        HtmlNodeCollection NodeVisa = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Visa_')]");
                        if (NodeVisa != null)
                        {
                            foreach (HtmlNode htmlNode in NodeVisa)
                            {
                                KeyValue = htmlNode.Id;

                                // Visa segment date comes from the text after "segment_Visa_".
                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_Visa_", ""));
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstVisa.Add(objHtmlDivClass);
                            }
                        }
                    }
                    if (itineraryItem.BookingType == En_BookingType.Tour)
                    {
                        HtmlNodeCollection NodeTour = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Tour_')]");
                        if (NodeTour != null)
                        {
                            foreach (HtmlNode htmlNode in NodeTour)
                            {
                                KeyValue = htmlNode.Id;

                                // Tour segment date comes from the text after "segment_Tour_".
                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_Tour_", ""));
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstTour.Add(objHtmlDivClass);
                            }
                        }
                    }
                    //Checking the booking Type.
                    if (itineraryItem.BookingType == En_BookingType.DynamicPackage)
                    {
                        // Find DynamicPackage segments from itinerary file and sort by PickUp date and time.
                        HtmlNodeCollection DynamicpackageNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Dynamicpackage_')]");
                        if (DynamicpackageNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in DynamicpackageNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                // The id prefix here uses a lowercase "p"
                                // ("segment_Dynamicpackage_"), unlike the booking type name.
                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_Dynamicpackage_", ""));
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstDynamicPackage.Add(objHtmlDivClass);
                            }

                            // Package passengers are read only when package segments were found,
                            // and they share the flight passenger dictionary, so a supplier key
                            // already added by a flight keeps the flight's div.
                            HtmlNodeCollection xpathNodePassenger = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'Flight_Passenger_')]");
                            if (xpathNodePassenger != null)
                            {
                                foreach (HtmlNode htmlNode in xpathNodePassenger)
                                {
                                    KeyValue = htmlNode.Id;
                                    SupplierName = KeyValue.Replace("Flight_Passenger_", "");
                                    if (!dicPax.ContainsKey(SupplierName))
                                    {
                                        dicPax.Add(SupplierName, htmlNode.OuterHtml);
                                    }
                                }
                            }
                        }
                    }
                    if (itineraryItem.BookingType == En_BookingType.Activites)
                    {
                        // Find ActivityBooking segments from itinerary file and sort by PickUp date and time.
                        HtmlNodeCollection ActivitesNodeCollect = doc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Activites_')]");
                        if (ActivitesNodeCollect != null)
                        {
                            foreach (HtmlNode htmlNode in ActivitesNodeCollect)
                            {
                                KeyValue = htmlNode.Id;

                                // Activity segments go into lstAllHtml, which in this method only
                                // ever receives activities.
                                segmentDate = Convert.ToDateTime(KeyValue.Replace("segment_Activites_", ""));
                                DateTime NewDt = new DateTime(segmentDate.Year, segmentDate.Month, segmentDate.Day, 23, 0, 0);

                                HtmlDivClass objHtmlDivClass = new HtmlDivClass();

                                objHtmlDivClass.keyPNRNo = itineraryItem.PNRNo;
                                objHtmlDivClass.keyDate = NewDt;
                                objHtmlDivClass.HtmlString = htmlNode.OuterHtml;

                                lstAllHtml.Add(objHtmlDivClass);
                            }
                        }
                    }
                }

                // Fill Sorted Flight, Hotel and Insurance segments from itinerary file.
                lstItinerary = lstItinerary.Union(lstHotel).OrderBy(i => i.keyDate).ToList();
                lstItinerary = lstItinerary.Union(lstMeetGreet).OrderBy(i => i.keyDate).ToList();
                lstItinerary = lstItinerary.Union(lstInsurance).OrderBy(i => i.keyDate).ToList();
                lstItinerary = lstItinerary.Union(lstManualServices).OrderBy(i => i.keyDate).ToList();
                lstItinerary = lstItinerary.Union(lstVisa).OrderBy(i => i.keyDate).ToList();
                lstItinerary = lstItinerary.Union(lstTour).OrderBy(i => i.keyDate).ToList();
                lstItinerary = lstItinerary.Union(lstDynamicPackage).OrderBy(i => i.keyDate).ToList();
                lstItinerary = lstItinerary.Union(lstAllHtml).OrderBy(i => i.keyDate).ToList();

                // Concatenates the sorted segment HTML in date order into one string.
                foreach (HtmlDivClass objHtml in lstItinerary)
                {
                    AllHtml = AllHtml + objHtml.HtmlString;
                }


                // Keeps one item per PNR, the one with the highest BookingId. Groups follow the
                // order in which each PNR first appears, so the ticketing divs are joined in that
                // order.
                var lstItineraryItem = ic.ItineraryItemList.GroupBy(r => r.PNRNo).Select(g => g.OrderByDescending(i => i.BookingId).First()).ToList();

                foreach (ItineraryItem itineraryItem in lstItineraryItem)
                {
                    FllBookingPaymentDiv = FllBookingPaymentDiv + itineraryItem.TicketingDiv;
                }

                // Passenger divs are joined in the dictionary's key enumeration order.
                foreach (string key in dicPax.Keys.ToList())
                {
                    PassengerHtml = PassengerHtml + dicPax[key];
                }

                // Each pass overwrites the value, so after the loop only the last collected
                // entry's HTML remains. The same holds for the two loops that follow.
                foreach (HtmlDivClass objHtml in lstOtherServiceInformation)
                {
                    OtherServiceInformation = objHtml.HtmlString;
                }
                foreach (HtmlDivClass objHtml in lstServiceDetailsHeader)
                {
                    phtHtml = objHtml.HtmlString;
                }
                foreach (HtmlDivClass objHtml in lstFlightEMDTicketingPart)
                {
                    EMDTicketingHtml = objHtml.HtmlString;
                }

                string InventorySupplierName = "";
                if (ic != null && ic.ItineraryItemList != null && ic.ItineraryItemList.Count() > 0)
                {
                    // Supplier of the first itinerary item selects which common air rules are
                    // loaded as terms and conditions.
                    InventorySupplierName = ic.ItineraryItemList[0].Supplier.ToString();
                }

                if (String.IsNullOrEmpty(InventorySupplierName))
                {
                    // Falls back to the MISC_DefaultSupplier setting, and to "Sabre" when that
                    // setting is empty.
                    InventorySupplierName = String.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_DefaultSupplier")) ? "Sabre" : ObbeMex.Shared.Value("MISC_DefaultSupplier");
                }

                TermCondition = PortalSettingsBL.Get_Air_CommonRules("", "", "", InventorySupplierName, false);

                // When any dynamic package segment was found, package terms replace the air rules
                // loaded just above.
                if (lstDynamicPackage != null && lstDynamicPackage.Count() > 0)
                {
                    TermCondition = PortalSettingsBL.B2BDynamicPackageTermCondition();
                }

                BankDetailsDiv = PortalSettingsBL.BankDetails();

                // Parse Itinerary page Html
                var doc1 = new HtmlDocument();
                // Reparsing the joined HTML with HtmlAgilityPack and reading OuterHtml gives back
                // one normalized markup string for the itinerary.
                doc1.LoadHtml(AllHtml);
                AllHtml = doc1.DocumentNode.OuterHtml;


                // All assembled pieces are written onto the cart object read from session earlier.
                // Nothing is returned to the caller.
                ic.ItineraryHaderHtml = ItineraryHeaderHtml;
                ic.ServiceDetailsHeader = phtHtml;
                ic.ItineraryHtml = AllHtml;
                ic.OtherServiceInformation = OtherServiceInformation;
                ic.EMDTicketingHtml = EMDTicketingHtml;
                ic.TicketingHtml = FllBookingPaymentDiv;
                ic.PassengerHtml = PassengerHtml;
                ic.RemarksHtml = TermCondition;
                ic.BankDetailsHtml = BankDetailsDiv;

                // Saving the cart back under the ItineraryCart key is the method's only output.
                // Callers read the HTML fields from the session afterwards.
                SessionHelper.SetObjectAsJson(Convert.ToString(En_Session.ItineraryCart), ic);
            }
            catch (Exception ex)
            {
                // Only the message survives. The original exception type, stack trace and inner
                // exception are not passed on.
                throw new Exception(ex.Message);
            }
        }
    }
}
