/*
 * Builds a KIU_AirBookV2RQ booking request for FitsAir as an XML string from the flight saved in
 * the session and the passengers passed in, then reads the booking reference from the reply.
 * Flight segments come from the session's AirResult, and travelers come from the
 * PassengerDetailsRequest, with each infant placed straight after the adult it is paired with.
 * Configuration values from Shared fill the POS block. On success the PNR is stamped on every
 * segment, and both the passenger request and the updated AirResult are written back to the
 * session. Failures before the call and after it are wrapped by ErrorHandling with BeforeCall and
 * AfterCall.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security;
using System.Security.Authentication;
using System.Security.Claims;
using System.Text.Json;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ObbeMex.Air.FitsAir
{
    /// <summary>
    /// Has no state of its own: the session and the shared configuration are the only data that
    /// carries over between calls.
    /// </summary>
    public class FitsAir_AirBookRQ
    {
        /// <summary>
        /// Convert.ToString turns a null object into an empty string, and SecurityElement.Escape
        /// replaces &lt;, &gt;, &amp;, " and ' with entities. The result can therefore sit inside
        /// element text or a double-quoted attribute. Only passenger and contact values pass
        /// through it; flight fields and configuration values are concatenated as they are.
        /// </summary>
        private static string EscapeXml(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }
        /// <summary>
        /// Returns false when the reply carries no BookingReferenceID. In that case neither session
        /// entry is rewritten. Errors, including an ErrorMsg sent back by the airline, surface as
        /// exceptions, not as false.
        /// </summary>
        public static Boolean KIU_AirBookV2RQ(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            string strResponse = string.Empty;
            // Each setting that is missing or empty becomes an empty string, so the attribute is
            // still written, just with no value.
            string Target = string.IsNullOrEmpty(Shared.Value("FitsAir_Target")) == true ? "" : Shared.Value("FitsAir_Target");
            string AgentSine = string.IsNullOrEmpty(Shared.Value("FitsAir_AgentSine")) == true ? "" : Shared.Value("FitsAir_AgentSine");
            string Version = string.IsNullOrEmpty(Shared.Value("FitsAir_Version")) == true ? "" : Shared.Value("FitsAir_Version");
            string TerminalID = string.IsNullOrEmpty(Shared.Value("FitsAir_TerminalID")) == true ? "" : Shared.Value("FitsAir_TerminalID");
            string CountryCode = string.IsNullOrEmpty(Shared.Value("FitsAir_CountryCode")) == true ? "" : Shared.Value("FitsAir_CountryCode");
            string CurrencyCode = string.IsNullOrEmpty(Shared.Value("FitsAir_CurrencyCode")) == true ? "" : Shared.Value("FitsAir_CurrencyCode");
            // This AirResult supplies every segment in the request and is later written back under
            // the same session key with the PNR filled in.
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.FlightMiniRule.ToString());
            AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearchRequest.ToString());

            try
            {
                string strOriginDestinationOption = string.Empty, strFlightLeg = string.Empty, strPassengerEntryList = string.Empty;
                string strPassengerSsrList = string.Empty, strSsrMessage = string.Empty;
                int iInfantCount = 0, iAdultCount = 0, iChildCount = 0;
                #region FlightDetails
                // The segment loop is skipped when AirResultFromTo is null. The FlightLeg below
                // still indexes element 0, so a null or empty list ends in an exception reported
                // as BeforeCall.
                if (objAirResult.AirResultFromTo != null)
                {
                    // The counter advances once per OriginDestinationOption, not once per segment.
                    // With an outbound of two segments and a return of one, both outbound segments
                    // carry SegmentRPH 1 and the return segment carries 2.
                    int i = 1;
                    foreach (AirResultFromTo OriginDestinationOption in objAirResult.AirResultFromTo)
                    {
                        strOriginDestinationOption = strOriginDestinationOption + "<OriginDestinationOption>";
                        foreach (FlightDetails objFlight in OriginDestinationOption.FlightDetails)
                        {
                            // Only the departure time is formatted here. Flight number, booking
                            // class and location codes go in as raw text.
                            strOriginDestinationOption = strOriginDestinationOption + "<FlightSegment DepartureDateTime=\"" + objFlight.DepartureDateTime.ToString("yyyy-MM-ddTHH:mm:ss") + "\" FlightNumber=\"" + objFlight.FlightNo + "\" ResBookDesigCode=\"" + objFlight.ResBookDesigCode + "\" SegmentRPH=\"" + i.ToString() + "\">" +
                                                                    "<DepartureAirport LocationCode=\"" + objFlight.DepartureLocation + "\"/>" +
                                                                    "<ArrivalAirport LocationCode = \"" + objFlight.ArrivalLocation + "\"/>" +
                                                                    "<MarketingAirline Code = \"" + objFlight.AirlineCode + "\"/>" +
                                                            "</FlightSegment>";
                        }
                        strOriginDestinationOption = strOriginDestinationOption + "</OriginDestinationOption>";
                        i++;
                    }
                }
                // The leg mixes levels: the flight number and booking class come from the first
                // segment, while the date and airports come from the first option as a whole. For
                // a connecting outbound, the airports are therefore the journey's ends and not
                // those of the first flight.
                strFlightLeg = "<FlightLeg FlightNumber=\"" + objAirResult.AirResultFromTo[0].FlightDetails[0].FlightNo + "\" " +
                                    "ResBookDesigCode=\"" + objAirResult.AirResultFromTo[0].FlightDetails[0].ResBookDesigCode + "\" " +
                                    "Date=\"" + objAirResult.AirResultFromTo[0].DepartureDateTime.ToString("yyyy-MM-ddTHH:mm:ss") + "\">" +
                                    "<DepartureAirport LocationCode=\"" + objAirResult.AirResultFromTo[0].DepartureLocation + "\"/>" +
                                    "<ArrivalAirport LocationCode = \"" + objAirResult.AirResultFromTo[0].ArrivalLocation + "\"/>" +
                                    "</FlightLeg>";
                #endregion
                #region Pax Details
                strPassengerEntryList = string.Empty;
                strPassengerSsrList = string.Empty;
                strSsrMessage = string.Empty;
                // Only ADT, INF and CHD passengers are counted. Passengers of any other type are
                // never sent.
                iInfantCount = objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.INF).ToList().Count();
                iAdultCount = objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.ADT).ToList().Count();
                iChildCount = objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.CHD).ToList().Count();
                string strTitle = string.Empty;
                int iInfant = 1;
                int iPassenger = 1;
#pragma warning disable
                // Adults go first. After each adult comes the infant with the same index in the
                // infant list, so RPHs interleave. For two adults, one infant and one child, this
                // gives adult 1 = 1, infant = 2, adult 2 = 3, child = 4.
                for (int p = 0; p < iAdultCount; p++)
                {
#pragma warning restore
                    // The list is filtered again on each pass. Index p therefore follows the order
                    // in which adults appear in PassengerDetails.
                    PassengerDetails objApxPaxDetaills = objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.ADT).ToList()[p];
                    string strTravelerTag = string.Empty;
                    // The upper-cased title is compared with the enum member names. A title that
                    // matches neither is sent upper-cased as it stands.
                    if (objApxPaxDetaills.Title.ToUpper() == En_Title_Sabre_TBO.Mr.ToString())
                        strTitle = "MR";
                    else if (objApxPaxDetaills.Title.ToUpper() == En_Title_Sabre_TBO.Mrs.ToString())
                        strTitle = "MS";
                    else
                        strTitle = objApxPaxDetaills.Title.ToUpper();
                    // The prefix is held in strSsrMessage and placed inside PersonName ahead of
                    // GivenName.
                    strSsrMessage = "<NamePrefix>" + EscapeXml(strTitle) + "</NamePrefix>";

                    // Every traveler gets the same phone number, country access code and email
                    // from the request level, not from the passenger.
                    string Phone_CountyISD_Code = EscapeXml(objPassengerDetailsRequest.CountyISd_Code);

                    // ReferenceNo is set to this traveler's RPH before the counter moves on.
                    // Because the request object is saved to the session after a booking, this
                    // links each stored passenger to its TravelerRefNumber.
                    objApxPaxDetaills.ReferenceNo = Convert.ToString(iPassenger);
#pragma warning disable
                    strTravelerTag = strPassengerEntryList + "<AirTraveler>\r\n\t\t\t                            <PersonName PTC=\"" +
                                        (objApxPaxDetaills.Type == En_PaxType.CHD ? "CHD" : objApxPaxDetaills.Type.ToString()) + "\" " +
                                        "BirthDate=\"" + objApxPaxDetaills.DateOfBirth.ToString("yyyy-MM-dd") + "\">" +
                                        strSsrMessage +
                                        "<GivenName>" + EscapeXml(objApxPaxDetaills.FirstName.ToUpper()) + "</GivenName>\r\n\t\t\t\t                            " +
                                        "<Surname>" + EscapeXml(objApxPaxDetaills.SurName.ToUpper()) + "</Surname>\r\n                                         </PersonName>\r\n                                        " +
                                        "<Document DocType=\"PP\" DocID=\"" + EscapeXml(objApxPaxDetaills.DocumentNumber) + "\"/>\r\n                                        " +
                                        "<Telephone CountryAccessCode=\"" + Phone_CountyISD_Code + "\" AreaCityCode=\"11\" PhoneNumber=\"" + EscapeXml(objPassengerDetailsRequest.Phone_PhoneNumber) + "\"/>\r\n" +
                                        "                                        <Email>" + EscapeXml(objPassengerDetailsRequest.Email) + "</Email>\r\n\t\t\t" +
                                        "                            <TravelerRefNumber RPH=\"" + iPassenger.ToString() + "\"/>\r\n\t\t                            </AirTraveler>";
                    strPassengerEntryList = strTravelerTag;
                    iPassenger++;
                    // An infant is taken only while p is below the infant count, and p never
                    // reaches the adult count. With one adult and two infants, only the first
                    // infant is sent.
                    if (iInfantCount > 0 && p < iInfantCount)
                    {
                        // Pairing is by position: the p-th infant in list order goes with the p-th
                        // adult.
                        PassengerDetails objInfPaxDetaills = objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.INF).ToList()[p];
                        // For an infant whose title does not match, the raw title is escaped
                        // without being upper-cased.
                        strSsrMessage = "<NamePrefix>" + ((objInfPaxDetaills.Title.ToUpper() == En_Title_Sabre_TBO.Mr.ToString()) ? "MR" : EscapeXml(objInfPaxDetaills.Title)) + "</NamePrefix>";
                        // At this point iInfant equals p + 1, so the test holds for every paired
                        // infant. The NamePrefix built just above is therefore always cleared, and
                        // the infant's AirTraveler goes out with no prefix.
                        if (objInfPaxDetaills.Type == En_PaxType.INF && iInfant <= iAdultCount)
                        {
                            iInfant = iInfant + 1;
                            strSsrMessage = "";
                            // Each INFT request carries the paired adult's traveler number and
                            // flight 1. Its text is built as FIRST/SURNAME HIJO followed by the
                            // birth date in ddMMMyy upper case, for example 05MAR24.
                            strPassengerSsrList = strPassengerSsrList + "<SpecialServiceRequest SSRCode=\"INFT\" ServiceQuantity = \"1\" Status = \"NN\" TravelerRefNumberRPH = \"" + (iPassenger - 1).ToString() + "\" FlightRefNumberRPH = \"1\">\r\n                                                    " +
                                                                    "<Airline CompanyShortName = \"FITSAIR\" Code =\"" + objAirResult.AirResultFromTo[0].AirlineCode + "\"/>" +
                                                                    strFlightLeg + "<Text>" + EscapeXml(objInfPaxDetaills.FirstName) + "/" + EscapeXml(objInfPaxDetaills.SurName) + " HIJO" +
                                                                            objInfPaxDetaills.DateOfBirth.ToString("ddMMMyy").ToUpper() + "</Text>\r\n                                                " +
                                                                    "</SpecialServiceRequest>";
                        }
                        // After the adult's increment, iPassenger is already the infant's own RPH.
                        // The INFT request above used iPassenger - 1, which is the adult's number.
                        objInfPaxDetaills.ReferenceNo = Convert.ToString(iPassenger);

#pragma warning disable
                        // The infant AirTraveler is appended directly to the list, right after its
                        // adult, using the same shared contact data.
                        strPassengerEntryList = strPassengerEntryList + "<AirTraveler>\r\n\t\t\t                            <PersonName PTC=\"" +
                                                (objInfPaxDetaills.Type == En_PaxType.CHD ? "CHD" : objInfPaxDetaills.Type.ToString()) + "\" " +
                                                "BirthDate=\"" + objInfPaxDetaills.DateOfBirth.ToString("yyyy-MM-dd") + "\">" +
                                                strSsrMessage +
                                                "<GivenName>" + EscapeXml(objInfPaxDetaills.FirstName.ToUpper()) + "</GivenName>\r\n\t\t\t\t                            " +
                                                "<Surname>" + EscapeXml(objInfPaxDetaills.SurName.ToUpper()) + "</Surname>\r\n                                         </PersonName>\r\n                                        " +
                                                "<Document DocType=\"PP\" DocID=\"" + EscapeXml(objInfPaxDetaills.DocumentNumber) + "\"/>\r\n                                        " +
                                                "<Telephone CountryAccessCode=\"" + Phone_CountyISD_Code + "\" AreaCityCode=\"11\" PhoneNumber=\"" + EscapeXml(objPassengerDetailsRequest.Phone_PhoneNumber) + "\"/>\r\n" +
                                                "                                        <Email>" + EscapeXml(objPassengerDetailsRequest.Email) + "</Email>\r\n\t\t\t" +
                                                "                            <TravelerRefNumber RPH=\"" + iPassenger.ToString() + "\"/>\r\n\t\t                            </AirTraveler>";
                        iPassenger++;
                    }
                }
#pragma warning disable
                // Children come after all adults and infants, so their RPHs continue from the last
                // adult or infant number.
                for (int p = 0; p < iChildCount; p++)
                {
#pragma warning restore
                    PassengerDetails objApxPaxDetaills = objPassengerDetailsRequest.PassengerDetails.Where(p => p.Type == En_PaxType.CHD).ToList()[p];
                    string strTravelerTag = string.Empty;
                    if (objApxPaxDetaills.Title.ToUpper() == En_Title_Sabre_TBO.Mr.ToString())
                        strTitle = "MR";
                    else if (objApxPaxDetaills.Title.ToUpper() == En_Title_Sabre_TBO.Mrs.ToString())
                        strTitle = "MS";
                    else
                        strTitle = objApxPaxDetaills.Title.ToUpper();
                    strSsrMessage = "<NamePrefix>" + EscapeXml(strTitle) + "</NamePrefix>";
                    string Phone_CountyISD_Code = EscapeXml(objPassengerDetailsRequest.CountyISd_Code);
                    objApxPaxDetaills.ReferenceNo = Convert.ToString(iPassenger);

#pragma warning disable
                    // Apart from the CHD passenger type code, this builds the same AirTraveler
                    // markup as for adults, title mapping included.
                    strTravelerTag = strPassengerEntryList + "<AirTraveler>\r\n\t\t\t                            <PersonName PTC=\"" +
                                        (objApxPaxDetaills.Type == En_PaxType.CHD ? "CHD" : objApxPaxDetaills.Type.ToString()) + "\" " +
                                        "BirthDate=\"" + objApxPaxDetaills.DateOfBirth.ToString("yyyy-MM-dd") + "\">" +
                                        strSsrMessage +
                                        "<GivenName>" + EscapeXml(objApxPaxDetaills.FirstName.ToUpper()) + "</GivenName>\r\n\t\t\t\t                            " +
                                        "<Surname>" + EscapeXml(objApxPaxDetaills.SurName.ToUpper()) + "</Surname>\r\n                                         </PersonName>\r\n                                        " +
                                        "<Document DocType=\"PP\" DocID=\"" + EscapeXml(objApxPaxDetaills.DocumentNumber) + "\"/>\r\n                                        " +
                                        "<Telephone CountryAccessCode=\"" + Phone_CountyISD_Code + "\" AreaCityCode=\"11\" PhoneNumber=\"" + EscapeXml(objPassengerDetailsRequest.Phone_PhoneNumber) + "\"/>\r\n" +
                                        "                                        <Email>" + EscapeXml(objPassengerDetailsRequest.Email) + "</Email>\r\n\t\t\t" +
                                        "                            <TravelerRefNumber RPH=\"" + iPassenger.ToString() + "\"/>\r\n\t\t                            </AirTraveler>";

                    strPassengerEntryList = strTravelerTag;
                    iPassenger++;

                }
                // The SpecialReqDetails wrapper is added only when at least one INFT request was
                // built. Bookings without infants send no empty block.
                if (string.IsNullOrEmpty(strPassengerSsrList) == false)
                {
                    strPassengerSsrList = "<SpecialReqDetails>\r\n                                            " +
                                            "<SpecialServiceRequests>" + strPassengerSsrList + "</SpecialServiceRequests>\r\n                                            " +
                                            "</SpecialReqDetails>";
                }

#pragma warning restore
                #endregion
                #region Request
                // The TravelerInfo block puts every AirTraveler before the optional
                // SpecialReqDetails. TimeStamp uses local server time.
                string request = "<KIU_AirBookV2RQ xmlns:ns=\"http://www.opentravel.org/OTA/2003/05/common\" xmlns:vc=\"http://www.w3.org/2007/XMLSchema-versioning\" xmlns:sch=\"http://purl.oclc.org/dsdl/schematron\" xmlns:fn=\"http://www.w3.org/2005/xpath-functions\" xmlns=\"http://www.opentravel.org/OTA/2003/05\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.opentravel.org/OTA/2003/05\" EchoToken=\"GERTESTWS3DOCS\" TimeStamp=\"" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\" Target=\"" + Target + "\" Version=\"" + Version + "\" SequenceNmbr=\"1\" PriceInd=\"true\">\r\n                            " +
                        "<POS>\r\n                                " +
                        "<Source AgentSine=\"" + AgentSine + "\" TerminalID=\"" + TerminalID + "\" ISOCountry=\"" + CountryCode + "\" ISOCurrency=\"" + CurrencyCode + "\" >\r\n                                " +
                        "<RequestorID Type=\"5\"/>\r\n                                " +
                        "<BookingChannel Type=\"1\"/>\r\n                                " +
                        "</Source>\r\n                            " +
                        "</POS>\r\n                            " +
                        "<AirItinerary>\r\n                            " +
                        "<OriginDestinationOptions>" + strOriginDestinationOption + "</OriginDestinationOptions>\r\n                            " +
                        "</AirItinerary>\r\n                            " +
                        "<TravelerInfo>" + strPassengerEntryList + strPassengerSsrList + "</TravelerInfo>\r\n\t                        " +
                        "<Ticketing CancelOnExpiryInd=\"true\" TicketTimeLimit=\"" + objAirResult.AirResultFromTo[0].DepartureDateTime.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:ss") + "\" TimeLimitCity=\"AEP\"/>\r\n\t\t                    " +
                        "</KIU_AirBookV2RQ>";

                // The returned string is what the parsing block below loads as XML.
                strResponse = FitsAirCommon.GetResponse(request, "KIU_AirBookV2");
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception while the request is built or sent, such as a missing segment or a
                // null passenger name or title, is rethrown as a new exception. Its message comes
                // from ErrorHandling with the BeforeCall type and the FitsAir provider name.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BeforeCall, MethodBase.GetCurrentMethod(), ex, En_Provider.FitsAir.ToString()));
            }

            try
            {
                #region Parsing
                // Text that is not well-formed XML makes Parse throw, and that error is reported
                // through the AfterCall handler.
                XDocument xmlResponse = XDocument.Parse(strResponse);
                // Elements never returns null, so this check always passes. The
                // root element is then read directly by name, with no namespace.
                if (xmlResponse.Elements("KIU_AirBookV2RS") != null)
                {
                    // An error is raised only when Error/ErrorMsg exists and holds text. That
                    // message is thrown, then wrapped again by the AfterCall handler below.
                    if (xmlResponse.Element("KIU_AirBookV2RS").Element("Error") != null && xmlResponse.Element("KIU_AirBookV2RS").Element("Error").Element("ErrorMsg") != null && !string.IsNullOrEmpty(xmlResponse.Element("KIU_AirBookV2RS").Element("Error").Element("ErrorMsg").Value.ToString()))
                    {
                        throw new Exception(xmlResponse.Element("KIU_AirBookV2RS").Element("Error").Element("ErrorMsg").Value.ToString());
                    }
                    // With no BookingReferenceID child under the root, the method returns false
                    // without touching the session.
                    if (xmlResponse.Elements("KIU_AirBookV2RS").Elements("BookingReferenceID").Any())
                    {
                        // When there are several references, each one overwrites the PNR, so the
                        // last one read is the one kept. A reference without an ID attribute
                        // throws and is reported as AfterCall.
                        foreach (XElement element in xmlResponse.Elements("KIU_AirBookV2RS").Elements("BookingReferenceID"))
                        {
                            if (element.Attribute("ID").Value.ToString() != null)
                            {
                                // The same ID serves as both the system PNR and the airline PNR.
                                objAirResult.PNRNo = element.Attribute("ID").Value.ToString();
                                objAirResult.AirlinePNRNo = element.Attribute("ID").Value.ToString();
                                // Every segment in every option gets both PNRs and the status
                                // Confirm, so the stored AirResult describes a confirmed booking.
                                for (int i = 0; i < objAirResult.AirResultFromTo.Count(); i++)
                                {
                                    for (int j = 0; j < objAirResult.AirResultFromTo[i].FlightDetails.Count(); j++)
                                    {
                                        objAirResult.AirResultFromTo[i].FlightDetails[j].AirlinePNRNo = objAirResult.AirlinePNRNo;
                                        objAirResult.AirResultFromTo[i].FlightDetails[j].SystemPNRNo = objAirResult.PNRNo;
                                        objAirResult.AirResultFromTo[i].FlightDetails[j].Status = "Confirm";
                                        objAirResult.AirResultFromTo[i].FlightDetails[j].StatusCode = "Confirm";
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        // The passenger request is stored with the ReferenceNo values set while
                        // the travelers were built, next to the AirResult carrying the PNR.
                        SessionHelper.SetObjectAsJson(En_Session.AirPassenger.ToString(), objPassengerDetailsRequest);
                        SessionHelper.SetObjectAsJson(En_Session.FlightMiniRule.ToString(), objAirResult);
                    }
                    else
                    {
                        // Reached when the reply has no BookingReferenceID.
                        return false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Parse errors, missing elements, and ErrorMsg text from the reply all arrive here
                // and are rethrown with the AfterCall type.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.AfterCall, MethodBase.GetCurrentMethod(), ex, En_Provider.FitsAir.ToString()));
            }
            // True is returned only after a BookingReferenceID was applied and the session was
            // rewritten.
            return true;
        }
    }
}
