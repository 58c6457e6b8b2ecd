/*
 * Books the Fly Baghdad itinerary held in the session. It builds an OTA_AirBookRQ from the
 * session's AirResult and AirSearch and the given travellers, marks the search BookingRequestSent,
 * and posts the request through FlybaghdadCommon. It then maps the OTA_AirBookRS back onto the
 * same objects: the booking reference, segment statuses, ticket numbers and baggage. After that,
 * the AirResult and the traveller request are stored back in the session. A supplier error or a
 * system error marks the search BookingReceiveFail and throws; a SystemResponse without an error
 * returns true with nothing mapped.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security;
using System.Xml.Linq;
using static TalviNex.StaticData;
using static ZentaVik.ErrorHandling;

namespace ObbeMex.Air.Flybaghdad
{
    public static class OTA_AirBookWS
    {
        /// <summary>
        /// The caller's passenger request is changed in place. Each traveller gets ReferenceNo 1,
        /// 2, … in list order. After a successful reply each ticketed traveller also gets its
        /// ticket number, issue date and baggage. Any failure while building the XML is rethrown as
        /// an XmlGenerationFails error, before anything is sent or written to the search.
        /// </summary>
        public static Boolean OTA_AirBookRQ(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            int _CountPass;
            int SearchId;
            string _strResponse = string.Empty, _AgentId, _CompanyShortName, _Target;
            XDocument xdoc;
            // Each of the three settings is read twice, and a missing one becomes an empty string.
            // The request then carries an empty Target, RequestorID or company attribute instead
            // of failing.
            _AgentId = string.IsNullOrEmpty(Shared.Value("Flybaghdad_AgentID")) ? "" : Shared.Value("Flybaghdad_AgentID");
            _CompanyShortName = string.IsNullOrEmpty(Shared.Value("Flybaghdad_CompanyShortName")) ? "" : Shared.Value("Flybaghdad_CompanyShortName");
            _Target = string.IsNullOrEmpty(Shared.Value("Flybaghdad_Target")) ? "" : Shared.Value("Flybaghdad_Target");
            // Both objects come from the user's session, so an itinerary must have been stored
            // there first. res is also the object updated and saved back at the end.
            AirResult res = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            AirSearch search = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            try
            {
                // Flybaghdad_ItinTotalFare holds fare XML with ItinTotalFare as its root. Its
                // TotalFare Amount becomes the payment amount, and the same XML text is embedded
                // unchanged as PriceInfo in the request.
                String totalfare = XDocument.Parse(res.Flybaghdad_ItinTotalFare).Element("ItinTotalFare").Element("TotalFare").Attribute("Amount").Value.ToString();
                String flightType = "";
                // Only one-way and round-trip searches map to a direction; any other flight type
                // leaves DirectionInd empty.
                if (search.FlightType == En_FlightType.OneWay.ToString())
                {
                    flightType = "OneWay";
                }
                else if (search.FlightType == En_FlightType.RoundTrip.ToString())
                {
                    flightType = "Return";
                }

                string strTravelerInfo = string.Empty;
                string strContactPerson = string.Empty;
                // PaxAdult holds the number of INF travellers and PaxChild the number of ADT
                // travellers. The loop spends the first to flag that many adults as accompanied by
                // an infant, and uses the second as the upper limit for parent numbers.
                int PaxAdult = (from p in objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.INF).ToList() select p).Count();
                int PaxChild = (from p in objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.ADT).ToList() select p).Count();
                // PrRPH is the next parent number handed to an infant. Example with ADT, ADT, INF:
                // PaxAdult is 1 and PaxChild is 2. The first adult gets AccompaniedByInfantInd
                // true and the second false, and the infant gets ParentRPH '1'.
                int PrRPH = 1;
                for (int l = 0; l < objPassengerDetailsRequest.PassengerDetails.Count(); l++)
                {
                    string ParentRPH = string.Empty;
                    string AccompaniedByInfantInd = "false";
                    // Infants take parent numbers 1, 2, … in list order, and these are the RPHs of
                    // the first travellers in the list. Infants therefore line up with adults only
                    // when the adults come first. An infant beyond the adult count gets no
                    // ParentRPH.
                    if (objPassengerDetailsRequest.PassengerDetails[l].Type == En_PaxType.INF && PrRPH <= PaxChild)
                    {
                        ParentRPH = " ParentRPH = '" + PrRPH.ToString() + "'";
                        PrRPH++;
                    }
                    if (objPassengerDetailsRequest.PassengerDetails[l].Type == En_PaxType.ADT)
                    {
                        if (PaxAdult > 0)
                        {
                            PaxAdult--;
                            AccompaniedByInfantInd = "true";
                        }
                    }
                    // ReferenceNo equals the RPH written into TravelerRefNumber. It is matched
                    // later against the reply's Ticketing TravelerRefNumber to hand out ticket
                    // numbers.
                    objPassengerDetailsRequest.PassengerDetails[l].ReferenceNo = Convert.ToString(l + 1);
                    // Every free-text value goes through SecurityElement.Escape, so quotes and
                    // angle brackets cannot break the single-quoted attributes. A CNN traveller is
                    // sent as CHD and the gender as its first letter. The title keeps only its
                    // first letter upper case, so MR gives Mr. Gender and Title must therefore not
                    // be empty.
                    strTravelerInfo = strTravelerInfo + "<AirTraveler BirthDate='" + objPassengerDetailsRequest.PassengerDetails[l].DateOfBirth.ToString("yyyy-MM-dd") + "' PassengerTypeCode='" + (objPassengerDetailsRequest.PassengerDetails[l].Type == En_PaxType.CNN ? "CHD" : objPassengerDetailsRequest.PassengerDetails[l].Type.ToString()) + "' AccompaniedByInfantInd='" + AccompaniedByInfantInd + "' Gender='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].Gender.Substring(0, 1)) + "' TravelerNationality='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].DocumentNationalityCountry) + "'>\r\n\t\t\t                            <PersonName>\r\n\t\t\t\t                            <NamePrefix>" + SecurityElement.Escape(Char.ToUpper(objPassengerDetailsRequest.PassengerDetails[l].Title[0]).ToString() + objPassengerDetailsRequest.PassengerDetails[l].Title.Substring(1).ToLower()) + "</NamePrefix>\r\n\t\t\t\t                            <GivenName>" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].FirstName) + "</GivenName>\r\n\t\t\t\t                            <Surname>" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].SurName) + "</Surname>\r\n\t\t\t                            </PersonName>\r\n\t\t\t                            <TravelerRefNumber RPH='" + (l + 1) + "'" + ParentRPH + "/>\r\n\t\t\t                            <Document DocID='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].DocumentNumber) + "' DocType='2' ExpireDate='" + objPassengerDetailsRequest.PassengerDetails[l].DocumentExpireDate.ToString("yyyy-MM-dd") + "' EffectiveDate='" + objPassengerDetailsRequest.PassengerDetails[l].DocumentIssueDate.ToString("yyyy-MM-dd") + "' DocIssueCountry='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].DocumentIssueCountry) + "' DocHolderNationality='" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].DocumentNationalityCountry) + "'/>\r\n\t\t                            </AirTraveler>";
                    // Only the first traveller becomes the contact person, together with the
                    // request's phone and email.
                    if (l == 0)
                    {
                        // The first two characters of CountyISd_Code are dropped, so a given code
                        // must have at least two characters. With no code the fixed value 91 is
                        // used. The phone is written as the code in parentheses followed by the
                        // number.
                        string CountryCode = !string.IsNullOrEmpty(objPassengerDetailsRequest.CountyISd_Code) ? objPassengerDetailsRequest.CountyISd_Code.Remove(0, 2) : "91";
                        strContactPerson = "<ContactPerson>\r\n                                            <PersonName>\r\n                                                <GivenName>" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].FirstName) + "</GivenName>\r\n                                                <Surname>" + SecurityElement.Escape(objPassengerDetailsRequest.PassengerDetails[l].SurName) + "</Surname>\r\n                                            </PersonName>\r\n\t\t                                    <Telephone PhoneNumber='(" + SecurityElement.Escape(CountryCode) + ")" + SecurityElement.Escape(objPassengerDetailsRequest.Phone_PhoneNumber) + "'/>\t\t                                    \r\n\t\t                                    <Email>" + SecurityElement.Escape(objPassengerDetailsRequest.Email) + "</Email>\r\n                                        </ContactPerson>";
                    }
                }
                // The request is assembled as text. AirItinerary holds the
                // OriginDestinationOptions XML kept in the AirResult. The payment is a direct bill
                // to the agent for the total fare in USD. TimeStamp is the current local time in
                // SabreUtility's format.
                _strResponse = "<OTA_AirBookRQ xmlns='http://www.opentravel.org/OTA/2003/05'\r\n                            xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'\r\n                            xsi:schemaLocation='http://www.opentravel.org/OTA/2003/05 \r\n                            OTA_AirBookRQ.xsd' EchoToken='50987'  TimeStamp='" + SabreUtility.ToSabreDateTime(DateTime.Now) + "'\r\n                            Target='" + _Target + "' Version='2.001' SequenceNmbr='1' PrimaryLangID='En-us'>\r\n                            <POS>\r\n                                <Source AirlineVendorID='IF' ISOCountry='IQ' ISOCurrency='USD'>\r\n                                    <RequestorID Type='5' ID='" + _AgentId + "'/>\r\n                                </Source>\r\n                            </POS>\r\n                            <AirItinerary DirectionInd='" + flightType + "'>" + res.Flybaghdad_OriginDestinationOptions + "</AirItinerary>\r\n                            <PriceInfo>" + res.Flybaghdad_ItinTotalFare + "</PriceInfo>\r\n\t                        <TravelerInfo>" + strTravelerInfo + "</TravelerInfo>" + strContactPerson + "<Fulfillment>\r\n                                <PaymentDetails>\r\n                                    <PaymentDetail PaymentType='2'>\r\n                                        <DirectBill DirectBill_ID='" + _AgentId + "'>\r\n                                            <CompanyName CompanyShortName='" + _CompanyShortName + "' Code='" + _AgentId + "'/>\r\n                                        </DirectBill>\r\n                                        <PaymentAmount CurrencyCode='USD' DecimalPlaces='2' Amount='" + totalfare + "'/>\r\n                                    </PaymentDetail>\r\n                                </PaymentDetails>\r\n                            </Fulfillment>\r\n                        </OTA_AirBookRQ>";
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.XmlGenerationFails, MethodBase.GetCurrentMethod(), ex, En_Provider.Flybaghdad.ToString()));
            }
            // The search is marked BookingRequestSent only after the request was built, so an XML
            // build failure leaves the search status as it was.
            SearchId = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString()).SearchId;
            WSSqlDb.UpdateSearchDetail(SearchId, "", "", En_Search_TransectionStatus.BookingRequestSent.ToString(), (int)En_ServiceType.Booking);

            // Only the default namespace written with double quotes is removed; this lets the
            // unqualified element names below match the reply.
            xdoc = XDocument.Parse(FlybaghdadCommon.GetResponse(_strResponse, FlybaghdadCommon.En_RequestName.OTA_AirBookWS).Replace("xmlns=\"http://www.opentravel.org/OTA/2003/05\"", ""));
            // A SystemResponse root takes the place of OTA_AirBookRS. When its IsSystemError is
            // false, the method returns true without reading a PNR or saving anything to the
            // session.
            if (xdoc.Element("SystemResponse") != null)
            {
                // The explicit Boolean cast throws when IsSystemError is missing or not a boolean,
                // and that exception leaves unwrapped.
                Boolean _Ceck = (Boolean)xdoc.Element("SystemResponse").Element("IsSystemError");
                if (_Ceck)
                {
                    WSSqlDb.UpdateSearchDetail(SearchId, "", "", En_Search_TransectionStatus.BookingReceiveFail.ToString(), (int)En_ServiceType.Booking);
                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnhandledExceptions, MethodBase.GetCurrentMethod(), new Exception("System error reported by supplier."), En_Provider.Flybaghdad.ToString()));
                }
            }
            else
            {
                try
                {
                    // The first Error's ShortText becomes the message. The exception thrown here
                    // is caught just below and wrapped again as UnhandledExceptions, so the
                    // supplier text reaches the caller through CustomErrorMessage.
                    if (xdoc.Element("OTA_AirBookRS").Element("Errors") != null && xdoc.Element("OTA_AirBookRS").Element("Errors").Element("Error") != null)
                    {
                        WSSqlDb.UpdateSearchDetail(SearchId, "", "", En_Search_TransectionStatus.BookingReceiveFail.ToString(), (int)En_ServiceType.Booking);
                        throw new Exception(xdoc.Element("OTA_AirBookRS").Element("Errors").Element("Error").Attribute("ShortText").Value.ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnhandledExceptions, MethodBase.GetCurrentMethod(), ex, En_Provider.Flybaghdad.ToString()));
                }
                try
                {
                    // The PNR is taken only when ID_Context is BookingRef, and it then fills both
                    // PNRNo and AirlinePNRNo. Otherwise res keeps whatever PNR it already had.
                    if (xdoc.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID") != null && xdoc.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID_Context").Value.ToString() == "BookingRef")
                    {
                        res.PNRNo = xdoc.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID").Value.ToString();
                        res.AirlinePNRNo = xdoc.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID").Value.ToString();
                    }
                    // Baggage gathers the allowance of every stored segment that a reply segment
                    // matches, with each non-empty one prefixed by a dash. With 20 KG and 30 KG it
                    // reads -20 KG-30 KG.
                    string Baggage = string.Empty;
                    foreach (XElement orgdesopt in xdoc.Elements("OTA_AirBookRS").Elements("AirReservation").Elements("AirItinerary").Elements("OriginDestinationOptions").Elements("OriginDestinationOption"))
                    {
                        foreach (XElement flightsegment in orgdesopt.Elements("FlightSegment"))
                        {
                            // Each reply segment is compared with every stored segment, so a
                            // stored segment matched by two reply segments adds its baggage twice.
                            for (int i = 0; i < res.AirResultFromTo.Count(); i++)
                            {
                                for (int j = 0; j < res.AirResultFromTo[i].FlightDetails.Count(); j++)
                                {
                                    Boolean _FlightNoMatch = false;
                                    Boolean _ArrivalMatch = false;
                                    Boolean _DepartureMatch = false;
                                    if (res.AirResultFromTo[i].FlightDetails[j].FlightNo == flightsegment.Attribute("FlightNumber").Value.ToString())
                                    {
                                        _FlightNoMatch = true;
                                    }
                                    if (res.AirResultFromTo[i].FlightDetails[j].ArrivalLocation == flightsegment.Element("ArrivalAirport").Attribute("LocationCode").Value.ToString())
                                    {
                                        _ArrivalMatch = true;
                                    }
                                    if (res.AirResultFromTo[i].FlightDetails[j].DepartureLocation == flightsegment.Element("DepartureAirport").Attribute("LocationCode").Value.ToString())
                                    {
                                        _DepartureMatch = true;
                                    }
                                    // A stored segment is updated only when the flight number,
                                    // arrival code and departure code all match; the date is not
                                    // compared.
                                    if (_FlightNoMatch & _ArrivalMatch & _DepartureMatch)
                                    {
                                        Baggage = Baggage + (string.IsNullOrEmpty(res.AirResultFromTo[i].FlightDetails[j].BaggageAllowance) ? "" : "-") + res.AirResultFromTo[i].FlightDetails[j].BaggageAllowance;
                                        // Status 39 gives Confirm and any other status gives
                                        // NotConfirm. Both cases copy the booking PNR onto the
                                        // segment.
                                        if (flightsegment.Attribute("Status").Value.ToString() == "39")
                                        {
                                            res.AirResultFromTo[i].FlightDetails[j].Status = "Confirm";
                                            res.AirResultFromTo[i].FlightDetails[j].StatusCode = "Confirm";
                                            res.AirResultFromTo[i].FlightDetails[j].AirlinePNRNo = res.AirlinePNRNo;
                                            res.AirResultFromTo[i].FlightDetails[j].SystemPNRNo = res.AirlinePNRNo;
                                        }
                                        else
                                        {
                                            res.AirResultFromTo[i].FlightDetails[j].Status = "NotConfirm";
                                            res.AirResultFromTo[i].FlightDetails[j].StatusCode = "NotConfirm";
                                            res.AirResultFromTo[i].FlightDetails[j].AirlinePNRNo = res.AirlinePNRNo;
                                            res.AirResultFromTo[i].FlightDetails[j].SystemPNRNo = res.AirlinePNRNo;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Each traveller is checked against every Ticketing element. A traveller that
                    // matches none keeps its ticket number, issue date and baggage unchanged.
                    _CountPass = 0;
                    while (_CountPass < objPassengerDetailsRequest.PassengerDetails.Count())
                    {
                        foreach (XElement TicketNo in xdoc.Elements("OTA_AirBookRS").Elements("AirReservation").Elements("Ticketing"))
                        {
                            if (objPassengerDetailsRequest.PassengerDetails[_CountPass].ReferenceNo == TicketNo.Attribute("TravelerRefNumber").Value.ToString())
                            {
                                objPassengerDetailsRequest.PassengerDetails[_CountPass].eTicketNumber = TicketNo.Attribute("TicketDocumentNbr").Value.ToString();
                                // The issue date is today's date on this server, not a date from
                                // the reply.
                                objPassengerDetailsRequest.PassengerDetails[_CountPass].DateOfIssue = DateTime.Today;
                                // All ticketed travellers get the same combined baggage text. Only
                                // when no matched segment carried an allowance is the fare baggage
                                // of the traveller's type used, and a type with no PriceInfo entry
                                // gives null.
                                if (!string.IsNullOrEmpty(Baggage))
                                {
                                    objPassengerDetailsRequest.PassengerDetails[_CountPass].BaggageAllowance = Baggage;
                                }
                                else
                                {
                                    objPassengerDetailsRequest.PassengerDetails[_CountPass].BaggageAllowance = res.PriceInfo.Where(p => p.PaxType == objPassengerDetailsRequest.PassengerDetails[_CountPass].Type.ToString()).Select(p => p.Baggage).FirstOrDefault();
                                }
                            }
                        }
                        _CountPass++;
                    }
                    // Both objects are stored only after the whole reply was read. A failure in
                    // this block leaves the session as it was and is rethrown as a DataAccess
                    // error.
                    SessionHelper.SetObjectAsJson(En_Session.PassengerDetails.ToString(), objPassengerDetailsRequest);
                    SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), res);
                }
                catch (Exception ex)
                {
                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.DataAccess, MethodBase.GetCurrentMethod(), ex, En_Provider.Flybaghdad.ToString()));
                }
            }

            // True is returned on every path that does not throw; failures are reported only as
            // exceptions.
            return true;
        }
    }
}
