/*
 * Books a flight reservation with the URAirlines supplier. It builds an OTA_AirBookRQ XML request
 * from the passenger details passed in, plus the fare quote and search that earlier steps stored
 * in session. It sends the request through URAirlinesCommon.GetResponse and reads the booking
 * response back. The search's transaction status in WSSqlDb is updated before sending and again
 * when the supplier reports an error. On a normal response, the PNR and per-segment statuses are
 * copied into the fare quote, and both objects are written back to session. Each stage wraps its
 * failures in an ErrorHandling message whose exception type tells the stages apart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;

namespace ObbeMex.Air.URAirlines
{
    public class OTA_OrderCreate
    {
        /// <summary>
        /// Success is always reported as true; every failure surfaces as an exception instead. The
        /// method also changes the caller's passenger list by assigning each ReferenceNo.
        /// </summary>
        public static Boolean BookPNR(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            string requestXML = string.Empty;
            // Missing or empty settings become empty strings, so the request attributes are never
            // filled with null.
            string agentId = string.IsNullOrEmpty(Shared.Value("URAirlines_AgentID")) ? "" : Shared.Value("URAirlines_AgentID");
            string shotName = string.IsNullOrEmpty(Shared.Value("URAirlines_CompanyShortName")) ? "" : Shared.Value("URAirlines_CompanyShortName");
            string target = string.IsNullOrEmpty(Shared.Value("URAirlines_Target")) ? "" : Shared.Value("URAirlines_Target");
            // Both session objects must already hold the fare quote and search from earlier steps.
            // If either is absent, the dereferences inside the try throw and are reported as a
            // parsing error.
            AirResult objAirlineResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.URAirlines_FareQuote.ToString());
            AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.URAirlines_Search.ToString());

            // Unlike the values above, currency is read as is; a null still concatenates into the
            // request as empty text.
            string currency = Shared.Value("URAirlines_Currency");


            try
            {
                // The parsed amount is discarded. If the stored ItinTotalFare lacks
                // ItinTotalFare/TotalFare/@Amount or the amount is not a decimal, this throws into
                // the catch below.
                Convert.ToDecimal(XDocument.Parse(objAirlineResult.URAirlines_ItinTotalFare).Element("ItinTotalFare").Element("TotalFare").Attribute("Amount").Value);
                string directInd = string.Empty;
                // Any flight type other than one-way or round trip leaves DirectionInd as an empty
                // attribute.
                if (objAirSearch.FlightType.ToString() == En_FlightType.OneWay.ToString())
                {
                    directInd = "OneWay";
                }
                else if (objAirSearch.FlightType.ToString() == En_FlightType.RoundTrip.ToString())
                {
                    directInd = "Return";
                }

                string Passengers = string.Empty;
                string contactPerson = string.Empty;

                int infantCount = objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.INF).ToList().Count();
                int adultCount = objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.ADT).ToList().Count();

                // j is the traveler RPH handed to the next infant as ParentRPH. It points at the
                // j-th adult only when adults occupy the first positions of the list.
                int j = 1;
                for (int i = 0; i < objPassengerDetailsRequest.PassengerDetails.Count(); i++)
                {
                    string parentRPH = string.Empty;
                    string infantPassanger = "false";
                    // Example: for [ADT, ADT, INF], adultCount is 2 and j starts at 1. The infant
                    // gets ParentRPH='1' and j becomes 2. Infants beyond the adult count get no
                    // ParentRPH.
                    if (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.INF)
                    {
                        if (j <= adultCount)
                        {
                            parentRPH = " ParentRPH = '" + j + "'";
                            j++;
                        }
                    }
                    // The first infantCount adults in list order are flagged as accompanied by an
                    // infant. In the example, only the first ADT gets
                    // AccompaniedByInfantInd='true'.
                    if (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.ADT && infantCount > 0)
                    {
                        infantCount = infantCount - 1;
                        infantPassanger = "true";
                    }
                    // ReferenceNo is the 1-based position, the same number written as
                    // TravelerRefNumber RPH below. It reaches session only if the booking
                    // read-back succeeds.
                    objPassengerDetailsRequest.PassengerDetails[i].ReferenceNo = Convert.ToString(i + 1);
                    // CNN is sent as CHD; other types use their enum name. Only the first
                    // character of Gender is sent. The title is normalised, so "MRS" becomes
                    // "Mrs". An empty Gender or Title throws, and the error is reported as a
                    // parsing error. SecurityElement.Escape keeps quotes and angle brackets in the
                    // user values from breaking the markup.
                    Passengers = Passengers + "<AirTraveler BirthDate='" + objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth.ToString("yyyy-MM-dd") + "' PassengerTypeCode='" + (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.CNN ? "CHD" : objPassengerDetailsRequest.PassengerDetails[i].Type.ToString()) + "' AccompaniedByInfantInd='" + infantPassanger + "' Gender='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].Gender.Substring(0, 1)) + "' TravelerNationality='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].DocumentNationalityCountry) + "'>" +
                      "\r\n\t\t\t                            <PersonName>" +
                      "\r\n\t\t\t\t                            <NamePrefix>" + SecurityElement.Escape(char.ToUpper(objPassengerDetailsRequest.PassengerDetails[i].Title[0]) + objPassengerDetailsRequest.PassengerDetails[i].Title.Substring(1).ToLower()) + "</NamePrefix>" +
                      "\r\n\t\t\t\t                            <GivenName>" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].FirstName) + "</GivenName>" +
                      "\r\n\t\t\t\t                            <Surname>" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].SurName) + "</Surname>" +
                      "\r\n\t\t\t                            </PersonName>" +
                      "\r\n\t\t\t                            <TravelerRefNumber RPH='" + (i + 1) + "'" + parentRPH + "/>" +
                      "\r\n\t\t\t                            <Document DocID='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].DocumentNumber) + "' DocType='2' ExpireDate='" + objPassengerDetailsRequest.PassengerDetails[i].DocumentExpireDate.ToString("yyyy-MM-dd") + "' EffectiveDate='" + objPassengerDetailsRequest.PassengerDetails[i].DocumentIssueDate.ToString("yyyy-MM-dd") + "' DocIssueCountry='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].DocumentIssueCountry) + "' DocHolderNationality='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].DocumentNationalityCountry) + "'/>" +
                      "\r\n\t\t                            </AirTraveler>";
                    // The contact person is always taken from the first passenger, using the
                    // request-level phone and email.
                    if (i == 0)
                    {
                        // Remove(0, 2) drops the first two characters, so "00964" becomes "964". A
                        // code shorter than two characters throws; an empty code falls back to
                        // "91".
                        string countyISd_Code = !string.IsNullOrEmpty(objPassengerDetailsRequest.CountyISd_Code) ? objPassengerDetailsRequest.CountyISd_Code.Remove(0, 2) : "91";
                        contactPerson = "<ContactPerson>\r\n                                            <PersonName>\r\n                                                <GivenName>" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].FirstName) + "</GivenName>\r\n                                                <Surname>" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[i].SurName) + "</Surname>\r\n                                            </PersonName>\r\n\t\t                                    <Telephone PhoneNumber='(" + SecurityElement.Escape(countyISd_Code) + ")" + SecurityElement.Escape(objPassengerDetailsRequest.Phone_PhoneNumber) + "'/>\r\n                                            <HomeTelephone PhoneNumber='(" + SecurityElement.Escape(countyISd_Code) + ")" + SecurityElement.Escape(objPassengerDetailsRequest.Phone_PhoneNumber) + "'/>\r\n\t\t                                    <Email>" + SecurityElement.Escape(objPassengerDetailsRequest.Email) + "</Email>\r\n                                        </ContactPerson>";
                    }
                }

                // The stored itinerary must be well-formed XML with a root, since the same text is
                // embedded verbatim into AirItinerary below.
                XDocument xDoc = XDocument.Parse(objAirlineResult.URAirlines_OriginDestinationOptions);

                // Get the default XML namespace
                XNamespace defaultNamespace = xDoc.Root.GetDefaultNamespace();

                // List to store the RPH attribute values
                List<string> rphList = new List<string>();

                // Find all 'OriginDestinationOption' elements in the default namespace
                foreach (XElement originDestinationOption in xDoc.Descendants(defaultNamespace + "OriginDestinationOption"))
                {
                    // Extract flight segment RPH value
                    string flightSegmentRPH = originDestinationOption.Element(defaultNamespace + "FlightSegment")?.Attribute("RPH")?.Value;

                    if (flightSegmentRPH != null)
                    {
                        rphList.Add(flightSegmentRPH); // Add to list
                    }
                }

                // The stored itinerary and total-fare fragments are inserted as raw XML. Target,
                // agent id and currency are inserted without escaping. With no passengers,
                // TravelerInfo is empty and no ContactPerson is sent.
                requestXML = "<OTA_AirBookRQ xmlns='http://www.opentravel.org/OTA/2003/05'\r\n                            xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'\r\n                            xsi:schemaLocation='http://www.opentravel.org/OTA/2003/05 \r\n                            OTA_AirBookRQ.xsd' EchoToken='50987'  TimeStamp='" + SabreUtility.ToSabreDateTime(DateTime.Now) + "'\r\n                            Target='" + target + "' Version='2.001' SequenceNmbr='1' PrimaryLangID='En-us'>\r\n                            <POS>\r\n                                <Source AirlineVendorID='UD' ISOCountry='IQ' ISOCurrency='" + currency + "'>\r\n                                    <RequestorID Type='5' ID='" + agentId + "'/>\r\n                                </Source>\r\n                            </POS>\r\n                            <AirItinerary DirectionInd='" + directInd + "'>" + objAirlineResult.URAirlines_OriginDestinationOptions + "</AirItinerary>\r\n                            <PriceInfo>" + objAirlineResult.URAirlines_ItinTotalFare + "</PriceInfo>\r\n\t                        <TravelerInfo>" + Passengers + "</TravelerInfo>" + contactPerson + "<Ticketing TicketingStatus ='1'/>\r\n                           </OTA_AirBookRQ>";


            }
            catch (Exception ex)
            {
                // Every failure while building the request ends here as a single parsing-error
                // exception for the URAirlines provider.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_ParsingError, MethodBase.GetCurrentMethod(), ex, En_Provider.URAirlines.ToString()));
            }

            // The search was already dereferenced inside the try, so by this point it is known to
            // be present in session.
            int objAirSearchId = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.URAirlines_Search.ToString()).SearchId;
            // The status is recorded before sending, so a call that fails in GetResponse leaves
            // the search marked as sent for order create.
            WSSqlDb.UpdateSearchDetail(objAirSearchId, "", "", En_Search_TransectionStatus.RQSend_For_OrderCreate.ToString(), 2);
            // Only the exact double-quoted default-namespace declaration is removed. That lets the
            // unqualified element names below match; a single-quoted declaration would remain and
            // make every lookup return null.
            XDocument OTA_AirBookRS = XDocument.Parse(URAirlinesCommon.GetResponse(requestXML, URAirlinesCommon.En_RequestName.OTA_OrderCreate).Replace("xmlns=\"http://www.opentravel.org/OTA/2003/05\"", ""));
            // A SystemResponse root skips booking read-back. A reported system error is raised as
            // a supplier error response; otherwise the method still returns true.
            if (OTA_AirBookRS.Element("SystemResponse") != null)
            {
                // The explicit bool conversion needs the IsSystemError element to exist with a
                // valid boolean value. It sits outside any try, so a failure here propagates
                // unwrapped.
                bool IsSystemError = (bool)OTA_AirBookRS.Element("SystemResponse").Element("IsSystemError");
                if (IsSystemError)
                {
                    // The status is moved to received before throwing, so the search record shows
                    // a response arrived.
                    WSSqlDb.UpdateSearchDetail(objAirSearchId, "", "", En_Search_TransectionStatus.RS_Receive_For_OrderCreate.ToString(), 2);
                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_Supplier_Error_Response, MethodBase.GetCurrentMethod(), new Exception("System error reported by supplier."), En_Provider.URAirlines.ToString()));
                }
            }
            else
            {
                #region check Errors
                try
                {
                    // Only the first Error's ShortText is used. If the root is not OTA_AirBookRS,
                    // Element returns null, the chained call throws, and the catch reports it as a
                    // supplier error response.
                    if (OTA_AirBookRS.Element("OTA_AirBookRS").Element("Errors") != null && OTA_AirBookRS.Element("OTA_AirBookRS").Element("Errors").Element("Error") != null)
                    {
                        WSSqlDb.UpdateSearchDetail(objAirSearchId, "", "", En_Search_TransectionStatus.RS_Receive_For_OrderCreate.ToString(), 2);
                        // This exception is caught just below and passed to CustomErrorMessage,
                        // wrapped with the supplier-error type.
                        throw new Exception(OTA_AirBookRS.Element("OTA_AirBookRS").Element("Errors").Element("Error").Attribute("ShortText").Value.ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_Supplier_Error_Response, MethodBase.GetCurrentMethod(), ex, En_Provider.URAirlines.ToString()));
                }
                #endregion

                #region booking complete
                try
                {
                    // The PNR is copied only when ID_Context is "BookingRef"; otherwise PNRNo and
                    // AirlinePNRNo keep the values already in the fare quote. A missing
                    // AirReservation or ID_Context throws and is reported as an unhandled
                    // response.
                    if (OTA_AirBookRS.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID") != null && OTA_AirBookRS.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID_Context").Value.ToString() == "BookingRef")
                    {
                        objAirlineResult.PNRNo = OTA_AirBookRS.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID").Value.ToString();
                        objAirlineResult.AirlinePNRNo = OTA_AirBookRS.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID").Value.ToString();
                    }
                    string baggageAllowanceResult = string.Empty;
                    // The Elements chain yields an empty sequence when any level is missing, so a
                    // response without an itinerary skips the status updates without throwing.
                    foreach (var oodResponse in OTA_AirBookRS.Elements("OTA_AirBookRS").Elements("AirReservation").Elements("AirItinerary").Elements("OriginDestinationOptions").Elements("OriginDestinationOption"))
                    {
                        foreach (var ODResponse in oodResponse.Elements("FlightSegment"))
                        {
                            // Every FlightSegment needs RPH, DepartureAirport and ArrivalAirport
                            // with LocationCode; otherwise these reads throw.
                            string RPH = ODResponse.Attribute("RPH").Value.ToString();
                            string DepartureCode = ODResponse.Element("DepartureAirport").Attribute("LocationCode").Value.ToString();
                            string ArrivalCode = ODResponse.Element("ArrivalAirport").Attribute("LocationCode").Value.ToString();
                            // Each response segment is compared with every stored flight detail.
                            // All details with the same flight number, arrival and departure are
                            // updated, not just the first match.
                            for (int j = 0; j < objAirlineResult.AirResultFromTo.Count(); j++)
                            {
                                for (int k = 0; k < objAirlineResult.AirResultFromTo[j].FlightDetails.Count(); k++)
                                {
                                    bool IsFlightno = false, IsAarivalCode = false, IsDepartureCode = false;
                                    if (objAirlineResult.AirResultFromTo[j].FlightDetails[k].FlightNo == ODResponse.Attribute("FlightNumber").Value.ToString())
                                    {
                                        IsFlightno = true;
                                    }

                                    if (objAirlineResult.AirResultFromTo[j].FlightDetails[k].ArrivalLocation == ODResponse.Element("ArrivalAirport").Attribute("LocationCode").Value.ToString())
                                    {
                                        IsAarivalCode = true;
                                    }

                                    if (objAirlineResult.AirResultFromTo[j].FlightDetails[k].DepartureLocation == ODResponse.Element("DepartureAirport").Attribute("LocationCode").Value.ToString())
                                    {
                                        IsDepartureCode = true;
                                    }
                                    if (IsFlightno && IsAarivalCode && IsDepartureCode)
                                    {
                                        // Each non-empty allowance is appended with a leading
                                        // dash, so matches carrying 20K and 30K build "-20K-30K".
                                        baggageAllowanceResult = baggageAllowanceResult + (string.IsNullOrEmpty(objAirlineResult.AirResultFromTo[j].FlightDetails[k].BaggageAllowance) ? "" : "-") + objAirlineResult.AirResultFromTo[j].FlightDetails[k].BaggageAllowance;
                                        // A segment status of "39" marks the matched flight On
                                        // Hold; any other status marks it NotConfirm. Both
                                        // branches copy the airline PNR onto the flight.
                                        if (ODResponse.Attribute("Status").Value.ToString() == "39")
                                        {
                                            objAirlineResult.AirResultFromTo[j].FlightDetails[k].Status = "On Hold";
                                            objAirlineResult.AirResultFromTo[j].FlightDetails[k].StatusCode = "On Hold";
                                            objAirlineResult.AirResultFromTo[j].FlightDetails[k].AirlinePNRNo = objAirlineResult.AirlinePNRNo;
                                            objAirlineResult.AirResultFromTo[j].FlightDetails[k].SystemPNRNo = objAirlineResult.AirlinePNRNo;
                                            // The remark list is recreated for each matching held
                                            // segment. Only the time-limit remark added for the
                                            // last such segment survives.
                                            objAirlineResult.AirlineRemark = new List<string>();
                                            
                                            // Attributes returns a sequence, never null, so this
                                            // test always passes. An absent TicketTimeLimit is
                                            // actually handled by the FirstOrDefault null check
                                            // below.
                                            if (OTA_AirBookRS.Elements("OTA_AirBookRS").Elements("AirReservation").Elements("Ticketing").Attributes("TicketTimeLimit") != null)
                                            {
                                                var offerExpireDateAttr = OTA_AirBookRS.Elements("OTA_AirBookRS")
                                                                       .Elements("AirReservation")
                                                                       .Elements("Ticketing")
                                                                       .Attributes("TicketTimeLimit")
                                                                       .FirstOrDefault();

                                                if (offerExpireDateAttr != null)
                                                {
                                                    // Parse the datetime string
                                                    DateTime utcExpireDateTime = DateTime.Parse(offerExpireDateAttr.Value,
                                                        null, System.Globalization.DateTimeStyles.RoundtripKind);

                                                    DateTime currentUtcTime = DateTime.UtcNow;
                                                    // A time limit that has already passed adds no
                                                    // remark, which leaves AirlineRemark empty for this
                                                    // held segment.
                                                    if (utcExpireDateTime > currentUtcTime)
                                                    {
                                                        DateTime localExpireDateTime = utcExpireDateTime.ToLocalTime();
                                                        objAirlineResult.AirlineRemark.Add("TicketTimeLimit is: (" + utcExpireDateTime.ToString("yyyy-MM-dd, HH:mm") + " UTC) (" + localExpireDateTime.ToString("yyyy-MM-dd, HH:mm") + " Local)");
                                                    }
                                                }
                                            }


                                        }
                                        else
                                        {
                                            // The PNR is still copied here, so non-held segments
                                            // carry the same booking reference as held ones.
                                            objAirlineResult.AirResultFromTo[j].FlightDetails[k].Status = "NotConfirm";
                                            objAirlineResult.AirResultFromTo[j].FlightDetails[k].StatusCode = "NotConfirm";
                                            objAirlineResult.AirResultFromTo[j].FlightDetails[k].AirlinePNRNo = objAirlineResult.AirlinePNRNo;
                                            objAirlineResult.AirResultFromTo[j].FlightDetails[k].SystemPNRNo = objAirlineResult.AirlinePNRNo;

                                        }
                                    }

                                }
                            }
                        }
                    }
                    // Both objects are persisted only when the whole read-back succeeds. The
                    // passenger list carries the new ReferenceNo values; the fare quote carries
                    // the PNR, the segment statuses and the remarks.
                    SessionHelper.SetObjectAsJson(En_Session.Coco_PassengerDetails.ToString(), objPassengerDetailsRequest);
                    SessionHelper.SetObjectAsJson(En_Session.URAirlines_FareQuote.ToString(), objAirlineResult);
                }
                catch (Exception ex)
                {
                    // Any missing element or attribute during the read-back is reported as an
                    // unhandled supplier response for URAirlines.
                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_UnHandle_Response, MethodBase.GetCurrentMethod(), ex, En_Provider.URAirlines.ToString()));
                }
                #endregion


            }
            // A SystemResponse without a system error also reaches here. In that case no PNR is
            // read and nothing is written back to session.
            return true;
        }
    }
}
