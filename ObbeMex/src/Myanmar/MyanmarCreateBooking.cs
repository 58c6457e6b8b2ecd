/*
 * Books the itinerary held in session as a search result by sending a hand-built SOAP
 * CreateBooking request and reading the booking reference from the reply. BookingTicket works in
 * three try stages: it builds the XML envelope from the session's legs and segments and from the
 * passenger request, posts it over HTTP with a timeout and logs the exchange, then parses the
 * response. The session result is both input and output, because the reply's booking reference and
 * ID are written onto it and saved back under the same session key. Each stage wraps its failures
 * in an exception of its own type, so a caller can tell a build, transport or parse failure apart.
 */
using System;
using System.IO;
using System.Net;
using TalviNex;
using ZentaVik;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using TalviNex.SabreWebservices;
using System.Reflection;
using System.Xml.Linq;
using System.Security;
using STPSessionHelper;

namespace ObbeMex.Air.Myanmar
{
    /// <summary>
    /// Holds one static entry point and one escaping helper; there is no instance state, so every
    /// call works only from the session, configuration and its argument.
    /// </summary>
    public class MyanmarCreateBooking
    {
        /// <summary>
        /// Escapes a value for use as XML element text through SecurityElement.Escape, which
        /// replaces the characters &lt; &gt; " ' and &amp;. For example, "O'Neil &amp; Co" becomes
        /// "O&amp;apos;Neil &amp;amp; Co". A null value gives null, which string concatenation then
        /// writes as nothing, so the element is left empty.
        /// </summary>
        private static string XmlText(object value)
        {
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }

        /// <summary>
        /// Returns true only when the response carries at least one bookingReferenceIDList with an
        /// ID child, whose value becomes the PNR. It returns false for a well-formed reply without
        /// one, and it throws for build, transport or parse failures.
        /// </summary>
        public static bool BookingTicket(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            bool blnBool = false;
            bool DebugMode = false;
            // The priced search result comes from session JSON and supplies every leg and segment.
            // If it comes back null, the first itinerary loop throws and the failure surfaces as
            // the Availability exception below, before any request is sent.
            AirResult SearchAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Myanmar_Resi_AirResult.ToString());
            int _FlightTimeoutSeconds = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");
            // The configured value is in seconds and HttpWebRequest wants milliseconds, so the
            // default of "60" gives 60000.
            int Webservice_Timeout = _FlightTimeoutSeconds * 1000;
            int Supplier_TimeTaken = 0;
            string Err = "";
            string strProcessname = En_WSNames.CreateBooking.ToString();
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            string strResponse = string.Empty;
            string strRequest = string.Empty;
            string head1 = string.Empty;
            string Wsserviceauth = string.Empty;
            //Myanmar credentials
            string Myanmar_USERNAME = Shared.Value("Myanmar_UserName");
            // The password is decrypted here because it goes into the header in plain text. Both
            // logging paths later decrypt it again and replace it with XXXXX in the logged
            // envelope.
            string Myanmar_PASSWORD = Encryptions.Decrypt_AESString(Shared.Value("Myanmar_Password"));
            string Myanmar_POST_URI = Shared.Value("Myanmar_URL");
            string Myanmar_Currency = Shared.Value("Myanmar_Currency");
            string Myanmar_ClientIP = Shared.Value("Myanmar_ClientIP");

