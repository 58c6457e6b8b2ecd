/*
 * Builds a SOAP CreateBooking request for KamAir from the priced itinerary in session and the
 * submitted passenger details, posts it, and reads the booking references from the reply. The XML
 * is put together by string concatenation in a fixed order: client credentials, an optional
 * availability reference, one segment list per leg, one traveler entry per non-infant passenger,
 * then the special service requests. Infants get no traveler entry of their own; each is attached
 * to a non-infant by position. On a parsed reply the PNRs are written back into the session
 * AirResult, every segment is marked confirmed, and the method returns whether a PNR came back.
 */
using System;
using System.Linq;
using System.Reflection;
using TalviNex;
using TalviNex.SabreWebservices;
using MELTAFEN;
using ZentaVik;
using System.Xml.Linq;
using STPSessionHelper;

namespace ObbeMex.Air.KamAir
{
    public class KamAir_CreateBooking
    {
        /// <summary>
        /// SecurityElement.Escape turns the five XML special characters into entities, so free-text
        /// names and document numbers cannot break the markup; a null input gives null, which
        /// concatenates as nothing.
        /// </summary>
        private static string XmlEsc(string value)
        {
            return System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// Needs AirResult in session, since airPriceRes is dereferenced without a check. Returns
        /// false when the reply is null or lacks the expected elements.
        /// </summary>
        public static bool CreateBookingRQ(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // These four configuration values go into clientInformation unescaped, so they must
            // not contain XML special characters.
            string kamAir_UserName = Shared.Value("KamAir_UserName");
            string kamAir_Password = Shared.Value("KamAir_Password");
            string kamAir_Currency = Shared.Value("KamAir_Currency");
            string kamAir_clientIP = Shared.Value("KamAir_clientIP");

            // Read from session, not passed in; this object is changed below and saved back, so
            // later steps see the PNRs set here.
            AirResult airPriceRes = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            AirSearch airSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            string CreateBookingResponse = string.Empty;
            string HTTP_BODY = string.Empty;
            string availabilityID = string.Empty;
            bool isBooked = false;

            try
            {
                // Every request carries this block first; member is always sent as false.
                string clientInformation = "<clientInformation><clientIP>" + kamAir_clientIP + "</clientIP><member>false</member><password>" + kamAir_Password + "</password><preferredCurrency>" + kamAir_Currency + "</preferredCurrency><userName>" + kamAir_UserName + "</userName></clientInformation>";
                
                // The availability reference is only sent for a without-beyond fare; otherwise the
                // string stays empty and the element is left out of the body.
                if (airPriceRes.KamAir_WithoutBeyondFare)
                {
                    availabilityID = "<availabilityReferenceID>" + airPriceRes.KamAir_InternalID + "</availabilityReferenceID>";
                }

                //airItinerary
                string airItinerary = string.Empty;
                airItinerary = "<airItinerary><bookOriginDestinationOptions>";


                // One bookOriginDestinationOptionList per leg, each holding one
                // bookFlightSegmentList per flight, so the nesting mirrors AirResultFromTo and
                // FlightDetails.
                foreach (AirResultFromTo fromToList in airPriceRes.AirResultFromTo)
                {
                    string bookOriginDestinationOptionList = string.Empty;
                    bookOriginDestinationOptionList = "<bookOriginDestinationOptionList>";
                    foreach (FlightDetails flightDetails in fromToList.FlightDetails)
                    {
                        string bookFlightSegmentList = string.Empty;
                        // KamAir_fareInfo and KamAir_flightSegment are inserted as they are, so
                        // they must already be well-formed XML fragments. The cabin is
                        // upper-cased; NN is the action code for every segment.
                        bookFlightSegmentList = "<bookFlightSegmentList><actionCode>NN</actionCode><bookingClass><cabin>" + flightDetails.FlightClass.ToUpper() + "</cabin><resBookDesigCode>" + flightDetails.ResBookDesigCode.ToString() + "</resBookDesigCode></bookingClass>" + flightDetails.KamAir_fareInfo + flightDetails.KamAir_flightSegment + "</bookFlightSegmentList>";
                        bookOriginDestinationOptionList = bookOriginDestinationOptionList + bookFlightSegmentList;
                    }
                    bookOriginDestinationOptionList = bookOriginDestinationOptionList + "</bookOriginDestinationOptionList>";
                    airItinerary = airItinerary + bookOriginDestinationOptionList;
                }
                airItinerary = airItinerary + "</bookOriginDestinationOptions></airItinerary>";


                //Passenger Details
                string airTravelerList = string.Empty;
                string contactInfoList = string.Empty;
                string documentInfoList = string.Empty;

                string gender = string.Empty;
                string passengerTypeCode = string.Empty;
                string parentSequence = string.Empty;
                string accompaniedByInfant = string.Empty;

                // seq and countInfantTraveler both start at 1 and grow only for non-infant
                // passengers, so inside the loop each holds the current passenger's 1-based
                // position among non-infants. countInfantPax is the position of the next infant to
                // attach.
                int seq = 1;
                int countInfantTraveler = 1;
                int countInfantPax = 1;
                string specialServiceRequestList = string.Empty;

                foreach (PassengerDetails pax in objPassengerDetailsRequest.PassengerDetails)
                {
                    // A gender other than Male or Female leaves the previous passenger's value in
                    // place, because gender is declared outside the loop.
                    if (pax.Gender == "Male")
                    {
                        gender = "M";
                    }
                    else if (pax.Gender == "Female")
                    {
                        gender = "F";
                    }

                    if (pax.Type == En_PaxType.ADT)
                    {
                        passengerTypeCode = "ADLT";
                        // Adults carry a parentSequence of -1. Children send an empty string, so
                        // the element is omitted.
                        parentSequence = "<parentSequence>-1</parentSequence>";
                    }
                    else if (pax.Type == En_PaxType.CHD)
                    {
                        passengerTypeCode = "CHLD";
                        parentSequence = "";

                        // Child SSR: the traveler sequence is the child's position among
                        // non-infants, and segment sequence 0 is used. The date is written as
                        // dd-MMM-yy with dashes removed, e.g. 5 March 2019 becomes 05Mar19; the
                        // month abbreviation follows the current culture.
                        specialServiceRequestList = specialServiceRequestList + "<specialServiceRequestList><airTravelerSequence>" + countInfantTraveler.ToString() + "</airTravelerSequence><flightSegmentSequence>0</flightSegmentSequence><SSR><allowedQuantityPerPassenger/><bundleRelatedSsr/><code>" + passengerTypeCode + "</code><explanation>" + pax.DateOfBirth.ToString("dd-MMM-yy").Replace("-", "") + "</explanation><extraBaggage/><free/><showOnItinerary/><unitOfMeasureExist/></SSR><serviceQuantity>1</serviceQuantity><status>NN</status><ticketed/></specialServiceRequestList>";
                    }
                    else if (pax.Type == En_PaxType.INF)
                    {
                        passengerTypeCode = "INFT";

                    }

                    // Infants are skipped here and only appear through the inner loop of the
                    // passenger they are attached to.
                    if (pax.Type != En_PaxType.INF)
                    {

                        // Contact details go only on the first non-infant traveler.
                        // Phone_PhoneNumber must have at least three characters; its first three
                        // are sent as the area code, and the whole number is sent as the
                        // subscriber number.
                        if (countInfantTraveler == 1)
                        {
                            contactInfoList = "<contactInfoList><adress><countryCode>" + pax.DocumentNationalityCountry + "</countryCode></adress><email><email>" + XmlEsc(objPassengerDetailsRequest.Email) + "</email></email><personName><givenName>" + XmlEsc(pax.FirstName) + "</givenName><surname>" + XmlEsc(pax.SurName) + "</surname></personName><phoneNumber><areaCode>" + objPassengerDetailsRequest.Phone_PhoneNumber.Substring(0, 3) + "</areaCode><countryCode>+" + objPassengerDetailsRequest.CountyISd_Code + "</countryCode><subscriberNumber>" + objPassengerDetailsRequest.Phone_PhoneNumber + "</subscriberNumber></phoneNumber></contactInfoList>";
                        }
                        else
                        {
                            contactInfoList = "";
                        }

                        countInfantTraveler++;
                        // Document type P is sent as PASSPORT; any other code is passed through.
                        string documentsInfo = pax.DocumentType == "P" ? "PASSPORT" : pax.DocumentType;
                        documentInfoList = "<documentInfoList><birthDate>" + pax.DateOfBirth.ToString("yyyy-MM-dd") + "</birthDate><docExpireDate>" + pax.DocumentExpireDate.ToString("yyyy-MM-dd") + "</docExpireDate><docHolderFormattedName><givenName>" + XmlEsc(pax.FirstName) + "</givenName><surname>" + XmlEsc(pax.SurName) + "</surname></docHolderFormattedName><docHolderNationality>" + pax.DocumentNationalityCountry + "</docHolderNationality><docID>" + XmlEsc(pax.DocumentNumber) + "</docID><docIssueCountry>" + pax.DocumentIssueCountry + "</docIssueCountry><docType>" + XmlEsc(documentsInfo) + "</docType><gender>" + gender + "</gender></documentInfoList>";

                        int PaxSeq = 1;
                        accompaniedByInfant = "<accompaniedByInfant>false</accompaniedByInfant>";
                        // Scans every passenger, counting infants in PaxSeq (1-based). The k-th
                        // non-infant gets the k-th infant, but only while every earlier non-infant
                        // has already received one, because countInfantPax advances only on a
                        // match. Example: ADT, ADT, INF: the first adult (seq 1) matches the
                        // infant at PaxSeq 1, and countInfantPax becomes 2. The second adult (seq
                        // 2) finds no infant at PaxSeq 2, so it stays unaccompanied.
                        foreach (PassengerDetails objPax in objPassengerDetailsRequest.PassengerDetails)
                        {

                            string Gender = string.Empty;
                            if (objPax.Gender == "Male")
                            {
                                Gender = "M";
                            }
                            else if (objPax.Gender == "Female")
                            {
                                Gender = "F";
                            }


                            if (objPax.Type == En_PaxType.INF)
                            {
                                // Both counters must agree with countInfantPax: seq ties the
                                // infant to this traveler, and PaxSeq picks which infant.
                                if (seq == countInfantPax && PaxSeq == countInfantPax)
                                {
                                    string documentsInfo1 = objPax.DocumentType == "P" ? "PASSPORT" : objPax.DocumentType;
                                    // The infant's document is appended after the accompanying
                                    // traveler's, inside that traveler's entry.
                                    documentInfoList = documentInfoList + "<documentInfoList><birthDate>" + objPax.DateOfBirth.ToString("yyyy-MM-dd") + "</birthDate><docExpireDate>" + objPax.DocumentExpireDate.ToString("yyyy-MM-dd") + "</docExpireDate><docHolderFormattedName><givenName>" + XmlEsc(objPax.FirstName) + "</givenName><surname>" + XmlEsc(objPax.SurName) + "</surname></docHolderFormattedName><docHolderNationality>" + objPax.DocumentNationalityCountry + "</docHolderNationality><docID>" + XmlEsc(objPax.DocumentNumber) + "</docID><docIssueCountry>" + objPax.DocumentIssueCountry + "</docIssueCountry><docType>" + XmlEsc(documentsInfo1) + "</docType><gender>" + Gender + "</gender></documentInfoList>";

                                    // Segment numbers run from 1 across all legs together, so a
                                    // two-leg trip with two flights each gives 1 to 4. One INFT
                                    // request is added per segment.
                                    int flightSegmentSequence1 = 1;
                                    foreach (AirResultFromTo fromToList in airPriceRes.AirResultFromTo)
                                    {

                                        foreach (FlightDetails flightDetails in fromToList.FlightDetails)
                                        {
                                            // The traveler sequence here is the infant's index
                                            // among infants. The explanation reads
                                            // SURNAME/GIVENNAME followed by the compact birth
                                            // date.
                                            specialServiceRequestList = specialServiceRequestList + "<specialServiceRequestList><airTravelerSequence>" + PaxSeq.ToString() + "</airTravelerSequence><flightSegmentSequence>" + Convert.ToString(flightSegmentSequence1) + "</flightSegmentSequence><SSR><allowedQuantityPerPassenger/><bundleRelatedSsr/><code>INFT</code><explanation>" + XmlEsc(objPax.SurName) + "/" + XmlEsc(objPax.FirstName) + " " + objPax.DateOfBirth.ToString("dd-MMM-yy").Replace("-", "") + "</explanation><extraBaggage/><free/><showOnItinerary/><unitOfMeasureExist/></SSR><serviceQuantity>1</serviceQuantity><status>NN</status><ticketed/></specialServiceRequestList>";
                                            flightSegmentSequence1++;
                                        }

                                    }
                                    // Once set to true, the else branch below cannot reset it for
                                    // the rest of this scan, so later non-infants in the list
                                    // leave the flag alone.
                                    accompaniedByInfant = "<accompaniedByInfant>true</accompaniedByInfant>";
                                    countInfantPax++;
                                }

                                PaxSeq++;
                            }
                            else if (!accompaniedByInfant.Contains("true"))
                            {
                                accompaniedByInfant = "<accompaniedByInfant>false</accompaniedByInfant>";
                            }
                        }

                        // Elements are concatenated in a fixed order; contactInfoList is empty for
                        // everyone but the first non-infant.
                        airTravelerList = airTravelerList + "<airTravelerList>" + accompaniedByInfant + "<birthDate>" + pax.DateOfBirth.ToString("yyyy-MM-dd") + "</birthDate>" + contactInfoList + documentInfoList + "<gender>" + gender + "</gender><nationality><locationCode>" + pax.DocumentNationalityCountry + "</locationCode></nationality>" + parentSequence + "<passengerTypeCode>" + passengerTypeCode + "</passengerTypeCode><personName><nameTitle>" + pax.Title + "</nameTitle><givenName>" + XmlEsc(pax.FirstName) + "</givenName><surname>" + XmlEsc(pax.SurName) + "</surname></personName><requestedSeatCount>1</requestedSeatCount></airTravelerList>";

                    }
                    if (pax.Type != En_PaxType.INF)
                        seq++;
                    // Cleared so a contact block never carries over to the next passenger.
                    contactInfoList = "";
                }

                // The request purpose is always MODIFY_PERMANENTLY_AND_CALC. All SSRs gathered
                // above share a single specialRequestDetails element.
                HTTP_BODY = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:impl=\"http://impl.soap.ws.crane.hititcs.com/\"><soapenv:Header/><soapenv:Body><impl:CreateBooking><AirBookingRequest>" + clientInformation + availabilityID + airItinerary + airTravelerList + "<requestPurpose>MODIFY_PERMANENTLY_AND_CALC</requestPurpose><specialRequestDetails>" + specialServiceRequestList + "</specialRequestDetails></AirBookingRequest></impl:CreateBooking></soapenv:Body></soapenv:Envelope>";
            }
            catch (Exception ex)
            {
                // Any error while building the body, such as a missing session object or a short
                // phone number, is rethrown with provider context and nothing is posted.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.OBVATO, MethodBase.GetCurrentMethod(), ex, En_Provider.KamAir.ToString()));
            }

            // Sits outside both try blocks, so failures from the post reach the caller without the
            // custom wrapping.
            CreateBookingResponse = KamAir_Common.PostMethodGetResponse(HTTP_BODY, "CreateBookingWS");

            try
            {
                if (CreateBookingResponse != null)
                {
                    // Dropping the ns2 prefix and its declaration puts the response elements in no
                    // namespace, so they can be looked up by bare name; only Envelope and Body
                    // keep the SOAP namespace.
                    CreateBookingResponse = CreateBookingResponse.Replace("ns2:", "").Replace(" xmlns:ns2=\"http://impl.soap.ws.crane.hititcs.com/\"", "");
                    XDocument doc = XDocument.Parse(CreateBookingResponse);
                    XNamespace ns = "http://schemas.xmlsoap.org/soap/envelope/";
                    if (doc != null)
                    {
                        // Each element in this chain must exist. A missing one throws, and the
                        // catch below rethrows that with provider context.
                        XElement Response = doc.Element(ns + "Envelope").Element(ns + "Body").Element("CreateBookingResponse").Element("AirBookingResponse");
                        if (Response != null)
                        {
                            XElement FirstElement = Response.Element("airBookingList").Element("airReservation");
                            if (FirstElement != null)
                            {
                                XElement bookingReferenceIDList = FirstElement.Elements("bookingReferenceIDList").FirstOrDefault();

                                var Elements = FirstElement.Elements("bookingReferenceIDList");

                                if (bookingReferenceIDList != null && Elements.Any())
                                {

                                    var list = Elements.ToList();
                                    // With one reference, the same ID is used as both system and
                                    // airline PNR, and referenceID is also kept.
                                    if (list.Count == 1)
                                    {
                                        XElement element1 = list[0];

                                        airPriceRes.KamAir_bookingReferenceID = bookingReferenceIDList.ToString();
                                        airPriceRes.KamAir_referenceID = bookingReferenceIDList.Element("referenceID").Value.ToString();
                                        airPriceRes.PNRNo = element1.Element("ID")?.Value; // PNR
                                        airPriceRes.AirlinePNRNo = element1.Element("ID")?.Value; // AIRLINE PNR 
                                    }
                                    else if (list.Count >= 2)
                                    {
                                        XElement element1 = list[0];
                                        XElement element2 = list[1];

                                        airPriceRes.KamAir_bookingReferenceID = bookingReferenceIDList.ToString();
                                        airPriceRes.PNRNo = element1.Element("ID")?.Value; // PNR
                                        airPriceRes.AirlinePNRNo = element2.Element("ID")?.Value; // AIRLINE PNR 
                                        airPriceRes.KamAir_CRSPNR = element2.Element("ID")?.Value;
                                    }

                                    // Success depends only on the system PNR being non-empty.
                                    isBooked = !string.IsNullOrEmpty(airPriceRes.PNRNo);

                                    // Copies both PNRs onto every segment and marks each one
                                    // Confirm.
                                    for (int i = 0; i < airPriceRes.AirResultFromTo.Count(); i++)
                                    {
                                        for (int j = 0; j < airPriceRes.AirResultFromTo[i].FlightDetails.Count(); j++)
                                        {
                                            FlightDetails flightDetails = airPriceRes.AirResultFromTo[i].FlightDetails[j];
                                            flightDetails.AirlinePNRNo = airPriceRes.AirlinePNRNo;
                                            flightDetails.SystemPNRNo = airPriceRes.PNRNo;

                                            flightDetails.Status = "Confirm";
                                            flightDetails.StatusCode = "Confirm";
                                        }
                                    }
                                }

                                // Both objects are saved whenever airReservation is present, even
                                // if no booking reference came back.
                                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objPassengerDetailsRequest);

                                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), airPriceRes);


                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.OBVATO, MethodBase.GetCurrentMethod(), ex, En_Provider.KamAir.ToString()));
            }

            // Stays false if the reply was null or lacked the response, reservation or reference
            // elements.
            return isBooked;
        }
    }
}
