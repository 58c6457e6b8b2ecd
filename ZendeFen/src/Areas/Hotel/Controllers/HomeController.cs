/*
 * Handles the hotel guest-booking form post. It first checks that booking may proceed, then copies
 * the posted payment, voucher, LPO and traveller fields onto the bound PassengerDetailsRequest,
 * saves any uploaded LPO file under wwwroot, and fills in accounting, approval and fare-comparison
 * data from the session and from lookups. The Hotel_Search_RQ and the request model are read from
 * and written back to the session several times, so the order of those writes decides what the
 * session holds when the action returns. The payment type then picks the exit: card payments check
 * credit, store card and gateway parameters in the session, and return either a gateway URL or a
 * UCCF signal. UCCF returns at once, and other types check credit and return a confirmation
 * signal. Exceptions thrown inside the try block, including validation failures and those from the
 * file-name guard at the end, come back as a JSON message from one catch block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using VALDEDOR;
using VALDEDOR.ApproveOrder;
using VALDEDOR.Hotel;
using VALDEDOR.TripType;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.SabreWebservices;
using PassengerDetailsRequest = TalviNex.Hotel.PassengerDetailsRequest;
using TalviNex.TripPlanner;
using STPSessionHelper;
using ZendeFen.Classes;
using ZentaVik;
using ObbeMex;

namespace ZendeFen.Areas.Hotel.Controllers
{
    [Area("Hotel")]
    public partial class HomeController : BaseController
    {
        #region Reservation_GuestBooking

        /// <summary>
        /// Verifies the Hotel payment, confirms corporate /subagency for payment mode, checks
        /// paymentMode and XOrder for backoffice, validates credit balance, Hotel.GuestBooking
        /// </summary>
        /// <returns>Success or error message</returns>
        [HttpPost]
        public ActionResult GuestBooking(PassengerDetailsRequest objPassengerDetailsRequest, IFormCollection fc, IFormFile LPOAttachement)
        {
            // ReturnResult starts as "Success" and changes only on the credit-balance paths and in
            // the catch block. The non-voucher exit near the end returns the confirmation signal
            // only while it still holds "Success".
            string ReturnResult = "Success";
            try
            {
                // Payment verification runs first. When it fails, the exception thrown here is
                // caught by this method's own catch block, so the caller receives a JSON error
                // message rather than an exception.
                var verifyPayment = CommonBL.VerifyPayment(En_STP_Module.Hotel.ToString(), "B2B");
                if (!verifyPayment) { throw new Exception(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.General, MethodBase.GetCurrentMethod(), new Exception("You alerady book hotel."), ""), false)); }

                // When this hidden-field value is non-null, it later switches the uploaded LPO
                // file prefix to "Agenda-", unless the SA session is active.
                objPassengerDetailsRequest.TripPlannerGoTo = (string)fc["hdnTripPlannerGoTo"];
                // The first guest's posted email wins over the bound Email, and the bound value is
                // kept only when that field is empty. This email is later used to look up an
                // existing user and is passed to the gateway as its Email parameter.
                objPassengerDetailsRequest.Email = !string.IsNullOrEmpty((string)fc["PassengerDetails[0].Email"]) ? (string)fc["PassengerDetails[0].Email"] : objPassengerDetailsRequest.Email;

                if (!CommonBL.IsCorporateOrSubAgencyExist()) { throw new Exception(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.General, MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("Corporate or SubAgency id does not exist.", true)), ""), false)); }

                // The search request stored in the session drives the rest of the action. If it
                // comes back null, the property access on the next line throws and the catch block
                // returns a JSON error.
                var FL_HotelSearch_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString());
                // For RezLive searches, every ordered pair of distinct guest positions is compared
                // by first name and surname, so two guests sharing both names stop the booking
                // with the resource error. With three guests where the second and third match, the
                // throw happens at k = 1, j = 2. Because k and j count positions, a guest is never
                // compared with itself.
                if (FL_HotelSearch_RQ.CurrentServiceCode == OBVATOStaticData.RezLive)
                {

                    int k = 0;
                    foreach (var item in objPassengerDetailsRequest.PassengerDetails)
                    {
                        int j = 0;
                        foreach (var item1 in objPassengerDetailsRequest.PassengerDetails)
                        {
                            if (k != j && item.FirstName == item1.FirstName && item.SurName == item1.SurName)
                            {
                                throw new Exception(ErrorHandling.ErrorMessageRoleWise(Resources.GetResourceString("Hotel.RazeLivePaxError", true, "All"), false));
                            }
                            j++;
                        }
                        k++;
                    }
                }

                // This back-office gateway setting is tested only against "1", in the card-payment
                // branch. There it adds a credit check and a B2C branch email for sessions that
                // have no corporate or subagency.
                var paymentMode = ObbeMex.Shared.Value("BackOffice_ParentPaymentGateway");

                // This is separate from the LPOAttachement parameter. The "Attachement" form file
                // is saved further down, and only on the path for payment types other than card
                // and UCCF, when an LPO number is present.
                IFormFile file = fc.Files["Attachement"];
                bool chkAddToItinerary = false, IsTRRequest = false;
                // invoiceAmount first comes from the posted Invoice field and may be replaced by
                // the computed booking amount further down. It is the figure passed to the voucher
                // check and to every credit-balance check.
                decimal requestedAmount = 0, usedAmount = 0, invoiceAmount = 0;
                // Becomes true only after a credit voucher passes its check. It then skips the
                // later credit-balance check and makes the non-UCCF branch return the confirmation
                // signal unconditionally.
                bool isCreditLimitAmnt = false;
                String requestId = "", validationMsg = "";
                // Holds the id of the chosen credit voucher. It stays 0 when the chosen value is
                // not found among the posted RequestId values.
                int Crreqid = 0;
                // Clears any credit-validation status left in the session from an earlier attempt
                // before the new checks run.
                HttpContext.Session.Remove(En_Session.CreaditValidataionStatus.ToString());
                addTravellerSearchDetails(objPassengerDetailsRequest);



                // A checkbox posted together with its hidden field arrives as "true,false", so
                // taking the first comma part reads it as true, and a lone "false" reads as false.
                // Convert.ToBoolean throws on any other text, which ends in the catch block.
                if (!string.IsNullOrEmpty((string)fc["chkAddToItinerary"])) { chkAddToItinerary = Convert.ToBoolean(fc["chkAddToItinerary"].ToString().Split(',')[0]); }
                if (!string.IsNullOrEmpty((string)fc["chkIsTRRequest"])) { IsTRRequest = Convert.ToBoolean(fc["chkIsTRRequest"].ToString().Split(',')[0]); }
                // The booking currency name and rate are captured from the current currency
                // selection at the moment of booking.
                objPassengerDetailsRequest.BookCurrency = Helper.CurrenctCurrencyName();
                objPassengerDetailsRequest.BookCurrencyRate = Helper.CurrenctCurrencyRate();
                // Invoice and voucher handling applies only to non-UCCF payments that posted an
                // Invoice value. The posted invoice is passed through setSystemCurrency before it
                // is stored or checked.
                if (objPassengerDetailsRequest.PaymentType != En_PaymentType.UCCF && !string.IsNullOrEmpty((string)fc["Invoice"]))
                {

                    invoiceAmount = Helper.setSystemCurrency(Convert.ToDecimal(fc["Invoice"].ToString().Split(',')[0]));
                    objPassengerDetailsRequest.InvoiceAmount = invoiceAmount;
                    if (!string.IsNullOrEmpty((string)fc["rbVoucher"]))
                    {
                        // The selected voucher id is matched against RequestId, and
                        // Requested_Amount and UsedAmount are read as parallel comma-separated
                        // lists by position. For example, with RequestId "11,12,13" and rbVoucher
                        // "12", the match is at index 1, so the second value of each list is
                        // taken.
                        requestId = fc["rbVoucher"].ToString().Split(',')[0];
                        // The RequestId string is split again on every iteration, and the loop
                        // stops at the first matching position.
                        for (var i = 0; i < fc["RequestId"].ToString().Split(',').Length; i++)
                        {
                            if (requestId == fc["RequestId"].ToString().Split(',')[i].ToString())
                            {
                                Crreqid = Convert.ToInt32(fc["RequestId"].ToString().Split(',')[i]);
                                requestedAmount = Convert.ToDecimal(fc["Requested_Amount"].ToString().Split(',')[i]);
                                usedAmount = Convert.ToDecimal(fc["UsedAmount"].ToString().Split(',')[i]);
                                break;
                            }
                        }

                        // Only a positive invoice triggers the voucher check. A zero or negative
                        // invoice leaves isCreditLimitAmnt false, so the normal credit-balance
                        // check applies later.
                        if (invoiceAmount > 0)
                        {
                            objPassengerDetailsRequest.CRVoucherNo = Crreqid.ToString();
                            objPassengerDetailsRequest.CRVoucherAmount = Convert.ToDecimal(fc["CRVoucher"].ToString().Split(',')[0]);

                            // CheckCRVoucherAmount returns "Success" or a message. Any message is
                            // returned as plain content, not JSON as on the other failure paths of
                            // this action.
                            validationMsg = CommonBL.CheckCRVoucherAmount(invoiceAmount, Crreqid);
                            if (validationMsg != "Success")
                            {
                                return Content(validationMsg);
                            }
                            isCreditLimitAmnt = true;
                        }
                    }
                }



                // A posted TR number marks the travel request as done; without one, TRNo is 0 and
                // IsTrDone is false. Convert.ToInt32 throws on non-numeric text.
                if (!string.IsNullOrEmpty((string)fc["TrReqNo"])) { objPassengerDetailsRequest.TRNo = Convert.ToInt32(fc["TrReqNo"].ToString()); objPassengerDetailsRequest.IsTrDone = true; }
                else { objPassengerDetailsRequest.TRNo = Convert.ToInt32(0); objPassengerDetailsRequest.IsTrDone = false; }

                if (!string.IsNullOrEmpty((string)fc["OfflinePaymentFee"])) { objPassengerDetailsRequest.OfflinePaymentFee = Convert.ToDecimal(fc["OfflinePaymentFee"].ToString()); }

                // Offline payment fields default to 0, or to an empty RV number, when absent, so
                // the invoice subtraction further down always works with numbers.
                // OfflinePaymentFee is assigned again below under the same rule and ends as 0 when
                // the field is missing.
                objPassengerDetailsRequest.AdvanceRVNo = string.IsNullOrEmpty((string)fc["AdvanceRVNo"]) ? "" : fc["AdvanceRVNo"].ToString();
                objPassengerDetailsRequest.AdvanceRVAmt = string.IsNullOrEmpty((string)fc["AdvanceRVAmt"]) ? Convert.ToDecimal(0) : Convert.ToDecimal(fc["AdvanceRVAmt"].ToString());
                objPassengerDetailsRequest.Cash = string.IsNullOrEmpty((string)fc["Cash"]) ? Convert.ToDecimal(0) : Convert.ToDecimal(fc["Cash"].ToString());
                objPassengerDetailsRequest.OfflineCC = string.IsNullOrEmpty((string)fc["OfflineCC"]) ? Convert.ToDecimal(0) : Convert.ToDecimal(fc["OfflineCC"].ToString());
                objPassengerDetailsRequest.OfflinePaymentFee = string.IsNullOrEmpty((string)fc["OfflinePaymentFee"]) ? Convert.ToDecimal(0) : Convert.ToDecimal(fc["OfflinePaymentFee"].ToString());
                objPassengerDetailsRequest.Cheque = string.IsNullOrEmpty((string)fc["Cheque"]) ? Convert.ToDecimal(0) : Convert.ToDecimal(fc["Cheque"].ToString());
                objPassengerDetailsRequest.CreditLimit = !string.IsNullOrEmpty((string)fc["CRLimit"]) ? Convert.ToDecimal((string)fc["CRLimit"]) : Convert.ToDecimal(0);
                objPassengerDetailsRequest.UccfAmount = !string.IsNullOrEmpty((string)fc["UCCF_Payment"]) ? Convert.ToDecimal((string)fc["UCCF_Payment"]) : Convert.ToDecimal(0);
                if (!string.IsNullOrEmpty((string)fc["NetCCAmt"])) { objPassengerDetailsRequest.NetCCAmt = Convert.ToDecimal(fc["NetCCAmt"].ToString()); }
                if (!string.IsNullOrEmpty((string)fc["Payment1Amt"])) { objPassengerDetailsRequest.CCPayment1Amt = Convert.ToDecimal(fc["Payment1Amt"].ToString()); }
                // Card type values are pipe-separated: index 1 is taken as the card type and index
                // 2 as the charge, so "x|VISA|2.5" gives CCType "VISA" and CCCharge 2.5. A value
                // with fewer than three parts throws. When both CCType1 and CCType2 are posted,
                // the second line runs later and replaces the first one's values.
                if (!string.IsNullOrEmpty((string)fc["CCType1"])) { var v = fc["CCType1"].ToString().Split('|'); objPassengerDetailsRequest.CCCharge = Convert.ToDecimal(v[2]); objPassengerDetailsRequest.CCType = v[1].ToString(); if (!string.IsNullOrEmpty((string)fc["CCNo1"])) { objPassengerDetailsRequest.CCNo = fc["CCNo1"].ToString(); } }
                if (!string.IsNullOrEmpty((string)fc["CCType2"])) { var v = fc["CCType2"].ToString().Split('|'); objPassengerDetailsRequest.CCCharge = Convert.ToDecimal(v[2]); objPassengerDetailsRequest.CCType = v[1].ToString(); if (!string.IsNullOrEmpty((string)fc["CCNo2"])) { objPassengerDetailsRequest.CCNo = fc["CCNo2"].ToString(); } }
                // The search is read from the session again, and every later edit goes to this
                // instance. It is written back after the itinerary flags are set and again each
                // time the no-credit-limit flag is stored.
                FL_HotelSearch_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString());

                // ToString on an absent form key yields an empty string, so a missing InvoiceType
                // leaves the search's value unchanged.
                if (!string.IsNullOrEmpty(fc["InvoiceType"].ToString()))
                {
                    FL_HotelSearch_RQ.InvoiceType = fc["InvoiceType"].ToString();
                }

                var xOrder = false;

                //For backoffice payment Mode
                UserGroup userMast = STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>(En_Session.loggedInUserGroup.ToString());
                if (HttpContext.Session.GetString(En_Session.IsXOrder.ToString()) != null) { xOrder = Convert.ToBoolean(HttpContext.Session.GetString(En_Session.IsXOrder.ToString())); }
                // A positive trip type from the search overrides the one bound from the form;
                // otherwise the form value stays.
                if (FL_HotelSearch_RQ.TripTypeId.ToString() != null && FL_HotelSearch_RQ.TripTypeId > 0)
                {
                    objPassengerDetailsRequest.TripType = FL_HotelSearch_RQ.TripTypeId;
                }
                // The trip type name comes from the service-rule record. An unknown id or a
                // non-positive trip type leaves the name empty.
                if (objPassengerDetailsRequest.TripType.ToString() != null && objPassengerDetailsRequest.TripType > 0)
                {
                    MELTAFEN.Models.TripType_ServiceRule objTripType = TripTypeServiceRuleBL.FetchById(objPassengerDetailsRequest.TripType);
                    objPassengerDetailsRequest.TripTypeName = objTripType != null ? objTripType.TripType : "";
                }
                else
                {
                    objPassengerDetailsRequest.TripTypeName = "";
                }
                // A blank journey name is built from the hotel city, the check-in date and the
                // check-out date joined by hyphens, each date written as "dd/MMM" (day and
                // abbreviated month).
                if (string.IsNullOrEmpty(objPassengerDetailsRequest.JourneyName))
                {
                    objPassengerDetailsRequest.JourneyName = Convert.ToString(FL_HotelSearch_RQ.HotelCityName) + "-" + Convert.ToDateTime(FL_HotelSearch_RQ.CheckInDate).ToString("dd/MMM") + "-" + Convert.ToDateTime(FL_HotelSearch_RQ.CheckOutDate).ToString("dd/MMM");
                }
                // The posted lowest fare and its description are used as the cheapest option. Only
                // when the amount is 0 and the description empty do the search's minimum price and
                // description fill in.
                objPassengerDetailsRequest.CheapestAmount = string.IsNullOrEmpty((string)fc["LowestFare"]) ? 0 : Convert.ToDecimal(fc["LowestFare"].ToString());
                objPassengerDetailsRequest.CheapestDescription = string.IsNullOrEmpty((string)fc["LowestFareDetail"]) ? "" : Convert.ToString(fc["LowestFareDetail"].ToString());
                if (objPassengerDetailsRequest.CheapestAmount == 0 && objPassengerDetailsRequest.CheapestDescription == "")
                {
                    objPassengerDetailsRequest.CheapestAmount = FL_HotelSearch_RQ.minprice.ToString() != null ? FL_HotelSearch_RQ.minprice : 0;
                    objPassengerDetailsRequest.CheapestDescription = FL_HotelSearch_RQ.minpricedescription != null ? FL_HotelSearch_RQ.minpricedescription : "";
                }
                // The maximum amount and its description always come from the search, never from
                // the form.
                objPassengerDetailsRequest.MaximumAmount = FL_HotelSearch_RQ.maxprice.ToString() != null ? FL_HotelSearch_RQ.maxprice : 0;
                objPassengerDetailsRequest.MaximumDescription = FL_HotelSearch_RQ.maxpricedescription != null ? FL_HotelSearch_RQ.maxpricedescription : "";
                // ReasonForBooking is read as "id-text" and the part before the first hyphen is
                // parsed, so "4-Client request" gives 4. A value with no hyphen is parsed whole.
                objPassengerDetailsRequest.Reasonidforbooking = string.IsNullOrEmpty((string)fc["ReasonForBooking"]) ? 0 : Convert.ToInt32(fc["ReasonForBooking"].ToString().Split('-')[0]);
                objPassengerDetailsRequest.ReasonRemark = string.IsNullOrEmpty((string)fc["ReasonTypeYourText"]) ? "" : Convert.ToString(fc["ReasonTypeYourText"].ToString());
                // The selected fare is the search's selected net total, unless a travel-request
                // order further down replaces it with its summary's second entry.
                objPassengerDetailsRequest.SelectFare = FL_HotelSearch_RQ.Selected_NetTotal;

                // A trip-planner summary in the session fills a still-zero cheapest amount from
                // its first comparison entry and a still-zero maximum from its second. Any
                // exception inside, for example from a list with fewer than two entries, is
                // swallowed, and the amounts stay as they were.
                if (STPSessionHelper.SessionHelper.GetObjectFromJson<TripPlanner_HotelSummary>(En_Session.TSummary.ToString()) != null)
                {
                    try
                    {
                        TripPlanner_HotelSummary obLstbk = new TripPlanner_HotelSummary();
                        obLstbk = STPSessionHelper.SessionHelper.GetObjectFromJson<TripPlanner_HotelSummary>(En_Session.TSummary.ToString());
                        if (obLstbk != null)
                        {
                            List<HotelComparisonDetails> objTMP = obLstbk.lstHotelComparisonDetails;
                            if (objPassengerDetailsRequest.CheapestAmount.ToString() != null && objPassengerDetailsRequest.CheapestAmount == 0)
                            {
                                objPassengerDetailsRequest.CheapestAmount = objTMP[0].Amount.ToString() != null ? objTMP[0].Amount : 0;
                            }
                            if (objPassengerDetailsRequest.MaximumAmount.ToString() != null && objPassengerDetailsRequest.MaximumAmount == 0)
                            {
                                objPassengerDetailsRequest.MaximumAmount = objTMP[1].Amount.ToString() != null ? objTMP[1].Amount : 0;
                            }
                        }
                    }
                    catch { }
                }
                // An uploaded LPO must be one of the listed image, PDF, Word (docx) or Excel
                // (xlsx) content types. Anything else returns to the Guests page with an error
                // message in TempData.
                if (LPOAttachement != null)
                {
                    if (LPOAttachement.ContentType == "image/jpeg" || LPOAttachement.ContentType == "image/gif" || LPOAttachement.ContentType == "image/png" || LPOAttachement.ContentType == "image/jpg" || LPOAttachement.ContentType == "application/pdf" || LPOAttachement.ContentType == "application/vnd.openxmlformats-officedocument.wordprocessingml.document" || LPOAttachement.ContentType == "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")
                    {

                        // The prefix is "XO-" when the SA session is active, else "Agenda-" when
                        // the trip-planner hidden field was posted, else "LPO-".
                        bool IsXOOrder = ZentaVik.STPFunctions.SASessionActive();
                        string FileName = "LPO-";
                        if (IsXOOrder)
                        {
                            FileName = "XO-";
                        }
                        else if (objPassengerDetailsRequest.TripPlannerGoTo != null)
                        {
                            FileName = "Agenda-";
                        }
                        try
                        {
                            // The name joins the prefix, the LPO number with spaces removed, then
                            // the LPO date and the current time with "/", spaces and ":" stripped,
                            // plus a trailing dot for the extension. Without an LPO number the
                            // prefix is followed directly by "-", giving "LPO--" and then the date
                            // parts. Errors while building the name are ignored, leaving the
                            // prefix alone.
                            if (objPassengerDetailsRequest.LPONumber != null)
                            {
                                FileName = FileName + objPassengerDetailsRequest.LPONumber.Replace(" ", "") + "-" + objPassengerDetailsRequest.LPODate.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + "-" + DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + ".";
                            }
                            else
                            {
                                FileName = FileName + "-" + objPassengerDetailsRequest.LPODate.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + "-" + DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + ".";
                            }
                        }
                        catch (Exception ex)
                        { }

                        // The Word and Excel OpenXML types map to "docx" and "xlsx". Every other
                        // allowed type uses the part after "/", so "image/png" gives "png" and
                        // "application/pdf" gives "pdf".
                        if (LPOAttachement.ContentType == "application/vnd.openxmlformats-officedocument.wordprocessingml.document" | LPOAttachement.ContentType == "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")
                        {
                            FileName = FileName + (LPOAttachement.ContentType == "application/vnd.openxmlformats-officedocument.wordprocessingml.document" ? "docx" : "xlsx");
                        }
                        else
                        {
                            FileName = FileName + LPOAttachement.ContentType.Split('/')[1];
                        }

                        FileName = FileName.Replace(" ", "");
                        // If the name holds invalid file-name characters or "..", this throws
                        // ArgumentException, which ends in the catch block before any file is
                        // written.
                        EnsurePlainFileName(FileName);
                        objPassengerDetailsRequest.LPOFileName = FileName;
                        string filePath = "~/LPOAttachment/";
                        // "~/LPOAttachment/" becomes "\LPOAttachment\" and is appended to the
                        // content root plus "wwwroot". The folder is not created here, so
                        // File.Create fails if it is missing.
                        string serverPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + filePath.Replace("~", "").Replace("/", @"\");

                        string fileNameWithPath = serverPath + FileName;

                        // File.Create replaces an existing file with the same name. The
                        // current-time part of the name keeps uploads made at different times
                        // apart.
                        using (var stream = System.IO.File.Create(fileNameWithPath))
                        {
                            LPOAttachement.CopyTo(stream);
                            stream.Flush();
                        }

                    }
                    else
                    {
                        string message = "Invalid File Formate!Please Select file with extension .csv, .xls,. xlsx, .pdf ,Image Files";
                        TempData["errormsg"] = message;
                        return RedirectToAction("Guests", "Home");
                    }
                }
                // Without a new upload, a file name and LPO number posted from an earlier step are
                // kept on the model.
                if (LPOAttachement == null)
                {
                    if (!string.IsNullOrEmpty(fc["LPOFileName"].ToString()))
                    {
                        objPassengerDetailsRequest.LPOFileName = (string)fc["LPOFileName"];
                    }
                }
                if (LPOAttachement == null)
                {
                    if (!string.IsNullOrEmpty(fc["LPONumber"].ToString()))
                    {
                        objPassengerDetailsRequest.LPONumber = (string)fc["LPONumber"];
                    }
                }
                // Only the first IsPayLater value is parsed, and a missing field means false.
                // bool.Parse throws on anything other than true or false.
                bool IsPayLater = fc["IsPayLater"].Count() > 0 ? bool.Parse(fc["IsPayLater"][0].ToString()) : false;
                objPassengerDetailsRequest.IsPayLater = IsPayLater;

                // The itinerary-mail and TR flags are stored on the search and written to the
                // session now, before the model itself is saved.
                FL_HotelSearch_RQ.SendMailForItinerary = chkAddToItinerary;
                FL_HotelSearch_RQ.IsTRRequest = IsTRRequest;
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.hotelSearch.ToString(), FL_HotelSearch_RQ);

                // Collects every form key containing "PassengerRoomId" into a dictionary mapping
                // the key to its posted values.
                var RoomIdList = fc.Keys.Where(k => k.Contains("PassengerRoomId")).ToDictionary(k1 => k1, k1 => fc[k1]);

                // Once any room-id key exists, each guest index i needs the key
                // "PassengerDetails[i].PassengerRoomId", or the dictionary lookup throws. An empty
                // value gives 0, and with no room-id keys at all every guest gets 0.
                for (int i = 0; i < objPassengerDetailsRequest.PassengerDetails.Count(); i++)
                {
                    if (RoomIdList.Count > 0)
                    {
                        objPassengerDetailsRequest.PassengerDetails[i].PassengerRoomId = string.IsNullOrEmpty(RoomIdList["PassengerDetails[" + i.ToString() + "].PassengerRoomId"]) ? 0 : Convert.ToInt32((string)RoomIdList["PassengerDetails[" + i.ToString() + "].PassengerRoomId"]);
                    }
                    else
                    {
                        objPassengerDetailsRequest.PassengerDetails[i].PassengerRoomId = 0;
                    }
                }

                // The model is saved to the session here, before the user-registration step, and
                // saved again after the title codes are set.
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.guestBookingModel.ToString(), objPassengerDetailsRequest);

                // With no logged-in profile in the session, a user is created and registered;
                // otherwise the rewards block below may run.
                if (STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.loggedInUserProfile.ToString()) == null)
                {
                    CreateUserAndRegister();
                }
                else
                {
                    // The rewards block runs only when Reward_IsActive is "1" (a missing value
                    // counts as "0") and the logged-in user's group type is "wlk" in any letter
                    // case.
                    var RAS = (string.IsNullOrEmpty(ObbeMex.Shared.Value("Reward_IsActive")) ? "0" : ObbeMex.Shared.Value("Reward_IsActive")).ToString();
                    var userlist = STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.loggedInUserProfile.ToString());
                    if (RAS == "1" && userlist.GroupType.ToLower() == "wlk")
                    {
                        #region exsitingUser rewards and corporation registration

                        // Convert.ToBoolean returns false for a missing session string, so a user
                        // not yet marked as existing goes through the lookup below.
                        var isExistingUser = Convert.ToBoolean(HttpContext.Session.GetString(En_Session.ExistingUser.ToString()));

                        if (!isExistingUser)
                        {

                            string emailid = objPassengerDetailsRequest.Email;
                            // When the booking email belongs to a stored user, that profile is
                            // updated and the customer is registered through the web service. The
                            // service's result is saved as the ExistingUser flag, so a true result
                            // skips this block on later bookings in the same session.
                            bool isExistUser = UsersBL.FetchUserByEmail(emailid, 0);
                            // The country comes from the search's country of residence and is
                            // dereferenced at once, so a null result throws into the catch block.
                            var objCountry = HotelCommonBL.FetchDOTWCountry(FL_HotelSearch_RQ.CountryOfResidence_DOTWCode);
                            string countryname = objCountry.CountryName;
                            if (isExistUser)
                            {
                                if (objPassengerDetailsRequest != null)
                                {

                                    ///Updating User Profile with Mobile Number and * Country Dial Code
                                    TalviNex.Users.UsersModel objUserModel = new TalviNex.Users.UsersModel();
                                    objUserModel.Mobile = objPassengerDetailsRequest.Phone_PhoneNumber;
                                    objUserModel.Country_Dial_Code = objPassengerDetailsRequest.CountyISd_Code;
                                    objUserModel.CountryCode = objCountry.CountryCode;
                                    objUserModel.UserName = userlist.UserName;
                                    objUserModel.FirstName = userlist.FirstName;
                                    objUserModel.LastName = userlist.LastName;
                                    objUserModel.Email = userlist.Email;
                                    objUserModel.DisplayName = userlist.Email;
                                    objUserModel.UserTypeId = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.UserPropfileAgent);

                                    objUserModel.UserGroupId = Convert.ToInt32(userlist.UserGroupid);
                                    objUserModel.UserId = userlist.UserId;
                                    UsersBL.Edit(objUserModel, En_CustomerTypes.UserPropfileAgent);
                                }

                                var iscustomerIsAlreadyRegisterd = En_STP_Module.Hotel;
                                isExistingUser = RegisterCustomer.RegisterCustomerWS(iscustomerIsAlreadyRegisterd.ToString(), countryname);
                                HttpContext.Session.SetString(En_Session.ExistingUser.ToString(), isExistingUser.ToString());

                            }

                        }

                        #endregion
                    }
                }

                // Each guest's title code is derived from the title name before the model is saved
                // to the session again.
                foreach (var pax in objPassengerDetailsRequest.PassengerDetails)
                {
                    pax.Title = CommonBL.FetchTitleCode(pax.TitleName);
                }
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.guestBookingModel.ToString(), objPassengerDetailsRequest);
                // Records the chosen payment type against the search id.
                CommonSearchDetailsBL.UpdateSearchDetail(FL_HotelSearch_RQ.SearchId, objPassengerDetailsRequest.PaymentType.ToString(), "", "", 0);

                // Account numbers come from the corporate in the session first, then the
                // subagency, and finally from the portal's B2C customer when neither is in the
                // session. Only the B2C path checks the fetched record for null.
                if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
                {
                    var CorporateDetail = CorporateBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString())));
                    objPassengerDetailsRequest.GLAccountNo = CorporateDetail.GLAccountNo;
                    objPassengerDetailsRequest.GDSDKNumber = CorporateDetail.GDSDKNumber;
                    objPassengerDetailsRequest.SubCustomerID = CorporateDetail.SubCustomerID;
                }
                else if (HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                {
                    var SubAgencyDetail = SubAgencyBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubAgencyId.ToString())));
                    objPassengerDetailsRequest.GLAccountNo = SubAgencyDetail.GLAccountNo;
                    objPassengerDetailsRequest.GDSDKNumber = SubAgencyDetail.GDSDKNumber;
                    objPassengerDetailsRequest.SubCustomerID = SubAgencyDetail.SubCustomerID;
                }
                else if(OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer != null)
                {
                    var Corporate = CorporateBL.FetchById(Convert.ToInt32(OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer));
                    if (Corporate != null)
                    {
                        objPassengerDetailsRequest.GLAccountNo = Corporate.GLAccountNo;
                        objPassengerDetailsRequest.GDSDKNumber = Corporate.GDSDKNumber;
                        objPassengerDetailsRequest.SubCustomerID = Corporate.SubCustomerID;
                    }

                }


                // The first guest's profile id picks the user whose staff id, approval level and
                // cost centre are used, so PassengerDetails needs at least one entry here.
                var userId = objPassengerDetailsRequest.PassengerDetails[0].ProfileId;

                var userDetail = VALDEDOR.Users.UsersBL.FetchUserByUserId(userId);
                var userRoleType = string.Empty;
                if (userMast != null)
                {
                    userRoleType = userMast.GroupType.ToUpper();
                }

                // For profile id 0 with a CRC, CRT or CRA group, the logged-in user's profile
                // stands in for the guest's user.
                if (userId == 0)
                {
                    if (userRoleType == "CRC" || userRoleType == "CRT" || userRoleType == "CRA")
                    {
                        userDetail = STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.loggedInUserProfile.ToString());
                    }
                }

                if (userDetail != null)
                {
                    objPassengerDetailsRequest.StaffID = userDetail.StaffID;
                    // The approval level's LevelNo is copied to levelNo; an unknown level leaves
                    // levelNo unchanged.
                    var approvalLevel = VALDEDOR.LavelApproval.ApprovalLavelBL.FetchById(Convert.ToInt32(userDetail.LevelId));
                    if (approvalLevel != null)
                    {
                        {
                            objPassengerDetailsRequest.levelNo = Convert.ToInt32(approvalLevel.LevelNo);
                        }
                    }
                    // The user's cost centre fills the first guest's cost centre only when it is
                    // blank.
                    if (string.IsNullOrEmpty(objPassengerDetailsRequest.PassengerDetails[0].CostCenterName))
                    {
                        objPassengerDetailsRequest.PassengerDetails[0].CostCenterName = userDetail.CostCentreName;
                    }
                }
                if (STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.loggedInUserProfile.ToString()) != null)
                {
                    MELTAFEN.Models.vw_Users userDetail1 = STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.loggedInUserProfile.ToString());

                    // The trip arranger is the logged-in user's display name for the groups TAC,
                    // TAM, CRC and CRT; for other groups it is left as bound.
                    if (userDetail1.GroupType.ToUpper().ToString() == "TAC"
                            || userDetail1.GroupType.ToUpper().ToString() == "TAM"
                            || userDetail1.GroupType.ToUpper().ToString() == "CRC"
                            || userDetail1.GroupType.ToUpper().ToString() == "CRT")
                    { objPassengerDetailsRequest.TripArranger = userDetail1.DisplayName; }
                }

                // For a travel-request cart with a non-zero order number, the order's hotel
                // bookings supply fare figures, and the order's approval history is stored in the
                // session.
                if (STPSessionHelper.SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TRRequestCart.ToString()) != null)
                {
                    var trRequestCart = STPSessionHelper.SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TRRequestCart.ToString());
                    if (trRequestCart.OrderNo.ToString() != null && trRequestCart.OrderNo != 0)
                    {

                        var orderBooking = OrderApproveBL.FetchListBookingByTRId(trRequestCart.OrderNo);


                        if (orderBooking != null && orderBooking.Count > 0)
                        {

                            foreach (var r in orderBooking)
                            {
                                if (r.BookingType == En_BookingType.Hotel.ToString())
                                {
                                    // Each hotel booking's stored summary must hold at least three
                                    // comparison entries, read as cheapest, selected and maximum.
                                    // Later hotel bookings overwrite the values from earlier ones,
                                    // and these replace the figures set above.
                                    TripPlanner_HotelSummary obj = JsonConvert.DeserializeObject<TripPlanner_HotelSummary>(r.TripPlanner_Summary);
                                    if (obj != null)
                                    {
                                        
                                        List<HotelComparisonDetails> objTMP = obj.lstHotelComparisonDetails;
                                        objPassengerDetailsRequest.CheapestAmount = objTMP[0].Amount.ToString() != null ? objTMP[0].Amount : 0;
                                        objPassengerDetailsRequest.SelectFare = objTMP[1].Amount.ToString() != null ? objTMP[1].Amount : 0;
                                        objPassengerDetailsRequest.MaximumAmount = objTMP[2].Amount.ToString() != null ? objTMP[2].Amount : 0;
                                    }
                                }
                            }
                        }

                        var orderApproveList = OrderApproveBL.GetOrderApproveHistoryByTRId(trRequestCart.OrderNo);

                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.OrderApproveList.ToString(), orderApproveList);
                    }
                }

                // Unless MISC_RemoveCorrectionInvoiceAmount is a non-zero number (a missing value
                // counts as 0), the invoice amount is recomputed here and replaces the posted
                // Invoice figure.
                var chkcrinvamt = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_RemoveCorrectionInvoiceAmount")) ? "0" : ObbeMex.Shared.Value("MISC_RemoveCorrectionInvoiceAmount"));
                if (chkcrinvamt == 0)
                {
                    // The booking amount is the sum of every room's selected rate-basis net price.
                    // When a refund supplier is set with a positive rate, that rate is added as a
                    // percentage of the original net total. Example: rooms of 500 and 300, with a
                    // rate of 5 on an original net total of 800, give 800 + 40 = 840.
                    decimal BookingAmount = FL_HotelSearch_RQ.RoomDetail.Sum(a => a.Room_BookingDetail.Selected_RateBasis_NetPrice);
                    if (!string.IsNullOrEmpty(FL_HotelSearch_RQ.RefundBookingSupplier) && FL_HotelSearch_RQ.RefundBookingServiceRate > 0)
                    {
                        BookingAmount = BookingAmount + (FL_HotelSearch_RQ.Selected_OrginalNetTotal * FL_HotelSearch_RQ.RefundBookingServiceRate / 100);
                    }

                    // Cheque, cash, offline card, UCCF and advance RV amounts are subtracted, so
                    // continuing the example, 100 cash gives 740. The result can be zero or
                    // negative when these payments cover the booking.
                    invoiceAmount = BookingAmount - objPassengerDetailsRequest.Cheque - objPassengerDetailsRequest.Cash - objPassengerDetailsRequest.OfflineCC - objPassengerDetailsRequest.UccfAmount -objPassengerDetailsRequest.AdvanceRVAmt;
                    objPassengerDetailsRequest.InvoiceAmount = invoiceAmount;
                }

                // Card payments (CreditCard or PayFortCC) always leave the action inside this
                // branch, either with a gateway URL, with the UCCF signal, or through the catch
                // block.
                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.CreditCard || objPassengerDetailsRequest.PaymentType == En_PaymentType.PayFortCC)
                {

                    // For any group but WLK, TAM and TAC users who ticked NoCreditLimitCheck skip
                    // the balance check, and everyone else must pass ChekCreaditeBalance on
                    // invoiceAmount. A failure message is returned as JSON, and the flag is stored
                    // on the search in the session either way.
                    if (userMast != null && userMast.GroupType.ToUpper() != "WLK")
                    {
                        var chkCreaditLimit = fc["NoCreditLimitCheck"].Count() > 0 ? bool.Parse(fc["NoCreditLimitCheck"][0].ToString()) : false;
                        FL_HotelSearch_RQ.IsNoCreditLimitCheck = chkCreaditLimit;
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.hotelSearch.ToString(), FL_HotelSearch_RQ);
                        if (!((userMast.GroupType == "TAM" || userMast.GroupType == "TAC") & chkCreaditLimit))
                        {
                            ReturnResult = CommonBL.ChekCreaditeBalance(invoiceAmount);
                            if (ReturnResult != "Success") { return Json(ReturnResult); }
                        }
                    }

                    // The CC email is the branch email of the corporate in the session, else of
                    // the subagency, else of the portal's B2C customer. When neither is in the
                    // session and paymentMode is "1", a credit check like the one above runs
                    // first.
                    if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
                    {
                        var CorporateDetail = CorporateBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString())));
                        if (CorporateDetail.BranchId != null)
                        {
                            var branch = BranchMasterBL.FetchById(Convert.ToInt32(CorporateDetail.BranchId));
                            if (branch != null)
                            {
                                objPassengerDetailsRequest.CcEmailId = branch.EmailId;
                            }
                        }
                    }
                    else if (HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                    {
                        var SubAgencyDetail = SubAgencyBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubAgencyId.ToString())));
                        if (SubAgencyDetail.BranchId != null)
                        {
                            var branch = BranchMasterBL.FetchById(Convert.ToInt32(SubAgencyDetail.BranchId));
                            if (branch != null)
                            {
                                objPassengerDetailsRequest.CcEmailId = branch.EmailId;
                            }
                        }
                    }
                    else if (paymentMode == "1")
                    {
                        var chkCreaditLimit = fc["NoCreditLimitCheck"].Count() > 0 ? bool.Parse(fc["NoCreditLimitCheck"][0].ToString()) : false;
                        FL_HotelSearch_RQ.IsNoCreditLimitCheck = chkCreaditLimit;
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.hotelSearch.ToString(), FL_HotelSearch_RQ);
                        if (userMast != null && (userMast.GroupType == "TAM" || userMast.GroupType == "TAC") & chkCreaditLimit)
                        {
                            ReturnResult = "Success";
                        }
                        else
                        {
                            ReturnResult = CommonBL.ChekCreaditeBalance(invoiceAmount);
                            if (ReturnResult != "Success") { return Json(ReturnResult); }
                        }
                        if (OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer != null)
                        {
                            var Corporate = CorporateBL.FetchById(Convert.ToInt32(OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer));
                            if (Corporate != null)
                            {
                                if (Corporate.BranchId != null)
                                {
                                    var branch = BranchMasterBL.FetchById(Convert.ToInt32(Corporate.BranchId));
                                    if (branch != null)
                                    {
                                        objPassengerDetailsRequest.CcEmailId = branch.EmailId;
                                    }
                                }
                            }
                        }
                    }
                    else if (OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer != null)
                    {
                        var Corporate = CorporateBL.FetchById(Convert.ToInt32(OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer));
                        if (Corporate != null)
                        {
                            if (Corporate.BranchId != null)
                            {
                                var branch = BranchMasterBL.FetchById(Convert.ToInt32(Corporate.BranchId));
                                if (branch != null)
                                {
                                    objPassengerDetailsRequest.CcEmailId = branch.EmailId;
                                }
                            }
                        }
                    }

                    int SearchId = (STPSessionHelper.SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString())).SearchId;
                    // Marks the search's transaction status as BookingProcessCompleted before the
                    // user is sent on to the gateway.
                    ObbeMex.WSSqlDb.UpdateSearchDetail(SearchId, "", "", En_Search_TransectionStatus.BookingProcessCompleted.ToString(), 3);
                    Hotel_Search_RQ FL_Search_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString());
                    string URL = string.Empty;

                    var paymentGatwayList = ObbeMex.Shared.GetPaymentGatewayList();
                    // The gateway comes from the posted hidden field when present, else from the
                    // portal's default provider. Both are lower-cased and matched
                    // case-insensitively against the configured gateway names.
                    string provider = Convert.ToString(!string.IsNullOrEmpty((string)fc["hdfCurrentPaymentGateWay"]) ? (string)fc["hdfCurrentPaymentGateWay"] : "").ToLower();

                    if (string.IsNullOrEmpty(provider))
                    {
                        provider = OBVATOStaticData.ST_PORTAL_SETTINGS[0].PG_Provider.ToLower();
                    }
                    else
                    {
                        provider = provider.ToLower();
                    }

                    var row = paymentGatwayList.Where(p => p.PaymentGatewayName.ToLower() == provider).FirstOrDefault();

                    if (row != null)
                    {
                        var Payfort_Merchant_IsEnable = (string.IsNullOrEmpty(ObbeMex.Shared.Value("Payfort_Merchant_IsEnable")) ? "0" : ObbeMex.Shared.Value("Payfort_Merchant_IsEnable"));
                        // && binds tighter than ||, so card details are captured for PayFort only
                        // when Payfort_Merchant_IsEnable is "1", and for vistamoney_creditcard or
                        // PayPal regardless of that setting.
                        if (provider == "payfort" && Payfort_Merchant_IsEnable == "1" || (provider == "vistamoney_creditcard" || provider.ToLower() == "paypal"))
                        {
                            CreditCard objCard = new CreditCard();
                            objCard.CardNumber = (!string.IsNullOrEmpty((string)fc["CardNumber"]) ? (string)fc["CardNumber"] : "");
                            // The expiry month is padded to two digits, so "3" becomes "03". The
                            // year is kept whole for vistamoney_creditcard and cut to its last two
                            // digits for the other providers.
                            objCard.Expire_Month = (!string.IsNullOrEmpty((string)fc["Expire_Month"]) ? ((string)fc["Expire_Month"]).PadLeft(2, '0') : "");
                            if (provider == "vistamoney_creditcard")
                            {
                                objCard.Expire_Year = (!string.IsNullOrEmpty((string)fc["Expire_Year"]) ? (string)fc["Expire_Year"] : "");
                            }
                            else
                            {
                                objCard.Expire_Year = (!string.IsNullOrEmpty((string)fc["Expire_Year"]) ? ((string)fc["Expire_Year"]).Substring(fc["Expire_Year"].ToString().Length - 2) : "");
                            }
                            objCard.CardSecurityCode = (!string.IsNullOrEmpty((string)fc["CVCCode"]) ? (string)fc["CVCCode"] : "");
                            objCard.NameOnCard = (!string.IsNullOrEmpty((string)fc["NameOnCard"]) ? (string)fc["NameOnCard"] : "");
                            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.CC.ToString(), objCard);
                        }
                    }
                    // The row is stored even when no gateway matched. The lines below read
                    // row.PaymentGatewayName, so a null row throws and the catch block returns a
                    // JSON error.
                    STPSessionHelper.SessionHelper.SetObjectAsJson("currentpaymentgateway", row);
                    Hotel_RoomDetail_Result objroom = STPSessionHelper.SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.RoomDetail.ToString());

                    // The gateway parameters are gathered in this dictionary and stored in the
                    // session as "pg_parameters" before the gateway service URL is returned.
                    var paramlist = GetPaymentParameters();

                    paramlist["paymentgatewayname"] = row.PaymentGatewayName.ToLower();
                    paramlist["nettotal"] = FL_Search_RQ.Selected_NetTotal;
                    paramlist["CCPaymentamt"] = objPassengerDetailsRequest.CCPayment1Amt;
                    paramlist["PaymentType"] = objPassengerDetailsRequest.PaymentType;
                    paramlist["servicefees"] = row.ServiceFees;
                    paramlist["servicecode"] = FL_HotelSearch_RQ.CurrentServiceCode;
                    paramlist["en_stp_module"] = En_STP_Module.Hotel;
                    paramlist["redirecturl"] = "/PaymentGateway/ConfirmationWaiting";
                    paramlist["is_migs_sf_apply"] = true;
                    paramlist["Email"] = objPassengerDetailsRequest.Email;
                    paramlist["cartid"] = SearchId.ToString();
                    paramlist["en_provider"] = En_Provider.RezLive.ToString();

                    //For Cybersource Payment Gateway 
                    var rent = Convert.ToDateTime(FL_Search_RQ.CheckInDate) - DateTime.Now;
                    // Days until check-in are rounded with Math.Round's default midpoint rule,
                    // which rounds to even: 2.6 days gives 3, and 2.5 days gives 2.
                    double NumberOfDate = rent.TotalDays;
                    NumberOfDate = Math.Round(NumberOfDate);

                    paramlist["cybersource13"] = objroom.HotelDetail.HotelName;
                    paramlist["cybersource16"] = FL_Search_RQ.Destination;
                    paramlist["cybersource14"] = objroom.HotelDetail.HotelCategory.ToString();
                    paramlist["cybersource15"] = NumberOfDate.ToString();
                    // The check-in date and today's date are both written as "dd-MM-yy".
                    paramlist["cybersource50"] = FL_Search_RQ.CheckInDate.ToString("dd-MM-yy");
                    paramlist["cybersource45"] = DateTime.Today.ToString("dd-MM-yy");
                    paramlist["cybersource51"] = FL_Search_RQ.Selected_TotalAmount.ToString();

                    // Suppliers other than RezLive, SAUDI and HBD go straight to the gateway
                    // service with an empty pgurl.
                    if (FL_HotelSearch_RQ.CurrentServiceCode != En_Provider.RezLive.ToString() 
                        && FL_HotelSearch_RQ.CurrentServiceCode != En_Provider.SAUDI.ToString() 
                        && FL_HotelSearch_RQ.CurrentServiceCode != En_Provider.HBD.ToString())
                    {
                        paramlist["pgurl"] = URL;
                        STPSessionHelper.SessionHelper.SetObjectAsJson("pg_parameters", paramlist);
                        return Json(new { SuccessPaymentGateWayUrl = "/PaymentGateway/Service" });
                    }
                    else
                    {
                        // For RezLive, SAUDI and HBD, UCCF is marked as supported. Only a positive
                        // selected service fee sends the user to the gateway; otherwise
                        // "SuccessReturnToUCCF" is returned without storing gateway parameters.
                        FL_HotelSearch_RQ.Is_UCCF_Supported = true;
                        paramlist["is_uccf_supported"] = true;

                        if (FL_HotelSearch_RQ.Selected_ServiceFee > 0)
                        {
                            // Unless the UCCF checkbox posted exactly "false" (a missing field
                            // counts as applying), only the service fee goes through the gateway,
                            // redirecting to Reservation_Redirect_UCCF. Since this branch excludes
                            // "false", Is_UCCF_Apply is always set true here.
                            if (fc["chkIs_UCCF_Apply"] != "false")
                            {
                                row.Is_UCCF_Apply = Convert.ToBoolean(fc["chkIs_UCCF_Apply"] == "false" ? 0 : 1);
                                STPSessionHelper.SessionHelper.SetObjectAsJson("currentpaymentgateway", row);
                                paramlist["redirecturl"] = "/Hotel/Home/Reservation_Redirect_UCCF";
                                paramlist["nettotal"] = FL_Search_RQ.Selected_ServiceFee;
                                // The gateway fee is the original service fee × total guests × the
                                // gateway fee rate / 100; for example, 20 × 3 × 2.5 / 100 = 1.5.
                                paramlist["servicefees"] = (FL_Search_RQ.Selected_OrginalServiceFee * Convert.ToDecimal(FL_Search_RQ.TotalGuests) * row.ServiceFees / 100);
                                STPSessionHelper.SessionHelper.SetObjectAsJson("pg_parameters", paramlist);
                            }
                            else
                            {
                                // Without UCCF, the full net total is charged with the gateway's
                                // fee rate and the redirect goes to ConfirmationWaiting.
                                paramlist["servicefees"] = row.ServiceFees;
                                paramlist["nettotal"] = FL_Search_RQ.Selected_NetTotal;
                                paramlist["redirecturl"] = "/Hotel/Home/ConfirmationWaiting";
                                STPSessionHelper.SessionHelper.SetObjectAsJson("pg_parameters", paramlist);
                            }
                            return Json(new { SuccessPaymentGateWayUrl = "/PaymentGateway/Service" });
                        }
                        return Json("SuccessReturnToUCCF");
                    }
                }

                else if (objPassengerDetailsRequest.PaymentType == En_PaymentType.UCCF)
                {
                    // UCCF bookings return at once, with no credit check or card capture in this
                    // action.
                    return Json("SuccessReturnToConfirmationWaiting");
                }

                if (objPassengerDetailsRequest.PaymentType != En_PaymentType.UCCF)
                {
                    decimal uccfamt = 0;

                    // The credit-balance check is skipped when a credit voucher was validated. TAM
                    // or TAC users with NoCreditLimitCheck, and pay-later bookings, also pass
                    // without a check. The non-short-circuit | and & evaluate both sides, but they
                    // only read values already computed.
                    if (!isCreditLimitAmnt)
                    {
                        var chkCreaditLimit = fc["NoCreditLimitCheck"].Count() > 0 ? bool.Parse(fc["NoCreditLimitCheck"][0].ToString()) : false;
                        FL_HotelSearch_RQ.IsNoCreditLimitCheck = chkCreaditLimit;
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.hotelSearch.ToString(), FL_HotelSearch_RQ);
                        if ((userMast != null && (userMast.GroupType == "TAM" || userMast.GroupType == "TAC") & chkCreaditLimit) | IsPayLater)
                        {
                            ReturnResult = "Success";
                        }
                        else
                        {
                            ReturnResult = CommonBL.ChekCreaditeBalance(invoiceAmount);
                            if (ReturnResult != "Success") { return Json(ReturnResult); }
                        }
                    }
                    // Card details for a partial UCCF payment are stored only when Invoice,
                    // UCCF_Payment, the vendor code and the card number were all posted. The
                    // hidden fields are decrypted with Decrypt_AESString, while the name on card
                    // and Expire_Date are taken as posted.
                    if (objPassengerDetailsRequest.PaymentType != En_PaymentType.UCCF && !string.IsNullOrEmpty((string)fc["Invoice"])
                        && !string.IsNullOrEmpty((string)fc["UCCF_Payment"])
                        && !string.IsNullOrEmpty((string)fc["hdnCard_VenderCode"])
                        && !string.IsNullOrEmpty((string)fc["hdnCardNumber"]))
                    {
                        // The UCCF amount is the first comma-separated part of UCCF_Payment and is
                        // recorded with OBVATOStaticData.ST_Currency as its currency code.
                        uccfamt = Convert.ToDecimal(fc["UCCF_Payment"].ToString().Split(',')[0]);
                        CreditCard objCard = new CreditCard();
                        objCard.CardNumber = (!string.IsNullOrEmpty((string)fc["hdnCardNumber"]) ? CommonBL.Decrypt_AESString(fc["hdnCardNumber"].ToString()) : "");
                        objCard.Expire_Month = (!string.IsNullOrEmpty((string)fc["hdnExpire_Month"]) ? CommonBL.Decrypt_AESString(fc["hdnExpire_Month"].ToString()) : "");
                        objCard.Expire_Year = (!string.IsNullOrEmpty((string)fc["hdnExpire_Year"]) ? CommonBL.Decrypt_AESString(fc["hdnExpire_Year"].ToString()) : "");
                        objCard.Card_VenderCode = (!string.IsNullOrEmpty((string)fc["hdnCard_VenderCode"]) ? CommonBL.Decrypt_AESString(fc["hdnCard_VenderCode"].ToString()) : "");
                        objCard.NameOnCard = (!string.IsNullOrEmpty((string)fc["NameOnCard"]) ? (string)fc["NameOnCard"] : "");
                        objCard.CardSecurityCode = (!string.IsNullOrEmpty((string)fc["hdnCVCCode"]) ? CommonBL.Decrypt_AESString(fc["hdnCVCCode"].ToString()) : "");
                        if (!string.IsNullOrEmpty((string)fc["Expire_Date"])) { objCard.Expire_Date = (fc["Expire_Date"].ToString()); }
                        objCard.UCCFLastName = !string.IsNullOrEmpty((string)fc["hdnUCCFLastName"]) ? CommonBL.Decrypt_AESString((string)fc["hdnUCCFLastName"]) : "";
                        objCard.Amount = uccfamt;
                        objCard.CurrencyCode = OBVATOStaticData.ST_Currency;
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.CC.ToString(), objCard);
                    }


                    // Because | binds tighter than &&, this reads as: LPO number present, file
                    // present, and a content type of JPEG, GIF, PNG, JPG or PDF. The type checks
                    // run only when the file is not null.
                    if (!string.IsNullOrEmpty(objPassengerDetailsRequest.LPONumber) && !string.IsNullOrEmpty(objPassengerDetailsRequest.LPONumber) && file != null && file.ContentType == "image/jpeg" | file.ContentType == "image/gif" | file.ContentType == "image/png" | file.ContentType == "image/jpg" | file.ContentType == "application/pdf")
                    {
                        // The name is "LPO-", the LPO number, the LPO date and the current time
                        // with "/", spaces and ":" removed, and the content subtype as extension.
                        // All spaces are then stripped and the name is checked before writing.
                        var fileName = "LPO-" + objPassengerDetailsRequest.LPONumber + "-" + objPassengerDetailsRequest.LPODate.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + "-" + DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + "." + file.ContentType.Split('/')[1];
                        fileName = fileName.Replace(" ", "");
                        EnsurePlainFileName(fileName);
                        objPassengerDetailsRequest.LPOFileName = fileName;
                        string filePath = "~/LPOAttachment/";
                        string serverPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + filePath.Replace("~", "").Replace("/", @"\");

                        string fileNameWithPath = serverPath + fileName;

                        using (var stream = System.IO.File.Create(fileNameWithPath))
                        {
                            file.CopyTo(stream);
                            stream.Flush();
                        }
                    }

                    // This is the same branch-email lookup as in the card branch, without the B2C
                    // fallback.
                    if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
                    {
                        var CorporateDetail = CorporateBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString())));
                        if (CorporateDetail.BranchId != null)
                        {
                            var branch = BranchMasterBL.FetchById(Convert.ToInt32(CorporateDetail.BranchId));
                            if (branch != null)
                            {
                                objPassengerDetailsRequest.CcEmailId = branch.EmailId;
                            }
                        }
                    }
                    else if (HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                    {
                        var SubAgencyDetail = SubAgencyBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubAgencyId.ToString())));
                        if (SubAgencyDetail.BranchId != null)
                        {
                            var branch = BranchMasterBL.FetchById(Convert.ToInt32(SubAgencyDetail.BranchId));
                            if (branch != null)
                            {
                                objPassengerDetailsRequest.CcEmailId = branch.EmailId;
                            }
                        }
                    }
                    // Without a voucher, only a "Success" credit result reaches the confirmation
                    // signal, since failures already returned above. With a validated voucher, the
                    // signal is returned regardless.
                    if (!isCreditLimitAmnt)
                    {
                        if (ReturnResult == "Success")
                        {
                            return Json("SuccessReturnToConfirmationWaiting");
                        }
                    }
                    else
                    {
                        return Json("SuccessReturnToConfirmationWaiting");

                    }
                }
                // Fallback view returned when none of the earlier returns was taken.
                return RenderView("Guests", "Guests");
            }

            catch (Exception ex)
            {
                // Every exception from the try block, including those thrown on purpose at the
                // start, is turned into a role-wise message of type Class_Critical and returned as
                // JSON.
                ReturnResult = "";
                ReturnResult = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Class_Critical, MethodBase.GetCurrentMethod(), ex), true);
                return Json(ReturnResult);
            }
        }

        /// <summary>
        /// Rejects names containing any character from Path.GetInvalidFileNameChars, which includes
        /// the directory separator "/", or containing "..". It returns nothing, so callers continue
        /// only when no exception is thrown, and a rejected name is never used to create a file.
        /// </summary>
        private static void EnsurePlainFileName(string fileName)
        {
            if (fileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || fileName.Contains(".."))
            {
                throw new ArgumentException("Invalid attachment file name.");
            }
        }
        #endregion
    }
}
