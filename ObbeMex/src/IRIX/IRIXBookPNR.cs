/*
 * Books flights with the IRIX provider from a passenger details request and records the result in
 * the IRIX flight itinerary held in session. BookPNR reads that itinerary, turns each passenger
 * into an anonymous object, and serializes them into one JSON body with the itinerary's
 * availability token and session reference key. The body is posted only when the IRIXFlight_Live
 * setting is "1"; otherwise the method returns true without posting. A posted response's id
 * decides success, and its external reference is copied into the itinerary and every flight
 * segment before the itinerary is saved back to session.
 */
using log4net;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Xml;
using System.Xml.Serialization;


namespace ObbeMex.Air.IRIX
{
    public class IRIXBookPNR
    {
        /// <summary>
        /// Returns true only when a live response carries a non-empty id, or whenever live mode is
        /// off; failures while building the request or reading the response are rethrown as wrapped
        /// exceptions.
        /// </summary>
        public static bool BookPNR(TalviNex.SabreWebservices.PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // The itinerary must already be in session; a null result makes the first property
            // access in the serialization step throw, and that exception is wrapped as a
            // WebServiceError.
            var Session = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(TalviNex.En_Session.IRIXFlight_Itinerary.ToString());
            // An empty or missing setting falls back to "credit" as the payment type.
            string IRIXFlight_PaymentMethod = (string.IsNullOrEmpty(Shared.Value("IRIXFlight_PaymentMethod")) ? "credit" : Shared.Value("IRIXFlight_PaymentMethod"));


            List<object> passengers = new List<object>();
            // Counts from 1, so the passengers get ids "1-1", "1-2" and so on, and only the first
            // one is flagged primary.
            int pasCounter = 1;
            string jsonObject = string.Empty;
            try
            {
                for (int i = 0; i < objPassengerDetailsRequest.PassengerDetails.Count(); i++)
                {
                    var passport = new
                    {
                        type = (objPassengerDetailsRequest.PassengerDetails[i].DocumentType == "P" ? "passport" : objPassengerDetailsRequest.PassengerDetails[i].DocumentType),
                        number = objPassengerDetailsRequest.PassengerDetails[i].DocumentNumber,
                        expiryDate = objPassengerDetailsRequest.PassengerDetails[i].DocumentExpireDate.ToString("yyyy-MM-dd"),
                        issuingCountry = objPassengerDetailsRequest.PassengerDetails[i].DocumentIssueCountry,
                        issuingDate = objPassengerDetailsRequest.PassengerDetails[i].DocumentIssueDate.ToString("yyyy-MM-dd"),
                        nationalityCountry = objPassengerDetailsRequest.PassengerDetails[i].DocumentNationalityCountry,
                    };

                    // A passenger type other than ADT, CHD or INF leaves this empty, and the
                    // request still carries the passenger.
                    string paxtype = string.Empty;
                    if (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.ADT)
                    {
                        paxtype = "adult";
                    }
                    if (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.CHD)
                    {
                        paxtype = "child";
                    }
                    if (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.INF)
                    {
                        paxtype = "infant";
                    }

                    var passenger = new
                    {
                        id = "1-" + pasCounter.ToString(),
                        type = paxtype,
                        ageGroup = (objPassengerDetailsRequest.PassengerDetails[i].Type.ToString() == En_PaxType.CHD.ToString() ? "CHD" : objPassengerDetailsRequest.PassengerDetails[i].Type.ToString()),
                        primary = (pasCounter == 1 ? true : false),
                        title = objPassengerDetailsRequest.PassengerDetails[i].Title.ToLower(),
                        firstName = objPassengerDetailsRequest.PassengerDetails[i].FirstName,
                        lastName = objPassengerDetailsRequest.PassengerDetails[i].SurName,
                        dateOfBirth = objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth.ToString("yyyy-MM-dd"),
                        emailAddress = objPassengerDetailsRequest.Email,
                        phone = objPassengerDetailsRequest.CountyISd_Code,
                        phoneNumber = objPassengerDetailsRequest.Phone_PhoneNumber,
                        passport,
                    };
                    passengers.Add(passenger);
                    pasCounter++;
                }


                // A new transaction id is made on each call, so a repeated booking attempt is sent
                // as a separate transaction.
                Guid transId = Guid.NewGuid();

                jsonObject = Newtonsoft.Json.JsonConvert.SerializeObject(new
                {
                    transactionId = transId.ToString(),
                    availabilityToken = Session.IRIX_AvailabilityToken,
                    sessionReferenceKey = Session.IRIX_srk,
                    passengers = passengers.ToArray(),
                    payment = new { type = IRIXFlight_PaymentMethod },
                }, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.WebServiceError, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.IRIX.ToString()));
            }

            string objJsonResponse = string.Empty;
            // When the setting is missing it counts as "0", so nothing is posted and the session
            // itinerary is not saved again.
            if ((string.IsNullOrEmpty(Shared.Value("IRIXFlight_Live")) ? "0" : Shared.Value("IRIXFlight_Live")) == "1")
            {
                // This call sits outside both try blocks, so an exception from it reaches the
                // caller unwrapped.
                objJsonResponse = IRIXCommon.PostMethodResponse(jsonObject, "BookPNR", Session);
            }
            else { return true; }

            try
            {
                bool IsSuccess = false;
                dynamic jsonResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(objJsonResponse);
                string strpnr = string.Empty;

                if (jsonResponse != null)
                {
                    // Success depends only on this id; a response carrying a reference but no id
                    // still updates the PNR below, yet returns false.
                    if (jsonResponse["id"] != null && jsonResponse["id"].Value != null && !string.IsNullOrEmpty(jsonResponse["id"].Value.ToString()))
                    {
                        IsSuccess = true;
                        Session.IRIX_ID = jsonResponse["id"].Value.ToString();
                    }
                    if (jsonResponse["reference"] != null)
                    {
                        // For a response such as {"id":"77","reference":{"external":"ABC123"}},
                        // ABC123 becomes both the airline and the system PNR, and every segment's
                        // status is set to "Confirm".
                        if (jsonResponse["reference"]["external"] != null && jsonResponse["reference"]["external"].Value != null && !string.IsNullOrEmpty(jsonResponse["reference"]["external"].Value.ToString()))
                        {
                            strpnr = jsonResponse["reference"]["external"].Value.ToString();
                            Session.AirlinePNRNo = strpnr;
                            Session.PNRNo = strpnr;
                            for (int i = 0; i < Session.AirResultFromTo.Count(); i++)
                            {
                                for (int k = 0; k < Session.AirResultFromTo[i].FlightDetails.Count(); k++)
                                {
                                    Session.AirResultFromTo[i].FlightDetails[k].AirlinePNRNo = Session.AirlinePNRNo;
                                    Session.AirResultFromTo[i].FlightDetails[k].SystemPNRNo = Session.PNRNo;
                                    Session.AirResultFromTo[i].FlightDetails[k].Status = "Confirm";
                                    Session.AirResultFromTo[i].FlightDetails[k].StatusCode = "Confirm";
                                }
                            }
                        }
                    }
                }
                // The itinerary is saved in live mode whether or not the booking succeeded, so any
                // id or PNR read from the response is kept.
                STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.IRIXFlight_Itinerary.ToString(), Session);

                return IsSuccess;
            }
            catch (Exception exR)
            {
                // Errors while reading the response are reported as DALError, unlike the
                // WebServiceError used for request building.
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.DALError, MethodBase.GetCurrentMethod(), exR, TalviNex.En_Provider.IRIX.ToString()));
            }

        }
    }
}
