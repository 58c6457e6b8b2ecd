/*
 * Reads a Fly Baghdad booking back and maps it. OTA_ReadRQ sends an OTA_ReadRQ for one PNR through
 * FlybaghdadCommon and returns the raw OTA_AirBookRS text, which ToMyAirResult turns into an
 * AirResult. The mapper works in this order: the booking reference first, then one leg per
 * OriginDestinationOption with its segments, then the fare breakdowns summed into reservation
 * totals, and last the travellers with their ticket numbers. The two methods share no state. The
 * traveller list reaches later steps only through the session, under the PassengerDetailsRequest
 * key.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using static ZentaVik.Utility;

using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace ObbeMex.Air.Flybaghdad
{
    /// <summary>
    /// Maps an OTA_AirBookRS booking read into the reservation's AirResult and stores the
    /// travellers in the session as a side effect.
    /// </summary>
    public static class OTA_ReadWS
    {
        /// <summary>
        /// Reads the booking PNRNo from Fly Baghdad: an OTA_ReadRQ for the PNR with the
        /// Flybaghdad_AgentID as requestor, sent to Flybaghdad_URL; the reply text (OTA_AirBookRS),
        /// which ToMyAirResult maps.
        /// </summary>
        public static string OTA_ReadRQ(string PNRNo)
        {
            // Only the PNR is escaped; Target and AgentID are inserted as stored, and a missing
            // setting leaves its attribute empty. UniqueID Type 14 with the PNR as ID selects the
            // booking. The POS block matches the one the booking request sends.
            string request = "<OTA_ReadRQ xmlns='http://www.opentravel.org/OTA/2003/05' EchoToken='50987' TimeStamp='" + SabreUtility.ToSabreDateTime(DateTime.Now)
                + "' Target='" + Shared.Value("Flybaghdad_Target") + "' Version='2.001' SequenceNmbr='1' PrimaryLangID='En-us'>"
                + "<POS><Source AirlineVendorID='IF' ISOCountry='IQ' ISOCurrency='USD'><RequestorID Type='5' ID='" + Shared.Value("Flybaghdad_AgentID") + "'/></Source></POS>"
                + "<UniqueID Type='14' ID='" + System.Security.SecurityElement.Escape(PNRNo) + "'/></OTA_ReadRQ>";
            // The reply text is returned as it is, namespace included, and an error reply is not
            // detected here; ToMyAirResult does all parsing.
            return FlybaghdadCommon.GetResponse(request, FlybaghdadCommon.En_RequestName.OTA_ReadWS);
        }

        /// <summary>
        /// The PNR is set only when BookingReferenceID has ID_Context "BookingRef"; otherwise it
        /// stays unset, and so do the segment PNRs copied from it.
        /// </summary>
        public static AirResult ToMyAirResult(string ObjRespoce)
        {
            // The AirResult is filled from scratch, so nothing from an earlier read carries over.
            AirResult objAirResult = new AirResult();

            // This request only collects travellers for the session write at the end and is not
            // returned.
            PassengerDetailsRequest objPassengerDetailsRequest = new PassengerDetailsRequest();

            try
            {
                // Removes the default namespace so the unqualified element names match, just as in
                // the search mapper.
                ObjRespoce = ObjRespoce.Replace("xmlns=\"http://www.opentravel.org/OTA/2003/05\"", "");

                // Parsing throws on text that is not XML, such as an HTTP error page, and the
                // catch below rewraps that as an OTA error.
                XDocument xmlDoc = XDocument.Parse(ObjRespoce);

                // A reply without BookingReferenceID leaves both PNR fields unset, and every
                // segment below copies that unset value.
                if (xmlDoc.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID") != null)
                {
                    // A BookingReferenceID without an ID_Context attribute throws here.
                    if (xmlDoc.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID_Context").Value.ToString() == "BookingRef")
                    {
                        objAirResult.PNRNo = xmlDoc.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID").Value.ToString();
                        // The airline reference serves as both the platform PNR and the airline
                        // PNR.
                        objAirResult.AirlinePNRNo = xmlDoc.Element("OTA_AirBookRS").Element("AirReservation").Element("BookingReferenceID").Attribute("ID").Value.ToString();
                    }
                }

                // The leg list is created before any leg is read, so AirResultFromTo is never null
                // after a successful read, even with no itinerary in the reply.
                objAirResult.AirResultFromTo = new List<AirResultFromTo>();

                // Each OriginDestinationOption becomes one leg, in reply order.
                foreach (XElement _OriginDestinationOption in xmlDoc.Element("OTA_AirBookRS").Elements("AirReservation").Elements("AirItinerary").Elements("OriginDestinationOptions").Elements("OriginDestinationOption"))
                {
                    AirResultFromTo objAirResultFromTo = new AirResultFromTo();

                    objAirResultFromTo.FlightDetails = new List<FlightDetails>();

                    // count_FlightSegment is the index of the current segment within its leg and
                    // is used to reach the previous segment for the connection time.
                    int count_FlightSegment = 0;

                    foreach (XElement _FlightSegment in _OriginDestinationOption.Elements("FlightSegment"))
                    {
                        // The times are kept as text so the offset in them can be read twice
                        // below, once for local values and once for GMT values.
                        string DepartureDateTime = _FlightSegment.Attribute("DepartureDateTime").Value;
                        string ArrivalDateTime = _FlightSegment.Attribute("ArrivalDateTime").Value;
                        // The fare class is derived from the booking code through SabreUtility,
                        // while the raw booking code is also kept in ResBookDesigCode.
                        string Class = SabreUtility.GetFareClass_String(_FlightSegment.Attribute("ResBookDesigCode").Value);

                        FlightDetails objFlightDetails = new FlightDetails();

                        if (_FlightSegment.Attribute("DepartureTerminal") != null) { objFlightDetails.TP_Original_Terminal = _FlightSegment.Attribute("DepartureTerminal").Value; }
                        if (_FlightSegment.Attribute("ArrivalTerminal") != null) { objFlightDetails.TP_Destination_Terminal = _FlightSegment.Attribute("ArrivalTerminal").Value; }
                        // The marketing carrier is preferred, and without one the operating
                        // carrier fills AirlineCode. OperatingAirline with a Code is required
                        // either way, since it is read again below.
                        if (_FlightSegment.Element("MarketingAirline") != null && _FlightSegment.Element("MarketingAirline").Attribute("Code") != null)
                            objFlightDetails.AirlineCode = _FlightSegment.Element("MarketingAirline").Attribute("Code").Value;
                        else
                            objFlightDetails.AirlineCode = _FlightSegment.Element("OperatingAirline").Attribute("Code").Value;

                        objFlightDetails.ResBookDesigCode = _FlightSegment.Attribute("ResBookDesigCode").Value;
                        objFlightDetails.FlightNo = _FlightSegment.Attribute("FlightNumber").Value;
                        // Equipment, ArrivalAirport, DepartureAirport, FlightNumber and
                        // ResBookDesigCode are required on every segment; a missing one fails the
                        // whole read.
                        objFlightDetails.AirCraft = _FlightSegment.Element("Equipment").Attribute("AirEquipType").Value;
                        objFlightDetails.ArrivalLocation = _FlightSegment.Element("ArrivalAirport").Attribute("LocationCode").Value;
                        objFlightDetails.DepartureLocation = _FlightSegment.Element("DepartureAirport").Attribute("LocationCode").Value;

                        // OperatingAirlineCode is set only when the operating carrier differs from
                        // AirlineCode; when both are the same it stays unset.
                        if (objFlightDetails.AirlineCode != _FlightSegment.Element("OperatingAirline").Attribute("Code").Value)
                            objFlightDetails.OperatingAirlineCode = _FlightSegment.Element("OperatingAirline").Attribute("Code").Value;

                        objFlightDetails.FlightClass = Class;

                        // ClassList is shared across all legs and holds each fare class once, in
                        // first-seen order; segments in Y, Y, C give Y, C.
                        if (objAirResult.ClassList == null)
                            objAirResult.ClassList = new List<string>();

                        // FlightClassList
                        if (objAirResult.ClassList.Count >= 1)
                        {
                            if (!objAirResult.ClassList.Contains(objFlightDetails.FlightClass))
                            {
                                objAirResult.ClassList.Add(objFlightDetails.FlightClass);
                            }
                        }
                        else
                        {
                            objAirResult.ClassList.Add(objFlightDetails.FlightClass);
                        }

                        // Status codes are mapped: 39 is Confirm, 16 CANCELLED, 83 NOSHO, 80 FLOWN
                        // and 1 TTL. Any other or missing code leaves Status unset.
                        if (_FlightSegment.Attribute("Status") != null && _FlightSegment.Attribute("Status").Value.ToString() == "39")
                        {
                            objFlightDetails.Status = "Confirm";
                            objFlightDetails.StatusCode = "Confirm";
                        }
                        else if (_FlightSegment.Attribute("Status") != null && _FlightSegment.Attribute("Status").Value.ToString() == "16")
                        {
                            objFlightDetails.Status = "CANCELLED";
                            objFlightDetails.StatusCode = "CANCELLED";
                        }
                        else if (_FlightSegment.Attribute("Status") != null && _FlightSegment.Attribute("Status").Value.ToString() == "83")
                        {
                            objFlightDetails.Status = "NOSHO";
                            objFlightDetails.StatusCode = "NOSHO";
                        }
                        else if (_FlightSegment.Attribute("Status") != null && _FlightSegment.Attribute("Status").Value.ToString() == "80")
                        {
                            objFlightDetails.Status = "FLOWN";
                            objFlightDetails.StatusCode = "FLOWN";
                        }
                        else if (_FlightSegment.Attribute("Status") != null && _FlightSegment.Attribute("Status").Value.ToString() == "1")
                        {
                            objFlightDetails.Status = "TTL";
                            objFlightDetails.StatusCode = "TTL";
                        }

                        // The PNR must already be read above, because it is copied into every
                        // segment.
                        objFlightDetails.AirlinePNRNo = objAirResult.AirlinePNRNo;
                        objFlightDetails.SystemPNRNo = objAirResult.AirlinePNRNo;

                        // DateTime keeps the wall-clock time written in the reply, and UtcDateTime
                        // shifts it by the offset: 10:00+03:00 gives 10:00 local and 07:00 GMT.
                        objFlightDetails.DepartureDateTime = DateTimeOffset.Parse(DepartureDateTime).DateTime;
                        objFlightDetails.DepartureDateTimeGMT = DateTimeOffset.Parse(DepartureDateTime).UtcDateTime;

                        objFlightDetails.ArrivalDateTime = DateTimeOffset.Parse(ArrivalDateTime).DateTime;
                        objFlightDetails.ArrivalDateTimeGMT = DateTimeOffset.Parse(ArrivalDateTime).UtcDateTime;

                        // Segment duration is computed from the local times after the offsets are
                        // dropped, so a segment crossing time zones measures clock difference, not
                        // flying time.
                        objFlightDetails.Duration = DateTimeUtil.TimeDiffrence(objFlightDetails.ArrivalDateTime, objFlightDetails.DepartureDateTime);

                        // The connection time runs from the previous segment's local arrival to
                        // this segment's local departure, so the first segment of a leg has none.
                        if (count_FlightSegment != 0)
                            objFlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(objAirResultFromTo.FlightDetails[count_FlightSegment - 1].ArrivalDateTime, objFlightDetails.DepartureDateTime);

                        objAirResultFromTo.FlightDetails.Add(objFlightDetails);

                        count_FlightSegment++;
                    }
                    // The leg's ends come from its first and last segments. A leg with no
                    // FlightSegment leaves FlightDetails empty, so index 0 throws and the whole
                    // read fails.
                    int countFF = objAirResultFromTo.FlightDetails.Count;
                    objAirResultFromTo.DepartureLocation = objAirResultFromTo.FlightDetails[0].DepartureLocation.ToString();
                    objAirResultFromTo.DepartureDateTime = objAirResultFromTo.FlightDetails[0].DepartureDateTime;
                    objAirResultFromTo.DepartureDateTimeGMT = objAirResultFromTo.FlightDetails[0].DepartureDateTimeGMT;
                    objAirResultFromTo.ArrivalLocation = objAirResultFromTo.FlightDetails[(countFF - 1)].ArrivalLocation.ToString();
                    objAirResultFromTo.ArrivalDateTime = objAirResultFromTo.FlightDetails[(countFF - 1)].ArrivalDateTime;
                    objAirResultFromTo.ArrivalDateTimeGMT = objAirResultFromTo.FlightDetails[(countFF - 1)].ArrivalDateTimeGMT;
                    // The leg's airline is that of its first segment.
                    objAirResultFromTo.AirlineCode = objAirResultFromTo.FlightDetails[0].AirlineCode.ToString();

                    // Only direct legs get a leg duration here; connecting legs leave Duration
                    // unset, unlike in the search mapper.
                    if (objAirResultFromTo.FlightDetails.Count == 1)
                    {
                        objAirResultFromTo.Duration = objAirResultFromTo.FlightDetails[0].Duration;
                    }

                    objAirResult.AirResultFromTo.Add(objAirResultFromTo);
                }

                List<PriceInfo> lstPriceInfo = new List<PriceInfo>();
                // PriceInfo with PTC_FareBreakdowns is required; each breakdown is the fare of one
                // passenger type.
                foreach (XElement _PTC_FareBreakdown in xmlDoc.Element("OTA_AirBookRS").Element("AirReservation").Element("PriceInfo").Element("PTC_FareBreakdowns").Elements("PTC_FareBreakdown"))
                {
                    PriceInfo objPriceInfo = new PriceInfo();
                    // CHD from the supplier is stored as CNN in the price lines, while the
                    // traveller loop below stores CHD as En_PaxType.CHD.
                    if (_PTC_FareBreakdown.Element("PassengerTypeQuantity").Attribute("Code").Value == "CHD")
                        objPriceInfo.PaxType = "CNN";
                    else
                        objPriceInfo.PaxType = _PTC_FareBreakdown.Element("PassengerTypeQuantity").Attribute("Code").Value;
                    // Quantity must be an integer, and it multiplies every per-passenger amount
                    // below.
                    objPriceInfo.PaxQty = Convert.ToInt32(_PTC_FareBreakdown.Element("PassengerTypeQuantity").Attribute("Quantity").Value);

                    objPriceInfo.Currency = _PTC_FareBreakdown.Element("PassengerFare").Element("BaseFare").Attribute("CurrencyCode").Value;
                    // Amounts are parsed with the current culture, as are the quantity and the
                    // birth dates below.
                    objPriceInfo.EquivPrice = System.Convert.ToDecimal(_PTC_FareBreakdown.Element("PassengerFare").Element("BaseFare").Attribute("Amount").Value);
                    objPriceInfo.TotalPrice = System.Convert.ToDecimal(_PTC_FareBreakdown.Element("PassengerFare").Element("TotalFare").Attribute("Amount").Value);

                    // TaxFee is the per-passenger difference between total and base fare. Example:
                    // base 100, total 130 and quantity 2 give TaxFee 30 and NetPrice 260. They add
                    // 200 base, 60 tax and 260 total to the reservation.
                    objPriceInfo.TaxFee = (objPriceInfo.TotalPrice) - (objPriceInfo.EquivPrice);


                    // Baggage is the quantity and unit joined by a space, so 20 and KG give 20 KG;
                    // without FareBaggageAllowance it stays unset.
                    if (_PTC_FareBreakdown.Element("PassengerFare").Element("FareBaggageAllowance") != null)
                        objPriceInfo.Baggage = _PTC_FareBreakdown.Element("PassengerFare").Element("FareBaggageAllowance").Attribute("UnitOfMeasureQuantity").Value.ToString() + " " + _PTC_FareBreakdown.Element("PassengerFare").Element("FareBaggageAllowance").Attribute("UnitOfMeasure").Value.ToString();

                    objPriceInfo.NetPrice = Convert.ToDecimal(objPriceInfo.TotalPrice * objPriceInfo.PaxQty);

                    // The reservation totals add per-passenger amounts times quantity over all
                    // breakdowns, so they cover the whole party.
                    objAirResult.EquivPrice += ((objPriceInfo.EquivPrice) * (objPriceInfo.PaxQty));

                    // The reservation currency is overwritten on each breakdown, so the last
                    // passenger type's currency wins.
                    objAirResult.Currency = _PTC_FareBreakdown.Element("PassengerFare").Element("BaseFare").Attribute("CurrencyCode").Value;
                    objAirResult.TaxFee += ((objPriceInfo.TaxFee) * (objPriceInfo.PaxQty));
                    objAirResult.TotalPrice += ((objPriceInfo.TotalPrice) * (objPriceInfo.PaxQty));

                    lstPriceInfo.Add(objPriceInfo);
                }

                // PriceInfo ends as an array with one entry per breakdown, in reply order.
                objAirResult.PriceInfo = lstPriceInfo.ToArray();

                objPassengerDetailsRequest.PassengerDetails = new List<PassengerDetails>();

                // TravelerInfo is required, and each AirTraveler becomes one PassengerDetails in
                // reply order.
                foreach (XElement _AirTraveler in xmlDoc.Element("OTA_AirBookRS").Element("AirReservation").Element("TravelerInfo").Elements("AirTraveler"))
                {
                    PassengerDetails objPassengerDetails = new PassengerDetails();

                    // Any passenger type code other than ADT or CHD, including unknown ones, is
                    // treated as an infant.
                    if (_AirTraveler.Attribute("PassengerTypeCode").Value.ToString() == En_PaxType.ADT.ToString())
                    {
                        objPassengerDetails.Type = En_PaxType.ADT;
                    }
                    else if (_AirTraveler.Attribute("PassengerTypeCode").Value.ToString() == "CHD")
                    {
                        objPassengerDetails.Type = En_PaxType.CHD;
                    }
                    else
                    {
                        objPassengerDetails.Type = En_PaxType.INF;
                    }

                    // BirthDate, TravelerNationality, GivenName, Surname, NamePrefix and
                    // TravelerRefNumber are all required; a traveller without any of them fails
                    // the whole read.
                    objPassengerDetails.DateOfBirth = Convert.ToDateTime(_AirTraveler.Attribute("BirthDate").Value.ToString());
                    objPassengerDetails.DocumentNationalityCountry = _AirTraveler.Attribute("TravelerNationality").Value.ToString();
                    objPassengerDetails.FirstName = _AirTraveler.Element("PersonName").Element("GivenName").Value.ToString();
                    objPassengerDetails.SurName = _AirTraveler.Element("PersonName").Element("Surname").Value.ToString();
                    objPassengerDetails.Title = _AirTraveler.Element("PersonName").Element("NamePrefix").Value.ToString();
                    // The RPH is the key that ties a traveller to its Ticketing entries.
                    objPassengerDetails.ReferenceNo = _AirTraveler.Element("TravelerRefNumber").Attribute("RPH").Value.ToString();

                    // Assing eTicket Number
                    foreach (XElement _Ticketing in xmlDoc.Elements("OTA_AirBookRS").Elements("AirReservation").Elements("Ticketing"))
                    {
                        // Every Ticketing element needs a TravelerRefNumber. When several match
                        // one traveller, the last one's ticket number is kept.
                        if (objPassengerDetails.ReferenceNo == _Ticketing.Attribute("TravelerRefNumber").Value.ToString())
                        {
                            objPassengerDetails.eTicketNumber = _Ticketing.Attribute("TicketDocumentNbr").Value.ToString();
                        }
                    }

                    objPassengerDetailsRequest.PassengerDetails.Add(objPassengerDetails);
                }

                // This repeats the ticket matching above with the same rule, so it gives the same
                // result.
                for (int i = 0; i < objPassengerDetailsRequest.PassengerDetails.Count(); i++)
                {
                    // Assing eTicket Number
                    foreach (XElement _Ticketing in xmlDoc.Elements("OTA_AirBookRS").Elements("AirReservation").Elements("Ticketing"))
                    {
                        if (objPassengerDetailsRequest.PassengerDetails[i].ReferenceNo == _Ticketing.Attribute("TravelerRefNumber").Value.ToString())
                        {
                            objPassengerDetailsRequest.PassengerDetails[i].eTicketNumber = _Ticketing.Attribute("TicketDocumentNbr").Value.ToString();
                        }
                    }
                }

                // The traveller list is saved in the user's session rather than returned, and it
                // replaces any earlier PassengerDetailsRequest there.
                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objPassengerDetailsRequest);

                // The returned AirResult holds no traveller data; later steps read the travellers
                // from the session.
                return objAirResult;
            }
            catch (Exception ex)
            {
                // Every failure in the mapping, from missing elements or attributes to parse
                // errors, leaves as one OTA error for Flybaghdad. In that case the session is not
                // written.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.OTA, MethodBase.GetCurrentMethod(), ex, En_Provider.Flybaghdad.ToString()));
            }
        }
    }
}
