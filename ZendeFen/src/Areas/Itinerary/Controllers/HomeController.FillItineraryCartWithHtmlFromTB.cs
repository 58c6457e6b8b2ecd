/*
 * Rebuilds the HTML fragments of the session trip basket's itinerary cart for one master PNR, then
 * saves the basket back to the session. A first pass over the cart items reads each booking's
 * saved HTML file, pulls out its ticketing block, gathers price rows from FillTBTicketingPart and
 * adds up the service totals. A second pass parses the same HTML and collects the dated segment
 * divs for flights, hotels, meet-and-greet, insurance and manual services, then sorts them by date
 * and joins them. It also builds a Price Info table around the price rows and picks a supplier for
 * the common remarks. The session's login group decides which markup style is used.
 */
using HtmlAgilityPack;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.ItineraryCart;
using TalviNex.SabreWebservices;
using TalviNex.TripBasket;
using STPSessionHelper;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace ZendeFen.Areas.Itinerary.Controllers
{
    public partial class HomeController : BaseController
    {

        // Fill function will be called every time when need to refill 
        // TripBasket_ItineraryCart object in session
        public void FillItineraryCartWithHtmlFromTB(string MasterPNRNo)
        {
           
            try
            {
                // The "~" is stripped and the slashes become backslashes, so this resolves to
                // \Itinerary\MasterPNRTransections under wwwroot.
                string FilePath = "~/Itinerary/MasterPNRTransections";
                DateTime dtSegment;
                // May be null. It is only used to rewrite the currency wording in the price rows.
                var CurrentCurrency = CurrencyMasterBL.FindSessionCurrency();
                decimal TBGrandTotal = 0;
                decimal TBFareSubTotal = 0;
                decimal CreditCardCharge = 0;
                // A missing VAT setting counts as false. The flag picks an 8-column price table
                // (with VAT % and VAT Amount) or a 6-column one.
                bool blnStrPriceVATModule = PortalSettingsBL.PortalSettings_User("").VATModule.GetValueOrDefault();
                var DecimalFormat = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
                // With the fallback format, a total of 12.5 renders as "12.50".
                if (string.IsNullOrEmpty(DecimalFormat)) DecimalFormat = "0.00";

                // A non-numeric MasterPNRNo throws here, and the outer catch rethrows it.
                long MPNR = Convert.ToInt64(MasterPNRNo);

                // The basket must already be in the session. It is changed in memory and written
                // back only at the end, so a failure before then leaves the stored basket
                // unchanged.
                TalviNex.TripBasket.TripBasket objTB = SessionHelper.GetObjectFromJson<TalviNex.TripBasket.TripBasket>(En_Session.TripBasket_Info.ToString());
                try
                {
                    // DistinctBy keeps the first item for each BookingId, so each booking's file
                    // and price rows are handled once. Any exception from this step is ignored and
                    // the list is left as it was.
                    objTB.TB_ItineraryCart.ItineraryItemList = objTB.TB_ItineraryCart.ItineraryItemList.DistinctBy(x => x.BookingId).ToList();
                }
                catch
                {

                }
                objTB.TB_ItineraryCart.MasterPNRNo = MPNR;
                string strHTMLContentTB = "";
                string strHTMLTBTicketingPart = "";
                string CreditCardChargeName = "";

                // First pass: load each booking's saved HTML, build its TicketingDiv, collect
                // price rows and update the totals.
                foreach (var objIIL in objTB.TB_ItineraryCart.ItineraryItemList)
                {
                    strHTMLContentTB = objIIL.BookingId.ToString() + ".html";
                    // The path is built by string concatenation directly onto ContentRootPath,
                    // giving wwwroot\Itinerary\MasterPNRTransections\<BookingId>.html.
                    if (System.IO.File.Exists(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + FilePath.Replace("~", "").Replace("/", "\\") + "\\" + strHTMLContentTB))
                    {


                        // BookingDiv keeps the whole file. The second pass parses it again to
                        // extract the segments.
                        objIIL.BookingDiv = System.IO.File.ReadAllText(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + FilePath.Replace("~", "").Replace("/", "\\") + "\\" + strHTMLContentTB);
                        HtmlDocument tbDoc = new HtmlDocument();
                        tbDoc.LoadHtml(objIIL.BookingDiv);
                        // A TicketingDiv is built only when the booking HTML has a
                        // divFlightTicketingPart element.
                        if (tbDoc.GetElementbyId("divFlightTicketingPart") != null)
                        {
                            // Without insurance, the ticketing block always opens with the full
                            // Electronic Ticket title.
                            if (!objTB.IsFlightWithIns)
                            {
                                objIIL.TicketingDiv = "<div class=\"confirmation-title\"><h1><span><img src=\"/content/site/imagescustomize/confirmation-flight-icon2.png\" alt=\"\"> </span> Electronic Ticket </h1></div>";
                            }
                            // With insurance, only a logged-in group other than "WLK" gets the
                            // shorter heading. Otherwise TicketingDiv starts empty before the
                            // append below.
                            if (objTB.IsFlightWithIns)
                            {
                                objIIL.TicketingDiv = "";
                                if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.TripBasket_UserLoginType.ToString()) != null)
                                {
                                    if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.TripBasket_UserLoginType.ToString()).ToString() != "WLK")
                                    {
                                        objIIL.TicketingDiv = "<div class=\"form-group  row-b\"><strong>Electronic ticket</strong></div>";
                                    }
                                }
                            }

                            // The extracted ticketing element's markup is appended after whichever
                            // heading was chosen, and a closing div follows it.
                            objIIL.TicketingDiv = objIIL.TicketingDiv + tbDoc.GetElementbyId("divFlightTicketingPart").OuterHtml;
                            objIIL.TicketingDiv = objIIL.TicketingDiv + "</div>";

                        }
                        else
                        {
                            // With no ticketing element, an empty string is set, so this item adds
                            // nothing when the ticketing divs are joined later.
                            objIIL.TicketingDiv = "";
                        }

                        // Price rows are gathered only for bookings whose file exists. If every
                        // call returns empty, the fallback Grand Total and subtotal rows below are
                        // added instead.
                        strHTMLTBTicketingPart += FillTBTicketingPart(objIIL.BookingId);
                    }
                    else
                    {
                        // Placeholder text for a missing file. TicketingDiv is left as it was and
                        // no price rows are added. In the second pass this text has no segment
                        // divs, so the item adds no segments.
                        objIIL.BookingDiv = "Itinerary transection file does not exist.";
                    }

                    // Each of these three lookups takes the first basket service whose ServiceType
                    // text equals the item's BookingType text. The per-item value of
                    // CreditCardCharge is replaced by the basket-level fee after the loop.
                    CreditCardCharge = (decimal)objTB.ListTripBasketService.Where(c => c.ServiceType.ToString() == objIIL.BookingType.ToString()).FirstOrDefault().PG_ServiceFee;

                    // Assigned rather than summed, so after the loop this holds the last item's
                    // Price. For example, prices of 100 then 40 leave 40.
                    TBFareSubTotal = (decimal)objTB.ListTripBasketService.Where(c => c.ServiceType.ToString() == objIIL.BookingType.ToString()).FirstOrDefault().Price;

                    // NetPrice is accumulated over all items. It is the only total summed across
                    // the loop.
                    TBGrandTotal += (decimal)objTB.ListTripBasketService.Where(c => c.ServiceType.ToString() == objIIL.BookingType.ToString()).FirstOrDefault().NetPrice;

                }
                // The basket-wide payment-gateway fee replaces any per-item value set in the loop.
                CreditCardCharge = objTB.PG_ServiceFee;

                // Example: net prices of 100 and 40 with a basket fee of 5 give a grand total of
                // 145.
                TBGrandTotal += CreditCardCharge;


                // A logged-in group other than "WLK" gets plainly aligned cells. No group, or
                // "WLK", gets the same rows with white-bordered inline styles.
                if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.TripBasket_UserLoginType.ToString()) != null
                    && SessionHelper.GetObjectFromJson<UserGroup>(En_Session.TripBasket_UserLoginType.ToString()).ToString() != "WLK")
                {
                    // These two rows are added only when FillTBTicketingPart produced no rows for
                    // any booking.
                    if (strHTMLTBTicketingPart.Length < 1)
                    {
                        // The label spans 7 columns plus 1 value cell, giving 8 with VAT; without
                        // VAT it is 5 + 1 = 6. This matches the header built further down.
                        strHTMLTBTicketingPart = strHTMLTBTicketingPart + "<tr><td colspan= \"" + (blnStrPriceVATModule == true ? 7 : 5) + "\" align=\"left\">Grand Total :  </td><td align=\"right\">" + Convert.ToDecimal(TBGrandTotal).ToString(DecimalFormat) + "</td></tr>";
                        // The currency text is the resource string with the default currency code
                        // and #Currency# replaced by the session currency. When CurrentCurrency is
                        // null, .NET's Replace with a null value removes #Currency# outright.
                        strHTMLTBTicketingPart = strHTMLTBTicketingPart + "<tr><td align=\"left\">" + CreditCardChargeName + " :  </td><td colspan= \"" + (blnStrPriceVATModule == true ? 6 : 4) + "\" align=\"right\">" + (CurrentCurrency != null ? TalviNex.Resources.GetResourceString("Flight.InAED").Replace(OBVATOStaticData.Currency_Default, CurrentCurrency).Replace("#Currency#", CurrentCurrency) : TalviNex.Resources.GetResourceString("Flight.InAED")).Replace("#Currency#", CurrentCurrency) + " </td><td align=\"right\">" + Convert.ToDecimal(TBFareSubTotal).ToString(DecimalFormat) + "</td></tr>";
                    }
                    // Label, 6-column currency cell and value cell make 1 + 6 + 1 = 8 with VAT;
                    // without VAT it is 1 + 4 + 1 = 6.
                    strHTMLTBTicketingPart = strHTMLTBTicketingPart + "<tr><td align=\"left\">Credit Card Charge :  </td><td colspan= \"" + (blnStrPriceVATModule == true ? 6 : 4) + "\" align=\"right\">" + (CurrentCurrency != null ? TalviNex.Resources.GetResourceString("Flight.InAED").Replace(OBVATOStaticData.Currency_Default, CurrentCurrency).Replace("#Currency#", CurrentCurrency) : TalviNex.Resources.GetResourceString("Flight.InAED")).Replace("#Currency#", CurrentCurrency) + " </td><td align=\"right\">" + Convert.ToDecimal(CreditCardCharge).ToString(DecimalFormat) + "</td></tr>";
                    strHTMLTBTicketingPart = strHTMLTBTicketingPart + "<tr><td align=\"left\">Grand Total :  </td><td colspan= \"" + (blnStrPriceVATModule == true ? 6 : 4) + "\" align=\"right\">" + (CurrentCurrency != null ? TalviNex.Resources.GetResourceString("Flight.InAED").Replace(OBVATOStaticData.Currency_Default, CurrentCurrency).Replace("#Currency#", CurrentCurrency) : TalviNex.Resources.GetResourceString("Flight.InAED")).Replace("#Currency#", CurrentCurrency) + " </td><td align=\"right\">" + Convert.ToDecimal(TBGrandTotal).ToString(DecimalFormat) + "</td></tr>";
                }
                else
                {
                    // Same rows as the other branch, but with inline white borders instead of
                    // align attributes.
                    if (strHTMLTBTicketingPart.Length < 1)
                    {
                        strHTMLTBTicketingPart = strHTMLTBTicketingPart + "<tr><td colspan= \"" + (blnStrPriceVATModule == true ? 7 : 5) + "\" style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid\">Grand Total :  </td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid\">" + Convert.ToDecimal(TBGrandTotal).ToString(DecimalFormat) + "</td></tr>";
                        strHTMLTBTicketingPart = strHTMLTBTicketingPart + "<tr><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid\">" + CreditCardChargeName + " :  </td><td colspan= \"" + (blnStrPriceVATModule == true ? 6 : 4) + "\" style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid;text-align: right;\">" + (CurrentCurrency != null ? TalviNex.Resources.GetResourceString("Flight.InAED").Replace(OBVATOStaticData.Currency_Default, CurrentCurrency).Replace("#Currency#", CurrentCurrency) : TalviNex.Resources.GetResourceString("Flight.InAED")).Replace("#Currency#", CurrentCurrency) + " </td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid\">" + Convert.ToDecimal(TBFareSubTotal).ToString(DecimalFormat) + "</td></tr>";
                    }
                    strHTMLTBTicketingPart = strHTMLTBTicketingPart + "<tr><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid\">Credit Card Charge :  </td><td colspan= \"" + (blnStrPriceVATModule == true ? 6 : 4) + "\" style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid;text-align: right;\">" + (CurrentCurrency != null ? TalviNex.Resources.GetResourceString("Flight.InAED").Replace(OBVATOStaticData.Currency_Default, CurrentCurrency).Replace("#Currency#", CurrentCurrency) : TalviNex.Resources.GetResourceString("Flight.InAED")).Replace("#Currency#", CurrentCurrency) + " </td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid\">" + Convert.ToDecimal(CreditCardCharge).ToString(DecimalFormat) + "</td></tr>";
                    strHTMLTBTicketingPart = strHTMLTBTicketingPart + "<tr><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid\">Grand Total :  </td><td colspan= \"" + (blnStrPriceVATModule == true ? 6 : 4) + "\" style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid;text-align: right;\">" + (CurrentCurrency != null ? TalviNex.Resources.GetResourceString("Flight.InAED").Replace(OBVATOStaticData.Currency_Default, CurrentCurrency).Replace("#Currency#", CurrentCurrency) : TalviNex.Resources.GetResourceString("Flight.InAED")).Replace("#Currency#", CurrentCurrency) + " </td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; border-top: white 1px solid; border-right: white 1px solid\">" + Convert.ToDecimal(TBGrandTotal).ToString(DecimalFormat) + "</td></tr>";

                }
                string strGrandTotalHTML = "";
                string strPriceInfoTotalHTML = "";
                string strPassengerDivHTML = "";
                string strRemarksDiv = "";
                string strKeyPassengerPNRNo = "";
                // Reset so the second pass does not start with a date left over from the first.
                dtSegment = default(DateTime);
                // Each list entry pairs a segment's markup with its PNR and date key. The date key
                // sets the final display order.
                List<HtmlDivClass> FlightKeyValueList = new List<HtmlDivClass>();
                List<HtmlDivClass> HotelKeyValueList = new List<HtmlDivClass>();
                List<HtmlDivClass> MeetGreetKeyValueList = new List<HtmlDivClass>();
                List<HtmlDivClass> InsuranceKeyValueList = new List<HtmlDivClass>();
                List<HtmlDivClass> ManualServiceKeyValueList = new List<HtmlDivClass>();
                List<HtmlDivClass> objFinalKeyValuesList = new List<HtmlDivClass>();
                // Passenger divs are keyed by the number text after "Flight_Passenger_", keeping
                // the first markup for each number.
                Dictionary<string, string> dicFlightPassenger = new Dictionary<string, string>();
                string strPassengerNumber = "";

                // Second pass: re-parse each BookingDiv and sort its segment divs into the
                // per-type lists.
                foreach (var objIIL in objTB.TB_ItineraryCart.ItineraryItemList)
                {
                    HtmlDocument objHtmlDocument = new HtmlDocument();
                    objHtmlDocument.LoadHtml(objIIL.BookingDiv);
                    // For cached items the status span's text is replaced in the parsed document
                    // only. Segments extracted below carry the new text when they contain the
                    // span; BookingDiv itself is not rewritten.
                    if (objHtmlDocument.GetElementbyId("spanDispStaus") != null)
                    {
                        if (objIIL.IsCacheDiv)
                        {
                            objHtmlDocument.GetElementbyId("spanDispStaus").InnerHtml = OBVATOStaticData.ItineraryDivStatus;
                        }
                    }


                    if (objIIL.BookingType == En_BookingType.Flight)
                    {
                        //New Coding for Sorting of Segment for Air | Hotel | Meet & Greet
                        HtmlNodeCollection AirSegmentNodeCollectionList = objHtmlDocument.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Flight_')]");
                        if (AirSegmentNodeCollectionList != null)
                        {
                            foreach (var AirSegmentNode in AirSegmentNodeCollectionList)
                            {
                                strKeyPassengerPNRNo = AirSegmentNode.Id;
                                // If the id suffix does not parse as a date-time,
                                // Convert.ToDateTime throws and the whole method fails through the
                                // outer catch.
                                dtSegment = Convert.ToDateTime(strKeyPassengerPNRNo.Replace("segment_Flight_", ""));

                                if (objIIL.Supplier == TalviNex.En_Provider.TP)
                                {
                                    // For the TP provider, each flight segment makes its own
                                    // issuable check on the item's PNR.
                                    bool IsTPPNRIssuable = BookingBL.IsTPPNRIssuable(objIIL.PNRNo);
                                    if (!IsTPPNRIssuable)
                                    {
                                        // The segment's inner markup is replaced in place. Because
                                        // OuterHtml is read again below, the stored entry carries
                                        // this change.
                                        AirSegmentNode.InnerHtml = VALDEDOR.Classes.SavePrintHtmlPdf.RemoveDivFromParentContent(AirSegmentNode.OuterHtml, "divServiceVoucherFooter");

                                    }
                                }

                                HtmlDivClass objKeyValue = new HtmlDivClass();
                                objKeyValue.keyPNRNo = objIIL.PNRNo;
                                objKeyValue.keyDate = dtSegment;
                                objKeyValue.HtmlString = AirSegmentNode.OuterHtml;
                                // A flight segment is skipped when an entry with the same date and
                                // PNR is already stored, so the first one seen wins.
                                if (!FlightKeyValueList.Any(x => (x.keyDate == dtSegment && x.keyPNRNo == objIIL.PNRNo)))
                                {
                                    FlightKeyValueList.Add(objKeyValue);
                                }
                            }
                        }
                        HtmlNodeCollection AirSegmentNodeCollectionList1 = objHtmlDocument.DocumentNode.SelectNodes("//div[starts-with(@id, 'Flight_Passenger_')]");
                        if (AirSegmentNodeCollectionList1 != null)
                        {
                            foreach (var AirSegmentNode in AirSegmentNodeCollectionList1)
                            {
                                strKeyPassengerPNRNo = AirSegmentNode.Id;
                                strPassengerNumber = strKeyPassengerPNRNo.Replace("Flight_Passenger_", "");
                                // Only the first div for each passenger number is kept, across all
                                // flight bookings.
                                if (!dicFlightPassenger.ContainsKey(strPassengerNumber))
                                {
                                    dicFlightPassenger.Add(strPassengerNumber, AirSegmentNode.OuterHtml);
                                }
                            }
                        }

                        

                        // Hotel segments that appear inside a flight booking's HTML are collected
                        // as well. Unlike flight segments, hotel entries are not de-duplicated.
                        HtmlNodeCollection HotelSegmentNodeCollectionList = objHtmlDocument.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                        if (HotelSegmentNodeCollectionList != null)
                        {
                            foreach (var HotelSegmentNode in HotelSegmentNodeCollectionList)
                            {
                                strKeyPassengerPNRNo = HotelSegmentNode.Id;
                                dtSegment = Convert.ToDateTime(strKeyPassengerPNRNo.Replace("segment_Hotel_", ""));
                                // Non-flight segments are keyed at 23:00 on their day, so they
                                // sort after that day's flights. A 09:30 flight comes before a
                                // same-day hotel, but a 23:30 flight comes after it.
                                DateTime dtTemp = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objKeyValue = new HtmlDivClass();
                                objKeyValue.keyPNRNo = objIIL.PNRNo;
                                objKeyValue.keyDate = dtTemp;
                                objKeyValue.HtmlString = HotelSegmentNode.OuterHtml;
                                HotelKeyValueList.Add(objKeyValue);
                            }
                        }
                    }
                    // A Hotel booking uses the same extraction and 23:00 key as hotel segments
                    // inside flights.
                    if (objIIL.BookingType == En_BookingType.Hotel)
                    {
                        HtmlNodeCollection HotelSegmentNodeCollectionList = objHtmlDocument.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                        if (HotelSegmentNodeCollectionList != null)
                        {
                            foreach (var HotelSegmentNode in HotelSegmentNodeCollectionList)
                            {
                                strKeyPassengerPNRNo = HotelSegmentNode.Id;
                                dtSegment = Convert.ToDateTime(strKeyPassengerPNRNo.Replace("segment_Hotel_", ""));
                                DateTime dtTemp = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);


                                HtmlDivClass objKeyValue = new HtmlDivClass();
                                objKeyValue.keyPNRNo = objIIL.PNRNo;
                                objKeyValue.keyDate = dtTemp;
                                objKeyValue.HtmlString = HotelSegmentNode.OuterHtml;
                                HotelKeyValueList.Add(objKeyValue);
                            }
                        }
                    }
                    // Meet-and-greet segments get the same day-at-23:00 key.
                    if (objIIL.BookingType == En_BookingType.MeetGreeting)
                    {
                        HtmlNodeCollection MeetGreetSegmentNodeCollectionList = objHtmlDocument.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_MeetGreet_')]");
                        if (MeetGreetSegmentNodeCollectionList != null)
                        {
                            foreach (var MeetGreetSegmentNode in MeetGreetSegmentNodeCollectionList)
                            {
                                strKeyPassengerPNRNo = MeetGreetSegmentNode.Id;
                                dtSegment = Convert.ToDateTime(strKeyPassengerPNRNo.Replace("segment_MeetGreet_", ""));
                                DateTime dtTemp = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objKeyValue = new HtmlDivClass();
                                objKeyValue.keyPNRNo = objIIL.PNRNo;
                                objKeyValue.keyDate = dtTemp;
                                objKeyValue.HtmlString = MeetGreetSegmentNode.OuterHtml;
                                MeetGreetKeyValueList.Add(objKeyValue);
                            }
                        }
                    }

                    // Insurance segments also get the day-at-23:00 key.
                    if (objIIL.BookingType == En_BookingType.Insurance)
                    {
                        HtmlNodeCollection InsuranceSegmentNodeCollectionList = objHtmlDocument.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Insurance_')]");
                        if (InsuranceSegmentNodeCollectionList != null)
                        {
                            foreach (var InsuranceSegmentNode in InsuranceSegmentNodeCollectionList)
                            {
                                strKeyPassengerPNRNo = InsuranceSegmentNode.Id;
                                dtSegment = Convert.ToDateTime(strKeyPassengerPNRNo.Replace("segment_Insurance_", ""));
                                DateTime dtTemp = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objKeyValue = new HtmlDivClass();
                                objKeyValue.keyPNRNo = objIIL.PNRNo;
                                objKeyValue.keyDate = dtTemp;
                                objKeyValue.HtmlString = InsuranceSegmentNode.OuterHtml;
                                InsuranceKeyValueList.Add(objKeyValue);
                            }
                        }
                    }
                    // The ManualHotel booking type looks for divs whose id prefix is
                    // segment_ManualService_.
                    if (objIIL.BookingType == En_BookingType.ManualHotel)
                    {
                        HtmlNodeCollection ManualHotelSegmentNodeCollectionList = objHtmlDocument.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_ManualService_')]");
                        if (ManualHotelSegmentNodeCollectionList != null)
                        {
                            foreach (var ManualHotelSegmentNode in ManualHotelSegmentNodeCollectionList)
                            {
                                strKeyPassengerPNRNo = ManualHotelSegmentNode.Id;
                                dtSegment = Convert.ToDateTime(strKeyPassengerPNRNo.Replace("segment_ManualService_", ""));
                                DateTime dtTemp = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objKeyValue = new HtmlDivClass();
                                objKeyValue.keyPNRNo = objIIL.PNRNo;
                                objKeyValue.keyDate = dtTemp;
                                objKeyValue.HtmlString = ManualHotelSegmentNode.OuterHtml;
                                ManualServiceKeyValueList.Add(objKeyValue);
                            }
                        }
                    }
                }

                // Union drops entries that HtmlDivClass equality treats as equal. LINQ's OrderBy
                // is stable, so entries with the same keyDate keep their union order, with flights
                // ahead of later-added types.
                objFinalKeyValuesList = FlightKeyValueList.Union(HotelKeyValueList).OrderBy(i => i.keyDate).ToList();
                objFinalKeyValuesList = objFinalKeyValuesList.Union(MeetGreetKeyValueList).OrderBy(i => i.keyDate).ToList();
                objFinalKeyValuesList = objFinalKeyValuesList.Union(InsuranceKeyValueList).OrderBy(i => i.keyDate).ToList();
                objFinalKeyValuesList = objFinalKeyValuesList.Union(ManualServiceKeyValueList).OrderBy(i => i.keyDate).ToList();

                foreach (var objKeyValue in objFinalKeyValuesList)
                {
                    // The sorted segment markup is joined in date order into one itinerary string.
                    strGrandTotalHTML = strGrandTotalHTML + objKeyValue.HtmlString;
                }

                string strTicketingDivHTML = "";
                // Ticketing blocks are joined in BookingId order, not in the date order of the
                // segments.
                List<ItineraryItem> objSortedItemList = objTB.TB_ItineraryCart.ItineraryItemList.OrderBy(g => g.BookingId).ToList();
                foreach (var objItem in objSortedItemList)
                {
                    strTicketingDivHTML = strTicketingDivHTML + objItem.TicketingDiv;
                }

                // Base URL for the email-only copy of the Price Info icon.
                string emailForImage = ObbeMex.Shared.Value("MISC_EmailTemplateImageUrl").ToString();

                if (string.IsNullOrEmpty(emailForImage))
                {
                    Int32 strPathEnd = (Request.Scheme + "://" + Request.Host.ToString() + Request.Path.ToString()).IndexOf((string)Request.Path);
                    emailForImage = (Request.Scheme + "://" + Request.Host.ToString() + Request.Path.ToString()).Substring(0, strPathEnd);
                }

                if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.TripBasket_UserLoginType.ToString()) != null
                    && SessionHelper.GetObjectFromJson<UserGroup>(En_Session.TripBasket_UserLoginType.ToString()).ToString() != "WLK")
                {
                    // The header row is followed by the literal placeholder #<tr>#, which receives
                    // the price rows further down.
                    strPriceInfoTotalHTML = "<div class=\"container\"><div class=\"reservation_details_divbg price_info card\"><div class=\"card-header border-bottom\"><h3 class=\"card-title mb-0\"><strong>Price Info</strong></h3><div class=\"card-body-b\"><div class=\"table-responsive\"><table border=\"0\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" class=\"table table-bordered table-striped m-b-0\"></div><tbody><tr><th>Passenger Description/Service</th><th>Confirmation No</th><th>Fare</th><th>Tax</th><th>Extra</th>";
                    if (blnStrPriceVATModule == true)
                    {
                        // These two extra headers bring the table to the 8 columns assumed by the
                        // colspans above.
                        strPriceInfoTotalHTML = strPriceInfoTotalHTML + "<th>VAT %</th><th>VAT Amount</th>";
                    }
                    strPriceInfoTotalHTML = strPriceInfoTotalHTML + "<th>Total</th></tr>#<tr>#</tbody></table></div></div>";
                }
                else
                {
                    // For no group or "WLK", the title has two icon images: a site-relative one,
                    // and a hidden one built from emailForImage.
                    strPriceInfoTotalHTML = "<div class=\"confirmation-title\"><h1><span><img id=\"Sc_priceInfo\" src=\"/content/site/imagescustomize/confirmation-flight-icon2.png\" alt=\"\"><img id=\"ET_priceInfo\" src=\"" + emailForImage + "/content/site/imagescustomize/confirmation-flight-icon2.png\" style=\"display: none;\" alt=\"\"> </span> Price Info </h1></div><div class=\"confirmation-details\"><div class=\"confirmation-details-right1\"><table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" class=\"table table-bordered table-striped m-b-0\"><tr><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; background-color: #F2F2F2;border-top: white 1px solid; border-right: white 1px solid\">Passenger Description/Service</td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; background-color: #F2F2F2;border-top: white 1px solid; border-right: white 1px solid\">Confirmation No</td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; background-color: #F2F2F2;border-top: white 1px solid; border-right: white 1px solid\">Fare</td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; background-color: #F2F2F2;border-top: white 1px solid; border-right: white 1px solid\">Tax</td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; background-color: #F2F2F2;border-top: white 1px solid; border-right: white 1px solid\">Extra</td>";
                    if (blnStrPriceVATModule == true)
                    {
                        strPriceInfoTotalHTML = strPriceInfoTotalHTML + "<td style=\"border-bottom: white 1px solid; border-left: white 1px solid; background-color: #F2F2F2;border-top: white 1px solid; border-right: white 1px solid\">VAT %</td><td style=\"border-bottom: white 1px solid; border-left: white 1px solid; background-color: #F2F2F2;border-top: white 1px solid; border-right: white 1px solid\">VAT Amount</td>";
                    }
                    strPriceInfoTotalHTML = strPriceInfoTotalHTML + "<td style=\"border-bottom: white 1px solid; border-left: white 1px solid; background-color: #F2F2F2;border-top: white 1px solid; border-right: white 1px solid\">Total</td></tr>#<tr>#</table></div></div></div>";
                }
                // The placeholder is swapped for the collected price rows, including the credit
                // card charge and grand total rows.
                strPriceInfoTotalHTML = strPriceInfoTotalHTML.Replace("#<tr>#", strHTMLTBTicketingPart);
                // The joined ticketing blocks come before the Price Info table in TicketingHtml.
                strPriceInfoTotalHTML = strTicketingDivHTML + strPriceInfoTotalHTML;

                TalviNex.SabreWebservices.AirResult objAirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.GetMiscellaneousFareRevalidation_FareRevalidateResult.ToString());
                string Supplier = "";
                // Supplier source: the fare revalidation result in the session if there is one,
                // otherwise the first cart item's supplier.
                if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.GetMiscellaneousFareRevalidation_FareRevalidateResult.ToString()) == null)
                {
                    if (objTB.TB_ItineraryCart != null && objTB.TB_ItineraryCart.ItineraryItemList != null && objTB.TB_ItineraryCart.ItineraryItemList.Count() > 0)
                    {
                        Supplier = objTB.TB_ItineraryCart.ItineraryItemList[0].Supplier.ToString();
                    }

                }
                else
                {
                    Supplier = objAirResult.Supplier;
                }
                if (string.IsNullOrEmpty(Supplier))
                {
                    // If neither source gives a supplier, the MISC_DefaultSupplier setting is
                    // used, then a hard-coded name.
                    Supplier = String.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_DefaultSupplier")) ? "Sabre" : ObbeMex.Shared.Value("MISC_DefaultSupplier");
                }
                // The common air rules for the chosen supplier become the remarks markup.
                strRemarksDiv = PortalSettingsBL.Get_Air_CommonRules("", "", "", Supplier, false, 0);
                if (objTB != null && objTB.IsFlightWithIns)
                {
                    // For flight-with-insurance baskets viewed by a logged-in group other than
                    // "WLK", the remarks are cleared.
                    if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.TripBasket_UserLoginType.ToString()) != null)
                    {
                        if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.TripBasket_UserLoginType.ToString()).ToString() != "WLK")
                        {
                            strRemarksDiv = "";
                        }
                    }
                }

                //Region "Formatting HTML"
                HtmlDocument objHtmldoc = new HtmlDocument();
                // Round-tripping through the parser stores HtmlAgilityPack's serialization of the
                // joined segments rather than the raw concatenation.
                objHtmldoc.LoadHtml(strGrandTotalHTML);
                strGrandTotalHTML = objHtmldoc.DocumentNode.OuterHtml;
                //End of Region

                objTB.TB_ItineraryCart.ItineraryHtml = strGrandTotalHTML;
                objTB.TB_ItineraryCart.TicketingHtml = strPriceInfoTotalHTML; //TripBasket PriceInfo portion added 
                // strPassengerDivHTML is never assigned after its declaration in this method, so
                // PassengerHtml is set to an empty string.
                objTB.TB_ItineraryCart.PassengerHtml = strPassengerDivHTML;
                objTB.TB_ItineraryCart.RemarksHtml = strRemarksDiv;
                // The whole basket is serialized back under the same session key it was read from.
                SessionHelper.SetObjectAsJson(En_Session.TripBasket_Info.ToString(), objTB);

            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }
    }
}
