/*
 * Drives the booking steps for a flight result held in the web session: pricing the chosen
 * itinerary, creating the PNR from passenger details, ticketing, recording card payment receipts,
 * and checking for a PNR that is already stored. The methods share state through session keys
 * rather than return values. The AirResult entry is read, changed and written back by nearly every
 * method, next to the CreditCard, PassengerDetailsRequest, PNR_info and agency entries.
 * Book_Ticket calls AddUpdate_UCCF_CCDetail_ToPG_Receipt on both its success and failure paths.
 * Most failures are logged and rethrown as a wrapped exception carrying a custom error message.
 */
using CacheManager;
using VALDEDOR.Users;
using VALDEDOR.WebService;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static ObbeMex.AirServiceWS;
using ObbeMex.BookingInsurance;
using Microsoft.AspNetCore.Http;
using SabreWebservices = TalviNex.SabreWebservices;
using VALDEDOR.Users;
namespace VALDEDOR.Air
{
    public static partial class AirBookingsBL
    {
        /// <summary>
        /// Checks that the result can be booked, then, for the three supplier cases tested below,
        /// reprices the session copy of the result and stores it back in session. For other
        /// suppliers nothing after the bookability check runs.
        /// </summary>
        public static void Book_Itineraries(SabreWebservices.AirResult objAirResult)
        {
            try
            {
                AirServiceWS.IsBookable(objAirResult);
                // Reads the bundle-fare setting as an integer. A missing or empty setting counts
                // as "0", so the flag is off; a non-numeric value throws and is wrapped by the
                // catch below.
                bool isBundleActive=Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Sabre_IsBundleFareActive"))?"0": Shared.Value("Sabre_IsBundleFareActive"))==1?true:false;
                // The third case applies only while the bundle-fare setting is on.
                if (objAirResult.Supplier == Convert.ToString(En_Provider.Amadeus) || objAirResult.Supplier==En_Provider.VerteilStandAlone.ToString() || (isBundleActive && objAirResult.Supplier==En_Provider.Sabre.ToString()))
                {
                    //current result
                    objAirResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>((En_Session.AirResult.ToString()));
                    // The session copy, not the argument, is repriced from here on. It goes into a
                    // one-element list because the currency and service-fee helpers take a list.
                    var res = new List<SabreWebservices.AirResult>() { objAirResult };
                    AirSearchBL.SetCurrencyConvertToAirResult(res);
                    AirServiceRuleBL.ApplyServiceFee(res);

                    // Takes the element back out of the list so that the later steps use whatever
                    // the helpers left in slot zero.
                    objAirResult = res[0];
                    // The operator defaults to "+" when the session amount has no sign or percent
                    // character.
                    string operatorCode = "+";
                    string value = String.Format("{0}", HttpContextHelper.Current.Session.GetString("amount"));
                    string value1 = String.Format("{0}", HttpContextHelper.Current.Session.GetString("amount"));
                    value1 = value1.Replace(" ", "");
                    // An empty or missing "amount" session value skips the sub-agent fee entirely;
                    // the result is still saved at the end.
                    if (value1 != "")
                    {
                        // Branch order matters: signed percentages are tested before plain signs.
                        // For example, "-5%" gives operator "-%" and value "5"; " +10" has its
                        // spaces stripped to "+10" and gives "+" and "10"; "12" matches no branch
                        // and keeps "+" with value "12".
                        if (value1.IndexOf('-') >= 0 && value1.IndexOf('%') >= 0)
                        {
                            operatorCode = "-%";
                            value1.Replace("-", "").Replace("%", "");
                            value = value1.Replace("-", "").Replace("%", "");
                        }
                        else if (value1.IndexOf('+') >= 0 && value1.IndexOf('%') >= 0)
                        {
                            operatorCode = "+%";
                            value1.Replace("+", "").Replace("%", "");
                            value = value1.Replace("+", "").Replace("%", "");
                        }
                        else if (value1.IndexOf('-') >= 0)
                        {
                            operatorCode = "-";
                            value1.Replace("-", "");
                            value = value1.Replace("-", "");
                        }
                        else if (value1.IndexOf('+') >= 0)
                        {
                            operatorCode = "+";
                            value1.Replace("+", "");
                            value = value1.Replace("+", "");
                        }
                        else if (value1.IndexOf('%') >= 0)
                        {
                            operatorCode = "%";
                            value1.Replace("%", "");
                            value = value1.Replace("%", "");
                        }



                        // Throws if the stripped text is not a decimal number, for example "abc"
                        // or "5%%x"; the catch below then logs the error and wraps it.
                        decimal sub_agent_fee = Convert.ToDecimal(value);
                        SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                        // The repriced result is written to session first, because this call
                        // receives only the fee, a zero and the operator, not the result itself.
                        // Its return value replaces the local result.
                        objAirResult = AirSubAgentFeeBL.CalculateAgentFeelevel2(sub_agent_fee, 0, operatorCode);
                    }
                    // Runs with or without a sub-agent fee, so the session always ends up holding
                    // the repriced result for these suppliers.
                    SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Book_Itineraries", ex);
                // Every failure in this method, including parsing errors, surfaces to the caller
                // as a new exception typed as a database error, built with the current method's
                // details.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.DataBase, MethodBase.GetCurrentMethod(), ex));
            }
        }
        /// <summary>
        /// Creates the PNR and returns the booking call's result unchanged. Commission handling
        /// after that only affects non-cash payments for one supplier.
        /// </summary>
        public static bool PostPassengerDetails(SabreWebservices.PassengerDetailsRequest objPassengerDetailsRequest)
        {

            SabreWebservices.AirResult objAirResult = null;
            try
            {

                // The booking call is expected to leave an AirResult in session, because the
                // Supplier check below reads it without a null test.
                var isBooked = AirServiceWS.BookPNR(objPassengerDetailsRequest);
                objAirResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>((En_Session.AirResult.ToString()));

                // check it's not cash booking
                if (objPassengerDetailsRequest.PaymentType != En_PaymentType.CASH)
                {
                    // Commission is set on a freshly read session copy wrapped in a one-element
                    // list, the same list shape the search helpers use.
                    if (objAirResult.Supplier == Convert.ToString(En_Provider.TravelPort))
                    {
                        var ifares = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(En_Session.AirResult.ToString());
                        var ress = new List<SabreWebservices.AirResult>() { ifares };
                        AirSearchBL.SetCommission(ress);
                    }
                }
                return isBooked;

            }
            catch (Exception ex)
            {

                // The log message starts with the PNR from session and then adds the inner
                // exception's message when there is one, otherwise the outer message. The error is
                // logged and then rethrown wrapped.
                string msg = "PNR no. : " + SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>((En_Session.AirResult.ToString())).PNRNo;
                msg += (ex.InnerException == null) ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.BookingError, msg, true, ex);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.DataBase, MethodBase.GetCurrentMethod(), ex));
            }
        }

        /// <summary>
        /// Same flow as PostPassengerDetails, but it first loads the sub-agency and corporate
        /// records named in session and books through BookPNRV1 with the given itinerary. It also
        /// writes the commissioned result back to session.
        /// </summary>
        public static bool PostPassengerDetailsV1(SabreWebservices.PassengerDetailsRequest objPassengerDetailsRequest,SabreWebservices.Air.Itinerary ObjItinerary)
        {

            SabreWebservices.AirResult objAirResult = null;
            try
            {
                int SubAgencyId = 0;
                int CorporateId = 0;
                // An id stays 0 when its session key is absent, which skips the matching lookup. A
                // present but non-numeric value throws and is handled by the catch.
                if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                {
                    SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()));
                }
                if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                {
                    CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                }
                if (SubAgencyId > 0)
                {
                    var objSubAgency = SubAgencyBL.FetchByIdFromView(SubAgencyId);
                    SessionHelper.SetObjectAsJson(En_Session.vw_SubAgency.ToString(), objSubAgency);
                }
                if (CorporateId > 0)
                {
                    var objCorporate = CorporateBL.FetchCorporateListAutocompleteById(CorporateId);
                    SessionHelper.SetObjectAsJson(En_Session.vw_Corporate.ToString(), objCorporate);
                    var Corporate = CorporateBL.GetGLAccountNo(CorporateId);
                    SessionHelper.SetObjectAsJson(En_Session.Corporate.ToString(), Corporate);
                    // The cached queue entry is removed before the lookup, so a queue stored by an
                    // earlier call is not left behind when this corporate has none. It is re-added
                    // only for a non-null, non-empty queue.
                    CacheFactory.Instance.StaticCache.Remove(TalviNex.En_CacheKEY.CorporatesQueueTaken.ToString());
                    var objCustomerWiseQueue = CustomerWiseQueueBL.FetchCustomerWiseQueue(CorporateId);
                    if(objCustomerWiseQueue!=null && objCustomerWiseQueue.Count()>0)
                    {
                        CacheFactory.Instance.StaticCache.Add(En_CacheKEY.CorporatesQueueTaken.ToString(), objCustomerWiseQueue);
                    }
                }
                // Agency and corporate details are placed in session before this call, so they are
                // in place when the PNR is created.
                var isBooked = AirServiceWS.BookPNRV1(objPassengerDetailsRequest,ObjItinerary);
                objAirResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>((En_Session.AirResult.ToString()));

                // check it's not cash booking
                if (objPassengerDetailsRequest.PaymentType != En_PaymentType.CASH)
                {
                    if (objAirResult.Supplier == Convert.ToString(En_Provider.TravelPort))
                    {
                        var ifares = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(En_Session.AirResult.ToString());
                        var ress = new List<SabreWebservices.AirResult>() { ifares };
                        AirSearchBL.SetCommission(ress);
                        // Stores the commissioned copy back, so later steps such as Book_Ticket
                        // read the updated values.
                        SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), ress[0]);
                    }
                }
                return isBooked;

            }
            catch (Exception ex)
            {

                string msg = "PNR no. : " + SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>((En_Session.AirResult.ToString())).PNRNo;
                msg += (ex.InnerException == null) ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.BookingError, msg, true, ex);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.DataBase, MethodBase.GetCurrentMethod(), ex));
            }
        }

        /// <summary>
        /// Runs only when a credit card is in session. If the session result already has a receipt
        /// id, only the approval code and amount are updated on that receipt; otherwise a new
        /// receipt is inserted and its id is saved on the result.
        /// </summary>
        public static void AddUpdate_UCCF_CCDetail_ToPG_Receipt()
        {


            if (HttpContextHelper.Current.Session.GetString(En_Session.CreditCard.ToString()) != null)
            {
                var objCard = SessionHelper.GetObjectFromJson<SabreWebservices.CreditCard>(En_Session.CreditCard.ToString());
                var objAirResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(En_Session.AirResult.ToString());
                // Because the new id is written back to session further down, a second call for
                // the same booking updates the receipt instead of inserting another one.
                if (objAirResult.PG_ReceiptId > 0)
                {
                    PG_RecieptBL.Update(new PG_Receipt()
                    {
                        PG_ReceiptId = objAirResult.PG_ReceiptId,
                        UCCF_ApprovalCode = objCard.ApprovalCode,
                        UCCF_Amount = objCard.Amount
                    });
                }
                else
                {
                    // Receipt and transaction numbers start empty and the gateway amount starts at
                    // zero; only the card approval code and amount are filled from the card.
                    PG_Receipt model = new PG_Receipt();
                    try
                    {

                        model.IPAddress = Utility.GetClientIPAddress();
                        model.BookingDevice = CommonBL.GetRequestDevice();
                        model.Air_UccfSupportOn = objAirResult.Is_UCCF_Supported;
                        model.BookingType = Convert.ToString(En_STP_Module.Air);
                        model.Air_PNRNo = objAirResult.PNRNo;
                        model.PG_ReceiptNo = "";
                        model.PG_TransactionNo = "";
                        model.PG_Amount = 0;
                        model.UCCF_ApprovalCode = objCard.ApprovalCode;
                        model.UCCF_Amount = objCard.Amount;
                        model.CurrencyCode = OBVATOStaticData.ST_Currency;
                        var passengerDetailsRequest = SessionHelper.GetObjectFromJson<SabreWebservices.PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                        model.EmailAddress = passengerDetailsRequest.Email;
                        // The main person name is taken from the first passenger only, so an empty
                        // passenger list throws here and is caught below.
                        model.MainPersonName = passengerDetailsRequest.PassengerDetails[0].FirstName + " " + passengerDetailsRequest.PassengerDetails[0].SurName;
                        model.Is_Sent_BookingFailed_Notification = false;
                        model.CollectedOn = DateTime.Now;
                    }
                    catch (Exception ex)
                    {
                        Log.Error("AddUpdate_UCCF_CCDetail_ToPG_Receipt", ex);
                    }
                    finally
                    {
                        // Inside finally, the insert happens even when filling the fields above
                        // threw, using whatever fields were set before the error. The returned id
                        // is stored on the session result.
                        int PG_ReceiptId = PG_RecieptBL.Add(model);
                        objAirResult.PG_ReceiptId = PG_ReceiptId;
                        SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                    }
                }
            }
        }

        /// <summary>
        /// Tickets the booked PNR unless ticketing is blocked, then runs follow-up tasks: refund
        /// protection, reward points, clearing the card number, receipt recording, meal code
        /// cleanup and booking insertion. It returns whether ticketing counted as done.
        /// </summary>
        public static bool Book_Ticket()
        {
            bool isTicketed = true;
                // These two settings are parsed before the try, so a non-numeric value throws
                // straight to the caller without the PNR logging below.
                int vccApply = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("VCC_IsActive")) ? "0" : Shared.Value("VCC_IsActive"));
                int allsupplierblocktktenable = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("BlockTicketing_AllSupplier")) ? "0" : Shared.Value("BlockTicketing_AllSupplier"));
            try
            {
                bool blockTicketingEnable = false;
                //block ticketing
                if (ConfigurationAccessor.Configurations.GetSection("AppSettings:BlockTicketingEnable") != null && !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:BlockTicketingEnable").Value))
                {
                    // A config value that is not "true" or "false" throws here, and the outer
                    // catch then handles it.
                    blockTicketingEnable = Convert.ToBoolean(ConfigurationAccessor.Configurations.GetSection("AppSettings:BlockTicketingEnable").Value);
                }
                SabreWebservices.AirResult AirResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(TalviNex.En_Session.AirResult.ToString());
                string BounzStatus = string.IsNullOrEmpty(ObbeMex.Shared.Value("BounzPoint_IsActive")) ? "0" : ObbeMex.Shared.Value("BounzPoint_IsActive");
                // Any one of these conditions skips the ticketing call but still reports success:
                // the config block flag, the all-supplier block setting, or the points setting
                // being on while a points amount was applied and redemption has not completed.
                if (blockTicketingEnable || allsupplierblocktktenable==1 || (BounzStatus == "1" && AirResult.BounzAppliedAmount > 0 && !AirResult.BounzRedeemStatus))
                {
                    isTicketed = true;
                }
                else
                {
                    // Only this path actually asks the service to issue tickets; its result
                    // decides every follow-up step that needs a ticketed booking.
                    isTicketed = AirServiceWS.BookTicket();
                }

                #region Adding Card Details
                try
                {
                    if (isTicketed && vccApply == 1)
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.CreditCard.ToString()) != null)
                        {
                            var objCard = SessionHelper.GetObjectFromJson<SabreWebservices.CreditCard>(En_Session.CreditCard.ToString());
                        }

                    }
                }
                catch (Exception ex) { }
                #endregion

                #region After Booking Tasks

                List<SabreWebservices.AirResult> ress = new List<SabreWebservices.AirResult>();
                // Re-reads the result from session, because the ticketing call may have updated it
                // there.
                AirResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(En_Session.AirResult.ToString());
                ress.Add(AirResult);
                AirResult = ress[0];
                int ReftotectStatus = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("RefundProtect_IsActive")) ? "0" : Shared.Value("RefundProtect_IsActive"));
                // Refund protection is booked only for a ticketed booking and only while its
                // setting is exactly 1.
                if (isTicketed && ReftotectStatus == 1)
                {
                    RefundbookingServiceWS.BookRefundBookingForFlight();
                   
                }

               
                string otpIsActive = string.IsNullOrEmpty(Shared.Value("Reward_IsActive")) ? "0" : Shared.Value("Reward_IsActive").ToString();
                if (otpIsActive == "1")
                {
                    if (isTicketed)
                    {                        
                        if(HttpContextHelper.Current.Session.GetString(En_Session.vw_Users.ToString())!=null)
                        {
                            var vw_Users = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.vw_Users.ToString());
                            // Loyalty points are added only for a logged-in user whose group type
                            // is "WLK", keyed by the user's mobile number. The points balance is
                            // fetched and cached only when adding the transaction succeeds.
                            if (vw_Users.GroupType != null && vw_Users.GroupType == "WLK")
                            {
                                // for reward
                                bool result = ObbeMex.Reward.AddTransaction.AddLoyaltyTransaction(vw_Users.Mobile, TalviNex.En_STP_Module.Air.ToString());
                                if (result)
                                {
                                    var PointsResult = ObbeMex.Reward.AvailablePoints.CheckAvailablePoints(vw_Users.Mobile);
                                    SessionHelper.SetObjectAsJson(En_Session.vw_LoyaltyTransaction.ToString(), PointsResult);
                                }
                            }
                        }                                              
                    }
                }

                // Overwrites the card number in the session copy once ticketing has been
                // attempted, whatever the outcome. The other card fields, such as the approval
                // code and amount used for the receipt, are kept.
                var objCC = SessionHelper.GetObjectFromJson<SabreWebservices.CreditCard>(En_Session.CreditCard.ToString());
                if (objCC != null)
                {
                    objCC.CardNumber = "000000000000000";
                    SessionHelper.SetObjectAsJson(En_Session.CreditCard.ToString(), objCC);
                }

                // A failed ticketing is logged with its PNR but does not throw; the method goes on
                // and returns false.
                if (!isTicketed)
                {
                    ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.BookingError, "PNR no. : " + SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>((En_Session.AirResult.ToString())).PNRNo, true);
                }

                try
                {
                    // Errors from here to the end of this block are only logged, so they never
                    // change the ticketing result that is returned.
                    AddUpdate_UCCF_CCDetail_ToPG_Receipt();

                    SabreWebservices.Air.PNR_info objInfo = SessionHelper.GetObjectFromJson<SabreWebservices.Air.PNR_info>(En_Session.PNR_info.ToString());
                    SabreWebservices.PassengerDetailsRequest objpassengerdetrq = SessionHelper.GetObjectFromJson<SabreWebservices.PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                    SabreWebservices.AirResult objResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(En_Session.AirResult.ToString());
                    // For this one supplier the class list is reset to empty before names are
                    // filled in. The list wraps the same object, so objResult itself is changed.
                    if (objResult.Supplier == Convert.ToString(En_Provider.Verteil))
                    {
                        List<SabreWebservices.AirResult> ifares = new List<SabreWebservices.AirResult>() { objResult };
                        ifares[0].ClassList = new List<string>();
                        AirSearchBL.SetNamesToAirResult(ifares);
                    }
                    // Every ticket on every passenger is marked as new before the request is saved
                    // back to session.
                    if (objpassengerdetrq != null && objpassengerdetrq.PassengerDetails.Count > 0)
                    {
                        foreach (var ssr in objpassengerdetrq.PassengerDetails)
                        {
                            if (ssr.PNR_Ticket_List != null && ssr.PNR_Ticket_List.Count > 0)
                            {
                                foreach (var item in ssr.PNR_Ticket_List)
                                {
                                    item.IsNewTicket = true;
                                }
                            }
                        }
                    }
                    foreach(var flightDetails in objResult.AirResultFromTo)
                    {
                        foreach(var flightbreakup in flightDetails.FlightDetails)
                        {
                            if(!string.IsNullOrEmpty(flightbreakup.MealStatusCode))
                            {
                                // Meal codes are rewritten only for suppliers outside this list;
                                // for the listed ones the stored string is left as it is.
                                if (!(objResult.Supplier == En_Provider.GoAir.ToString() || objResult.Supplier == En_Provider.Indigo.ToString() || objResult.Supplier == En_Provider.Spicejet.ToString() || objResult.Supplier == En_Provider.AirAsia.ToString() || objResult.Supplier == En_Provider.TruJet.ToString() || objResult.Supplier == En_Provider.AirIndiaExpress.ToString() || objResult.Supplier == En_Provider.MystiFly.ToString() || objResult.Supplier == En_Provider.CreativeNewReliance.ToString() || objResult.Supplier == En_Provider.FlyDubai.ToString() || objResult.Supplier == En_Provider.NDC_6E_V2.ToString() || objResult.Supplier == En_Provider.VerteilStandAlone.ToString() || objResult.Supplier == En_Provider.Amadeus.ToString() || objResult.Supplier==En_Provider.SuprtShare.ToString() || objResult.Supplier==En_Provider.Akasa.ToString() || objResult.Supplier==En_Provider.Sabre_Air_Works.ToString()  || objResult.Supplier == En_Provider.Mystifly_ND.ToString() || objResult.Supplier == En_Provider.AirArabia.ToString() || objResult.Supplier == En_Provider.Flynas.ToString() || objResult.Supplier == En_Provider.SalamAir.ToString()))
                                {
                                    List<string> updatedmeals = new List<string>();
                                    // Each comma-separated entry is read as dash-separated parts,
                                    // with the flight number in part 0; only entries for this
                                    // segment's flight are kept. An entry that matches the flight
                                    // but has fewer than four parts throws, and the block's catch
                                    // logs it.
                                    foreach (var x in flightbreakup.MealStatusCode.Split(',').ToList())
                                    {
                                        if (x.Split('-')[0] == flightbreakup.FlightNo)
                                        {
                                            if (!string.IsNullOrEmpty(x.Split('-')[1]) && !string.IsNullOrEmpty(x.Split('-')[3]))
                                            {
                                                // Keeps parts 1 to 3, with a dash only after part 1.
                                                // For example, "101-VG-HK-1" on flight 101 becomes
                                                // "VG-HK1", and entries whose part 1 or part 3 is
                                                // empty are dropped.
                                                updatedmeals.Add(x.Split('-')[1] + "-" + x.Split('-')[2] + x.Split('-')[3]);
                                            }
                                        }
                                    }
                                    // Grouping removes repeated codes while keeping the first-seen
                                    // order, so "VG-HK1,VG-HK1,CH-HK1" becomes "VG-HK1,CH-HK1". If
                                    // no entry matches, the field becomes an empty string.
                                    flightbreakup.MealStatusCode = string.Join(",", updatedmeals.GroupBy(x1 => x1).Select(x1 => x1.First()));


                                }
                            }
                            
                        }
                    }

                    // All three objects changed above are written back, so later pages read the
                    // updated meal codes, names and ticket flags.
                    SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objResult);
                    SessionHelper.SetObjectAsJson(En_Session.PNR_info.ToString(), objInfo);
                    SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objpassengerdetrq);


                    if (isTicketed)
                    {
                        var hasb2bb2b = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_EnableGSA")) ? "0" : Shared.Value("B2B_EnableGSA"));

                        // The staff-specific insert needs the setting to equal 1, and both a
                        // sub-agency id and a staff id in session that are greater than zero.
                        if (hasb2bb2b == 1)
                        {
                            if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString()) != null)
                            {
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString())) > 0)
                                {
                                    if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.GSAStaffId.ToString()) != null)
                                    {
                                        if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.GSAStaffId.ToString())) > 0)
                                        {
                                            int staff_id = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.GSAStaffId.ToString()));
                                            if (staff_id > 0)
                                            {
                                                InsertAirBooking(false, "", null, staff_id);
                                                WhatsappBL.WhatsappNotify(En_STP_Module.Air.ToString());
                                            }

                                        }
                                    }
                                }

                            }

                        }
                        // Runs for every ticketed booking with staff id 0, after the
                        // staff-specific insert above whenever that one ran.
                        InsertAirBooking(false, "", null, 0);
                        WhatsappBL.WhatsappNotify(En_STP_Module.Air.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // Logged only; the method still returns the ticketing result computed earlier.
                    Log.Error("Error in Book_Ticket", ex);

                }
                #endregion

                return isTicketed;

            }
            catch (Exception ex)
            {

                // On any uncaught error, the failure is logged with the PNR and the card receipt
                // is still recorded before the price is adjusted and the exception is rethrown.
                string msg = "PNR no. : " + SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>((En_Session.AirResult.ToString())).PNRNo;
                msg += (ex.InnerException == null) ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.BookingError, msg, true, ex);

                AddUpdate_UCCF_CCDetail_ToPG_Receipt();

                SabreWebservices.AirResult objResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(En_Session.AirResult.ToString());
                // The price adjustment is skipped when no agent role is in session and when the
                // role is "WLK".
                if (HttpContextHelper.Current.Session.GetString(En_Session.AgentRole.ToString()) != null)
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.AgentRole.ToString()).ToString() != "WLK")
                    {
                        // Takes the payment-gateway fee out of the net price and makes the gateway
                        // amount equal to the result. For example, a net price of 1050 with a fee
                        // of 50 becomes net 1000, gateway amount 1000 and fee 0.
                        objResult.NetPrice = objResult.NetPrice - objResult.PG_ServiceFee;
                        objResult.PG_Amount = objResult.NetPrice;
                        objResult.PG_ServiceFee = 0;
                    }
                }
                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objResult);
                // The adjusted result is saved before rethrowing, so the caller sees the reduced
                // price in session.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.DataBase, MethodBase.GetCurrentMethod(), ex));
            }
        }


        /// <summary>
        /// Reports whether the session result's PNR already has at least one row in BookMaster. It
        /// returns false on any error, including a missing session result, so a failed check reads
        /// the same as "not a duplicate".
        /// </summary>
        public static bool Is_Duplicate_Process()
        {
            try
            {
                SabreWebservices.AirResult objAirResult = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>((En_Session.AirResult.ToString()));
                using (STPEntities objdb = new STPEntities())
                {
                    // Counts matching rows inside a using block, so the database context is
                    // disposed even on the early return below.
                    var Count_elements=objdb.BookMaster.Where(w => w.PNRNo == objAirResult.PNRNo).Count();
                    if(Count_elements>0)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch(Exception ex)
            {
                Log.Error("Error in Is_Duplicate_Process", ex);
                return false;
            }
        } 
        


    }

}