            try
            {
                //Header LOGIN 
                string strSoapHeader = "<clientInformation>" +
                "<clientIP>" + Myanmar_ClientIP + "</clientIP>" +
                "<member>false</member>" +
                "<password>" + Myanmar_PASSWORD + "</password>" +
                "<preferredCurrency>" + Myanmar_Currency + "</preferredCurrency>" +
                "<userName>" + Myanmar_USERNAME + "</userName>" +
                "</clientInformation>";

                string airItinerary = string.Empty;
                // Writes one bookOriginDestinationOptionList per leg (AirResultFromTo) and, inside
                // it, one bookFlightSegmentList per segment, in the order the session result holds
                // them.
                airItinerary= "<airItinerary>"+
                               "<bookOriginDestinationOptions>";
                foreach (AirResultFromTo obj in SearchAirResult.AirResultFromTo)
                {
                    string bookOriginDestinationOptionList = string.Empty;
                    bookOriginDestinationOptionList = "<bookOriginDestinationOptionList>";
                    foreach (FlightDetails sfd in obj.FlightDetails)
                    {
                        // The fare and segment data were kept on each FlightDetails as JSON. They
                        // are rebuilt here as the service's generated types so that they can be
                        // serialized back into request XML.
                        global::Myanmar.Air.CraneOTAService.fareInfoType objfareInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<global::Myanmar.Air.CraneOTAService.fareInfoType>(sfd.Myanmar_fareInfo.ToString());
                        global::Myanmar.Air.CraneOTAService.flightSegmentType objflightSegment = Newtonsoft.Json.JsonConvert.DeserializeObject<global::Myanmar.Air.CraneOTAService.flightSegmentType>(sfd.Myanmar_flightSegment.ToString());
                        string bookFlightSegmentList = string.Empty;
                        // The serialized fare and segment text has its utf-16 XML declaration and
                        // its xsi/xsd namespace declarations removed, so it can be embedded
                        // mid-document. Every occurrence of the type name is renamed to the
                        // element name, which covers both tags; for example
                        // <fareInfoType>…</fareInfoType> becomes <fareInfo>…</fareInfo>.
                        bookFlightSegmentList = "<bookFlightSegmentList><actionCode>NN</actionCode>"+
                               "<bookingClass>"+
                               "<cabin>"+XmlText(sfd.FlightClass.ToUpper())+"</cabin>"+
                               "<resBookDesigCode>"+objfareInfo.resBookDesigCode.ToString()+"</resBookDesigCode>"+
                               "<resBookDesigQuantity>0</resBookDesigQuantity>" +
                               "</bookingClass>" + 
                               TBOUtility.ToXML(objfareInfo).Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "").Replace("fareInfoType", "fareInfo").Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "") +
                               TBOUtility.ToXML(objflightSegment).Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "").Replace("flightSegmentType", "flightSegment").Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "") +
                            "</bookFlightSegmentList>";
                        bookOriginDestinationOptionList= bookOriginDestinationOptionList + bookFlightSegmentList;
                    }
                    bookOriginDestinationOptionList = bookOriginDestinationOptionList + "</bookOriginDestinationOptionList>";
                    airItinerary = airItinerary + bookOriginDestinationOptionList;
                }
                airItinerary = airItinerary + "</bookOriginDestinationOptions>"+
                "</airItinerary>";

                string airTravelerList = string.Empty;
                string gender = string.Empty;
                string Paxtitle = string.Empty;
                string ContactInfoList = string.Empty;
                string parentSequence = string.Empty;
                string accompaniedByInfant = string.Empty;
                // TravlerSequence counts non-infant passengers in list order.
                // AdultTravlerSequence is the position of the next passenger due an infant, and it
                // moves on only when an infant is attached. Together they pair the k-th infant
                // with the k-th passenger. For example, with A1, A2, I1, I1 goes under A1 and A2
                // gets none.
                int TravlerSequence = 1;
                int AdultTravlerSequence = 1;
                // This is the 1-based position of the current non-infant passenger. It is checked
                // before it is incremented, so the first adult or child gets the contact block,
                // and a child's SSR gets its own traveller position.
                int personNameSequence = 1;
                // Collects the child and infant SSR blocks across all passengers. They are emitted
                // together inside specialRequestDetails after the loop.
                string specialService = string.Empty;

                //Pax Details 
                foreach (PassengerDetails objPaxDetails in objPassengerDetailsRequest.PassengerDetails)
                {
                    // Maps only the exact strings "Male" and "Female" to M and F for the gender
                    // elements.
                    if (objPaxDetails.Gender == "Male")
                    {
                        gender = "M";
                    }
                    else if (objPaxDetails.Gender == "Female")
                    {
                        gender = "F";
                    }

                    if (objPaxDetails.Type == En_PaxType.ADULT)
                    {
                        // Adults carry a parentSequence of -1, and children carry none.
                        Paxtitle = "ADLT";
                        parentSequence = "<parentSequence>-1</parentSequence>";
                    }
                    else if (objPaxDetails.Type == En_PaxType.CHILD)
                    {
                        Paxtitle = "CHLD";
                        parentSequence = "";
                        // Each child gets one SSR with flightSegmentSequence 0, keyed to its
                        // traveller position. The explanation is the birth date in dd-MMM-yy form
                        // with the dashes removed; under an English culture, 5 March 2018 gives
                        // "05Mar18".
                        string specialServiceChild = "<specialServiceRequestList>"+
                         "<airTravelerSequence>" + personNameSequence.ToString() + "</airTravelerSequence>" +
                         "<flightSegmentSequence>0</flightSegmentSequence>" +
                         "<SSR>" +
                            "<allowedQuantityPerPassenger/>" +
                            "<bundleRelatedSsr/>" +
                            "<code>" + Paxtitle + "</code>" +
                            "<explanation>"+ objPaxDetails.DateOfBirth.ToString("dd-MMM-yy").Replace("-", "") + "</explanation>" +
                            "<extraBaggage/>" +
                            "<free/>" +
                            "<showOnItinerary/>" +
                            "<unitOfMeasureExist/>" +
                         "</SSR>" +
                         "<serviceQuantity>1</serviceQuantity>" +
                         "<status>NN</status>" +
                         "<ticketed/>" +
                      "</specialServiceRequestList>";
                        specialService= specialService+ specialServiceChild;
                    }
                    else if (objPaxDetails.Type == En_PaxType.INFANT)
                    {
                        // Infants get no airTravelerList entry of their own, because the
                        // non-infant check below skips them. Their document and SSRs are added
                        // instead under the passenger they are paired with.
                        Paxtitle = "INFT";
                    }

                    //ContactInfoList
                        if (objPaxDetails.Type != En_PaxType.INFANT)
                        {
                        if (personNameSequence == 1)
                        {
                            // Only the first non-infant passenger carries contactInfoList. The
                            // phone number is split after its third character, so "9123456789"
                            // gives area code "912" and subscriber "3456789". A number shorter
                            // than three characters makes Substring throw, and the booking then
                            // fails with the Availability exception.
                            ContactInfoList = "<contactInfoList>" +
                                  "<adress>" +
                                     "<countryCode>" + XmlText(objPaxDetails.DocumentNationalityCountry) + "</countryCode>" +
                                  "</adress>" +
                                  "<email>" +
                                     "<email>" + XmlText(objPassengerDetailsRequest.Email) + "</email>" +
                                  "</email>" +
                                  "<personName>" +
                                     "<givenName>" + XmlText(objPaxDetails.FirstName) + "</givenName>" +
                                     "<surname>" + XmlText(objPaxDetails.SurName) + "</surname>" +
                                  "</personName>" +
                                  "<phoneNumber>" +
                                    "<areaCode>" + XmlText(objPassengerDetailsRequest.Phone_PhoneNumber.Substring(0, 3)) + "</areaCode>" +
                                     "<countryCode>" + XmlText(objPassengerDetailsRequest.CountyISd_Code) + "</countryCode>" +
                                    "<subscriberNumber>" + XmlText(objPassengerDetailsRequest.Phone_PhoneNumber.Substring(3)) + "</subscriberNumber>" +
                                "</phoneNumber>" +
                               "</contactInfoList>";
                        }
                        else
                        {
                            ContactInfoList = "";
                        }
                        // The counter advances only here, inside the non-infant branch, so infants
                        // never take a traveller position.
                        personNameSequence++;
                        //Passport
                        string DocumentType = objPaxDetails.DocumentType == "P" ? "PASSPORT" : objPaxDetails.DocumentType;
                        // A document type of "P" is sent as "PASSPORT", and any other value is
                        // passed through unchanged. Dates use yyyy-MM-dd, so 5 March 2018 is
                        // written as "2018-03-05".
                        string documentInfoList = "<documentInfoList>"+
                               "<birthDate>" + objPaxDetails.DateOfBirth.ToString("yyyy-MM-dd") + "</birthDate>"+
                               "<docExpireDate>" + objPaxDetails.DocumentExpireDate.ToString("yyyy-MM-dd") + "</docExpireDate>"+
                               "<docHolderFormattedName>"+
                                  "<givenName>" + XmlText(objPaxDetails.FirstName) + "</givenName>" +
                                  "<surname>" + XmlText(objPaxDetails.SurName) + "</surname>" +
                               "</docHolderFormattedName>" +
                               "<docHolderNationality>" + XmlText(objPaxDetails.DocumentNationalityCountry) +"</docHolderNationality>"+
                                "<docID>" + XmlText(objPaxDetails.DocumentNumber) +"</docID>"+
                                "<docIssueCountry>" + XmlText(objPaxDetails.DocumentIssueCountry)  +"</docIssueCountry>"+
                               "<docType>" + XmlText(DocumentType) + "</docType>"+
                               "<gender>"+gender+"</gender>"+
                            "</documentInfoList>";



                        // The flag starts false for each passenger and becomes true only if the
                        // scan below attaches an infant to them.
                        accompaniedByInfant = "<accompaniedByInfant>false</accompaniedByInfant>";
                        // This is the 1-based count of infants met so far in this scan of the
                        // whole passenger list. It is compared with AdultTravlerSequence to pick
                        // which infant belongs to the current passenger.
                        int AdultSequenceinfant = 1;
                        foreach (PassengerDetails objPaxDetailsInfant in objPassengerDetailsRequest.PassengerDetails)
                        {
                            string infantGender = string.Empty;
                            if (objPaxDetailsInfant.Gender == "Male")
                            {
                                infantGender = "M";
                            }
                            else if (objPaxDetailsInfant.Gender == "Female")
                            {
                                infantGender = "F";
                            }
                            if (objPaxDetailsInfant.Type == En_PaxType.INFANT)
                            {
                                // Both conditions must hold. The current passenger must be the one
                                // next in line for an infant, and this must be the infant whose
                                // rank among infants equals that slot. Once one passenger goes
                                // without an infant, the slots fall behind the traveller positions
                                // and no later passenger matches.
                                if (TravlerSequence == AdultTravlerSequence && AdultSequenceinfant == AdultTravlerSequence)
                                {
                                    string DocumentTypeInfant = objPaxDetailsInfant.DocumentType == "P" ? "PASSPORT" : objPaxDetailsInfant.DocumentType;
                                    // The infant's document is appended after the passenger's own
                                    // documentInfoList, so the paired passenger's entry carries
                                    // two documents.
                                    documentInfoList = documentInfoList+ "<documentInfoList>" +
                                    "<birthDate>" + objPaxDetailsInfant.DateOfBirth.ToString("yyyy-MM-dd") + "</birthDate>" +
                                    "<docExpireDate>" + objPaxDetailsInfant.DocumentExpireDate.ToString("yyyy-MM-dd") + "</docExpireDate>" +
                                    "<docHolderFormattedName>" +
                                       "<givenName>" + XmlText(objPaxDetailsInfant.FirstName) + "</givenName>" +
                                       "<surname>" + XmlText(objPaxDetailsInfant.SurName) + "</surname>" +
                                    "</docHolderFormattedName>" +
                                    "<docHolderNationality>" + XmlText(objPaxDetailsInfant.DocumentNationalityCountry) + "</docHolderNationality>" +
                                     "<docID>" + XmlText(objPaxDetailsInfant.DocumentNumber) + "</docID>" +
                                     "<docIssueCountry>" + XmlText(objPaxDetailsInfant.DocumentIssueCountry) + "</docIssueCountry>" +
                                    "<docType>" + XmlText(DocumentTypeInfant) + "</docType>" +
                                    "<gender>" + infantGender + "</gender>" +
                                 "</documentInfoList>";


                                    // specialServiceRequestList
                                    int AdultSequence = 1;
                                    // One INFT SSR is written per flight segment across all legs,
                                    // each against the paired passenger's traveller position. The
                                    // explanation reads "SURNAME/FIRSTNAME 05Mar18".
                                    foreach (AirResultFromTo obj in SearchAirResult.AirResultFromTo)
                                    {
                                        foreach (FlightDetails sfd in obj.FlightDetails)
                                        {
                                            string specialServiceInfant = "<specialServiceRequestList>" +
                                             "<airTravelerSequence>" + AdultTravlerSequence.ToString() + "</airTravelerSequence>" +
                                             "<flightSegmentSequence>"+ System.Convert.ToString(AdultSequence) + "</flightSegmentSequence>"+
                                             "<SSR>" +
                                                "<allowedQuantityPerPassenger/>" +
                                                "<bundleRelatedSsr/>" +
                                                "<code>INFT</code>" +
                                                "<explanation>" + XmlText(objPaxDetailsInfant.SurName) + "/" + XmlText(objPaxDetailsInfant.FirstName) + " " + objPaxDetailsInfant.DateOfBirth.ToString("dd-MMM-yy").Replace("-", "") + "</explanation>" +
                                                "<extraBaggage/>" +
                                                "<free/>" +
                                                "<showOnItinerary/>" +
                                                "<unitOfMeasureExist/>" +
                                             "</SSR>" +
                                             "<serviceQuantity>1</serviceQuantity>" +
                                             "<status>NN</status>" +
                                             "<ticketed/>" +
                                          "</specialServiceRequestList>";
                                            specialService = specialService+ specialServiceInfant;
                                            // The segment counter runs across all legs and is
                                            // never reset between them. With two outbound segments
                                            // and one return segment, the SSRs get
                                            // flightSegmentSequence 1, 2 and 3, while the child
                                            // SSRs use 0.
                                            AdultSequence++;
                                        }
                                    }
                                    // After the flag is set to true, the else-branch below no
                                    // longer resets it, so the passenger's entry reports an
                                    // accompanying infant.
                                    accompaniedByInfant= "<accompaniedByInfant>true</accompaniedByInfant>";
                                    // Moving the slot on right after an attachment means that this
                                    // passenger can match at most one infant per scan.
                                    AdultTravlerSequence++;
                                }
                                // This counts every infant, attached or not, so that ranks stay
                                // aligned with the infants' order in the list.
                                AdultSequenceinfant++;

                            }
                            else if (accompaniedByInfant != "<accompaniedByInfant>true</accompaniedByInfant>")
                            {
                                // A non-infant in the scan sets the flag to false only while no
                                // infant has been attached to this passenger.
                                accompaniedByInfant = "<accompaniedByInfant>false</accompaniedByInfant>";
                            }

                        }

                        //AirTravelerList;
                        airTravelerList = airTravelerList+ "<airTravelerList>" + accompaniedByInfant + "" +
                              "<birthDate>" + objPaxDetails.DateOfBirth.ToString("yyyy-MM-dd") + "</birthDate>" + ContactInfoList + "" +
                              documentInfoList + "" +
                              "<gender>" + gender + "</gender>" +
                              "<nationality>" +
                                 "<locationCode>" + XmlText(objPaxDetails.DocumentNationalityCountry) + "</locationCode>" +
                              "</nationality>" + parentSequence + "" +
                              "<passengerTypeCode>" + Paxtitle + "</passengerTypeCode>" +
                              "<personName>" +
                                   "<nameTitle>" + XmlText(objPaxDetails.Title) + "</nameTitle>" +
                                   "<givenName>" + XmlText(objPaxDetails.FirstName) + "</givenName>" +
                                   "<surname>" + XmlText(objPaxDetails.SurName) + "</surname>" +
                              "</personName>" +
                              "<requestedSeatCount>1</requestedSeatCount>" +
                           "</airTravelerList>";
                }
                    // Advances only for non-infant passengers, so the pairing slots match the
                    // traveller positions.
                    if (objPaxDetails.Type != En_PaxType.INFANT)
                        TravlerSequence++;
                    // ContactInfoList is cleared after every passenger, including infants, so the
                    // contact block cannot carry over into a later entry.
                    ContactInfoList = "";
                }
                
                string specialRequestDetails = string.Empty;
                // Two OSI entries at traveller and segment 0 carry the booking contact: CTCB with
                // the ISD code and the split phone number, and CTCE with the email. With ISD "95"
                // and phone "9123456789" the first reads "CTCB95 912 3456789". The collected SSRs
                // follow them.
                specialRequestDetails = "<specialRequestDetails>"+
                   "<otherServiceInformations>" +
                      "<otherServiceInformationList>" +
                         "<airTravelerSequence>0</airTravelerSequence>" +
                         "<code>OSI</code>" +
                         "<explanation>CTCB" + XmlText(objPassengerDetailsRequest.CountyISd_Code) + " " + XmlText(objPassengerDetailsRequest.Phone_PhoneNumber.Substring(0, 3)) + " " + XmlText(objPassengerDetailsRequest.Phone_PhoneNumber.Substring(3)) + "</explanation>" +
                         "<flightSegmentSequence>0</flightSegmentSequence>" +
                      "</otherServiceInformationList>" +
                      "<otherServiceInformationList>" +
                         "<airTravelerSequence>0</airTravelerSequence>" +
                         "<code>OSI</code>" +
                        "<explanation>CTCE " + XmlText(objPassengerDetailsRequest.Email) + "</explanation>" +
                         "<flightSegmentSequence>0</flightSegmentSequence>" +
                      "</otherServiceInformationList>" +
                   "</otherServiceInformations>" +
                       specialService +
                "</specialRequestDetails>";

                strProcessname = En_WSNames.CreateBooking.ToString();
                // The body puts the header, itinerary, travellers, request purpose and special
                // requests in this order inside AirBookingRequest, with the impl prefix bound to
                // the service namespace on the envelope.
                strRequest = "<impl:CreateBooking>"+
                    "<AirBookingRequest>" + strSoapHeader +
                    airItinerary +
                    airTravelerList +
                     "<requestPurpose>MODIFY_PERMANENTLY_AND_CALC</requestPurpose>"+
                    specialRequestDetails+
                    "</AirBookingRequest>" +
                    "</impl:CreateBooking>";

                Wsserviceauth = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:impl=\"http://impl.soap.ws.crane.hititcs.com/\">" +
                   "<soapenv:Header/>"+
                   "<soapenv:Body>" + strRequest + "</soapenv:Body>" +
                    "</soapenv:Envelope>";
            }
            catch (Exception exc)
            {
                // Any failure while building the XML is rethrown with the Availability type, and
                // no request is sent.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Availability, MethodInfo.GetCurrentMethod(), exc, En_Provider.Myanmar.ToString()));
            }
            try
            {
                // The envelope is sent as UTF-8 bytes with a text/xml content type, and the
                // request stream is closed before the response is awaited.
                var Bafheader = new UTF8Encoding().GetBytes(Wsserviceauth);
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(Myanmar_POST_URI);
                myReq.ContentType = "text/xml";
                myReq.Method = "POST";
                Stream dataStream = myReq.GetRequestStream();
                dataStream.Write(Bafheader, 0, Bafheader.Length);
                dataStream.Close();

                // The timeout is assigned after the body has been written, so it governs the wait
                // in GetResponse.
                myReq.Timeout = Webservice_Timeout;
                stopWatch.Start();
                HttpWebResponse Myanmarresponse = (HttpWebResponse)myReq.GetResponse();
                stopWatch.Stop();
                // Elapsed time is rounded up to whole seconds, so 2.1 seconds is logged as 3.
                Supplier_TimeTaken = System.Convert.ToInt32(Math.Ceiling(stopWatch.Elapsed.TotalSeconds));
                strResponse = new StreamReader(Myanmarresponse.GetResponseStream()).ReadToEnd();
                Myanmarresponse.Close();
                if (!DebugMode)
                {
                    // On a successful call, the logged envelope has the password swapped for
                    // XXXXX. Err is never set on this path, so the log status is Successful.
                    Wsserviceauth = Wsserviceauth.ToString().Replace(Encryptions.Decrypt_AESString(Shared.Value("Myanmar_Password")), "XXXXX");
                    DBService.GenerateLog(Wsserviceauth, strResponse, Supplier_TimeTaken, string.IsNullOrEmpty(Err) ? En_ExecutionStatus.Successful.ToString() : En_ExecutionStatus.Error.ToString(), En_STP_Module.Flight.ToString(), En_Provider.Myanmar.ToString(), strProcessname, string.IsNullOrEmpty(Err) ? En_ExecutionStatus.Successful.ToString() : Err);

                }
                else
                {
                    WSSqlDb.UpdateSearchDetailOnWSCallSupplier(En_STP_Module.Flight.ToString(), En_Provider.Myanmar.ToString());
                    WSSqlDb.InsertCustomerWiseWebServiceCall(En_STP_Module.Flight.ToString(), En_Provider.Myanmar.ToString(), strProcessname);
                }
            }
            catch (Exception exc)
            {
                // The failure path masks the password the same way. It measures elapsed time from
                // the stopwatch, which may never have stopped or started if the failure came
                // before or during the call.
                Wsserviceauth = Wsserviceauth.ToString().Replace(Encryptions.Decrypt_AESString(Shared.Value("Myanmar_Password")), "XXXXX");
                Supplier_TimeTaken = Convert.ToInt32(Math.Ceiling(stopWatch.Elapsed.TotalSeconds));
                string strWebResponse = "";
                WebException webExcep = exc as WebException;
                if ((webExcep != null) && (webExcep.Response != null))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(webExcep.Response.GetResponseStream()))
                    {
                        // For an HTTP error that has a body, the body is read and stripped of
                        // spaces, newlines, carriage returns and tabs before it is logged.
                        strWebResponse = sr.ReadToEnd().Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("\t", "");
                    }
                }
                // The log gets the normal response text if one was already read, and otherwise the
                // error body. The exception message becomes the error detail.
                DBService.GenerateLog(Wsserviceauth, string.IsNullOrEmpty(strResponse) ? strWebResponse : strResponse, Supplier_TimeTaken, En_ExecutionStatus.Error.ToString(), En_STP_Module.Flight.ToString(), En_Provider.Myanmar.ToString(), strProcessname, exc.Message);
                // Transport and logging failures are rethrown with the no-response type, which
                // stops the method before any parsing.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.API_Shree_NoResponse, MethodInfo.GetCurrentMethod(), exc, En_Provider.Myanmar.ToString()));
            }
            
            try
            {
                // The ns2 prefix and its namespace declaration are removed, so the response
                // elements below can be found by unqualified names. The SOAP envelope elements
                // keep their namespace and are looked up with it.
                strResponse = strResponse.Replace("ns2:", "").Replace(" xmlns:ns2=\"http://impl.soap.ws.crane.hititcs.com/\"", "");
                XDocument responsedoc = XDocument.Parse(strResponse);
                XNamespace soapenv = "http://schemas.xmlsoap.org/soap/envelope/";

                if (responsedoc != null)
                {
                    // A reply without the SOAP Envelope or Body makes Element return null, and the
                    // next call throws; that surfaces as the ParseError exception.
                    var cancelBody = responsedoc.Element(soapenv + "Envelope")
                                      .Element(soapenv + "Body")
                                      .Elements("CreateBookingResponse");


                    if ((cancelBody != null) && (cancelBody.Elements("AirBookingResponse").Elements("airBookingList") != null))
                    {
                        foreach (var Hdr in cancelBody.Elements("AirBookingResponse").Elements("airBookingList"))
                        {
                            if (Hdr.Elements("airReservation").Elements("bookingReferenceIDList") != null)
                            {
                                foreach (var BType in Hdr.Elements("airReservation").Elements("bookingReferenceIDList"))
                                {
                                    // The raw XML of each reference entry is stored on the result
                                    // as it stands. With several entries, the last one's values
                                    // remain.
                                    SearchAirResult.Myanmar_bookingReferenceID = BType.ToString();
                                    if (BType.Element("ID") != null)
                                    {
                                        // Success depends only on an ID element being present, and
                                        // its text becomes the PNR number.
                                        blnBool = true;
                                        SearchAirResult.PNRNo = BType.Element("ID").Value;
                                    }
                                    if (BType.Element("referenceID") != null)
                                        SearchAirResult.Myanmar_referenceID = BType.Element("referenceID").Value;
                                    // The updated result is written back to the same session key
                                    // after each reference entry, so later steps read the PNR and
                                    // reference IDs from session.
                                    SessionHelper.SetObjectAsJson(En_Session.Myanmar_Resi_AirResult.ToString(), SearchAirResult);
                                }
                            }
                        }
                    }

                }
                // Returns false when the response parsed but held no reference entry with an ID.
                return blnBool;
            }
            catch (Exception exc)
            {
                // Any parse or navigation failure is rethrown with the ParseError type. By then
                // the booking call has already been made and logged.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ParseError, MethodInfo.GetCurrentMethod(), exc, En_Provider.Myanmar.ToString()));
            }

        }
     

    }
}
