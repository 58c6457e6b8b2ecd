/*
 * Sends one Indigo BookingManager Sell request that adds special service requests to every flight
 * segment of the fare held in session, then checks the booking total that comes back. SellSSR
 * reads the AirResult from session for the signature, supplier id, flights and chosen ancillaries,
 * and builds one SegmentSSRRequest per flight with infant, fixed-code, meal and baggage entries.
 * It calls the service through a client from IndigoCommon and records the call through DBService
 * whether it succeeds or fails. It then reads the success or error block of the response. When the
 * caller flags baggage or infant, the returned total replaces the stored price and the AirResult
 * is written back to session; otherwise a higher total aborts with an exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;

namespace ObbeMex.SyriVik
{
    using Indigo = ObbeMex.Indigo.Air.BookingManager;

    /// <summary>
    /// Has no fields; SellSSR is static and takes all of its state from the session and the
    /// passenger request.
    /// </summary>
    public class IndigoSell
    {
        /// <summary>
        /// selling service to hold the seat and fare
        /// </summary>
        /// <param name="objPassengerDetailsRequest"></param>
        /// <param name="isbag"></param>
        /// <param name="isINF"></param>
        /// <returns></returns>
        public static bool SellSSR(PassengerDetailsRequest objPassengerDetailsRequest, bool isbag, bool isINF)
        {
            AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(Convert.ToString(En_Session.IndigoAirSearch));
            // This AirResult supplies the signature, supplier id, flights, ancillaries and stored
            // Indigo_Price used below; these reads sit outside any try block, so a failure here is
            // not wrapped by ErrorHandling.
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(Convert.ToString(En_Session.AirResult));
            string strSignature = objAirResult.Indigo_Signature;
            String strAction = "BookingManager.svc";
            // Currency, base URL and version are looked up by MultiSupplierId, so each supplier
            // account can carry its own endpoint and settings.
            string strCurrencyCode = Shared.Value("Indigo_CurrencyCode", objAirResult.MultiSupplierId);
            string strBURL = Shared.Value("Indigo_URL", objAirResult.MultiSupplierId);
            string strVersion = Shared.Value("Indigo_Version", objAirResult.MultiSupplierId);
            // A version configured as "0", empty or null falls back to 452; any other text is used
            // as is and must parse as an integer at the ContractVersion step.
            strVersion = (strVersion == "0" || strVersion == string.Empty || strVersion == null) ? "452" : strVersion;
            // The service file name is appended to the configured base URL with a single slash.
            String URL = strBURL + "/" + strAction;
            int ExecutionTime = 0;
            decimal cost;
            cost = 0;
            string Provider = objAirResult.MultiSupplierName;
            Stopwatch stopwatch = new Stopwatch();
            string ErrorDescription = "";
            string strRequestName = "SellSSR";

            Indigo.SellRequest indigoReq = new Indigo.SellRequest();
            // res starts as an empty, non-null response, so the null check after the call only
            // fires if the service call itself yields null.
            var res = new Indigo.SellResponse();
            try
            {
                indigoReq.Signature = strSignature;
                // A non-numeric version makes Convert.ToInt32 throw here, and the catch below
                // reports it as a request-formation error.
                indigoReq.ContractVersion = Convert.ToInt32(strVersion);
                indigoReq.EnableExceptionStackTrace = false;

                indigoReq.SellRequestData = new Indigo.SellRequestData();
                // The generated proxy serializes a value-type member only when its matching
                // Specified flag is true, so every enum, bool and number set in this method is
                // paired with its flag.
                indigoReq.SellRequestData.SellBy = Indigo.SellBy.SSR;
                indigoReq.SellRequestData.SellBySpecified = true;
                indigoReq.SellRequestData.SellSSR = new Indigo.SellSSR();
                indigoReq.SellRequestData.SellSSR.SSRRequest = new Indigo.SSRRequest();
                indigoReq.SellRequestData.SellSSR.SSRRequest.CurrencyCode = strCurrencyCode;
                indigoReq.SellRequestData.SellSSR.SSRRequest.CancelFirstSSR = false;
                indigoReq.SellRequestData.SellSSR.SSRRequest.CancelFirstSSRSpecified = true;
                indigoReq.SellRequestData.SellSSR.SSRRequest.SSRFeeForceWaiveOnSell = false;
                indigoReq.SellRequestData.SellSSR.SSRRequest.SSRFeeForceWaiveOnSellSpecified = true;
                indigoReq.SellRequestData.SellSSR.SSRRequest.SellSSRMode = Indigo.SellSSRMode.NonBundle;
                indigoReq.SellRequestData.SellSSR.SSRRequest.SellSSRModeSpecified = true;

                #region SegmentSSRRequests
                // One entry is built per flight across all legs; for example, a two-flight onward
                // leg plus a one-flight return gives three SegmentSSRRequests.
                List<Indigo.SegmentSSRRequest> listSegmentSSRRequest = new List<Indigo.SegmentSSRRequest>();
                foreach (AirResultFromTo item in objAirResult.AirResultFromTo)
                {
                    for (int i = 0; i < item.FlightDetails.Count(); i++)
                    {
                        Indigo.SegmentSSRRequest segmentSSRRequest = new Indigo.SegmentSSRRequest();
                        segmentSSRRequest.FlightDesignator = new Indigo.FlightDesignator();
                        segmentSSRRequest.FlightDesignator.CarrierCode = item.FlightDetails[i].AirlineCode;
                        segmentSSRRequest.FlightDesignator.FlightNumber = item.FlightDetails[i].FlightNo;
                        segmentSSRRequest.STD = item.FlightDetails[i].DepartureDateTime;
                        segmentSSRRequest.STDSpecified = true;
                        segmentSSRRequest.DepartureStation = item.FlightDetails[i].DepartureLocation;
                        segmentSSRRequest.ArrivalStation = item.FlightDetails[i].ArrivalLocation;



                        List<Indigo.PaxSSR> listpaxssr = new List<Indigo.PaxSSR>();
                        #region Pax SSr for INFANT
                        // v2 counts infants only, so each infant's number is its position among
                        // the infants and not its position in the full passenger list.
                        int v1 = 0;
                        int v2 = 0;
                        foreach (PassengerDetails objpassDetails in objPassengerDetailsRequest.PassengerDetails)
                        {
                            if (objpassDetails.Type == En_PaxType.INF)
                            {
                                Indigo.PaxSSR PaxObjInf = new Indigo.PaxSSR();
                                PaxObjInf.State = Indigo.MessageState.New;
                                PaxObjInf.StateSpecified = true;
                                PaxObjInf.ActionStatusCode = "NU";
                                PaxObjInf.ArrivalStation = item.FlightDetails[i].ArrivalLocation;
                                PaxObjInf.DepartureStation = item.FlightDetails[i].DepartureLocation;
                                // For passengers [ADT, INF, INF] the two infants get passenger
                                // numbers 0 and 1.
                                PaxObjInf.PassengerNumber = Convert.ToInt16(v2);
                                PaxObjInf.PassengerNumberSpecified = true;
                                PaxObjInf.SSRCode = "INFT";
                                PaxObjInf.SSRNumber = 1;
                                PaxObjInf.SSRNumberSpecified = true;
                                PaxObjInf.SSRValue = 0;
                                PaxObjInf.SSRValueSpecified = true;
                                PaxObjInf.IsInServiceBundle = false;
                                PaxObjInf.IsInServiceBundleSpecified = true;

                                listpaxssr.Add(PaxObjInf);
                                v2++;
                            }
                            v1++;
                        }

                        #endregion  

                        #region Pax SSr for CPTR
                        // These entries are added for every non-infant passenger on every flight,
                        // and only when the fare's Indigo_ProductClass is "F".
                        for (int h = 0; h < objPassengerDetailsRequest.PassengerDetails.Count(); h++)
                        {
                            if (objPassengerDetailsRequest.PassengerDetails[h].Type != En_PaxType.INF)
                            {
                                if (objAirResult.Indigo_ProductClass == "F")
                                {
                                    Indigo.PaxSSR PaxObjDPNT = new Indigo.PaxSSR();
                                    PaxObjDPNT.State = Indigo.MessageState.New;
                                    PaxObjDPNT.StateSpecified = true;
                                    PaxObjDPNT.ActionStatusCode = "NU";
                                    PaxObjDPNT.ArrivalStation = item.FlightDetails[i].ArrivalLocation;
                                    PaxObjDPNT.DepartureStation = item.FlightDetails[i].DepartureLocation;
                                    // Here the passenger number is the index h in the full
                                    // passenger list, including infants, so for [ADT, INF, ADT]
                                    // the adults get 0 and 2.
                                    PaxObjDPNT.PassengerNumber = Convert.ToInt16(h);
                                    PaxObjDPNT.PassengerNumberSpecified = true;
                                    PaxObjDPNT.SSRCode = "CPTR";
                                    PaxObjDPNT.SSRValue = 0;
                                    PaxObjDPNT.SSRValueSpecified = true;
                                    PaxObjDPNT.IsInServiceBundle = false;
                                    PaxObjDPNT.IsInServiceBundleSpecified = true;
                                    listpaxssr.Add(PaxObjDPNT);
                                }
                            }
                        }
                        #endregion

                        #region Pax SSr for CPML
                        // Unlike the entries above, these are added only on the first flight of
                        // each leg, because i is the flight index within the current leg.
                        if (i == 0)
                        {
                            for (int z = 0; z < objPassengerDetailsRequest.PassengerDetails.Count(); z++)
                            {
                                if (objPassengerDetailsRequest.PassengerDetails[z].Type != En_PaxType.INF)
                                {
                                    if (objAirResult.Indigo_ProductClass == "F")
                                    {
                                        Indigo.PaxSSR PaxObjPEDCML = new Indigo.PaxSSR();
                                        PaxObjPEDCML.State = Indigo.MessageState.New;
                                        PaxObjPEDCML.StateSpecified = true;
                                        PaxObjPEDCML.ActionStatusCode = "NU";
                                        PaxObjPEDCML.ArrivalStation = item.FlightDetails[i].ArrivalLocation;
                                        PaxObjPEDCML.DepartureStation = item.FlightDetails[i].DepartureLocation;
                                        PaxObjPEDCML.PassengerNumber = Convert.ToInt16(z);
                                        PaxObjPEDCML.PassengerNumberSpecified = true;
                                        PaxObjPEDCML.SSRCode = "CPML";
                                        PaxObjPEDCML.SSRValue = 0;
                                        PaxObjPEDCML.SSRValueSpecified = true;
                                        PaxObjPEDCML.IsInServiceBundle = false;
                                        PaxObjPEDCML.IsInServiceBundleSpecified = true;

                                        listpaxssr.Add(PaxObjPEDCML);
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Pax SSr for Meal and Baggage
                        // The counters are declared inside the flight loop, so they restart for
                        // each flight and each passenger gets the same reference on every segment.
                        int adt = 1, cnn = 1;
                        string bookingTravelerRef = string.Empty;
                        for (int i2 = 0; i2 < objPassengerDetailsRequest.PassengerDetails.Count(); i2++)
                        {
                            // The passenger type is compared through its enum name, so only the
                            // names "INF", "ADT" and "CNN" are recognised here.
                            if (objPassengerDetailsRequest.PassengerDetails[i2].Type.ToString() != "INF")
                            {
                                if (objPassengerDetailsRequest.PassengerDetails[i2].Type.ToString() == "ADT")
                                {
                                    // Adults and children are numbered separately from 1; for
                                    // [ADT, CNN, ADT] the references are "ADT 1", "CNN 1" and "ADT
                                    // 2".
                                    bookingTravelerRef = "ADT " + adt.ToString(); adt++;
                                }
                                else if (objPassengerDetailsRequest.PassengerDetails[i2].Type.ToString() == "CNN")
                                {
                                    bookingTravelerRef = "CNN " + cnn.ToString(); cnn++;
                                }

                                // Ancillaries are read from the leg, not the flight, so the same
                                // selections are checked against every flight of that leg.
                                if (item.listAncillaryServices != null)
                                {
                                    //Baggage & Meal fee
                                    foreach (var ancillary in item.listAncillaryServices)
                                    {
                                        // An ancillary applies only if it is selected and its
                                        // BookingTravelerRef exactly matches the reference built
                                        // above, including the space and number.
                                        if (ancillary.IsSelected && bookingTravelerRef == ancillary.BookingTravelerRef)
                                        {
                                            // A selected meal is sold only on the first flight of
                                            // the leg, while baggage below is sold on every flight
                                            // of the leg.
                                            if (ancillary.SystemServicesType.ToString() == "Meal" && i == 0)
                                            {
                                                Indigo.PaxSSR PaxObjMeal = new Indigo.PaxSSR();
                                                PaxObjMeal.State = Indigo.MessageState.New;
                                                PaxObjMeal.StateSpecified = true;
                                                PaxObjMeal.ActionStatusCode = "NU";
                                                PaxObjMeal.ArrivalStation = item.FlightDetails[i].ArrivalLocation;
                                                PaxObjMeal.DepartureStation = item.FlightDetails[i].DepartureLocation;
                                                // Meal and baggage entries use the index in the full
                                                // passenger list, the same numbering as the
                                                // fixed-code entries.
                                                PaxObjMeal.PassengerNumber = Convert.ToInt16(i2);
                                                PaxObjMeal.PassengerNumberSpecified = true;
                                                PaxObjMeal.SSRCode = ancillary.SSRcode;
                                                PaxObjMeal.SSRNumber = 1;
                                                PaxObjMeal.SSRNumberSpecified = true;
                                                PaxObjMeal.SSRValue = 0;
                                                PaxObjMeal.SSRValueSpecified = true;
                                                PaxObjMeal.IsInServiceBundle = false;
                                                PaxObjMeal.IsInServiceBundleSpecified = true;
                                                listpaxssr.Add(PaxObjMeal);
                                            }
                                            if (ancillary.SystemServicesType.ToString() == "Baggage")
                                            {
                                                Indigo.PaxSSR PaxObjBaggage = new Indigo.PaxSSR();
                                                PaxObjBaggage.State = Indigo.MessageState.New;
                                                PaxObjBaggage.StateSpecified = true;
                                                PaxObjBaggage.ActionStatusCode = "NU";
                                                PaxObjBaggage.ArrivalStation = item.FlightDetails[i].ArrivalLocation;
                                                PaxObjBaggage.DepartureStation = item.FlightDetails[i].DepartureLocation;
                                                PaxObjBaggage.PassengerNumber = Convert.ToInt16(i2);
                                                PaxObjBaggage.PassengerNumberSpecified = true;
                                                PaxObjBaggage.SSRCode = ancillary.SSRcode;
                                                PaxObjBaggage.SSRNumber = 1;
                                                PaxObjBaggage.SSRNumberSpecified = true;
                                                PaxObjBaggage.SSRValue = 0;
                                                PaxObjBaggage.SSRValueSpecified = true;
                                                PaxObjBaggage.IsInServiceBundle = false;
                                                PaxObjBaggage.IsInServiceBundleSpecified = true;
                                                listpaxssr.Add(PaxObjBaggage);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        // All entries for this flight, from all four groups, are sent together in
                        // this one segment request.
                        segmentSSRRequest.PaxSSRs = listpaxssr.ToArray();

                        listSegmentSSRRequest.Add(segmentSSRRequest);
                    }
                }
                #endregion

                indigoReq.SellRequestData.SellSSR.SSRRequest.SegmentSSRRequests = listSegmentSSRRequest.ToArray();

            }
            catch (Exception ex)
            {
                // Any failure while building the request is rethrown as a ReqRes_Formation error,
                // so the service is never called with a partly built request.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ReqRes_Formation, MethodBase.GetCurrentMethod(), ex, Convert.ToString(En_Provider.Indigo)));
            }

            // dbutil is created before the call and handed to the client factory; its
            // IsReqGenerated and IsResGenerated flags decide how a failed call is logged below.
            Common_WSLog_Request dbutil = DBService.GenerateFileName(strRequestName, Convert.ToString(En_Provider.Indigo));

            try
            {
                // The setting is in seconds; a configured 60 gives 60000 ms, which becomes a
                // 60-second TimeSpan used for all four binding timeouts.
                int timeout = Shared.Value<Int32>("MISC_FlightTimeoutSeconds", "60") * 1000;
                TimeSpan tsTimeOut = new TimeSpan(0, 0, 0, 0, timeout);

                // Transport security mode requires an https URL, and in buffered mode
                // BasicHttpBinding requires MaxBufferSize to equal MaxReceivedMessageSize, so the
                // two sizes must be changed together.
                var binding = new BasicHttpBinding()
                {
                    MaxReceivedMessageSize = 20000000,
                    MaxBufferSize = 20000000,
                    MaxBufferPoolSize = 20000000,
                    ReaderQuotas = { MaxArrayLength = 200000000, MaxStringContentLength = 200000000, MaxDepth = 32 },

                    ReceiveTimeout = tsTimeOut,
                    SendTimeout = tsTimeOut,
                    OpenTimeout = tsTimeOut,
                    CloseTimeout = tsTimeOut,

                    Security = new BasicHttpSecurity()
                    {
                        Mode = BasicHttpSecurityMode.Transport,
                    }
                };
                // The Accept-Encoding header is attached to the endpoint address, so it is sent
                // with every message addressed through this endpoint.
                var headeraux = AddressHeader.CreateAddressHeader("Accept-Encoding", "", "gzip");
                var address = new EndpointAddress(new Uri(URL), headeraux);

                Indigo.BookingManagerClient client = IndigoCommon.GetBookingManagerClient(binding, address, dbutil);
                stopwatch.Start();
                // Reading Result blocks the thread until the response arrives; a failed task
                // surfaces as an AggregateException, whose message is what the catch below logs.
                res = ((Indigo.IBookingManager)client).SellAsync(indigoReq).Result;
                stopwatch.Stop();

                // Elapsed time is rounded up to whole seconds, so a 1.2-second call is logged as
                // 2.
                ExecutionTime = (int)Math.Ceiling(stopwatch.Elapsed.TotalSeconds);
                // ErrorDescription is never changed before this point, so this branch logs Success
                // with the text "Successful".
                DBService.SaveServiceCallLogs(dbutil, dbutil.RQFileName, dbutil.RSFileName, ExecutionTime, string.IsNullOrEmpty(ErrorDescription) ? Convert.ToString(En_ExecutionStatus.Success) : Convert.ToString(En_ExecutionStatus.Error), Convert.ToString(En_STP_Module.Air), Convert.ToString(En_Provider.Indigo), strRequestName, string.IsNullOrEmpty(ErrorDescription) ? "Successful" : ErrorDescription, 0, 0, "", Provider);

            }
            catch (Exception ex)
            {
                ExecutionTime = (int)Math.Ceiling(stopwatch.Elapsed.TotalSeconds);
                // The condition reduces to IsReqGenerated alone: whenever the request file exists,
                // the failure is logged with both file names, whatever the response flag is.
                if ((dbutil.IsReqGenerated && !dbutil.IsResGenerated) || (dbutil.IsResGenerated && dbutil.IsReqGenerated))
                {
                    DBService.SaveServiceCallLogs(dbutil, dbutil.RQFileName, dbutil.RSFileName, ExecutionTime, Convert.ToString(En_ExecutionStatus.Error), Convert.ToString(En_STP_Module.Air), Convert.ToString(En_Provider.Indigo), strRequestName, ex.Message, 0, 0, "", Provider);
                }
                else
                {
                    // When no request file was produced, the request object itself is passed for
                    // logging, with an empty response.
                    DBService.GenerateLog(indigoReq, "", ExecutionTime, Convert.ToString(En_ExecutionStatus.Error), Convert.ToString(En_STP_Module.Air), Convert.ToString(En_Provider.Indigo), strRequestName, ex.Message, "", "", Provider);
                }

                // A call failure is rethrown as a WS_Error after logging, so the response checks
                // below run only after a completed call.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_Error, MethodBase.GetCurrentMethod(), ex, Convert.ToString(En_Provider.Indigo)));
            }

            try
            {
                if (res != null)
                {
                    // BookingUpdateResponseData is read without a null check; if it is null, the
                    // resulting exception is reported as a parsing error.
                    if (res.BookingUpdateResponseData.Success != null)
                    {
                        Indigo.Success objIndigoSuccess = res.BookingUpdateResponseData.Success;
                        // cost stays 0 when the response carries no PNRAmount, and that 0 is what
                        // the baggage or infant path would store.
                        if (objIndigoSuccess.PNRAmount != null)
                            cost = objIndigoSuccess.PNRAmount.TotalCost;
                        // With baggage or infant flagged, the new total is accepted whatever its
                        // value, saved as Indigo_Price and written back to session for later
                        // steps.
                        if (isbag || isINF)
                        {
                            objAirResult.Indigo_Price = cost;
                            SessionHelper.SetObjectAsJson(Convert.ToString(En_Session.AirResult), objAirResult);
                            return true;
                        }

                        // Otherwise only a higher total fails; with a stored price of 5000, a
                        // total of 5200 throws "Price Mismatch", while 5000 or 4800 passes.
                        if (objAirResult.Indigo_Price < cost)
                            throw new Exception("Price Mismatch");
                    }
                    else if (res.BookingUpdateResponseData.Error != null && !String.IsNullOrEmpty(res.BookingUpdateResponseData.Error.ErrorText))
                    {
                        string Err = (res.BookingUpdateResponseData.Error.ErrorText).ToString();
                        // The Indigo session is cleared before the service's error text is thrown,
                        // and the same happens for a null response below.
                        IndigoSession.Clear();
                        throw new Exception(Err);
                    }
                }
                else
                {
                    IndigoSession.Clear();
                    throw new Exception("sellResponse is NULL");
                }
                // This return is also reached when Success is null and no error text is present.
                return true;
            }
            catch (Exception ex)
            {
                // Every exception in this block, including "Price Mismatch" and the service's
                // error text, reaches the caller as a Res_Parsing error that wraps the original
                // message.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Res_Parsing, MethodBase.GetCurrentMethod(), ex, Convert.ToString(En_Provider.Indigo)));
            }
        }
    }
}
