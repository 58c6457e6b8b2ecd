/*
 * Confirms a hotel reservation held in the user's session by passing the deserialized
 * Hotel_Search_RQ to one supplier call. The call is chosen by matching the request's
 * CurrentServiceCode against a per-supplier code constant whose IsActive setting is 1. The
 * branches shown here write their results back to the session: the request under Hotel_Search_RQ,
 * which is read again after dispatch, and a confirmation number under HotelGTATransactionNo. A
 * second stage copies that number into the SearchDetails row for the request's SearchId, saves the
 * booking, sends a notification and, in corporate approval flows, updates the trip-planner order.
 * HotelGTATransactionNo is cleared first, so only a number produced during this call reaches the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Transactions;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using static ZentaVik.Log;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using STPSessionHelper;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        /// <summary>
        /// Confirms the reservation held in the session Hotel_Search_RQ with the one enabled
        /// supplier whose code matches CurrentServiceCode. It then writes any supplier confirmation
        /// number to SearchDetails, saves the booking, sends a WhatsApp notice and, for corporate
        /// bookings under approval, updates the trip-planner order. It returns the string "true"
        /// once the save stage has been reached, even if that stage logged an error, and "false"
        /// when InsertHotelBooking reports the booking not saved. If anything
        /// before the save stage throws past the inner handlers (a non-numeric supplier flag, for
        /// example), it returns the message built by CustomErrorMessage instead.
        /// </summary>
        public static string ConfirmBooking()
        {
            try
            {
                // The portal settings supply the company name and bookings email. These are
                // stamped on the request as agent name and agent email before any supplier is
                // called.
                vw_PortalSettings portalSettings = new vw_PortalSettings();
                portalSettings = PortalSettingsBL.PortalSettings_User("");
                // Each supplier switch is read from shared settings and parsed with
                // Convert.ToInt32. Only the value 1 enables a branch below, so "2" or "-1" behave
                // like 0. This switch alone defaults to 1 when the setting is missing or empty, so
                // this supplier stays enabled unless it is set to 0. A non-numeric value such as
                // "yes" throws FormatException before anything is dispatched.
                int isDOTW = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DOTW_IsActive")) ? "1" : ObbeMex.Shared.Value("DOTW_IsActive"));
                // The remaining switches default to 0, so a supplier whose setting is absent is
                // treated as disabled.
                int isGTA = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("GTA_IsActive")) ? "0" : ObbeMex.Shared.Value("GTA_IsActive"));
                int isLOH = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LOH_IsActive")) ? "0" : ObbeMex.Shared.Value("LOH_IsActive"));
                int isWTS = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("WTS_IsActive")) ? "0" : ObbeMex.Shared.Value("WTS_IsActive"));
                int isELP = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("ELP_IsActive")) ? "0" : ObbeMex.Shared.Value("ELP_IsActive"));
                int isSABRE = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("SabreHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("SabreHotel_IsActive"));
                int is24X7 = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("24x7_IsActive")) ? "0" : ObbeMex.Shared.Value("24x7_IsActive"));
                int isYalago = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Yalago_IsActive")) ? "0" : ObbeMex.Shared.Value("Yalago_IsActive"));
                int isViaCom = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("ViaCom_IsActive")) ? "0" : ObbeMex.Shared.Value("ViaCom_IsActive"));
                int isTBOHotel = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TBOHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("TBOHotel_IsActive"));
                int isHotelBeds = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("HotelBeds_IsActive")) ? "0" : ObbeMex.Shared.Value("HotelBeds_IsActive"));
                int isTeamAmerica = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TeamAmerica_Isactive")) ? "0" : ObbeMex.Shared.Value("TeamAmerica_Isactive"));
                int isHooJooZat = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("HooJooZat_Isactive")) ? "0" : ObbeMex.Shared.Value("HooJooZat_Isactive"));
                int isBooking = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Booking_IsActive")) ? "0" : ObbeMex.Shared.Value("Booking_IsActive"));
                int isGTE = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("GTE_IsActive")) ? "0" : ObbeMex.Shared.Value("GTE_IsActive"));
                int isRestel = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Restel_IsActive")) ? "0" : ObbeMex.Shared.Value("Restel_IsActive"));
                int isW2M = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("W2M_IsActive")) ? "0" : ObbeMex.Shared.Value("W2M_IsActive"));
                int isIrix = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Irix_IsActive")) ? "0" : ObbeMex.Shared.Value("Irix_IsActive"));
                int isHotelsell = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Hotelsell_IsActive")) ? "0" : ObbeMex.Shared.Value("Hotelsell_IsActive"));
                int isRatesPro = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RatesPro_IsActive")) ? "0" : ObbeMex.Shared.Value("RatesPro_IsActive"));
                int isDWT = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DWT_IsActive")) ? "0" : ObbeMex.Shared.Value("DWT_IsActive"));
                int isOBVATOHotel = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("OBVATOHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("OBVATOHotel_IsActive"));
                int isTravelGateX = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelGateX_IsActive")) ? "0" : ObbeMex.Shared.Value("TravelGateX_IsActive"));
                int isMultireisenHotel = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("MultireisenHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("MultireisenHotel_IsActive"));
                int isIrixHotel = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("IrixHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("IrixHotel_IsActive"));
                int isRezLive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RezLive_IsActive")) ? "0" : ObbeMex.Shared.Value("RezLive_IsActive"));
                int isExpedia = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Expedia_IsActive")) ? "0" : ObbeMex.Shared.Value("Expedia_IsActive"));
                int isDidaTravel = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DidaTravel_IsActive")) ? "0" : ObbeMex.Shared.Value("DidaTravel_IsActive"));
                // This switch shares the manual booking code with the Hotelsell switch. The two
                // branches below are told apart by IsDataEntry_Hotel on the request: false selects
                // Hotelsell and true selects data entry.
                int isDataEntry_ManualHotel = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DataEntry_ManualHotel")) ? "0" : ObbeMex.Shared.Value("DataEntry_ManualHotel"));
                int isITrip = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("ITrip_IsActive")) ? "0" : ObbeMex.Shared.Value("ITrip_IsActive"));
                int isHotelaat = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Hotelaat_IsActive")) ? "0" : ObbeMex.Shared.Value("Hotelaat_IsActive"));
                int isBondai = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Bondai_IsActive")) ? "0" : ObbeMex.Shared.Value("Bondai_IsActive"));
                int isTripathon = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Tripathon_IsActive")) ? "0" : ObbeMex.Shared.Value("Tripathon_IsActive"));
                int isRateHawk = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RateHawk_IsActive")) ? "0" : ObbeMex.Shared.Value("RateHawk_IsActive"));
                int isHotelRack = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("HotelRack_IsActive")) ? "0" : ObbeMex.Shared.Value("HotelRack_IsActive"));
                int isSbravetec = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Sbravetec_IsActive")) ? "0" : ObbeMex.Shared.Value("Sbravetec_IsActive"));
                int isWithinEarth = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("WithinEarth_IsActive")) ? "0" : ObbeMex.Shared.Value("WithinEarth_IsActive"));
                int isFly4All = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Fly4AllHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("Fly4AllHotel_IsActive"));
                int isTravelPort = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelPortHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("TravelPortHotel_IsActive"));
                int isRateTiger = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RateTiger_IsActive")) ? "0" : ObbeMex.Shared.Value("RateTiger_IsActive"));
                int isLemonde = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Lemonde_IsActive")) ? "0" : ObbeMex.Shared.Value("Lemonde_IsActive"));
                int isGRN = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("GRN_IsActive")) ? "0" : ObbeMex.Shared.Value("GRN_IsActive"));
                int isAlmosafer = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Almosafer_IsActive")) ? "0" : ObbeMex.Shared.Value("Almosafer_IsActive"));
                int isIbyta = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Ibyta_IsActive")) ? "0" : ObbeMex.Shared.Value("Ibyta_IsActive"));
                // These codes are compared with CurrentServiceCode by ordinary string equality,
                // which is case-sensitive. A request code must match a constant exactly, including
                // letter case, for its branch to run.
                string strDOTWCode = OBVATOStaticData.DOTWCode;
                string strGTACode = OBVATOStaticData.GTACode;
                string strLOHCode = OBVATOStaticData.LOHCode;
                string strGTECode = OBVATOStaticData.GTECode;
                string strWTSCode = OBVATOStaticData.WTSCode;
                string strELPCode = OBVATOStaticData.ELPCode;
                string strSABRECode = OBVATOStaticData.SABRECode;
                string str24x7Code = OBVATOStaticData._24x7Code;
                string strYalagoCode = OBVATOStaticData.YalagoCode;
                string strViaComCode = OBVATOStaticData.ViaComCode;
                string strTBOCode = OBVATOStaticData.TBOCode;
                string strHotelBeds = OBVATOStaticData.HotelBeds;
                string strTeamAmerica = OBVATOStaticData.TeamAmerica;
                string strHooJooZat = OBVATOStaticData.HooJooZat;
                string strBooking = OBVATOStaticData.Booking;
                string strRestel = OBVATOStaticData.Restel;
                string strW2MCode = OBVATOStaticData.W2MCode;
                string strIrixCode = OBVATOStaticData.IrixCode;
                string strManualBooking_Hotel = OBVATOStaticData.ManualBooking_Hotel;
                string strRatesPro = OBVATOStaticData.RatesPro;
                string strDWT = OBVATOStaticData.DWT;
                string strOBVATOHotel = OBVATOStaticData.OBVATOHotel;
                string strTravelGateX = OBVATOStaticData.TravelGateX;
                string strMultireisenHotel = OBVATOStaticData.MultireisenHotel;
                string strIrixHotel = OBVATOStaticData.IrixHotel;
                string strRezLive = OBVATOStaticData.RezLive;
                string strExpedia = OBVATOStaticData.Expedia;
                string strDidaTravel = OBVATOStaticData.DidaTravel;
                string strITrip = OBVATOStaticData.ITrip;
                string strHotelaat = OBVATOStaticData.Hotelaat;
                string strBondai = OBVATOStaticData.Bondai;
                string strTripathon = OBVATOStaticData.Tripathon;
                string strRateHawk = OBVATOStaticData.RateHawk;
                string strHotelRack = OBVATOStaticData.HotelRack;
                string strSbravetec = OBVATOStaticData.Sbravetec;
                string strWithinEarth = OBVATOStaticData.WithinEarth;
                string strFly4AllHotel = OBVATOStaticData.Fly4AllHotel;
                string strTravelPort = OBVATOStaticData.TravelPortHotel;
                string strRateTiger = OBVATOStaticData.RateTiger;
                string strLemonde = OBVATOStaticData.Lemonde;
                string strGRN = OBVATOStaticData.GRN;
                string strAlmosafer = OBVATOStaticData.Almosafer;
                string strIbyta = OBVATOStaticData.Ibyta;
                
                bool blnPDFEnable = false;
                // This setting is read as raw text, and only the exact string "1" counts as set.
                // An absent setting (null) or "0" lets supplier dispatch run.
                string strAllSupplierBlockTicketingEnable = ObbeMex.Shared.Value("BlockTicketing_AllSupplier");

                // The flag becomes true only when AppSettings:BlockTicketingEnable holds text that
                // Convert.ToBoolean accepts: "true" or "false" in any letter case, with
                // surrounding spaces allowed. Any other non-empty text throws FormatException,
                // which ends in the outer catch.
                if (ConfigurationAccessor.Configurations.GetSection("AppSettings:BlockTicketingEnable") != null
                        && !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:BlockTicketingEnable").Value))
                {
                    blnPDFEnable = Convert.ToBoolean(ConfigurationAccessor.Configurations.GetSection("AppSettings:BlockTicketingEnable").Value);
                }
                // The number is cleared before dispatch. The save stage writes any non-empty value
                // to SearchDetails, so without this it could pick up a confirmation number left
                // from an earlier booking in the same session.
                HttpContextHelper.Current.Session.Remove(En_Session.HotelGTATransactionNo.ToString());

                // Dispatch is skipped only when BlockTicketingEnable is false or absent and
                // BlockTicketing_AllSupplier is "1". In that case no supplier is called, yet the
                // save stage still runs, so InsertHotelBooking is reached with the request exactly
                // as the session already holds it.
                if (blnPDFEnable == true || strAllSupplierBlockTicketingEnable != "1")
                {
                    try
                    {
                        // The request is taken from the session. If that key holds nothing, the
                        // object is null and the next line throws; the catch after dispatch
                        // handles that like any supplier failure.
                        TalviNex.Hotel.Hotel_Search_RQ objHotel_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                        objHotel_Search_RQ.Agent_Name = portalSettings.CompanyName;
                        objHotel_Search_RQ.Agent_EmailId = portalSettings.Air_FlightBookingsEmail;
                        // Only the first branch whose switch is 1 and whose code equals
                        // CurrentServiceCode runs. When none matches, no supplier is called and
                        // control moves on to the refund-protection check with the request
                        // unchanged.
                        if (isDOTW == 1 && objHotel_Search_RQ.CurrentServiceCode == strDOTWCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isGTA == 1 && objHotel_Search_RQ.CurrentServiceCode == strGTACode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.GTA_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isLOH == 1 && objHotel_Search_RQ.CurrentServiceCode == strLOHCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.LOH_ConfirmBookingv2(objHotel_Search_RQ);
                        }
                        else if (isGTE == 1 && objHotel_Search_RQ.CurrentServiceCode == strGTECode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.GTE_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isW2M == 1 && objHotel_Search_RQ.CurrentServiceCode == strW2MCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.W2M_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isTBOHotel == 1 && objHotel_Search_RQ.CurrentServiceCode == strTBOCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.TBO_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isWTS == 1 && objHotel_Search_RQ.CurrentServiceCode == strWTSCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.WTS_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isELP == 1 && objHotel_Search_RQ.CurrentServiceCode == strELPCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.ELP_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (is24X7 == 1 && objHotel_Search_RQ.CurrentServiceCode == str24x7Code)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS._24x7_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isYalago == 1 && objHotel_Search_RQ.CurrentServiceCode == strYalagoCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Yalago_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isViaCom == 1 && objHotel_Search_RQ.CurrentServiceCode == strViaComCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.ViaCom_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isSABRE == 1 && objHotel_Search_RQ.CurrentServiceCode == strSABRECode)
                        {
                            // With no PNR on the request yet, SABRE_ConfirmBooking is called with
                            // false. With a PNR already present, Sabre_EnhancedHotelBook is used
                            // instead. Either way, the itinerary read below uses SabreHotelPNRNo
                            // as it stands after the call.
                            if (string.IsNullOrEmpty(objHotel_Search_RQ.SabreHotelPNRNo))
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.SABRE_ConfirmBooking(objHotel_Search_RQ, false);
                            }
                            else
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.Sabre_EnhancedHotelBook(objHotel_Search_RQ);
                            }
                                                      
                            // The PCC is looked up among the session's QC attributes by
                            // CaptionType. If the list is null, nothing happens. If it is empty,
                            // has no PCC entry, or the entry's value is empty, the first portal
                            // setting's Air_PNR_QueueNo is taken instead, which requires
                            // ST_PORTAL_SETTINGS to hold at least one item.
                            List<TalviNex.QCAttributeModel.QCAttributeViewModel> oQCAttributes = SessionHelper.GetObjectFromJson< List<TalviNex.QCAttributeModel.QCAttributeViewModel>>(En_Session.QCAttributes.ToString());
                            if (oQCAttributes != null)
                            {
                                string strPCC = string.Empty;
                                if (oQCAttributes.Count > 0)
                                {
                                    TalviNex.QCAttributeModel.QCAttributeViewModel oViewModel = oQCAttributes.FirstOrDefault(x => x.CaptionType == En_QC_CaptionType.PCC.ToString());
                                    if (oViewModel != null)
                                        strPCC = oViewModel.CaptionValue;
                                }
                                if (string.IsNullOrEmpty(strPCC))
                                    strPCC = !string.IsNullOrEmpty(strPCC) ? strPCC : OBVATOStaticData.ST_PORTAL_SETTINGS[0].Air_PNR_QueueNo;
                            }

                            // The response is created up front, so a failed read leaves an empty
                            // response rather than null. The read error is only logged, and the
                            // room loop below still runs against the empty response.
                            ObbeMex.Sabre.Air.TravelItineraryReadRQ.TravelItineraryReadRS objTravelItineraryReadRS = new ObbeMex.Sabre.Air.TravelItineraryReadRQ.TravelItineraryReadRS();
                            try
                            {
                                objTravelItineraryReadRS = ObbeMex.Air.TravelItineraryWS.Read_TravelItinerary(objHotel_Search_RQ.SabreHotelPNRNo, false, false, En_STP_Module.HOTEL.ToString());
                            }
                            catch (Exception ex)
                            {
                                ZentaVik.Log.Error("Error in ConfirmBooking Read_TravelItinerary", ex);
                            }

                            // Every room is matched against every reservation item whose Hotel is
                            // present, by comparing the room's Selected_RoomTypeCode with the
                            // item's rate RoomTypeCode. When two items share a room type, the
                            // later item's values overwrite the earlier ones on that room. Two
                            // rooms of the same type both take their values from the same items.
                            for (int i = 0; i < objHotel_Search_RQ.RoomDetail.Count; i++)
                            {
                                if ((objTravelItineraryReadRS.TravelItinerary.ItineraryInfo != null) && objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems.Count() > 0)
                                {
                                    for (int k = 0; k < objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems.Count(); k++)
                                    {
                                        if (objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel != null)
                                        {
                                            if (objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_RoomTypeCode == objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.RoomRates.Rate.RoomTypeCode)
                                            {
                                                try
                                                {
                                                    // The first confirmation number, when non-empty,
                                                    // becomes the session transaction number that the
                                                    // save stage copies into SearchDetails. With several
                                                    // matched items, the last one stored wins. A null or
                                                    // empty ConfirmationNumber array throws here and is
                                                    // silently ignored, which leaves the number unset.
                                                    string confno = objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.BasicPropertyInfo.ConfirmationNumber[0];
                                                    if (!string.IsNullOrEmpty(confno))
                                                    {
                                                        SessionExtensions.SetString(HttpContextHelper.Current.Session, En_Session.HotelGTATransactionNo.ToString(), confno);
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                                // The PNR is copied for every matched item, even
                                                // when no confirmation number was found above.
                                                objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_SabreHotelPNRNo = objHotel_Search_RQ.SabreHotelPNRNo;
                                                // Guarantee is a string, so Count() gives its
                                                // character count. Ten characters starting at index
                                                // 2 are replaced by X's to mask them:
                                                // "AB1234567890CD" becomes "ABXXXXXXXXXXCD". Remove
                                                // needs at least 12 characters. A shorter, non-empty
                                                // guarantee throws ArgumentOutOfRangeException,
                                                // which is not caught here and ends in the catch
                                                // after dispatch.
                                                if (objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.Guarantee != null && objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.Guarantee.Count() > 0)
                                                {
                                                    string str = objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.Guarantee;
                                                    StringBuilder stringBuilder = new StringBuilder(str);
                                                    stringBuilder.Remove(2, 10);
                                                    stringBuilder.Insert(2, "XXXXXXXXXX");
                                                    str = stringBuilder.ToString();
                                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_SabrePaymentText = str;
                                                }
                                                if (objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.RoomRates != null)
                                                {
                                                    // The approximate total is stored as the
                                                    // AmountAndCurrency text without being parsed into a
                                                    // number.
                                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_SabreHotelAmountText = objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.RoomRates.Rate.HotelTotalPricing.ApproximateTotal.AmountAndCurrency;
                                                }
                                                if (objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.Status != null)
                                                {
                                                    // The status code is translated through
                                                    // STPFunctions.StatusCodes by key. A code with no
                                                    // entry yields FirstOrDefault's default, so no
                                                    // status text is set.
                                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_SabreHotelStatus = ZentaVik.STPFunctions.StatusCodes().Where(d => d.Key == objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.Status).Select(d => d.Value).FirstOrDefault();
                                                }
                                                if (objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.BasicPropertyInfo != null)
                                                {
                                                    if (objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.BasicPropertyInfo.ContactNumbers != null)
                                                    {
                                                        if (objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.BasicPropertyInfo.ContactNumbers.Count() > 0)
                                                        {
                                                            // Only the phone of the first contact number is
                                                            // kept.
                                                            objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_SabreHotelPhone = objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.BasicPropertyInfo.ContactNumbers[0].Phone;
                                                        }
                                                    }

                                                    if (objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.BasicPropertyInfo.ConfirmationNumber != null)
                                                    {
                                                        // The first confirmation number serves as both the
                                                        // booking reference and the booking code for this
                                                        // room.
                                                        objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_BookingReferenceNo = objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.BasicPropertyInfo.ConfirmationNumber[0];
                                                        objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_BookingCode = objTravelItineraryReadRS.TravelItinerary.ItineraryInfo.ReservationItems[k].Hotel.BasicPropertyInfo.ConfirmationNumber[0];
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    
                                }
                            }
                        }
                        else if (isHotelBeds == 1 && objHotel_Search_RQ.CurrentServiceCode == strHotelBeds)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.HotelBeds_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isTeamAmerica == 1 && objHotel_Search_RQ.CurrentServiceCode == strTeamAmerica)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.TeamAmerica_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isHooJooZat == 1 && objHotel_Search_RQ.CurrentServiceCode == strHooJooZat)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.HooJooZat_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isBooking == 1 && objHotel_Search_RQ.CurrentServiceCode == strBooking)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Booking_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isRestel == 1 && objHotel_Search_RQ.CurrentServiceCode == strRestel)
                        {
                            // The reservation call is made only if the pre-reservation left a
                            // Restel_BookingReferenceNo on the request. An exception from either
                            // call is logged here and rethrown to the dispatch catch, so it is
                            // logged a second time there.
                            try
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.Restel_PreReservation(objHotel_Search_RQ);
                                if (!string.IsNullOrEmpty(objHotel_Search_RQ.Restel_BookingReferenceNo))
                                {
                                    ObbeMex.Hotel.Hotel_ConfirmBookingWS.Restel_Reservation(objHotel_Search_RQ);
                                }
                            }
                            catch (Exception ex)
                            {
                                ZentaVik.Log.Error("Error in ConfirmBooking Restel_PreReservation", ex);
                                throw;
                            }
                           
                        }
                        else if (isIrix == 1 && objHotel_Search_RQ.CurrentServiceCode == strIrixCode)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Irix_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isHotelsell == 1 && objHotel_Search_RQ.CurrentServiceCode == strManualBooking_Hotel && objHotel_Search_RQ.IsDataEntry_Hotel == false)
                        {


                            // The next confirmation number comes from the
                            // Hotelsell_Hotel_ConfirmNo setting, and empty means 0. A positive
                            // value confirms every room and becomes the session transaction
                            // number. A value of 0 or less leaves every room unconfirmed.
                            decimal intHotelsell_Hotel_ConfirmNo = Convert.ToDecimal(string.IsNullOrEmpty(ObbeMex.Shared.Value("Hotelsell_Hotel_ConfirmNo")) ? "0" : ObbeMex.Shared.Value("Hotelsell_Hotel_ConfirmNo").ToString());
                            bool Confirm_Status = false;
                            if (intHotelsell_Hotel_ConfirmNo > 0)
                            {
                                Confirm_Status = true;
                                SessionExtensions.SetString(HttpContextHelper.Current.Session, En_Session.HotelGTATransactionNo.ToString(), intHotelsell_Hotel_ConfirmNo.ToString());
                            }

                            // Confirmed rooms get consecutive numbers. With the setting at 1000
                            // and three rooms, the rooms get 1000, 1001 and 1002, the session
                            // keeps 1000, and the counter ends at 1003.
                            for (int i = 0; i < objHotel_Search_RQ.RoomDetail.Count; i++)
                            {
                                objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_Status = Confirm_Status;
                                if (objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_Status)
                                {
                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_BookingCode = Convert.ToString(intHotelsell_Hotel_ConfirmNo);
                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_BookingReferenceNo = Convert.ToString(intHotelsell_Hotel_ConfirmNo);
                                    // The conditional always yields "Confirm" here, because this
                                    // block runs only when Confirm_Status is true.
                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.CurrentStatus = Confirm_Status ? "Confirm" : "";
                                    intHotelsell_Hotel_ConfirmNo = intHotelsell_Hotel_ConfirmNo + 1;
                                }

                            }

                            // The request is written back because it is read from the session
                            // again after dispatch. Without this, the room confirmations set above
                            // would be lost.
                            SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_RQ.ToString(), objHotel_Search_RQ);
                            // The counter written back is the next unused number, 1003 in the
                            // example above. When nothing was confirmed, it is the unchanged
                            // starting value.
                            CommonBL.UpdateConfirmNobyConfig(intHotelsell_Hotel_ConfirmNo, "Hotelsell_Hotel_ConfirmNo");


                        }
                        else if (isDataEntry_ManualHotel == 1 && objHotel_Search_RQ.CurrentServiceCode == strManualBooking_Hotel && objHotel_Search_RQ.IsDataEntry_Hotel == true)
                        {
                            // The confirmation number comes from the passenger details in the
                            // session. Every room is marked confirmed whatever that number holds,
                            // so an empty number gives confirmed rooms with empty codes and no
                            // session transaction number. A missing passenger-details entry makes
                            // the property access throw.
                            TalviNex.Hotel.PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                            bool Confirm_Status = true;
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.ConfirmationNumber))
                            {
                                SessionExtensions.SetString(HttpContextHelper.Current.Session, En_Session.HotelGTATransactionNo.ToString(), objPassengerDetailsRequest.ConfirmationNumber);
                            }
                            for (int i = 0; i < objHotel_Search_RQ.RoomDetail.Count; i++)
                            {
                                objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_Status = Confirm_Status;
                                if (objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_Status)
                                {
                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_BookingCode = objPassengerDetailsRequest.ConfirmationNumber;
                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Confirm_BookingReferenceNo = objPassengerDetailsRequest.ConfirmationNumber;
                                    objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.CurrentStatus = Confirm_Status ? "Confirm" : "";
                                }
                            }

                            // The request is saved back for the same reason as in the Hotelsell
                            // branch: it is read from the session again after dispatch.
                            SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_RQ.ToString(), objHotel_Search_RQ);
                        }
                        else if (isRatesPro == 1 && objHotel_Search_RQ.CurrentServiceCode == strRatesPro)
                        {
                            // The booking call needs both the live switch at 1 and a
                            // booking-condition result equal to the room type code collected
                            // below.
                            int RatesPro_IsLive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RatesPro_IsLive")) ? "0" : ObbeMex.Shared.Value("RatesPro_IsLive"));
                            string CurrentRoomTypeCode = "";
                            var RatesPro_GetBookingCondition = ObbeMex.Hotel.Hotel_ConfirmBookingWS.RatesPro_GetBookingCondition(objHotel_Search_RQ);
                            // The loop leaves CurrentRoomTypeCode holding the last room's
                            // Selected_RoomTypeCode. With rooms of type A then B, the comparison
                            // below uses B; with no rooms, the code stays empty.
                            for (int i = 0; i < objHotel_Search_RQ.RoomDetail.Count; i++)
                            {
                                CurrentRoomTypeCode = objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_RoomTypeCode;
                            }
                            if (RatesPro_GetBookingCondition == CurrentRoomTypeCode && RatesPro_IsLive == 1)
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.RatesPro_GetBooking(objHotel_Search_RQ);
                            }
                        }
                        else if (isDWT == 1 && objHotel_Search_RQ.CurrentServiceCode == strDWT)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.DWT_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isOBVATOHotel == 1 && objHotel_Search_RQ.CurrentServiceCode == strOBVATOHotel)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.OBVATOHotel_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isTravelGateX == 1 && objHotel_Search_RQ.CurrentServiceCode == strTravelGateX)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.TravelGateX_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isMultireisenHotel == 1 && objHotel_Search_RQ.CurrentServiceCode == strMultireisenHotel)
                        {
                            // Finalizing depends on the first call having left a
                            // Multireisen_BookingId on the request. Without it, no booking is
                            // finalized and no error is raised here.
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Multireisen_SavePassengerDetail(objHotel_Search_RQ);
                            if (!string.IsNullOrEmpty(objHotel_Search_RQ.Multireisen_BookingId))
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.Multireisen_Finalize_Booking(objHotel_Search_RQ);
                            }
                        }
                        else if (isIrixHotel == 1 && objHotel_Search_RQ.CurrentServiceCode == strIrixHotel)
                        {
                            // The booking call needs the live switch at 1 and a non-empty
                            // availability token on the request. Otherwise the branch does
                            // nothing.
                            int IrixHotel_Live = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("IrixHotel_Live")) ? "0" : ObbeMex.Shared.Value("IrixHotel_Live"));
                            if (!string.IsNullOrEmpty(objHotel_Search_RQ.IrixHotel_availabilityToken) && IrixHotel_Live == 1)
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.IrixHotel_BookHotel(objHotel_Search_RQ);
                            }
                        }
                        else if (isRezLive == 1 && objHotel_Search_RQ.CurrentServiceCode == strRezLive)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.RezLive_BookHotel(objHotel_Search_RQ);
                        }
                        else if (isExpedia == 1 && objHotel_Search_RQ.CurrentServiceCode == strExpedia)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Expedia_BookHotel(objHotel_Search_RQ);
                        }
                        else if (isDidaTravel == 1 && objHotel_Search_RQ.CurrentServiceCode == strDidaTravel)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.DidaTravel_BookHotel(objHotel_Search_RQ);
                        }
                        else if (isITrip == 1 && objHotel_Search_RQ.CurrentServiceCode == strITrip)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.ITrip_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isHotelaat == 1 && objHotel_Search_RQ.CurrentServiceCode == strHotelaat)
                        {
                            // The pre-book call always runs. The booking call follows only when
                            // Hotelaat_Live is 1 and the request carries a non-empty
                            // Hotelaat_availabilityToken after the pre-book call.
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Hotelaat_PreBook(objHotel_Search_RQ);
                            int Hotelaat_Live = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Hotelaat_Live")) ? "0" : ObbeMex.Shared.Value("Hotelaat_Live"));
                            if (!string.IsNullOrEmpty(objHotel_Search_RQ.Hotelaat_availabilityToken) && Hotelaat_Live == 1)
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.Hotelaat_BookHotel(objHotel_Search_RQ);
                            }
                        }
                        else if (isBondai == 1 && objHotel_Search_RQ.CurrentServiceCode == strBondai)
                        {
                            // The passenger's ISD code from the session passenger details is
                            // turned into a country code on the request. The quote and booking
                            // calls then run in that order.
                            TalviNex.Hotel.PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                            objHotel_Search_RQ.Bondai_CountyISdCode = CountryMasterBL.Fetch_CountryCodefromISDCode( objPassengerDetailsRequest.CountyISd_Code);
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Bondai_quote(objHotel_Search_RQ);
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Bondai_BookHotel(objHotel_Search_RQ);
                        }
                        else if (isTripathon == 1 && objHotel_Search_RQ.CurrentServiceCode == strTripathon)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Tripathon_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isRateHawk == 1 && objHotel_Search_RQ.CurrentServiceCode == strRateHawk)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.RateHawk_ConfirmBooking(objHotel_Search_RQ);
                        }
                        else if (isHotelRack == 1 && objHotel_Search_RQ.CurrentServiceCode == strHotelRack)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.HotelRack_CreateBooking(objHotel_Search_RQ);

                        }
                        else if (isSbravetec == 1 && objHotel_Search_RQ.CurrentServiceCode == strSbravetec)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Sbravetec_ConfirmBooking(objHotel_Search_RQ);

                        }
                        else if (isWithinEarth == 1 && objHotel_Search_RQ.CurrentServiceCode == strWithinEarth)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.WithinEarth_FillPassengerDetail(objHotel_Search_RQ);

                        }
                        else if (isFly4All == 1 && objHotel_Search_RQ.CurrentServiceCode == strFly4AllHotel)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Fly4AllHotel_ConfirmBooking(objHotel_Search_RQ);

                        }
                        else if (isTravelPort == 1 && objHotel_Search_RQ.CurrentServiceCode == strTravelPort)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.TravelPortHotel_ConfirmBooking(objHotel_Search_RQ);

                        }
                        else if (isRateTiger == 1 && objHotel_Search_RQ.CurrentServiceCode == strRateTiger)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.RateTiger_ConfirmBooking(objHotel_Search_RQ);

                        }
                        else if (isLemonde == 1 && objHotel_Search_RQ.CurrentServiceCode == strLemonde)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Lemonde_ConfirmBooking(objHotel_Search_RQ);

                        }
                        else if (isGRN == 1 && objHotel_Search_RQ.CurrentServiceCode == strGRN)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.GRN_ConfirmBooking(objHotel_Search_RQ);

                        }
                        else if (isAlmosafer == 1 && objHotel_Search_RQ.CurrentServiceCode == strAlmosafer)
                        {
                            ObbeMex.Hotel.Hotel_ConfirmBookingWS.Almosafer_ConfirmBooking(objHotel_Search_RQ);

                        }
                        else if (isIbyta == 1 && objHotel_Search_RQ.CurrentServiceCode == strIbyta)
                        {
                            // When Ibyta_Live is not 1, this branch makes no call at all.
                            int Ibyta_Live = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Ibyta_Live")) ? "0" : ObbeMex.Shared.Value("Ibyta_Live"));
                            if (Ibyta_Live == 1)
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.Ibyta_CreateBooking(objHotel_Search_RQ);
                            }
                        }
                        // The request is read again from the session, so changes stored there
                        // during dispatch are seen. Refund protection is booked only when the
                        // first room is confirmed and the switch is 1. A request with no rooms
                        // throws at RoomDetail[0] and goes to the catch below.
                        int isRefundProtect = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RefundProtect_IsActive")) ? "0" : ObbeMex.Shared.Value("RefundProtect_IsActive"));
                        objHotel_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                        if (objHotel_Search_RQ.RoomDetail[0].Room_BookingDetail.Confirm_Status && isRefundProtect == 1)
                        {
                            ObbeMex.BookingInsurance.RefundbookingServiceWS.BookRefundBookingForHotel();
                        }

                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // If a confirmation number was already stored before the failure, it
                            // is still copied to the SearchDetails row. Any error in this attempt
                            // is swallowed, so the original exception is the one logged and
                            // handled.
                            if (!string.IsNullOrEmpty(SessionExtensions.GetString(HttpContextHelper.Current.Session, En_Session.HotelGTATransactionNo.ToString())))
                            {
                                TalviNex.Hotel.Hotel_Search_RQ objHotel_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                                
                                string strHotelGTATransactionNo = SessionExtensions.GetString(HttpContextHelper.Current.Session, En_Session.HotelGTATransactionNo.ToString());
                                using (STPEntities dataBase = new STPEntities())
                                {
                                    // The first SearchDetails row with the request's SearchId
                                    // receives the session number in GM_BookingReferenceID before
                                    // saving.
                                    SearchDetails objResult = dataBase.SearchDetails.Where(a => a.SearchId == objHotel_Search_RQ.SearchId).FirstOrDefault();
                                    objResult.GM_BookingReferenceID = strHotelGTATransactionNo;
                                    if (objResult != null)
                                    {
                                        dataBase.SearchDetails.Update(objResult);
                                        dataBase.SaveChanges();
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                        // After logging, the exception is rethrown unless the session user group
                        // is WLK or no user group is stored. A rethrow skips the save stage and
                        // reaches the outer catch. Otherwise the method continues and still tries
                        // to save the booking.
                        ZentaVik.Log.Error("Error in ConfirmBooking", ex);
                        if (SessionExtensions.GetString(HttpContextHelper.Current.Session, En_Session.UserGroup.ToString()) != null)
                        {
                            if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                            {
                                throw;
                                
                            }
                        }
                    }
                }
                
                // The save stage runs whether dispatch succeeded, was skipped, or failed in a WLK
                // or group-less session.
                try
                {
                    try
                    {
                        // This repeats the SearchDetails write done in the dispatch catch, so on
                        // that path the same value is written twice. Failures here are swallowed
                        // so that the booking insert still runs.
                        if (!string.IsNullOrEmpty(SessionExtensions.GetString(HttpContextHelper.Current.Session, En_Session.HotelGTATransactionNo.ToString())))
                        {
                            // If the session request is missing here, the lookup throws and the
                            // empty catch discards the error, leaving SearchDetails unchanged.
                            TalviNex.Hotel.Hotel_Search_RQ objHotel_Search_RQ1 = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());

                            string strHotelGTATransactionNo = SessionExtensions.GetString(HttpContextHelper.Current.Session, En_Session.HotelGTATransactionNo.ToString());
                            using (STPEntities dataBase = new STPEntities())
                            {
                                SearchDetails objResult = dataBase.SearchDetails.Where(a => a.SearchId == objHotel_Search_RQ1.SearchId).FirstOrDefault();
                                objResult.GM_BookingReferenceID = strHotelGTATransactionNo;
                                if (objResult != null)
                                {
                                    dataBase.SearchDetails.Update(objResult);
                                    dataBase.SaveChanges();
                                }
                            }

                        }
                    }
                    catch
                    {

                    }
                    // The booking is saved before the notification and the trip-planner update,
                    // because the trip-planner step looks the booking up by NewBookingId. A booking
                    // that is not saved returns "false"; any other exception from here to the end is
                    // only logged, and the method still returns "true".
                    if (!InsertHotelBooking(true))
                    {
                        return "false";
                    }
                    // The notification is sent only after a successful save. An exception here is
                    // logged by the catch below and skips the trip-planner update.
                    WhatsappBL.WhatsappNotify(En_STP_Module.HOTEL.ToString());


                    // The trip-planner update needs a user group in the session. Without one, the
                    // method goes straight to returning "true".
                    UserGroup oUserGroup = null;
                    if (SessionExtensions.GetString(HttpContextHelper.Current.Session, En_Session.UserGroup.ToString()) != null)
                    {
                        oUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                        TalviNex.Hotel.Hotel_Search_RQ oHotel_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());

                        // The request is read from the session again rather than reused from
                        // dispatch. Its NewBookingId is therefore whatever the session holds after
                        // InsertHotelBooking.
                        BookMaster resultNbookingId = BookingBL.Fetch_By_BookingId(oHotel_Search_RQ.NewBookingId);
                        if (oHotel_Search_RQ.IsVCNGenrated)
                        {
                            resultNbookingId.ApisoPublicToken = oHotel_Search_RQ.Vcn_PublicToken;
                        }
                        if (resultNbookingId != null)
                        {
                            vw_Users oUsers = (STPSessionHelper.SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserProfile.ToString()));
                            // Both the user group and the user profile must be present in the
                            // session.
                            if (oUserGroup != null && oUsers != null)
                            {
                                // Only corporate bookings go further. A null CorporateId compares
                                // as false here, and the ?? 0 below only satisfies the
                                // non-nullable parameter.
                                if (resultNbookingId.CorporateId > 0)
                                {
                                    var objCorporate = VALDEDOR.Users.CorporateBL.FetchById(resultNbookingId.CorporateId ?? 0);

                                    if (objCorporate != null)
                                    {

                                        // Only corporates with IsApprovalProcess equal to true
                                        // update the trip planner.
                                        if (objCorporate.IsApprovalProcess == true)
                                        {
                                            TalviNex.TripPlanner.TRRequestCart data;
                                            long lngOrderNo = 0;
                                            // The order number comes from the trip-planner cart in
                                            // the session. With no cart it stays 0 and nothing is
                                            // updated. Convert.ToInt64 throws on non-numeric text,
                                            // which the save-stage catch only logs.
                                            data = SessionHelper.GetObjectFromJson<TalviNex.TripPlanner.TRRequestCart>(En_Session.TripPlannerMakeBooking.ToString());

                                            lngOrderNo = 0;
                                            if (data != null)
                                            {
                                                lngOrderNo = Convert.ToInt64(data.OrderNo);
                                            }

                                            // An order number of zero or less means there is no
                                            // trip-planner order to update.
                                            if (lngOrderNo > 0)
                                            {
                                                try
                                                {
                                                    // The ticket number is updated before GetTripPlanner
                                                    // is called with true. A failure in either call is
                                                    // discarded without logging, so it never changes the
                                                    // "true" result.
                                                    CommonBL.UpdateTicketNo_ForTripPlanner(lngOrderNo, En_BookingType.Hotel.ToString());
                                                    VALDEDOR.ApproveOrder.OrderApproveBL.GetTripPlanner(lngOrderNo, true);
                                                }
                                                catch (Exception )
                                                {
                                                }

                                            }

                                        }

                                    }

                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message names InsertHotelBooking, but this handler also receives errors
                    // from the notification and the trip-planner booking lookup.
                    ZentaVik.Log.Error("Error in ConfirmBooking during InsertHotelBooking", ex);
                }

                // This line is reached on every path that did not return "false" or rethrow
                // earlier, including paths where the booking insert threw and was only logged.
                return "true";
            }
            catch (Exception ex)
            {
                // This catch handles failures outside the save stage: an unparsable supplier
                // switch or BlockTicketingEnable value, or a dispatch exception rethrown for a
                // non-WLK user group. The caller then receives CustomErrorMessage's text, which
                // differs from both "true" and "false".
                ZentaVik.Log.Error("Error in ConfirmBooking", ex);
                return ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.SERVER, MethodBase.GetCurrentMethod(), ex);
            }
        }
    }
}
