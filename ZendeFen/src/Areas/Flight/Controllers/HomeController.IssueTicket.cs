/*
 * Issues tickets for an existing PNR in one request and then records the booking. IssueTicket
 * merges the posted Ticketing model and form fields into the passenger details, air result, search
 * and PNR objects kept as JSON in session. Along the way it applies supplier-dependent payment,
 * voucher, card, credit-limit and baggage rules. It saves those objects and calls
 * TicketingBL.IssueTicket, which works from the same session keys. Afterwards it re-reads the
 * session, separates newly issued tickets from earlier ones, inserts the booking, writes itinerary
 * HTML and PDF files and sends emails. Every outcome is a JSON object with result and htmlString,
 * except two early redirects.
 */
#region "Namespace"
using HtmlAgilityPack;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR;
using VALDEDOR.ApproveOrder;
using VALDEDOR.Users;
using VALDEDOR.VCC;
using VALDEDOR.WebService;
using VALDEDOR.ItineraryBal;
using VALDEDOR.CRVoucher;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using ZendeFen.Classes;
using VALDEDOR.Classes;
using ZendeFen.Models;
using ZentaVik;
using ObbeMex;
using System.IO;
using ObbeMex.Air;
using VALDEDOR.BackOffice;
using VALDEDOR.Air;
using System.Net.Http.Json;
using System.Text;
using VALDEDOR.LavelApproval;
using TalviNex.TripPlanner;
using TalviNex.ItineraryCart;
using System.Data.SqlClient;
#endregion

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : ZendeFen.Classes.BaseController
    {

        /// <summary>
        /// Returns JSON in which result is "Success" or an error message and htmlString is the
        /// itinerary string from ItineraryBL. redisplayStatus is "true" only when some booked
        /// passenger ended without an e-ticket number. Most steps after the ticketing call sit in
        /// their own try blocks, which log and continue. Anything else that throws reaches the
        /// outer catch, which returns the error message instead.
        /// </summary>
        public ActionResult IssueTicket(TalviNex.SabreWebservices.Air.Ticketing ticketing, IFormCollection fc, IFormFile LPOAttachement)
        {
            TalviNex.SabreWebservices.PassengerDetailsRequest objPassengerDetails;
            List<string> SelectedPQ;
            TalviNex.SabreWebservices.Air.PNR_info PNR_Info;
            List<string> PaxRefNumber;
            string PQNo;
            string Supplier = "";
            string TicketSaleMsg = "";
            bool Sessiontravelcard = false;
            string result;
            string SendSms;
            string CCType;
            SabreSession sessionSabre;
            string noOfLoadAttempts;
            int numDecDigit;
            int BankCharges;
            // PNR numbers longer than six characters may carry a supplier prefix. A two-character
            // code from the first list, such as "1G" in "1GABC123", picks a supplier and keeps the
            // last six characters, "ABC123". Otherwise, text with a dash is split: "G9-XYZ987"
            // gives code "G9" and PNR "XYZ987". An unlisted dash code still trims the PNR but
            // leaves Supplier empty. This parsing runs before the try block, so a null PNRNo does
            // not become the JSON error response.
            if (ticketing.PNRNo.Length > 6)
            {
                string GDSCode = ticketing.PNRNo.Substring(0, 2).ToUpper();
                if (GDSCode.ToUpper() == "1G" || GDSCode.ToUpper() == "1A" || GDSCode.ToUpper() == "1S")
                {
                    if (GDSCode.ToUpper() == "1G")
                        Supplier = "TravelPort";
                    else if (GDSCode.ToUpper() == "1A")
                        Supplier = "Amadeus";
                    else if (GDSCode.ToUpper() == "1S")
                        Supplier = "Sabre";
                    ticketing.PNRNo = ticketing.PNRNo.Substring(ticketing.PNRNo.Length - 6);
                }
                else if (ticketing.PNRNo.Contains("-"))
                {
                    GDSCode = ticketing.PNRNo.Split('-')[0];

                    if (GDSCode == "PA")
                        Supplier = En_Provider.BraveVo.ToString();
                    else if (GDSCode == "3O")
                        Supplier = En_Provider.AirArabiaMaroc.ToString();
                    else if (GDSCode == "G9")
                        Supplier = En_Provider.AirArabia.ToString();
                    else if (GDSCode == "3L")
                        Supplier = En_Provider.AirArabiaAbuDhabi.ToString();
                    else if (GDSCode == "E5")
                        Supplier = En_Provider.AirArabiaEgypt.ToString();
                    else if (GDSCode == "FZ")
                        Supplier = En_Provider.FlyDubai.ToString();
                    ticketing.PNRNo = ticketing.PNRNo.Split('-')[1];
                }

            }

            // Stores the parsed supplier under Temp_Session_Supplier, or removes that key so a
            // value left by an earlier request does not carry over.
            if (!string.IsNullOrEmpty(Supplier))
            {
                HttpContext.Session.SetString(En_Session.Temp_Session_Supplier.ToString(), Supplier);
            }
            else
            {
                HttpContext.Session.Remove(En_Session.Temp_Session_Supplier.ToString());
            }
            // result stays "Success" unless a voucher or credit check returns a message or the
            // outer catch replaces it.
            result = "Success";
            // SendSms holds the itinerary HTML string and goes back as htmlString in every JSON
            // reply. It is rebuilt at the itinerary step when the add-to-itinerary box was
            // checked.
            SendSms = ItineraryBL.AddToItineraryHtmlString();
            // Air_UCCF is cleared first, so any card read from it later can only come from this
            // request's card fields or from the virtual-card step.
            HttpContext.Session.Remove(En_Session.Air_UCCF.ToString());
            CCType = "0";
            sessionSabre = null;
            // objAirResult is updated in place and saved back to Air_AirResult several times. Each
            // save is what later session readers, including the ticketing call, see.
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());

            noOfLoadAttempts = Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(noOfLoadAttempts)) noOfLoadAttempts = "0.00";
            numDecDigit = noOfLoadAttempts.ToString().Split('.')[^1].Length;

            // BankCharges is 1 or 0 from configuration, and 0 when unset. With 1, offline bank
            // charges are added to NewGds service fees after ticketing.
            BankCharges = System.Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PaymentOption_BankCharges")) ? "0" : Shared.Value("PaymentOption_BankCharges"));

            try
            {
                // Everything from here works on the passenger details saved in session on earlier
                // pages. If that key is missing, the first property access throws and the outer
                // catch returns the error.
                objPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Air_PassengerDetail.ToString());
                objPassengerDetails.FSCode_Destination = ticketing.FSCode_Destination;
                objPassengerDetails.FSCode_TravelType = ticketing.FSCode_TravelType;

                // A corporate id in TemprarySupplier1 takes precedence over a sub-agency id in
                // TemprarySupplier2. Either one sets the payment type and copies that account's GL
                // account, DK number and sub-customer id onto the request.
                if (HttpContext.Session.GetString(En_Session.TemprarySupplier1.ToString()) != null)
                {
                    objPassengerDetails.PaymentType = En_PaymentType.Corporate;

                    Corporate objCorporate = CorporateBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.TemprarySupplier1.ToString())));
                    objPassengerDetails.GLAccountNo = objCorporate.GLAccountNo;
                    objPassengerDetails.GDSDKNumber = objCorporate.GDSDKNumber;
                    objPassengerDetails.SubCustomerID = objCorporate.SubCustomerID;
                }
                else if (HttpContext.Session.GetString(En_Session.TemprarySupplier2.ToString()) != null)
                {
                    objPassengerDetails.PaymentType = En_PaymentType.SubAgency;

                    SubAgency objSubAgency = SubAgencyBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.TemprarySupplier2.ToString())));
                    objPassengerDetails.GLAccountNo = objSubAgency.GLAccountNo;
                    objPassengerDetails.GDSDKNumber = objSubAgency.GDSDKNumber;
                    objPassengerDetails.SubCustomerID = objSubAgency.SubCustomerID;
                }

                // Captured now because objAirResult is re-read from session after ticketing, and
                // this id is put back on it at that point.
                var quotationid = objAirResult.QuotationDetailId;


                string paymentGatewayVendorPref = (Shared.Value("BackOffice_ParentPaymentGateway"));

                // itineraryEmail and IsTR come from checkboxes below. Is_CRVoucher and isBalLien
                // turn true when a credit voucher pays, and isBalLien then skips the credit-limit
                // block.
                bool itineraryEmail = false, IsTR = false, Is_CRVoucher = false, isBalLien = false;

                // Card support starts as true, is narrowed only when card payment is posted, and
                // is worked out again after ticketing.
                objAirResult.Is_UCCF_Supported = true;

                decimal creditlimtamt = 0;
                decimal reqamt = 0;
                decimal bln_lien = 0;
                decimal InvoAmt = 0;
                decimal UCCF_Amount = 0;
                int Voucher_No = 0;
                string creditTParam = "";
                PQNo = "";
                int PQCount = 0;

                // A field posted more than once arrives comma-joined, such as "true,false", so
                // only the first value is parsed.
                if (!string.IsNullOrEmpty(fc["chkAddToItinerary"]))
                    itineraryEmail = System.Convert.ToBoolean(fc["chkAddToItinerary"].ToString().Split(',')[0]);

                if (!string.IsNullOrEmpty(fc["chkIsTRRequest"]))
                    IsTR = System.Convert.ToBoolean(fc["chkIsTRRequest"].ToString().Split(',')[0]);

                if (!string.IsNullOrEmpty(fc["IsUpdateContactDetails"]))
                {
                    objPassengerDetails.IsUpdateContactDetails = System.Convert.ToBoolean(fc["IsUpdateContactDetails"].ToString().Split(',')[0]);
                    objPassengerDetails.Email = fc["PassengerDetails[0].Email"].ToString().Split(',')[0];
                    objPassengerDetails.Phone_PhoneNumber = fc["PassengerDetails[0].PhonePhoneNo"].ToString().Split(',')[0];
                }

                CreditCard air;
                if (objPassengerDetails.PaymentType != En_PaymentType.NoPayment && !string.IsNullOrEmpty(fc["Invoice"]))
                {
                    // The invoice amount goes through Helper.setSystemCurrency and is rounded to
                    // two places before it is stored. This rounded value is what the credit-limit
                    // check receives.
                    InvoAmt = Helper.setSystemCurrency(System.Convert.ToDecimal(fc["Invoice"].ToString().Split(',')[0]));
                    InvoAmt = decimal.Round(InvoAmt, 2);
                    objPassengerDetails.InvoiceAmount = InvoAmt;

                    if (!string.IsNullOrEmpty(fc["rbVoucher"]))
                    {
                        string bln_Lienamt = fc["rbVoucher"].ToString().Split(',')[0];

                        // RequestId, Requested_Amount and UsedAmount are parallel comma lists, and
                        // the index whose RequestId equals the chosen voucher supplies the other
                        // two values. For example, RequestId "11,12" with rbVoucher "12" gives i =
                        // 1; Requested_Amount "500,800" and UsedAmount "0,300" then give bln_lien
                        // 800 - 300 = 500. With no match, Voucher_No stays 0.
                        for (int i = 0; i < fc["RequestId"].ToString().Split(',').Length; i++)
                        {
                            if (bln_Lienamt == fc["RequestId"].ToString().Split(',')[i].ToString())
                            {
                                Voucher_No = System.Convert.ToInt32(fc["RequestId"].ToString().Split(',')[i]);
                                reqamt = System.Convert.ToDecimal(fc["Requested_Amount"].ToString().Split(',')[i]);
                                creditlimtamt = System.Convert.ToDecimal(fc["UsedAmount"].ToString().Split(',')[i]);
                                bln_lien = reqamt - creditlimtamt;

                                break;
                            }
                        }


                        // On the voucher path the raw posted invoice is used again, without the
                        // currency conversion or rounding above. It serves both the
                        // positive-amount test and CheckCRVoucherAmount.
                        InvoAmt = System.Convert.ToDecimal(fc["Invoice"].ToString().Split(',')[0]);
                        if (InvoAmt > decimal.Zero)
                        {
                            objPassengerDetails.CRVoucherNo = Voucher_No.ToString();
                            objPassengerDetails.CRVoucherAmount = System.Convert.ToDecimal(fc["CRVoucher"].ToString().Split(',')[0]);

                            creditTParam = CommonBL.CheckCRVoucherAmount(InvoAmt, Voucher_No);
                            // Any reply other than "Success" from the voucher check ends the
                            // request, with that reply as result.
                            if (creditTParam != "Success")
                            {
                                return Json(new { result = creditTParam, htmlString = SendSms });
                            }
                        }

                        isBalLien = true;
                        Is_CRVoucher = true;
                    }
                    else if (objPassengerDetails.PaymentType != En_PaymentType.NoPayment && !string.IsNullOrEmpty(fc["UCCF_Payment"]) && !string.IsNullOrEmpty(fc["Card_VenderCode"]) && !string.IsNullOrEmpty(fc["CardNumber"])
                        && !(string.IsNullOrEmpty(fc["CardSecurityCode"]) && objAirResult.Supplier == En_Provider.Amadeus.ToString()))
                    {
                        // This branch handles card (UCCF) payment and runs when amount, vendor
                        // code and card number are posted. For one GDS supplier a security code
                        // must also be present. decimal.Parse takes the first comma-separated
                        // value and throws on text that is not a number.
                        UCCF_Amount = decimal.Parse(fc["UCCF_Payment"].ToString().Split(',')[0]);
                        objPassengerDetails.UCCF_Amount = UCCF_Amount;

                        if (!string.IsNullOrEmpty(fc["IsAgencyPayment"]))
                        {
                            // IsAgencyPayment is taken from the form only when posted; otherwise
                            // the value from session stays.
                            objPassengerDetails.IsAgencyPayment = System.Convert.ToBoolean(fc["IsAgencyPayment"].ToString().Split(',')[0]);
                        }
                        if (objPassengerDetails.IsAgencyPayment)
                        {
                            objPassengerDetails.UCCF = objPassengerDetails.UCCF;
                        }

                        // A supplier in this list that has no Ticket_VendorPrefCode is treated as
                        // lacking card support.
                        bool IsLowCostSupplier = objAirResult.Supplier == En_Provider.AirArabia.ToString()
                            || objAirResult.Supplier == En_Provider.AirArabiaAbuDhabi.ToString()
                            || objAirResult.Supplier == En_Provider.AirArabiaMaroc.ToString()
                            || objAirResult.Supplier == En_Provider.AirArabiaEgypt.ToString()
                            || objAirResult.Supplier == En_Provider.PIA.ToString()
                            || objAirResult.Supplier == En_Provider.PIA_Dummy.ToString()
                            || objAirResult.Supplier == En_Provider.Establishment.ToString()
                            || objAirResult.Supplier == En_Provider.TruJet.ToString()
                            || objAirResult.Supplier == En_Provider.AirCalinS5.ToString()
                            || objAirResult.Supplier == En_Provider.AirSial.ToString()
                            || objAirResult.Supplier == En_Provider.AsianaAirline.ToString()
                            || objAirResult.Supplier == En_Provider.Airastraspice.ToString()
                            || objAirResult.Supplier == En_Provider.AirAstra.ToString()
                            || objAirResult.Supplier == En_Provider.AirArabiaGo.ToString()
                            || objAirResult.Supplier == En_Provider.TurkishAirline.ToString()
                            || objAirResult.Supplier == En_Provider.FlyDubaiGroup.ToString()
                            || objAirResult.Supplier == En_Provider.BraveVo.ToString()
                            || objAirResult.Supplier == En_Provider.WataniaAirline.ToString()
                            || objAirResult.Supplier == En_Provider.AfrcanLift.ToString()
                            || objAirResult.Supplier == En_Provider.SalamAir.ToString()
                            || objAirResult.Supplier == En_Provider.NDC.ToString()
                            || objAirResult.Supplier == En_Provider.JazeeraAirways.ToString()
                            || objAirResult.Supplier == En_Provider.Flynas.ToString();

                        // Card support is looked up by the ticketing airline code. It is false
                        // instead for a result flagged by the first test, or for a listed supplier
                        // without a vendor code.
                        if (objAirResult.IsFlyDubai == false && !(IsLowCostSupplier && objAirResult.Ticket_VendorPrefCode == null))
                        {
                            objAirResult.Is_UCCF_Supported = AirlinesBL.Is_UCCF_Supported(objAirResult.Ticket_VendorPrefCode);
                        }
                        else
                        {
                            objAirResult.Is_UCCF_Supported = false;
                        }

                        air = new CreditCard();
                        // Card details arrive AES-encrypted in hidden fields and are decrypted
                        // with CommonBL.Decrypt_AESString. An absent field becomes an empty string
                        // rather than failing.
                        air.CardNumber = string.IsNullOrEmpty(fc["hdnCardNumber"]) ? "" : VALDEDOR.CommonBL.Decrypt_AESString(fc["hdnCardNumber"].ToString());
                        air.Expire_Month = string.IsNullOrEmpty(fc["hdnExpire_Month"]) ? "" : VALDEDOR.CommonBL.Decrypt_AESString(fc["hdnExpire_Month"].ToString());
                        air.Expire_Year = string.IsNullOrEmpty(fc["hdnExpire_Year"]) ? "" : VALDEDOR.CommonBL.Decrypt_AESString(fc["hdnExpire_Year"].ToString());
                        air.Card_VenderCode = string.IsNullOrEmpty(fc["hdnCard_VenderCode"]) ? "" : VALDEDOR.CommonBL.Decrypt_AESString(fc["hdnCard_VenderCode"].ToString());
                        air.ApprovalCode = string.IsNullOrEmpty(fc["Approvalcode"]) ? "" : VALDEDOR.CommonBL.Decrypt_AESString(fc["Approvalcode"].ToString());
                        air.AirlineCode = objAirResult.Ticket_VendorPrefCode;

                        // The extra accounting fields are read, as plain form text, only for
                        // vendor code EB.
                        if (air.Card_VenderCode == En_CC_Code.EB.ToString())
                        {
                            air.PersonalId = fc["txtUCCF_PersonalId"].ToString();
                            air.CostAccountNo = fc["txtUCCF_CostAccountNo"].ToString();
                            air.AccountNo = fc["txtUCCF_AccountNo"].ToString();
                            air.ProjectNo = fc["txtUCCF_ProjectNo"].ToString();
                            air.ActionCode = fc["txtUCCF_ActionCode"].ToString();
                            air.DepartmentCode = fc["txtUCCF_DepartmentCode"].ToString();
                            air.AccountingUnit = fc["txtUCCF_AccountingUnit"].ToString();
                            air.FileDate = fc["txtUCCF_FileDate"].ToString();
                            air.Destination = fc["txtUCCF_Destination"].ToString();
                            air.OrderNo = fc["txtUCCF_OrderNo"].ToString();
                            air.NameNumber = fc["hdnNameNumberList"].ToString();
                        }

                        if (!string.IsNullOrEmpty(fc["Travelcard"]))
                        {
                            // Only the exact value "1" marks a travel card; any other posted value
                            // leaves false.
                            Sessiontravelcard = (fc["Travelcard"] == "1") ? true : false;
                        }

                        air.AirlineCode = objAirResult.Ticket_VendorPrefCode;
                        air.travelcard = Sessiontravelcard;
                        air.Amount = UCCF_Amount;
                        air.CurrencyCode = OBVATOStaticData.ST_Currency;

                        // The card saved here makes the virtual-card step skip. After ticketing,
                        // it is also the text cut out of TKT_CMD_1.
                        SessionHelper.SetObjectAsJson(En_Session.Air_UCCF.ToString(), air);

                    }
                }

                if (!string.IsNullOrEmpty(fc["QuoteNo"]))
                {
                    // A value made only of commas and spaces is ignored. Otherwise the text before
                    // the first '_' becomes QuoteNo, or the whole value when it has no '_'.
                    if (!string.IsNullOrEmpty(fc["QuoteNo"].ToString().Replace(",", "").Trim()))
                    {
                        string[] qList = fc["QuoteNo"].ToString().Split('_');
                        string QuoteNo = qList[0].Trim();
                        // first chunk = Quote no ; second chunks = document no; 
                        objPassengerDetails.QuoteNo = QuoteNo;
                    }
                }

                objPassengerDetails.JourneyName = string.IsNullOrEmpty(fc["JourneyName"]) ? "" : Convert.ToString(fc["JourneyName"]);

                if (string.IsNullOrEmpty(objPassengerDetails.JourneyName))
                {
                    // Without a posted journey name, one is built from the first leg. Cities AAA
                    // and BBB with a departure on the 5th of March give "AAA-BBB/05Mar", with
                    // month text following the current culture.
                    objPassengerDetails.JourneyName = objAirResult.AirResultFromTo[0].DepartureCityCode + "-" + objAirResult.AirResultFromTo[0].ArrivalCityCode + "/" + Convert.ToDateTime(objAirResult.AirResultFromTo[0].DepartureDateTime).ToString("ddMMM");
                }

                objPassengerDetails.Remarks = string.IsNullOrEmpty(fc["Remarks"]) ? "" : Convert.ToString(fc["Remarks"]);
                if (!string.IsNullOrEmpty(fc["TrReqNo"]))
                {
                    // TrReqNo must be an integer. IsTrDone follows the TR checkbox only when a
                    // number is posted.
                    objPassengerDetails.TRNo = Convert.ToInt32(fc["TrReqNo"].ToString());
                    objPassengerDetails.IsTrDone = IsTR;
                }

                if (!string.IsNullOrEmpty(fc["NetCCAmt"]))
                    objPassengerDetails.NetCCAmt = Convert.ToDecimal(fc["NetCCAmt"].ToString());

                // CCType fields are "|"-separated, with the card type at index 1 and the charge at
                // index 2; for example, "x|T1|2.5" gives type "T1" and charge 2.5. Fewer than
                // three parts throws. When both CCType1 and CCType2 are posted, the second
                // overwrites the first.
                if (!string.IsNullOrEmpty(fc["CCType1"]))
                {
                    string[] ccTypeParts = fc["CCType1"].ToString().Split("|");
                    objPassengerDetails.CCCharge = System.Convert.ToDecimal(ccTypeParts[2]);
                    objPassengerDetails.CCType = ccTypeParts[1].ToString();
                    if (!string.IsNullOrEmpty(fc["CCNo1"]))
                        objPassengerDetails.CCNo = fc["CCNo1"].ToString();
                }

                if (!string.IsNullOrEmpty(fc["CCType2"]))
                {
                    string[] ccTypeParts = fc["CCType2"].ToString().Split("|");
                    objPassengerDetails.CCCharge = System.Convert.ToDecimal(ccTypeParts[2]);
                    objPassengerDetails.CCType = ccTypeParts[1].ToString();
                    if (!string.IsNullOrEmpty(fc["CCNo2"]))
                        objPassengerDetails.CCNo = fc["CCNo2"].ToString();
                }

                // Each empty payment field counts as 0. OfflinePaymentFee is also copied to the
                // result as the bank charge for all passengers.
                objPassengerDetails.Cash = string.IsNullOrEmpty(fc["Cash"]) ? System.Convert.ToDecimal(0) : Convert.ToDecimal(fc["Cash"].ToString());
                objPassengerDetails.OfflineCC = string.IsNullOrEmpty(fc["OfflineCC"]) ? System.Convert.ToDecimal(0) : Convert.ToDecimal(fc["OfflineCC"].ToString());
                objPassengerDetails.OfflinePaymentFee = string.IsNullOrEmpty(fc["OfflinePaymentFee"]) ? System.Convert.ToDecimal(0) : Convert.ToDecimal(fc["OfflinePaymentFee"].ToString());
                objAirResult.OfflineAllPaxBankCharge = string.IsNullOrEmpty(fc["OfflinePaymentFee"]) ? System.Convert.ToDecimal(0) : Convert.ToDecimal(fc["OfflinePaymentFee"].ToString());
                objPassengerDetails.Cheque = string.IsNullOrEmpty(fc["Cheque"]) ? System.Convert.ToDecimal(0) : Convert.ToDecimal(fc["Cheque"].ToString());

                // The LPO number is "" when absent. The LPO date is null when absent and otherwise
                // parsed with the current culture. The credit limit is 0 when absent.
                objPassengerDetails.LPONumber = !string.IsNullOrEmpty(fc["LPONumber"]) ? Convert.ToString(fc["LPONumber"]) : "";
                objPassengerDetails.LPODate = string.IsNullOrEmpty(fc["LPODate"]) ? (DateTime?)null : Convert.ToDateTime(fc["LPODate"]);
                objPassengerDetails.CreditLimit = !string.IsNullOrEmpty(fc["CRLimit"]) ? Convert.ToDecimal(fc["CRLimit"]) : Convert.ToDecimal(0);

                objPassengerDetails.AdvanceRVNo = string.IsNullOrEmpty(fc["AdvanceRVNo"]) ? "" : fc["AdvanceRVNo"].ToString();
                objPassengerDetails.AdvanceRVAmt = string.IsNullOrEmpty(fc["AdvanceRVAmt"]) ? System.Convert.ToDecimal(0) : Convert.ToDecimal(fc["AdvanceRVAmt"].ToString());

                // PQNo chooses the price quote whose totals are written to the result after
                // ticketing, and it is passed to the booking insert. With no posted value it stays
                // empty.
                if (!string.IsNullOrEmpty(fc["hdnPQSelected"]))
                {
                    PQNo = fc["hdnPQSelected"].ToString();
                    objAirResult.SelectedPQ = PQNo;
                }

                AirResult objAirResultupdate = objAirResult;
                if (!string.IsNullOrEmpty(fc["PaxCount"]))
                {
                    // Commas are removed before parsing, so "2," becomes 2. PQCount multiplies the
                    // chosen quote's totals and, when positive, enables the Sabre profile step.
                    string PaxCount = (fc["PaxCount"].ToString()).Replace(",", "").Trim();
                    PQCount = Convert.ToInt32(PaxCount);
                }

                if (!string.IsNullOrEmpty(fc["TripType"]))
                {
                    objPassengerDetails.TripType = System.Convert.ToInt16(fc["TripType"]);
                }
                else
                {
                    objPassengerDetails.TripType = System.Convert.ToInt16(0);
                }

                TalviNex.SabreWebservices.AirSearch objAirSearch = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_AirSearch.ToString());
                // A posted trip type of 0, or none, falls back to the search's TripTypeId when
                // that is positive. The service rule for the final id supplies TripTypeName, which
                // is "" when no rule is found.
                if (objAirSearch.TripTypeId > 0 && objPassengerDetails.TripType == 0)
                {
                    objPassengerDetails.TripType = objAirSearch.TripTypeId;
                }

                if ((objPassengerDetails.TripType).ToString() != null && objPassengerDetails.TripType > 0)
                {
                    MELTAFEN.Models.TripType_ServiceRule objTSR = VALDEDOR.TripType.TripTypeServiceRuleBL.FetchById(objPassengerDetails.TripType);
                    objPassengerDetails.TripTypeName = objTSR is null ? "" : objTSR.TripType;
                }
                else
                {
                    objPassengerDetails.TripTypeName = "";
                }

                // Form indexes follow the order of PassengerDetails, so passenger j reads the
                // PassengerDetails[j] fields. Empty fields keep what session already held. Dates
                // go through Convert.ToDateTime with the current culture and throw on unparsable
                // text.
                for (int j = 0; j < objPassengerDetails.PassengerDetails.Count; j++)
                {
                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].Doc_Type"]))
                    {
                        objPassengerDetails.PassengerDetails[j].DocumentType = Convert.ToString(fc["PassengerDetails[" + j + "].Doc_Type"].ToString());
                    }
                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].Doc_No"]))
                    {
                        objPassengerDetails.PassengerDetails[j].DocumentNumber = Convert.ToString(fc["PassengerDetails[" + j + "].Doc_No"].ToString());
                    }
                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].Doc_Expdate"]))
                    {
                        objPassengerDetails.PassengerDetails[j].DocumentExpireDate = !string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].Doc_Expdate"].ToString()) ? Convert.ToDateTime(fc["PassengerDetails[" + j + "].Doc_Expdate"].ToString()) : DateTime.MinValue;
                    }
                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].Doc_IssueCountry_Code"]))
                    {
                        objPassengerDetails.PassengerDetails[j].DocumentIssueCountry = Convert.ToString(fc["PassengerDetails[" + j + "].Doc_IssueCountry_Code"].ToString());
                    }
                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].Doc_Nationality"]))
                    {
                        objPassengerDetails.PassengerDetails[j].DocumentNationalityCountry = Convert.ToString(fc["PassengerDetails[" + j + "].Doc_Nationality"].ToString());
                    }
                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].Gender"]))
                    {
                        objPassengerDetails.PassengerDetails[j].Gender = Convert.ToString(fc["PassengerDetails[" + j + "].Gender"].ToString());
                    }
                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].DOB"]))
                    {
                        objPassengerDetails.PassengerDetails[j].DateOfBirth = !string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].DOB"].ToString()) ? Convert.ToDateTime(fc["PassengerDetails[" + j + "].DOB"].ToString()) : DateTime.MinValue;
                    }
                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].UpdateDocumentNumber"]))
                        objPassengerDetails.PassengerDetails[j].UpdateDocumentNumber = !string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].UpdateDocumentNumber"].ToString()) ? Convert.ToBoolean(fc["PassengerDetails[" + j + "].UpdateDocumentNumber"].ToString()) : false;

                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].UpdateMembershipID"]))
                        objPassengerDetails.PassengerDetails[j].UpdateMembershipID = !string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].UpdateMembershipID"].ToString()) ? Convert.ToBoolean(fc["PassengerDetails[" + j + "].UpdateMembershipID"].ToString()) : false;

                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].MembershipID"]))
                        objPassengerDetails.PassengerDetails[j].MembershipID = Convert.ToString(fc["PassengerDetails[" + j + "].MembershipID"].ToString());

                    if (!string.IsNullOrEmpty(fc["PassengerDetails[" + j + "].TravelingCarrierCode"]))
                        objPassengerDetails.PassengerDetails[j].TravelingCarrierCode = Convert.ToString(fc["PassengerDetails[" + j + "].TravelingCarrierCode"].ToString());
                }

                // The request stops with a redirect and a TempData error when a booking is already
                // stored under this PNR for the supplier tested here. That happens when its
                // payment type is no longer NoPayment.
                MELTAFEN.Models.BookMaster objIssueBooking = AirBookingsBL.Fetch_Bookings_ByPNR(ticketing.PNRNo)?.FirstOrDefault();
                if (objIssueBooking != null && objIssueBooking.Supplier == En_Provider.FlyDubai.ToString())
                {
                    if (objIssueBooking.PaymentType != En_PaymentType.NoPayment.ToString())
                    {
                        TempData["errormsg"] = "This pnr is already ticketed.";
                        TempData["successmsg"] = null;
                        return RedirectToAction("Index", "Home");
                    }
                    // The same redirect happens when the stored booking is more than 24 hours old;
                    // for example, 25.5 hours since BookDate fails the test.
                    if ((Convert.ToDateTime(DateTime.Now) - Convert.ToDateTime(objIssueBooking.BookDate)).TotalHours > 24)
                    {
                        TempData["errormsg"] = "This pnr is not allowed to issue after 24 hrs of bookings.";
                        TempData["successmsg"] = null;
                        return RedirectToAction("Index", "Home");
                    }
                }

                if (objAirResult.Supplier == En_Provider.FlyDubai.ToString() || objAirResult.Supplier == En_Provider.FlyDubai1.ToString())
                {
                    MELTAFEN.Models.BookMaster objBookMaster = null;
                    // For these two supplier values, the baggage saved on the first stored booking
                    // for the result's PNR is copied back to the passengers. Passengers match on
                    // pax type, first name, and last name against SurName. Without a stored
                    // booking, nothing is copied.
                    List<MELTAFEN.Models.BookMaster> objBookMasterList = AirBookingsBL.Fetch_Bookings_ByPNR(objAirResult.PNRNo);
                    objBookMaster = objBookMasterList?.FirstOrDefault();
                    List<MELTAFEN.Models.BookPaxDetails> objBookPaxList = null;
                    List<BookingSegment> objBookingSegment = null;
                    if (objBookMaster != null)
                    {
                        objBookPaxList = BookingBL.Fetch_By_BookingID(objBookMaster.BookingId);
                        objBookingSegment = BookingBL.FetchSegment_By_BookingID(objBookMaster.BookingId);
                    }
                    foreach (var pax in objBookPaxList ?? new List<MELTAFEN.Models.BookPaxDetails>())
                    {
                        for (int i = 0; i < objPassengerDetails.PassengerDetails.Count; i++)
                        {
                            if ((pax.Type == objPassengerDetails.PassengerDetails[i].Type.ToString())
                                && (pax.FirstName == objPassengerDetails.PassengerDetails[i].FirstName
                                && pax.LastName == objPassengerDetails.PassengerDetails[i].SurName))
                            {
                                if (objPassengerDetails.PassengerDetails[i].PaxBaggage == null)
                                {
                                    // A two-slot array is created only when none exists. From
                                    // baggage fills slot 0 and To baggage fills slot 1, each only
                                    // when its amount is above 0, so a slot can stay null; the
                                    // baggage loop below skips null slots.
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage = new PaxBaggage[2];
                                }
                                if (pax.FromBaggageAmount > 0)
                                {
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage[0] = new PaxBaggage();
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage[0].BaggageAmount = (decimal)pax.FromBaggageAmount;
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage[0].BaggageKg = pax.FromBaggageKg.ToString();
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage[0].BaggCode = pax.FromBaggageKg.ToString();
                                }
                                if (pax.ToBaggageAmount > 0)
                                {
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage[1] = new PaxBaggage();
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage[1].BaggageAmount = (decimal)pax.ToBaggageAmount;
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage[1].BaggageKg = pax.ToBaggageKg.ToString();
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage[1].BaggCode = pax.ToBaggageKg.ToString();
                                }
                            }
                        }
                    }
                    // Pre-selected bags are added as selected extra services: on the first leg
                    // from BagAmount and PreSelectedBagCode, and on the second from BagAmount1 and
                    // PreSelectedBagCode1, reading both arrays by the same index. Legs after the
                    // second get nothing. Any exception here is ignored, and the result is saved
                    // as it stands.
                    try
                    {
                        int g = 0;
                        foreach (AirResultFromTo ar in objAirResult.AirResultFromTo)
                        {
                            if (g == 0)
                            {
                                if (ar.listExtraServices == null)
                                {
                                    ar.listExtraServices = new List<Air_ExtraService>();
                                }
                                if (objAirResult.BagAmount != null)
                                {
                                    for (int i = 0; i < objAirResult.BagAmount.Count(); i++)
                                    {
                                        // The bag code goes into both SSRcode and Description. The
                                        // baggage loop below copies Description into BaggageKg.
                                        ar.listExtraServices.Add(new Air_ExtraService() { Amount = objAirResult.BagAmount[i], SSRcode = objAirResult.PreSelectedBagCode[i], Description = objAirResult.PreSelectedBagCode[i], IsSelected = true });
                                    }
                                }
                            }

                            if (g == 1)
                            {
                                if (ar.listExtraServices == null)
                                {
                                    ar.listExtraServices = new List<Air_ExtraService>();
                                }
                                if (objAirResult.BagAmount1 != null)
                                {
                                    for (int i = 0; i < objAirResult.BagAmount1.Count(); i++)
                                    {
                                        ar.listExtraServices.Add(new Air_ExtraService() { Amount = objAirResult.BagAmount1[i], SSRcode = objAirResult.PreSelectedBagCode1[i], Description = objAirResult.PreSelectedBagCode1[i], IsSelected = true });
                                    }
                                }
                            }
                            g++;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    SessionHelper.SetObjectAsJson(En_Session.Air_AirResult.ToString(), objAirResult);
                }

                // LowestFare and LowestFareDetail fill the cheapest-fare fields, defaulting to 0
                // and "". The trip-planner step below can overwrite them.
                objPassengerDetails.CheapestAmount = string.IsNullOrEmpty(fc["LowestFare"]) ? decimal.Zero : Convert.ToDecimal(fc["LowestFare"].ToString());
                objPassengerDetails.CheapestDescription = string.IsNullOrEmpty(fc["LowestFareDetail"]) ? "" : Convert.ToString(fc["LowestFareDetail"].ToString());
                if (objPassengerDetails.Reasonidforbooking == 0)
                {
                    // Applies only when no reason is set yet. The id is the text before the first
                    // '-', so "3-Meeting" gives 3.
                    objPassengerDetails.Reasonidforbooking = string.IsNullOrEmpty(fc["ReasonForBooking"]) ? 0 : Convert.ToInt32(fc["ReasonForBooking"].ToString().Split('-')[0]);
                }
                if (string.IsNullOrEmpty(objPassengerDetails.ReasonRemark))
                {
                    objPassengerDetails.ReasonRemark = string.IsNullOrEmpty(fc["ReasonTypeYourText"]) ? "" : Convert.ToString(fc["ReasonTypeYourText"].ToString());
                }

                if (!string.IsNullOrEmpty(objPassengerDetails.LPONumber) && !string.IsNullOrEmpty(objPassengerDetails.LPONumber)
                    && LPOAttachement != null && LPOAttachement.ContentType == "image/jpeg" | LPOAttachement.ContentType == "image/gif" | LPOAttachement.ContentType == "image/png" | LPOAttachement.ContentType == "image/jpg" | LPOAttachement.ContentType == "application/pdf")
                {
                    // The file prefix is XO- when an SA session is active, Agenda- when
                    // TripPlannerGoTo is set, and LPO- otherwise.
                    bool IsSAsession = STPFunctions.SASessionActive();
                    string fileName = "LPO-";
                    if (IsSAsession)
                    {
                        fileName = "XO-";
                    }
                    else if (objPassengerDetails.TripPlannerGoTo != null)
                    {
                        fileName = "Agenda-";
                    }
                    // The name joins the prefix, LPO number, LPO date and current time, with '/',
                    // spaces and ':' removed from the dates. The content-type subtype becomes the
                    // extension, so "application/pdf" gives ".pdf". Date text follows the current
                    // culture.
                    fileName = fileName + objPassengerDetails.LPONumber + "-" + objPassengerDetails.LPODate.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + "-" + DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + "." + LPOAttachement.ContentType.Split('/')[1];
                    // Splitting on invalid file-name characters and joining the pieces drops those
                    // characters from the name.
                    fileName = string.Concat(fileName.Replace(" ", "").Split(System.IO.Path.GetInvalidFileNameChars()));
                    objPassengerDetails.LPOFileName = fileName;
                    string relPath = "~/LPOAttachment/";
                    // relPath becomes "\LPOAttachment\" here, so the file lands under wwwroot in
                    // the content root. File.Create replaces any file with the same name.
                    string strPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + relPath.Replace("~", "").Replace("/", "\\");
                    var path = strPath + fileName;
                    using (var fileStream = System.IO.File.Create(path))
                    {
                        LPOAttachement.CopyTo(fileStream);
                        fileStream.Flush();
                    }
                }
                // For these suppliers, each passenger's baggage slots are completed from the
                // result's legs.
                if (objAirResult.Supplier == En_Provider.AirArabia.ToString()
                    || objAirResult.Supplier == En_Provider.AirArabiaAbuDhabi.ToString()
                    || objAirResult.Supplier == En_Provider.AirArabiaMaroc.ToString()
                    || objAirResult.Supplier == En_Provider.AirArabiaEgypt.ToString()
                    || objAirResult.Supplier == En_Provider.NewGds.ToString()
                    || objAirResult.Supplier == En_Provider.Galileo.ToString()
                    || objAirResult.Supplier == En_Provider.Spicejet.ToString()
                    || objAirResult.Supplier == En_Provider.FlyDubai.ToString()
                    || objAirResult.Supplier == En_Provider.GoAir.ToString()
                    || objAirResult.Supplier == En_Provider.FlyDubai1.ToString()
                    || objAirResult.Supplier == En_Provider.PIA.ToString()
                    || objAirResult.Supplier == En_Provider.PIA_Dummy.ToString()
                    || objAirResult.Supplier == En_Provider.Establishment.ToString()
                    || objAirResult.Supplier == En_Provider.TruJet.ToString()
                    || objAirResult.Supplier == En_Provider.AkasaAir.ToString()
                    || objAirResult.Supplier == En_Provider.AirArabiaGo.ToString()
                    || objAirResult.Supplier == En_Provider.TurkishAirline.ToString()
                    || objAirResult.Supplier == En_Provider.EgyptAir.ToString()
                    || objAirResult.Supplier == En_Provider.Flybaghdad.ToString()
                    || objAirResult.Supplier == En_Provider.KuwaitAirways.ToString()
                    || objAirResult.Supplier == En_Provider.JazeeraAirways.ToString()
                    )
                {
                    for (int i = 0; i < objPassengerDetails.PassengerDetails.Count; i++)
                    {
                        if (objPassengerDetails.PassengerDetails[i].PaxBaggage != null)
                        {
                            // The first passenger with baggage appends one PriceInfo of type INS,
                            // with quantity 1 and zero fees; three entries become four, with the
                            // new one at index 3. IsBaggae stops later passengers, and later reads
                            // of this saved result, from adding another.
                            if (!objAirResult.IsBaggae)
                            {
                                PriceInfo[] tempPriceInfo = new PriceInfo[objAirResult.PriceInfo.Length + 1];
                                tempPriceInfo = objAirResult.PriceInfo;
                                Array.Resize(ref tempPriceInfo, objAirResult.PriceInfo.Length + 1);

                                PriceInfo tempDueAmt = new PriceInfo();
                                tempDueAmt.PaxType = En_PaxType.INS.ToString();
                                tempDueAmt.PaxQty = 1;
                                tempDueAmt.ServiceFee = decimal.Zero;
                                tempDueAmt.NetPrice = decimal.Zero;
                                tempPriceInfo[objAirResult.PriceInfo.Length] = tempDueAmt;

                                objAirResult.PriceInfo = tempPriceInfo;
                                objAirResult.IsBaggae = true;
                            }

                            // Slot index count doubles as the leg index into AirResultFromTo, so
                            // slot 1 describes the second leg. The result needs at least as many
                            // legs as there are non-null slots carrying a code.
                            for (int count = 0; count < objPassengerDetails.PassengerDetails[i].PaxBaggage.Count(); count++)
                            {
                                if (objPassengerDetails.PassengerDetails[i].PaxBaggage[count] != null)
                                {
                                    if (objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode != null)
                                    {
                                        if (objAirResult.Supplier == En_Provider.Galileo.ToString())
                                        {
                                            // For the first supplier tested here, "ADD_" is
                                            // dropped and the text before the first '-' is kept,
                                            // so "ADD_B20-20" gives "B20". A code containing
                                            // "Nobaggage-0" becomes "Nobaggage".
                                            if (!objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode.Contains("Nobaggage-0"))
                                            {
                                                var baggkeys = objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode.Replace("ADD_", "");
                                                objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode = baggkeys.ToString().Split('-')
                                                   .FirstOrDefault();
                                            }
                                            else if (objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode.Contains("Nobaggage-0"))
                                            {
                                                objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode = "Nobaggage";
                                            }
                                        }
                                        else if (objAirResult.Supplier == En_Provider.FlyDubai.ToString() || objAirResult.Supplier == En_Provider.FlyDubai1.ToString())
                                        {
                                            // For the next supplier pair, every code other than
                                            // "No Bag" is copied to FzSSRcode1 for slot 0 or
                                            // FzSSRcode2 for slot 1.
                                            if (objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode != "No Bag")
                                            {
                                                if (count == 0)
                                                {
                                                    objPassengerDetails.PassengerDetails[i].FzSSRcode1 = objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode;
                                                }
                                                if (count == 1)
                                                {
                                                    objPassengerDetails.PassengerDetails[i].FzSSRcode2 = objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode;
                                                }
                                            }
                                        }
                                        if (objAirResult.AirResultFromTo[count].listExtraServices != null && objAirResult.AirResultFromTo[count].listExtraServices.Count() > 0)
                                        {
                                            // Weight text and amount come from the leg's extra
                                            // service whose SSRcode, up to the first '-', equals
                                            // the bag code. If none matches, FirstOrDefault gives
                                            // null and the outer catch ends the request.
                                            objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggageKg = objAirResult.AirResultFromTo[count].listExtraServices.Where(c => c.SSRcode.Split('-').FirstOrDefault() == objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode).FirstOrDefault().Description;
                                            objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggageAmount = objAirResult.AirResultFromTo[count].listExtraServices.Where(c => c.SSRcode.Split('-').FirstOrDefault() == objPassengerDetails.PassengerDetails[i].PaxBaggage[count].BaggCode).FirstOrDefault().Amount;
                                        }
                                        objPassengerDetails.PassengerDetails[i].PaxBaggage[count].Origin = objAirResult.AirResultFromTo[count].DepartureLocation;
                                        objPassengerDetails.PassengerDetails[i].PaxBaggage[count].Destination = objAirResult.AirResultFromTo[count].ArrivalLocation;
                                        objPassengerDetails.PassengerDetails[i].PaxBaggage[count].ISExtraservice = true;
                                    }
                                }
                            }
                        }
                        else if (objPassengerDetails.PassengerDetails[i].PaxBaggage == null)
                        {
                            // NewGds passengers who are not infants and chose no baggage get one
                            // baggage entry per leg, taken from that leg's first flight
                            // BaggageAllowance. Legs without an allowance are skipped.
                            if (objAirResult.Supplier == En_Provider.NewGds.ToString())
                            {
                                if (objPassengerDetails.PassengerDetails[i].Type != En_PaxType.INF)
                                {
                                    List<TalviNex.SabreWebservices.PaxBaggage> lstPaxBaggage = new List<TalviNex.SabreWebservices.PaxBaggage>();
                                    foreach (var ar in objAirResult.AirResultFromTo)
                                    {
                                        TalviNex.SabreWebservices.PaxBaggage objPaxBaggage = new TalviNex.SabreWebservices.PaxBaggage();
                                        // Only the first flight of each leg is read; a leg with no
                                        // flights throws here.
                                        if (!string.IsNullOrEmpty(ar.FlightDetails[0].BaggageAllowance))
                                        {
                                            objPaxBaggage.BaggCode = ar.FlightDetails[0].BaggageAllowance;
                                            lstPaxBaggage.Add(objPaxBaggage);
                                        }
                                    }
                                    objPassengerDetails.PassengerDetails[i].PaxBaggage = lstPaxBaggage.ToArray();
                                }
                            }
                        }
                    }
                }

                #region Credit Limit Check
                // This block is skipped for NoPayment and when a credit voucher pays. For a TC
                // user with group details, the check is left out only when the group is TAM or TAC
                // and NoCreditLimitCheck is posted true. Otherwise every branch calls
                // ChekCreaditeBalance with the invoice amount and returns its message when that is
                // not "Success". Only the last branch then calls LienBalanceAmount with the search
                // id and that amount.
                if (objPassengerDetails.PaymentType != En_PaymentType.NoPayment && !isBalLien)
                {
                    if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.User_Group_Details.ToString()) != null && CommonBL.Is_TCUser())
                    {
                        UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.User_Group_Details.ToString());
                        // No posted field means false. Otherwise the first value goes through
                        // bool.Parse, which throws on anything but true or false.
                        bool NoCreditLimitCheck = fc["NoCreditLimitCheck"].Count <= 0 ? false : bool.Parse(fc["NoCreditLimitCheck"][0].ToString());
                        objAirResult.IsNoCreditLimitCheck = NoCreditLimitCheck;
                        if (!((objUserGroup.GroupType == "TAM" || objUserGroup.GroupType == "TAC") & NoCreditLimitCheck))
                        {
                            result = CommonBL.ChekCreaditeBalance(InvoAmt);
                            if (result != "Success")
                            {
                                return Json(new { result = result, htmlString = SendSms });
                            }
                        }
                    }
                    else if (objPassengerDetails.PaymentType == En_PaymentType.Credit && paymentGatewayVendorPref == "1")
                    {
                        result = CommonBL.ChekCreaditeBalance(InvoAmt);
                        if (result != "Success")
                        {
                            return Json(new { result = result, htmlString = SendSms });
                        }
                    }
                    else
                    {
                        result = CommonBL.ChekCreaditeBalance(InvoAmt);
                        if (result != "Success")
                        {
                            return Json(new { result = result, htmlString = SendSms });
                        }
                        BackOfficeBL.LienBalanceAmount(objAirSearch.SearchId, InvoAmt);
                    }
                }
                #endregion

                #region Virtual Card
                // Runs only when no card was captured above. If a virtual card applies to the
                // supplier, the request is created and Air_UCCF is read back. A card there with a
                // positive amount sets UCCF_Amount, and the passenger details are saved at once.
                // Otherwise the customer-card check runs.
                int VCC_IsActive = System.Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("VCC_IsActive")) ? "0" : Shared.Value("VCC_IsActive"));
                if (objPassengerDetails.PaymentType != En_PaymentType.NoPayment && VCC_IsActive == 1)
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Air_UCCF.ToString()) == null)
                    {
                        bool IsVCCApplicable = VCCServiceBL.IsVCCApplicableForCurrentUser(objAirResult.Supplier, En_BookingType.Manual.ToString());
                        if (IsVCCApplicable)
                        {
                            VCCServiceBL.CreateVCCRequestPost(En_BookingType.Manual.ToString(), false, 0);
                            CreditCard objVCC = SessionHelper.GetObjectFromJson<CreditCard>(En_Session.Air_UCCF.ToString());
                            if (objVCC != null && objVCC.Amount > decimal.Zero)
                            {
                                objPassengerDetails.UCCF_Amount = objVCC.Amount;
                                SessionHelper.SetObjectAsJson(En_Session.Air_PassengerDetail.ToString(), objPassengerDetails);
                            }
                        }
                        else
                        {
                            VCCServiceBL.IsCustomerCardApplicableForCurrentUser(objAirResult.Supplier, En_BookingType.Manual.ToString());
                        }
                    }
                }
                #endregion

                // PNR_Info comes from session, and the GDS branches below use its Ticket_List and
                // Passenger_List directly.
                PNR_Info = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.Air_PNR_Info.ToString());

                // With a trip-planner cart whose OrderNo is non-zero, fares come from that order's
                // Manual bookings and the order's approval history is cached in session. Without a
                // cart, the search's minimum and maximum prices are used and the selected fare is
                // the result's NetPrice.
                if (SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripPlanner_TRRequestCart.ToString()) != null)
                {
                    TRRequestCart objTRRequest = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripPlanner_TRRequestCart.ToString());
                    if (objTRRequest.OrderNo.ToString() != null && objTRRequest.OrderNo != 0)
                    {
                        List<MELTAFEN.Models.BookMaster> lstTRBookings = OrderApproveBL.FetchListBookingByTRId(objTRRequest.OrderNo);
                        if (lstTRBookings != null && lstTRBookings.Count > 0)
                        {
                            foreach (MELTAFEN.Models.BookMaster objTRBooking in lstTRBookings)
                            {
                                if (objTRBooking.BookingType == En_BookingType.Manual.ToString())
                                {
                                    TripPlanner_FlightSummary objFlightSummary = JsonConvert.DeserializeObject<TripPlanner_FlightSummary>(objTRBooking.TripPlanner_Summary);
                                    if (objFlightSummary != null)
                                    {
                                        List<FlightComparisonDetails> lstComparison = objFlightSummary.lstFlightComparisonDetails;
                                        // Each Manual booking's stored summary must hold at least
                                        // three comparison entries, read as cheapest, selected and
                                        // maximum. When several bookings qualify, the last one's
                                        // values stay.
                                        objPassengerDetails.CheapestAmount = lstComparison[0].Amount;
                                        objPassengerDetails.SelectFare = lstComparison[1].Amount;
                                        objPassengerDetails.MaximumAmount = lstComparison[2].Amount;
                                    }
                                }
                            }
                        }
                        List<vw_OrderApproveHistory> lstApproveHistory = OrderApproveBL.GetOrderApproveHistoryByTRId(objTRRequest.OrderNo);
                        SessionHelper.SetObjectAsJson(En_Session.TripPlanner_OrderApproveHistory.ToString(), lstApproveHistory);
                    }
                }
                else
                {
                    // The search's cheapest values are used only when the form supplied neither an
                    // amount nor a description.
                    if (objPassengerDetails.CheapestAmount == decimal.Zero && objPassengerDetails.CheapestDescription == "")
                    {
                        objPassengerDetails.CheapestAmount = objAirSearch.minprice != null ? objAirSearch.minprice : decimal.Zero;
                        objPassengerDetails.CheapestDescription = objAirSearch.minpricedescription != null ? objAirSearch.minpricedescription : "";
                    }
                    objPassengerDetails.MaximumAmount = objAirSearch.maxprice != null ? objAirSearch.maxprice : decimal.Zero;
                    objPassengerDetails.MaximumDescription = objAirSearch.maxpricedescription != null ? objAirSearch.maxpricedescription : "";
                    objPassengerDetails.SelectFare = objAirResult.NetPrice;
                }

                if (objAirResult.Supplier == En_Provider.Sabre.ToString())
                {
                    // The Sabre ticketing command arrives encrypted in hdnTKT_CMD_1. A missing
                    // TKT_CMD_2 becomes "" so the Replace calls below do not fail on null.
                    ticketing.TKT_CMD_1 = string.IsNullOrEmpty(fc["hdnTKT_CMD_1"]) ? "" : VALDEDOR.CommonBL.Decrypt_AESString(fc["hdnTKT_CMD_1"].ToString());
                    ticketing.TKT_CMD_2 = ticketing.TKT_CMD_2 == null ? "" : ticketing.TKT_CMD_2;

                    if (CCType == "0" || HttpContext.Session.GetString(En_Session.HasToken.ToString()) == null)
                    {
                        // Spaces are stripped from both commands. Ticket_List takes the tickets
                        // already on the PNR before issuing; the reconciliation after ticketing
                        // compares against this snapshot to find new tickets.
                        ticketing.TKT_CMD_1 = ticketing.TKT_CMD_1.Replace(" ", "").Trim();
                        ticketing.TKT_CMD_2 = ticketing.TKT_CMD_2.Replace(" ", "").Trim();


                        if (!string.IsNullOrEmpty(ticketing.PrinterNumber))
                        {
                            // TicketCount is set only when a printer number was posted.
                            ticketing.TicketCount = PNR_Info.Ticket_List.Count;
                        }
                        ticketing.Ticket_List = PNR_Info.Ticket_List;
                    }

                    // The validating carrier is the two characters after "¥A" in TKT_CMD, so
                    // "W¥AXY¥..." gives "XY". A match at index 0, or no match, leaves it empty.
                    ticketing.Validating_Carrier = ticketing.TKT_CMD.IndexOf("¥A") > 0 ? ticketing.TKT_CMD.Substring(ticketing.TKT_CMD.IndexOf("¥A") + 2, 2) : "";
                    string ServerName = "";
                    MELTAFEN.Models.vw_Users objUser = new MELTAFEN.Models.vw_Users();
                    if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.User_Details.ToString()) != null)
                    {
                        objUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.User_Details.ToString());
                    }
                    // A booking/ticketing session is allocated for the ticketing PCC. Holding it
                    // in sessionSabre lets the outer catch release it if anything later fails.
                    sessionSabre = SessionAllocateWS.GetSession(En_Provider.Sabre.ToString(), En_SessionPurpose.BOOKING_TICKETING.ToString(), ticketing.PCC_AAA, ServerName, "", false);
                }

                if (objAirResult.Supplier == En_Provider.NewGds.ToString() || objAirResult.Supplier == En_Provider.Amadeus.ToString())
                {
                    if (PNR_Info.Ticket_List != null && PNR_Info.Ticket_List.Count > 0)
                    {
                        ticketing.TicketCount = PNR_Info.Ticket_List.Count;
                        // A deep clone keeps this pre-issue snapshot unchanged when ticketing
                        // refreshes PNR_Info.
                        ticketing.Ticket_List = Utility.DeepClone<List<TalviNex.SabreWebservices.Air.Ticket>>(PNR_Info.Ticket_List);
                    }
                }


                PaxRefNumber = new List<string>();
                SelectedPQ = new List<string>();
                if (objAirResult.Supplier == En_Provider.Amadeus.ToString()
                    || objAirResult.Supplier == En_Provider.Sabre.ToString()
                    || objAirResult.Supplier == En_Provider.NewGds.ToString()
                    || objAirResult.Supplier == En_Provider.Sabrevirtuallyconect.ToString()
                )
                {
                    // Key and salt come from configuration, with fixed fallback strings when
                    // unset. They decrypt the same hidden command field read above.
                    string GDSKey = String.IsNullOrEmpty(Shared.Value("PADSS_EncryptionKey")) ? "PADSS_KEY_PLACEH" : Shared.Value("PADSS_EncryptionKey").ToString();
                    string GDSSalt = String.IsNullOrEmpty(Shared.Value("PADSS_EncryptionSalt")) ? "PADSS_IV_PLACEHO" : Shared.Value("PADSS_EncryptionSalt").ToString();

                    string TKT_CMD = string.IsNullOrEmpty(fc["hdnTKT_CMD_1"]) ? "" : ZentaVik.Encryptions.DecryptStringAES(GDSKey, GDSSalt, fc["hdnTKT_CMD_1"].ToString());
                    if (!String.IsNullOrEmpty(TKT_CMD))
                    {
                        // The command is split on '¥', and parts containing "PQ" but not "LPQ" are
                        // kept. From a part such as "PQ1N1.1/2.1", the first three characters
                        // "PQ1" are the quote, and the text from index 4, "1.1/2.1", lists name
                        // numbers.
                        List<string> _PQSelected = TKT_CMD.Split('¥').Where(x => x.Contains("PQ") && !x.Contains("LPQ")).ToList();
                        _PQSelected.ForEach(obj =>
                        {
                            string pqno = obj.Remove(3);//Remove MPQ PLQ LPQ 
                            SelectedPQ.Add(pqno);
                            List<string> PaxNames = obj.Substring(4).Split('/').ToList();

                            PaxNames.ForEach(p =>
                            {
                                // PNR name numbers are compared with every '0' removed, so "01.01"
                                // matches "1.1". For the first supplier tested inside, the match
                                // finds the request passenger by name and stores
                                // "TravelerRefNumber-NameNumber"; other suppliers store the PNR
                                // name number. A name with no match gives null, and the outer
                                // catch ends the request.
                                TalviNex.SabreWebservices.Air.Passenger objPassanger = PNR_Info.Passenger_List.FirstOrDefault(ps => ps.NameNumber.Replace("0", "") == p);
                                if (objAirResult.Supplier == En_Provider.Amadeus.ToString())
                                {
                                    TalviNex.SabreWebservices.PassengerDetails objPax = objPassengerDetails.PassengerDetails.FirstOrDefault(n => n.FirstName == objPassanger.FirstName && n.SurName == objPassanger.LastName);
                                    PaxRefNumber.Add(objPax.TravelerRefNumber + "-" + objPax.NameNumber);
                                }
                                else
                                {
                                    PaxRefNumber.Add(objPassanger.NameNumber);
                                }
                            });
                        });
                        // The lists are kept under TKT_PAX_LIST and TKT_PQ_LIST for the ticketing
                        // call. Later blocks may append to the same lists and save them again.
                        SessionHelper.SetObjectAsJson("TKT_PAX_LIST", PaxRefNumber);
                        SessionHelper.SetObjectAsJson("TKT_PQ_LIST", SelectedPQ);
                    }
                }

                // For this supplier, hidden-field selections are added after any taken from the
                // command, so an entry can appear twice. Trimming commas before splitting handles
                // "1.1,2.1,". An empty field yields one empty entry, which matches only a
                // passenger with an empty NameNumber, and adds "" to SelectedPQ.
                if (objAirResult.Supplier == En_Provider.Amadeus.ToString())
                {
                    string[] _PaxList;
                    string PQSelected = "", PassengerNumberList = "";

                    if (!string.IsNullOrEmpty(fc["hdnPQSelected"])) PQSelected = fc["hdnPQSelected"].ToString().Trim(',');

                    if (!string.IsNullOrEmpty(fc["hdnNameNumberList"])) PassengerNumberList = fc["hdnNameNumberList"].ToString().Trim(',');

                    if (PassengerNumberList.Contains(',')) { _PaxList = PassengerNumberList.Split(','); }
                    else { _PaxList = new string[] { PassengerNumberList }; }

                    if (_PaxList.Count() > 0)
                    {
                        var objDetails = objPassengerDetails.PassengerDetails.Where(s => _PaxList.Contains(s.NameNumber));

                        foreach (TalviNex.SabreWebservices.PassengerDetails objPax in objDetails)
                        {
                            PaxRefNumber.Add(objPax.TravelerRefNumber + "-" + objPax.NameNumber);
                        }
                    }

                    if (PQSelected.Contains(',')) { SelectedPQ.AddRange(PQSelected.Split(',')); }
                    else { SelectedPQ.AddRange(PQSelected.Split(',')); }

                    SessionHelper.SetObjectAsJson("TKT_PAX_LIST", PaxRefNumber);
                    SessionHelper.SetObjectAsJson("TKT_PQ_LIST", SelectedPQ);
                }

                // Makes the same selection for NewGds and Sabrevirtuallyconect, storing plain name
                // numbers.
                if (objAirResult.Supplier == En_Provider.NewGds.ToString() || objAirResult.Supplier == En_Provider.Sabrevirtuallyconect.ToString())
                {
                    string[] _PaxList;
                    string PQSelected = "", PassengerNumberList = "";

                    if (!string.IsNullOrEmpty(fc["hdnPQSelected"])) PQSelected = fc["hdnPQSelected"].ToString().Trim(',');

                    if (!string.IsNullOrEmpty(fc["hdnNameNumberList"])) PassengerNumberList = fc["hdnNameNumberList"].ToString().Trim(',');

                    if (PassengerNumberList.Contains(',')) { _PaxList = PassengerNumberList.Split(','); }
                    else { _PaxList = new string[] { PassengerNumberList }; }

                    if (_PaxList.Count() > 0)
                    {
                        var objDetails = objPassengerDetails.PassengerDetails.Where(s => _PaxList.Contains(s.NameNumber));

                        foreach (TalviNex.SabreWebservices.PassengerDetails objPax in objDetails)
                        {
                            PaxRefNumber.Add(objPax.NameNumber);
                        }
                    }

                    if (PQSelected.Contains(',')) { SelectedPQ.AddRange(PQSelected.Split(',')); }
                    else { SelectedPQ.AddRange(PQSelected.Split(',')); }

                    SessionHelper.SetObjectAsJson("TKT_PAX_LIST", PaxRefNumber);
                    SessionHelper.SetObjectAsJson("TKT_PQ_LIST", SelectedPQ);
                }

                // For Sabre bookings with a passenger count, the first passenger's profile
                // supplies staff id, approval level and cost centre. With ProfileId 0 and a CRC,
                // CRT or CRA group, the logged-in user is used instead. TripArranger defaults to
                // the logged-in user's display name.
                if (objAirResult.Supplier == En_Provider.Sabre.ToString() && PQCount > 0)
                {
                    List<PassengerDetails> PassengerLst = new List<PassengerDetails>();
                    foreach (TalviNex.SabreWebservices.PassengerDetails pass in objPassengerDetails.PassengerDetails)
                    {
                        if (PaxRefNumber.Contains(pass.NameNumber) && !PassengerLst.Any(c => c.NameNumber == pass.NameNumber)) { PassengerLst.Add(pass); }
                    }

                    SessionHelper.SetObjectAsJson(En_Session.Air_AirResult.ToString(), objAirResult);
                    int profileId = objPassengerDetails.PassengerDetails[0].ProfileId;
                    // With profileId 0 the lookup runs for id 0, and for the three groups above
                    // its result is then replaced.
                    MELTAFEN.Models.vw_Users objUser = VALDEDOR.Users.UsersBL.FetchUserByUserId(profileId);
                    UserGroup objUG = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.User_Group_Details.ToString());
                    string UserType = string.Empty;
                    if (objUG != null)
                    {
                        UserType = objUG.GroupType.ToUpper();
                    }
                    if (profileId == 0)
                    {
                        if (UserType == "CRC" || UserType == "CRT" || UserType == "CRA")
                        {
                            objUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.User_Details.ToString());
                        }
                    }
                    if (objUser != null)
                    {
                        objPassengerDetails.StaffID = objUser.StaffID;
                        // The approval level comes from the user's LevelId; when no level is
                        // found, levelNo is unchanged.
                        ApprovalLevel objLogined = ApprovalLavelBL.FetchById(System.Convert.ToInt32(objUser.LevelId));
                        if (objLogined != null)
                        {
                            objPassengerDetails.levelNo = System.Convert.ToInt32(objLogined.LevelNo);
                        }
                        // The cost centre is filled only on the first passenger, and only when it
                        // is empty.
                        if (string.IsNullOrEmpty(objPassengerDetails.PassengerDetails[0].CostCenterName))
                        {
                            objPassengerDetails.PassengerDetails[0].CostCenterName = objUser.CostCentreName;
                        }
                    }
                    objUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.User_Details.ToString());
                    if (objUser != null && string.IsNullOrEmpty(objPassengerDetails.TripArranger))
                    {
                        objPassengerDetails.TripArranger = objUser.DisplayName;
                    }
                }

                // TicketingBL.IssueTicket receives only the Ticketing model. Passenger details and
                // the result are re-read right after the call, so both must be in session first.
                SessionHelper.SetObjectAsJson(En_Session.Air_PassengerDetail.ToString(), objPassengerDetails);
                SessionHelper.SetObjectAsJson(En_Session.Air_AirResult.ToString(), objAirResult);

                VALDEDOR.Air.TicketingBL.IssueTicket(ticketing);
                objPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Air_PassengerDetail.ToString());
                objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());

                // After Sabre ticketing, the session is closed with true when the logged-in user
                // has their own sign-on and password. It is closed with false when no user is in
                // session, and not at all for a user without those credentials. The session token
                // is then marked free.
                if (objAirResult.Supplier == En_Provider.Sabre.ToString())
                {
                    if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.User_Details.ToString()) != null)
                    {
                        MELTAFEN.Models.vw_Users objUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.User_Details.ToString());
                        if (!string.IsNullOrEmpty(objUser.SabreSignOn) && !string.IsNullOrEmpty(objUser.SabrePassword))
                        {
                            SessionCloseWS.CloseSession(true);
                        }
                    }
                    else { SessionCloseWS.CloseSession(false); }

                    sessionSabre = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.SabreSession>(En_Session.Air_SessionToken.ToString());
                    if (sessionSabre != null)
                    {
                        SessionAllocateWS.UpdateSessionState(sessionSabre.SecurityToken, false, "");
                    }
                }

                if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.CreditCard>(En_Session.Air_UCCF.ToString()) != null)
                {
                    TalviNex.SabreWebservices.CreditCard objCreditCard = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.CreditCard>(En_Session.Air_UCCF.ToString());
                    if (objCreditCard != null)
                    {
                        // The card's command text is vendor code, number, "/", month and the last
                        // two year digits; vendor "XX", number N, month "12" and year "2027" give
                        // "XXN/1227". This text and the approval code are cut from TKT_CMD_1 only
                        // when the command contains the card number. A year shorter than two
                        // characters throws.
                        string UCCFRemove = objCreditCard.Card_VenderCode + objCreditCard.CardNumber + "/" + objCreditCard.Expire_Month + objCreditCard.Expire_Year.Substring(2);

                        if (ticketing.TKT_CMD_1 != null)
                        {
                            if (ticketing.TKT_CMD_1.Contains(objCreditCard.CardNumber))
                            {
                                ticketing.TKT_CMD_1 = ticketing.TKT_CMD_1.Replace(UCCFRemove, "");
                                if (!string.IsNullOrEmpty(objCreditCard.ApprovalCode))
                                {
                                    ticketing.TKT_CMD_1 = ticketing.TKT_CMD_1.Replace(objCreditCard.ApprovalCode, "");
                                }
                                UCCFRemove = "";
                            }
                        }
                    }
                }

                AirResult objAirRedisplay = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());
                PNR_info objPNR_InfoRedisplay = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.Air_PNR_Info.ToString());
                List<TalviNex.SabreWebservices.AirResult> lstobjAirResultUpdated = null;
                lstobjAirResultUpdated = new List<TalviNex.SabreWebservices.AirResult>();
                lstobjAirResultUpdated.Add(objAirRedisplay);
                // The re-read result and PNR get passenger names, segment names and profile ids
                // set before the follow-up steps.
                AirSearchBL.SetNamesToAirResult(lstobjAirResultUpdated);
                AirSearchBL.SetNameToSegment(objPNR_InfoRedisplay);
                AirSearchBL.SetProfileIdToPasssanger();
                try
                {


                    // Missing search defaults are filled from the first leg: the included airline
                    // and a fare location with the arrival city. A pending quotation id moves from
                    // session to the search and is removed, so it is used once. The stored booking
                    // for the PNR supplies the journey type and, when nothing was uploaded now,
                    // the LPO file name.
                    if (lstobjAirResultUpdated.Count > 0 && lstobjAirResultUpdated[0].PriceInfo != null && objAirRedisplay.AirResultFromTo.Count() > 0)
                    {
                        if (string.IsNullOrEmpty(objAirSearch.IncludeAirlines))
                        {
                            objAirSearch.IncludeAirlines = objAirRedisplay.AirResultFromTo[0].AirlineCode;
                        }

                        if (objAirSearch.FareLocations == null)
                        {
                            TalviNex.SabreWebservices.FareLocation objFareLocation = new TalviNex.SabreWebservices.FareLocation();
                            objAirSearch.FareLocations = new List<TalviNex.SabreWebservices.FareLocation>();
                            objFareLocation.ArrivalLocation = objAirRedisplay.AirResultFromTo[0].ArrivalCityCode;
                            objAirSearch.FareLocations.Add(objFareLocation);
                        }

                        if (HttpContext.Session.GetString(En_Session.Common_QuotationDetailId.ToString()) != null)
                        {
                            objAirSearch.QuotationNo = Convert.ToString(HttpContext.Session.GetString(En_Session.Common_QuotationDetailId.ToString()));
                            HttpContext.Session.Remove(En_Session.Common_QuotationDetailId.ToString());
                        }

                        string PNRNo = ticketing.PNRNo;
                        MELTAFEN.Models.BookMaster objBookMaster = null;
                        List<MELTAFEN.Models.BookMaster> objBookMasterList = AirBookingsBL.Fetch_Bookings_ByPNR(PNRNo);
                        if (objBookMasterList != null && objBookMasterList.Count > 0)
                        {
                            if (objBookMasterList.FirstOrDefault().LPOAttachment != null && objPassengerDetails.LPOFileName == null)
                            { objPassengerDetails.LPOFileName = objBookMasterList.FirstOrDefault().LPOAttachment; }

                            objBookMaster = objBookMasterList.FirstOrDefault();
                        }

                        if (objBookMaster != null)
                        {
                            objAirSearch.FlightType = objBookMaster.AirJourneyType;
                        }

                        SessionHelper.SetObjectAsJson(En_Session.Air_AirSearch.ToString(), objAirSearch);
                    }


                    // Flags the result as sold in session for later steps.
                    HttpContext.Session.SetString(En_Session.Air_hdnMarkAsSold.ToString(), "true");

                    if (objAirResult.Supplier == En_Provider.NewGds.ToString())
                    {
                        if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.Air_PNR_Info.ToString()) != null)
                        {
                            // For NewGds, the service-fee rules run again on the updated result,
                            // which replaces the session copy. A session Markup value then adds a
                            // fixed fee.
                            objAirRedisplay = VALDEDOR.Air.AirServiceRuleBL.ApplyServiceFee(lstobjAirResultUpdated)[0];
                            SessionHelper.SetObjectAsJson(En_Session.Air_AirResult.ToString(), objAirRedisplay);
                            if (!string.IsNullOrEmpty(HttpContext.Session.GetString(En_Session.Markup.ToString())))
                            {
                                decimal Markup = System.Convert.ToDecimal(HttpContext.Session.GetString(En_Session.Markup.ToString()));
                                CommonBL.AddFixedServiceFee(En_STP_Module.Flight.ToString(), false, Markup);
                            }
                        }
                    }
                    decimal UserTotal = default(decimal);
                    if (!string.IsNullOrEmpty(fc["NetRemitAmount"]))
                    {
                        // The posted net remit amount is applied to the selected quote through
                        // GetCalculateNetRemitAmount.
                        UserTotal = Convert.ToDecimal(fc["NetRemitAmount"].ToString());
                        this.GetCalculateNetRemitAmount(UserTotal, PQNo);
                    }

                    // "amount" holds the gross-tax text saved by the AddGrossTax actions for
                    // in-house agents, and its symbols choose the operator. "-" and "%" are
                    // removed and give "-", "%" or "-%"; an "F" or "f" gives that letter; plain
                    // digits keep "+". For example, "-10%" gives 10 with "-%", "F5" gives 5 with
                    // "F", and "12" gives 12 with "+". PNR_Info is replaced by the PNR-level fee
                    // result.
                    if (HttpContext.Session.GetString("amount") != null && !string.IsNullOrEmpty(Convert.ToString(HttpContext.Session.GetString("amount"))))
                    {
                        string xamount = "";
                        xamount = Convert.ToString(HttpContext.Session.GetString("amount"));
                        string xoperator = "+";
                        string xservicecode = "";
                        string xpercentagecode = "";
                        string xtemp = xamount;
                        char[] cr = xamount.ToCharArray();
                        if (xamount.Trim() == "") xamount = "0";
                        for (int i = 0; i < cr.Length; i++)
                        {
                            if (cr[i].ToString() == "-")
                            {
                                xamount = xamount.Replace("-", "");
                                xservicecode = cr[i].ToString();
                            }
                            else if (cr[i].ToString() == "%")
                            {
                                xamount = xamount.Replace("%", "");
                                xpercentagecode = cr[i].ToString();
                            }
                            else if (cr[i].ToString().ToUpper() == "F")
                            {
                                xamount = xamount.Replace(cr[i].ToString(), "");
                                xoperator = cr[i].ToString();
                            }
                        }

                        if (xservicecode != "" && xpercentagecode != "")
                        {
                            xoperator = xservicecode + xpercentagecode;
                        }
                        else if (xservicecode != "")
                        {
                            xoperator = xservicecode;
                        }
                        else if (xpercentagecode != "")
                        {
                            xoperator = xpercentagecode;
                        }

                        if (xamount == "") xamount = "0";
                        // Any other character stays in the amount, as in "5X", and makes
                        // Convert.ToDecimal throw, which the catch below logs.
                        PNR_Info = VALDEDOR.Air.AirSubAgentFeeBL.CalculateAgentFeeLevelPNRATM(Convert.ToDecimal(xamount), xoperator);
                    }
                    // Re-read because the fee steps above work through session.
                    objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());

                    if (objAirResult.Supplier == En_Provider.NewGds.ToString())
                    {

                        // With bank charges enabled, NewGds service fees take the offline totals
                        // from session, where an empty string counts as 0, together with the
                        // offline option and type strings.
                        if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.Air_PNR_Info.ToString()) != null && BankCharges == 1)
                        {
                            decimal totalCharges;
                            totalCharges = 0;

                            decimal grossTotalCharges;
                            grossTotalCharges = 0;

                            string CurrencyCode = "";
                            string OfflinegrossTotalCharges = "";
                            if (HttpContext.Session.GetString(En_Session.OfflinetotalCharges.ToString()) != null)
                            {
                                totalCharges = HttpContext.Session.GetString(En_Session.OfflinetotalCharges.ToString()).ToString() != "" ? Convert.ToDecimal(HttpContext.Session.GetString(En_Session.OfflinetotalCharges.ToString()).ToString()) : 0;
                            }

                            if (HttpContext.Session.GetString(En_Session.OfflinegrossTotalCharges.ToString()) != null)
                            {
                                grossTotalCharges = HttpContext.Session.GetString(En_Session.OfflinegrossTotalCharges.ToString()).ToString() != "" ? Convert.ToDecimal(HttpContext.Session.GetString(En_Session.OfflinegrossTotalCharges.ToString()).ToString()) : 0;
                            }

                            if (HttpContext.Session.GetString(En_Session.OfflinePaymentOption.ToString()) != null)
                            {
                                CurrencyCode = HttpContext.Session.GetString(En_Session.OfflinePaymentOption.ToString()).ToString();
                            }

                            if (HttpContext.Session.GetString(En_Session.OfflinePaymentType.ToString()) != null)
                            {
                                OfflinegrossTotalCharges = HttpContext.Session.GetString(En_Session.OfflinePaymentType.ToString()).ToString();
                            }

                            CommonBL.AddBankChargesInServiceFee(En_STP_Module.Flight.ToString(), "Open_PNRNew", true, totalCharges, grossTotalCharges, 0, CurrencyCode, OfflinegrossTotalCharges);
                        }
                    }

                    // For suppliers other than the ones tested here, ticket lists from the updated
                    // session copy are moved onto the local passengers by index, so both lists
                    // must share order and length. The result is then re-read, QuotationDetailId
                    // is restored from the value captured before ticketing, and names are
                    // upper-cased.
                    TalviNex.SabreWebservices.PassengerDetailsRequest objPassengerDetailsUpdated = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Air_PassengerDetail.ToString());
                    if (objAirResult.Supplier != En_Provider.FlyDubai.ToString() && objAirResult.Supplier != En_Provider.FlyDubai1.ToString())
                    {
                        if (objAirResult.Supplier != En_Provider.Amadeus.ToString())
                        {
                            for (int i = 0; i < objPassengerDetailsUpdated.PassengerDetails.Count; i++)
                            {
                                objPassengerDetails.PassengerDetails[i].PNR_Ticket_List = new List<TalviNex.SabreWebservices.Air.Ticket>();
                                objPassengerDetails.PassengerDetails[i].PNR_Ticket_List = objPassengerDetailsUpdated.PassengerDetails[i].PNR_Ticket_List;

                            }
                            objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());
                            objAirResult.QuotationDetailId = quotationid;



                            objPassengerDetails.PassengerDetails.ForEach(z =>
                            {

                                z.FirstName = z.FirstName.ToUpper();
                                z.SurName = z.SurName.ToUpper();
                            });
                        }


                    }

                    // Booking currency and rate are recorded as current at issue time. The
                    // checkbox flags are kept on the search for the booking and email steps.
                    objAirResult.BookCurrency = Helper.CurrenctCurrencyName();
                    objAirResult.BookCurrencyRate = Helper.CurrenctCurrencyRate();
                    objAirSearch.SendMailForItinerary = itineraryEmail;
                    objAirSearch.IsTRRequest = IsTR;
                    SessionHelper.SetObjectAsJson(En_Session.Air_AirSearch.ToString(), objAirSearch);

                    #region

                    // Collects the distinct airline codes of all flights, joined with ","; for
                    // example, "AA,BB". VCAirLine takes precedence when set.
                    List<string> iataCodes = new List<string>();

                    foreach (var obj in objAirResult.AirResultFromTo)
                    {
                        foreach (var objCode in obj.FlightDetails)
                        {
                            if (!iataCodes.Contains(objCode.AirlineCode.ToString()))
                            {
                                iataCodes.Add(objCode.AirlineCode);
                            }
                        }
                    }

                    if (objAirResult.VCAirLine != null)
                    {
                        objPassengerDetails.AirLines = objAirResult.VCAirLine;
                    }
                    else
                    {
                        objPassengerDetails.AirLines = string.Join(",", iataCodes);
                    }

                    // Contact details fall back to the first ticketing passenger when the request
                    // has no email.
                    if (ticketing.PassengerDetails.Count > 0 && string.IsNullOrEmpty(objPassengerDetails.Email))
                    {
                        objPassengerDetails.Email = ticketing.PassengerDetails[0].Email;
                        objPassengerDetails.Phone_PhoneNumber = ticketing.PassengerDetails[0].PhonePhoneNo;
                    }

                    #endregion

                    #region Updated Ticket Information to PNR_Info Ticket_List
                    PNR_Info = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.Air_PNR_Info.ToString());
                    // When the PNR copy has no tickets, its list is rebuilt from every passenger's
                    // ticket list. The count test needs Ticket_List to be non-null.
                    if (PNR_Info.Ticket_List.Count == 0)
                    {
                        PNR_Info.Ticket_List = new List<TalviNex.SabreWebservices.Air.Ticket>();
                        foreach (TalviNex.SabreWebservices.PassengerDetails Pax in objPassengerDetails.PassengerDetails)
                        {
                            if (Pax.PNR_Ticket_List != null && Pax.PNR_Ticket_List.Count > 0)
                            {
                                foreach (TalviNex.SabreWebservices.Air.Ticket TicketList in Pax.PNR_Ticket_List)
                                {
                                    PNR_Info.Ticket_List.Add(TicketList);
                                }
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Failures after ticketing are logged with the {AfterTicketIssueWS} tag, and
                    // the reconciliation and booking insert still run.
                    string errormsg = ex.InnerException == null ? objAirResult.Supplier + " : " + System.Convert.ToString(ex.Message) :
                        objAirResult.Supplier + " : " + System.Convert.ToString(ex.InnerException.Message);
                    errormsg = errormsg + " {AfterTicketIssueWS}";
                    VALDEDOR.ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.StackTrace, errormsg, true, ex);
                }

                List<TalviNex.SabreWebservices.PassengerDetails> PassengerLst1 = new List<TalviNex.SabreWebservices.PassengerDetails>();

                try
                {
                    // Passengers still lacking a profile take the ProfileId of the ticketing
                    // passenger with the same first name, surname and pax type.
                    for (int i = 0; i < ticketing.PassengerDetails.Count; i++)
                    {
                        foreach (TalviNex.SabreWebservices.PassengerDetails Pax in objPassengerDetails.PassengerDetails.Where(c => c.ProfileId == 0))
                        {
                            if (ticketing.PassengerDetails[i].FirstName == Pax.FirstName
                                                            && ticketing.PassengerDetails[i].LastName == Pax.SurName)
                            {
                                if (ticketing.PassengerDetails[i].PaxType == Pax.Type.ToString())
                                {
                                    Pax.ProfileId = ticketing.PassengerDetails[i].ProfileId;
                                }
                            }
                        }
                    }

                    // With a pre-issue snapshot, every PNR ticket is marked new, then unmarked
                    // when the snapshot holds the same TicketNo and NameNumber. Passenger ticket
                    // lists match on TicketNo only. For example, a snapshot of T1 against T1 and
                    // T2 now leaves only T2 new. With no snapshot, every ticket counts as new.
                    if (ticketing.Ticket_List != null && ticketing.Ticket_List.Count > 0)
                    {
                        PNR_Info.Ticket_List.ForEach(c => { c.IsNewTicket = true; });

                        foreach (TalviNex.SabreWebservices.Air.Ticket TicketList in PNR_Info.Ticket_List)
                        {
                            for (int i = 0; i < ticketing.Ticket_List.Count; i++)
                            {
                                if (TicketList.TicketNo == ticketing.Ticket_List[i].TicketNo && TicketList.NameNumber == ticketing.Ticket_List[i].NameNumber)
                                {
                                    TicketList.IsNewTicket = false;
                                    break;
                                }
                            }
                        }

                        foreach (TalviNex.SabreWebservices.PassengerDetails Pax in objPassengerDetails.PassengerDetails)
                        {
                            if (Pax.PNR_Ticket_List != null)
                            {
                                Pax.PNR_Ticket_List.ForEach(c => { c.IsNewTicket = true; });
                                foreach (TalviNex.SabreWebservices.Air.Ticket TicketList in Pax.PNR_Ticket_List)
                                {
                                    for (int i = 0; i < ticketing.Ticket_List.Count; i++)
                                    {
                                        if (TicketList.TicketNo == ticketing.Ticket_List[i].TicketNo)
                                        {
                                            TicketList.IsNewTicket = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (PNR_Info.Ticket_List.Count > 0)
                        {
                            PNR_Info.Ticket_List.ForEach(c => { c.IsNewTicket = true; });

                        }

                        foreach (TalviNex.SabreWebservices.PassengerDetails Pax in objPassengerDetails.PassengerDetails)
                        {
                            if (Pax.PNR_Ticket_List != null)
                            {
                                foreach (TalviNex.SabreWebservices.Air.Ticket TicketList in Pax.PNR_Ticket_List)
                                {
                                    TicketList.IsNewTicket = true;
                                }
                            }
                        }
                    }

                    // Each quote takes fare, tax, fee and total fields from the matching
                    // PriceInfo. NewGds matches on TP_FFkey and all others on TP_PriceInfoKEY; the
                    // Sabre branch also copies VAT. In the Sabre branch, the fee rules and any
                    // markup run again for every quote and price pair before the comparison.
                    foreach (TalviNex.SabreWebservices.Air.PQ pqList in PNR_Info.PQ_List)
                    {
                        foreach (TalviNex.SabreWebservices.PriceInfo objPriceInfo in objAirResult.PriceInfo)
                        {
                            if (objAirResult.Supplier == En_Provider.NewGds.ToString())
                            {
                                if (pqList.PQNo == objPriceInfo.TP_FFkey)
                                {
                                    pqList.Fare = objPriceInfo.EquivPrice;
                                    pqList.ServiceFee = objPriceInfo.ServiceFee;
                                    pqList.OrginalServiceFee = objPriceInfo.OrginalServiceFee;
                                    pqList.OrginalGrossServiceFee = objPriceInfo.OrginalGrossServiceFee;
                                    pqList.GrossServiceFee = objPriceInfo.GrossServiceFee;
                                    pqList.SubAgentFee = objPriceInfo.SubAgentFee;
                                    pqList.Tax = objPriceInfo.TaxFee;
                                    pqList.Total = objPriceInfo.TotalPrice;
                                    pqList.NetTotal = objPriceInfo.NetPrice;

                                    pqList.GrossServiceFee = objPriceInfo.GrossServiceFee;
                                    pqList.MarkupFee = objPriceInfo.MarkupFee;
                                    pqList.AutoDiscount = objPriceInfo.AutoDiscount;
                                    pqList.ManualDiscount = objPriceInfo.ManualDiscount;
                                    pqList.AgencyFee = objPriceInfo.AgencyFee;
                                }
                            }
                            else if (objAirResult.Supplier == En_Provider.Sabre.ToString())
                            {
                                List<TalviNex.SabreWebservices.AirResult> AirResultList = new List<TalviNex.SabreWebservices.AirResult>();
                                AirResultList.Add(objAirResult);
                                objAirResult = VALDEDOR.Air.AirServiceRuleBL.ApplyServiceFee(AirResultList)[0];
                                if (!string.IsNullOrEmpty(HttpContext.Session.GetString(En_Session.Markup.ToString())))
                                {
                                    decimal Markup = System.Convert.ToDecimal(HttpContext.Session.GetString(En_Session.Markup.ToString()));
                                    CommonBL.AddFixedServiceFee(En_STP_Module.Flight.ToString(), false, Markup);
                                    objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());
                                }
                                if (pqList.PQNo == objPriceInfo.TP_PriceInfoKEY)
                                {
                                    pqList.Fare = objPriceInfo.EquivPrice;
                                    pqList.ServiceFee = objPriceInfo.ServiceFee;
                                    pqList.OrginalServiceFee = objPriceInfo.OrginalServiceFee;
                                    pqList.OrginalGrossServiceFee = objPriceInfo.OrginalGrossServiceFee;
                                    pqList.GrossServiceFee = objPriceInfo.GrossServiceFee;
                                    pqList.SubAgentFee = objPriceInfo.SubAgentFee;
                                    pqList.Tax = objPriceInfo.TaxFee;
                                    pqList.Total = objPriceInfo.TotalPrice;
                                    pqList.NetTotal = objPriceInfo.NetPrice;

                                    pqList.MarkupFee = objPriceInfo.MarkupFee;
                                    pqList.AutoDiscount = objPriceInfo.AutoDiscount;
                                    pqList.ManualDiscount = objPriceInfo.ManualDiscount;
                                    pqList.AgencyFee = objPriceInfo.AgencyFee;
                                    pqList.VATRate = objPriceInfo.VATRate;
                                    pqList.VATAmount = objPriceInfo.VATAmount;
                                    pqList.VATCode = objPriceInfo.VATCode;
                                }
                            }
                            else if (pqList.PQNo == objPriceInfo.TP_PriceInfoKEY)
                            {
                                pqList.Fare = objPriceInfo.EquivPrice;
                                pqList.ServiceFee = objPriceInfo.ServiceFee;
                                pqList.OrginalServiceFee = objPriceInfo.OrginalServiceFee;
                                pqList.OrginalGrossServiceFee = objPriceInfo.OrginalGrossServiceFee;
                                pqList.GrossServiceFee = objPriceInfo.GrossServiceFee;
                                pqList.SubAgentFee = objPriceInfo.SubAgentFee;
                                pqList.Tax = objPriceInfo.TaxFee;
                                pqList.Total = objPriceInfo.TotalPrice;
                                pqList.NetTotal = objPriceInfo.NetPrice;

                                pqList.MarkupFee = objPriceInfo.MarkupFee;
                                pqList.AutoDiscount = objPriceInfo.AutoDiscount;
                                pqList.ManualDiscount = objPriceInfo.ManualDiscount;
                                pqList.AgencyFee = objPriceInfo.AgencyFee;
                            }
                        }
                    }

                    foreach (TalviNex.SabreWebservices.Air.PQ pqList in PNR_Info.PQ_List.Where(c => c.PQNo == PQNo))
                    {
                        // Totals are per-passenger values times PQCount. Fare 300, tax 50, service
                        // fee 20, net 370 and PQCount 2 give TotalPrice 700, ServiceFee 40 and
                        // NetPrice 740. If several quotes share the number, the last one wins.
                        objAirResult.TotalPrice = (pqList.Fare + pqList.Tax) * PQCount;
                        objAirResult.ServiceFee = pqList.ServiceFee * PQCount;
                        objAirResult.NetPrice = pqList.NetTotal * PQCount;
                    }

                    if (objAirResult.Supplier == En_Provider.Sabre.ToString()
                        || (objAirResult.Supplier == En_Provider.Amadeus.ToString() && objAirResult.Amadeus_PriceType != "N") || objAirResult.Supplier == En_Provider.NewGds.ToString())
                    {
                        // Each new ticket is joined to its passenger by normalised name number,
                        // and a deep copy gets the ticket number, so a passenger with two new
                        // tickets appears twice. TicketType becomes "Reissue", or "EMD" for an EMD
                        // sale. It stays as it was for another sale, and otherwise takes the
                        // ticket status.
                        foreach (TalviNex.SabreWebservices.Air.Ticket TicketList in PNR_Info.Ticket_List.Where(c => c.IsNewTicket))
                        {
                            foreach (TalviNex.SabreWebservices.PassengerDetails Pax in objPassengerDetails.PassengerDetails)
                            {
                                if (AirBookingsBL.NormalizeNameNumbers(TicketList.NameNumber) == AirBookingsBL.NormalizeNameNumbers(Pax.NameNumber))
                                {
                                    TalviNex.SabreWebservices.PassengerDetails objUpdatedPax = Utility.DeepClone<TalviNex.SabreWebservices.PassengerDetails>(Pax);
                                    objUpdatedPax.eTicketNumber = TicketList.TicketNo;

                                    if (objAirResult.Supplier == En_Provider.NewGds.ToString())
                                    {
                                        // PriceRef is the ticket's PriceRef for NewGds, the base
                                        // fare text for Sabre when present, and the segment number
                                        // for the remaining supplier.
                                        objUpdatedPax.PriceRef = TicketList.PriceRef;
                                    }
                                    else if (objAirResult.Supplier == En_Provider.Sabre.ToString())
                                    {
                                        if (TicketList.BaseFare != null)
                                        {
                                            objUpdatedPax.PriceRef = TicketList.BaseFare.ToString();
                                        }
                                    }
                                    else if (objAirResult.Supplier == En_Provider.Amadeus.ToString())
                                    {
                                        objUpdatedPax.PriceRef = TicketList.SegmentNo;
                                    }

                                    PassengerLst1.Add(objUpdatedPax);

                                    if (TicketList.Status == "Reissue")
                                    {
                                        objAirResult.TicketType = "Reissue";
                                    }
                                    else if (TicketList.Status == "Sale")
                                    {
                                        if (TicketList.Type == "EMD")
                                        {
                                            objAirResult.TicketType = "EMD";
                                        }
                                    }
                                    else
                                    {
                                        objAirResult.TicketType = TicketList.Status;
                                    }

                                }
                            }
                        }
                    }

                    // Selected passengers with no new ticket are added once, without an e-ticket
                    // number.
                    foreach (TalviNex.SabreWebservices.PassengerDetails pass in (objPassengerDetails.PassengerDetails))
                    {
                        if (PaxRefNumber.Contains(pass.NameNumber) && !PassengerLst1.Any(c => c.NameNumber == pass.NameNumber)) { PassengerLst1.Add(pass); }
                    }

                    // A single booked passenger without a ticket number sets TicketSaleMsg to
                    // "true". That later suppresses the emails and is returned as redisplayStatus.
                    foreach (TalviNex.SabreWebservices.PassengerDetails Pax in PassengerLst1)
                    {
                        if (string.IsNullOrEmpty(Pax.eTicketNumber))
                        {
                            TicketSaleMsg = "true";
                            break;
                        }
                    }

                    bool IsListedSupplier = objAirResult.Supplier == En_Provider.AirArabia.ToString()
                        || objAirResult.Supplier == En_Provider.AirArabiaAbuDhabi.ToString()
                        || objAirResult.Supplier == En_Provider.AirArabiaMaroc.ToString()
                        || objAirResult.Supplier == En_Provider.AirArabiaEgypt.ToString()
                        || objAirResult.Supplier == En_Provider.PIA.ToString()
                        || objAirResult.Supplier == En_Provider.PIA_Dummy.ToString()
                        || objAirResult.Supplier == En_Provider.Establishment.ToString()
                        || objAirResult.Supplier == En_Provider.TruJet.ToString()
                        || objAirResult.Supplier == En_Provider.AirAstra.ToString()
                        || objAirResult.Supplier == En_Provider.FlyDubaiGroup.ToString()
                        || objAirResult.Supplier == En_Provider.BraveVo.ToString()
                        || objAirRedisplay.Supplier == En_Provider.AfrcanLift.ToString()
                        || objAirRedisplay.Supplier == En_Provider.NDC.ToString()
                        || objAirRedisplay.Supplier == En_Provider.JazeeraAirways.ToString();

                    // Card support is worked out again for the updated result, using the same rule
                    // as at the payment step with this supplier list.
                    if (!objAirResult.IsFlyDubai && !(IsListedSupplier && objAirResult.Ticket_VendorPrefCode == null))
                    {
                        objAirResult.Is_UCCF_Supported = AirlinesBL.Is_UCCF_Supported(objAirResult.Ticket_VendorPrefCode);
                    }
                    else
                    {
                        objAirResult.Is_UCCF_Supported = false;
                    }

                    if (!string.IsNullOrEmpty(fc["NetRemitAmount"]))
                    {
                        // The net remit amount is stored on the result; a parse failure lands in
                        // the catch below.
                        objAirResult.NetRemitAmount = Convert.ToDecimal(fc["NetRemitAmount"]);
                    }
                    // The result is marked as issued rather than booking-only. PNR, result and
                    // passenger details are saved for the booking insert.
                    objAirResult.IsForBookingOnly = false;

                    objAirResult.IsGDSissue = true;
                    SessionHelper.SetObjectAsJson(En_Session.Air_PNR_Info.ToString(), PNR_Info);

                    SessionHelper.SetObjectAsJson(En_Session.Air_AirResult.ToString(), objAirResult);
                    SessionHelper.SetObjectAsJson(En_Session.Air_PassengerDetail.ToString(), objPassengerDetails);
                }
                catch (Exception ex)
                {
                    // Failures here are logged with the {BeforeDBInsert} tag, and the booking is
                    // still inserted.
                    string errormsg = ex.InnerException == null ? objAirResult.Supplier + " : " + System.Convert.ToString(ex.Message) :
                        objAirResult.Supplier + " : " + System.Convert.ToString(ex.InnerException.Message);
                    errormsg += " {BeforeDBInsert}";
                    VALDEDOR.ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.StackTrace, errormsg, true, ex);
                }

                #region Add To Itineary and Generate PNR
                TRRequestCart objTRRequestCart = SessionHelper.GetObjectFromJson<TalviNex.TripPlanner.TRRequestCart>(En_Session.TripPlanner_TRRequestCart.ToString());
                long OrderNo = 0;
                if (objTRRequestCart != null)
                {
                    // OrderNo stays 0 without a trip-planner cart. A positive value drives the
                    // trip-planner update in the approval step.
                    OrderNo = Convert.ToInt64(objTRRequestCart.OrderNo);
                }


                if (objAirResult.Supplier == En_Provider.SabreCriptic.ToString()
                    || objAirResult.Supplier == En_Provider.Tourplan.ToString()
                    || objAirResult.Supplier == En_Provider.Establishment.ToString())
                {
                    // For these suppliers every passenger is inserted, regardless of the ticket
                    // matching above.
                    PassengerLst1 = objPassengerDetails.PassengerDetails;
                }

                int BackOffice_BaseUrlGSA = System.Convert.ToInt32(!string.IsNullOrEmpty(Shared.Value("B2B_EnableGSA")) ? Shared.Value("B2B_EnableGSA") : "0");

                // With GSA enabled and both sub-agency ids positive, an extra booking is inserted
                // under the GSA sub-agency id before the regular insert below, so two inserts run.
                if (BackOffice_BaseUrlGSA == 1 && HttpContext.Session.GetString(En_Session.TemprarySupplier2.ToString()) != null && Convert.ToInt32(HttpContext.Session.GetString(En_Session.TemprarySupplier2.ToString())) > 0)
                {
                    if (HttpContext.Session.GetString(En_Session.TemprarySupplier3.ToString()) != null
                        && Convert.ToInt32(HttpContext.Session.GetString(En_Session.TemprarySupplier3.ToString())) > 0)
                    {
                        int GSA_SubAgencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.TemprarySupplier3.ToString()));
                        if (GSA_SubAgencyId > 0)
                        {
                            AirBookingsBL.InsertAirBooking(false, PQNo, PassengerLst1, GSA_SubAgencyId);

                            VALDEDOR.WhatsappBL.WhatsappNotify(En_STP_Module.Flight.ToString());

                        }
                    }
                }

                // The booking insert and notification sit outside the inner try blocks. A failure
                // here goes to the outer catch, and the method returns the error.
                AirBookingsBL.InsertAirBooking(false, PQNo, PassengerLst1);
                VALDEDOR.WhatsappBL.WhatsappNotify(En_STP_Module.Flight.ToString());

                #region Add To Itinerary PNR HTML String
                // Re-read after the insert; its NewBookingId names the itinerary and PDF files.
                objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_AirResult.ToString());
                try
                {
                    string PaxInformationHtmlString = "";

                    // This runs with LORRADEX_MasterPNR set to 1, a user group and a master PNR
                    // cart. A hotel block is prepended inside the first div whose id starts with
                    // divFlightHotelItinerary when the first leg has hotels. Only
                    // divFlightItinerary is then saved, named SearchId_NewBookingId.
                    if (Convert.ToInt32(!string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? Shared.Value("LORRADEX_MasterPNR") : "0") == 1)
                    {
                        if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.User_Group_Details.ToString()) != null)
                        {
                            if (SessionHelper.GetObjectFromJson<ItineraryItem>(En_Session.MasterPNR_Cart.ToString()) != null)
                            {

                                // The master PNR view is rendered to a string with the passenger
                                // details as model. responsive.css is swapped for
                                // responsiveNotUse.css, and the body gets the print class.
                                string itinararyhtml = ZendeFen.Classes.Helper.viewtostring(this, "~/Areas/Flight/Views/Home/Reservation/LORRADEX/Reservation.cshtml", objPassengerDetails);

                                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                                itinararyhtml = itinararyhtml.Replace("responsive.css", "responsiveNotUse.css");
                                itinararyhtml = itinararyhtml.Replace("<body", "<body class='print_bg' style='font-family:arial!important;'");
                                PaxInformationHtmlString = itinararyhtml;

                                string hotelhtml = "";

                                if (objAirResult.AirResultFromTo[0].HotelDetails != null && objAirResult.AirResultFromTo[0].HotelDetails.Count > 0)
                                {
                                    hotelhtml = ItineraryFlightHotelViewBlock();

                                    var hotelitineraryDiv = HtmlNode.CreateNode(hotelhtml);

                                    HtmlDocument doc1 = new HtmlDocument();
                                    doc1.LoadHtml(itinararyhtml);
                                    doc1.DocumentNode.SelectSingleNode("//div[starts-with(@id, 'divFlightHotelItinerary')]").PrependChild(hotelitineraryDiv);

                                    itinararyhtml = doc1.DocumentNode.OuterHtml;
                                }

                                doc.LoadHtml(itinararyhtml);
                                // GetElementbyId returns null when divFlightItinerary is missing,
                                // and OuterHtml then throws into the catch below.
                                itinararyhtml = doc.GetElementbyId("divFlightItinerary").OuterHtml;

                                string strhtml = itinararyhtml;
                                string AWSFilePath = "~/Itinerary/MasterPNRTransections";
                                SavePrintHtmlPdf.SaveToHtml(strhtml, AWSFilePath, objAirSearch.SearchId + "_" + objAirResult.NewBookingId, false, En_DocumentName.AirFlightHotelItinerary);

                                // For the itinerary email, the cart item gets the flight segment
                                // divs, the ticketing part and the first passenger div. It is
                                // added to the cart unless an item with the same BookingId is
                                // already there. SendSms is rebuilt when the checkbox asked for
                                // it.
                                if (objAirSearch.SendMailForItinerary)
                                {
                                    ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.Itnerary_ItineraryCart.ToString());
                                    ItineraryItem objItineraryItem = new ItineraryItem();
                                    objItineraryItem = SessionHelper.GetObjectFromJson<ItineraryItem>(En_Session.MasterPNR_Cart.ToString());

                                    HtmlDocument doc1 = new HtmlDocument();
                                    doc1.LoadHtml(itinararyhtml);
                                    var bookinginfo = doc1.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Flight_')]");
                                    foreach (var data in bookinginfo)
                                    {
                                        objItineraryItem.BookingDiv += data.OuterHtml;
                                    }
                                    var paxdetails = new HtmlDocument();
                                    paxdetails.LoadHtml(itinararyhtml);
                                    objItineraryItem.TicketingDiv = paxdetails.GetElementbyId("divFlightTicketingPart").InnerHtml;
                                    var paxInformationDetails = paxdetails.DocumentNode.SelectSingleNode("//div[starts-with(@id, 'Flight_Passenger_')]");
                                    if (paxInformationDetails != null)
                                    {
                                        objItineraryItem.PassengerDiv = paxInformationDetails.OuterHtml;
                                    }
                                    else
                                    {
                                        objItineraryItem.PassengerDiv = "";
                                    }
                                    objItineraryItem.RemarksDiv = "";

                                    objItineraryItem.PaymentType = objPassengerDetails.PaymentType;
                                    SessionHelper.SetObjectAsJson(En_Session.MasterPNR_Cart.ToString(), objItineraryItem);
                                    if (objItineraryCart.ItineraryItemList == null)
                                    {
                                        objItineraryCart.ItineraryItemList = new List<ItineraryItem>();
                                    }

                                    bool hasmatch = true;
                                    hasmatch = objItineraryCart.ItineraryItemList.Any(c => c.BookingId == objItineraryItem.BookingId);
                                    if (!hasmatch)
                                    {
                                        objItineraryCart.ItineraryItemList.Add(objItineraryItem);
                                    }
                                    SessionHelper.SetObjectAsJson(En_Session.Itnerary_ItineraryCart.ToString(), objItineraryCart);

                                    if (itineraryEmail)
                                    {
                                        SendSms = ItineraryBL.AddToItineraryHtmlString();
                                    }
                                }
                            }
                        }
                    }
                    #region Save as Pdf
                    // The PDF is built from the page rendered above: the head and divPrint
                    // contents go into a fresh document, asset paths are made relative, and the
                    // print style is added. With no rendered page, the node lookups fail and the
                    // catch logs under {AfterDbInsertAddToItinerary}.
                    var doc2 = new HtmlAgilityPack.HtmlDocument();
                    doc2.LoadHtml(PaxInformationHtmlString);

                    var divHead = doc2.DocumentNode.SelectSingleNode("//head").InnerHtml;
                    var divPrint = doc2.GetElementbyId("divPrint").InnerHtml;

                    PaxInformationHtmlString = "<html><head>" + divHead + "</head><body> <div class='wapper content'>" + divPrint + "</div></body></html>";
                    PaxInformationHtmlString = PaxInformationHtmlString.Replace("/Content", "../../Content");
                    PaxInformationHtmlString = PaxInformationHtmlString.Replace("/Scripts", "../../Scripts");
                    PaxInformationHtmlString = PaxInformationHtmlString.Replace("responsive.css", "responsiveNotUse.css");
                    PaxInformationHtmlString = PaxInformationHtmlString.Replace("<body", "<body class='print_bg' style='font-family:arial!important;'");
                    string strhtml1 = PaxInformationHtmlString;
                    string AWSFilePath1 = "~/PDF".ToString();

                    SavePrintHtmlPdf.SaveToHtml(strhtml1, AWSFilePath1, objAirSearch.SearchId + "_" + objAirResult.NewBookingId, true, En_DocumentName.PaxInformationItinerary);
                    // The saved HTML is addressed through this request's scheme and host, or
                    // AWSS3_OptionalUrl when set. HtmlToPdf_Dll renders that URL into the PDF
                    // folder.
                    string fullurl = Request.Scheme + Uri.SchemeDelimiter + Request.Host.ToString();
                    string filepath = "/PDF/" + objAirSearch.SearchId + "_" + objAirResult.NewBookingId + ".html";
                    string optionalUrl = String.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");

                    if (!string.IsNullOrEmpty(optionalUrl))
                    {
                        fullurl = optionalUrl;
                    }

                    SavePrintHtmlPdf.HtmlToPdf_Dll(fullurl + filepath, "~/PDF", objAirSearch.SearchId + "_" + objAirResult.NewBookingId, 0);

                    #endregion
                }
                catch (Exception ex)
                {
                    string errormsg = ex.InnerException == null ? objAirResult.Supplier + " : " + System.Convert.ToString(ex.Message) :
                       objAirResult.Supplier + " : " + System.Convert.ToString(ex.InnerException.Message);
                    errormsg += " {AfterDbInsertAddToItinerary}";
                    VALDEDOR.ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.StackTrace, errormsg, true, ex);
                    Log.Error("AfterDbInsertAddToItinerary : '" + errormsg + "'", ex);
                }
                #endregion
                bool emailStatus = true;
                try
                {
                    #region Send Email
                    if (!string.IsNullOrEmpty(TicketSaleMsg))
                    {
                        // TicketSaleMsg "true" turns emailStatus off, so no email goes out and the
                        // session cleanup at the end of this block is also skipped.
                        emailStatus = !Convert.ToBoolean(TicketSaleMsg.Split(',')[0]);
                    }
                    if (emailStatus)
                    {
                        BookingContact objBookingContactContactCenter = CommonBL.Get_BookingContact((int)En_BookingContactType.ContactCenter);
                        EmailTemplates objSetting = VALDEDOR.EmailTemplatesBL.FetchByEmailType(En_EmailType.Booking_Email.ToString());
                        // Recipients are the passenger email, the contact centre and the CC
                        // address, and empty ones are dropped when joined. A null passenger email
                        // throws on Trim and ends this block through its catch.
                        string[] emailIds = new string[3];
                        string sbodyusername = objPassengerDetails.PassengerDetails[0].FirstName + " " + objPassengerDetails.PassengerDetails[0].SurName;
                        emailIds[0] = objPassengerDetails.Email.Trim();
                        emailIds[1] = objBookingContactContactCenter.Email;
                        emailIds[2] = objPassengerDetails.CcEmailId;
                        string subject = objSetting.Subject;
                        // With Issue_Auto true, the subject lists all ticket numbers, as in " -
                        // Ticketed : T1,T2"; false or absent gives " - BOOKING ONLY ". The
                        // issuance centre name is then put in front.
                        if (HttpContext.Session.GetString(En_Session.Issue_Auto.ToString()) != null)
                        {
                            if (Convert.ToBoolean(HttpContext.Session.GetString(En_Session.Issue_Auto.ToString())))
                            {
                                string PNRNO = "";
                                for (int s = 0; s < objPassengerDetails.PassengerDetails.Count; s++)
                                {
                                    PNRNO = PNRNO + (PNRNO == "" ? objPassengerDetails.PassengerDetails[s].eTicketNumber : ("," + objPassengerDetails.PassengerDetails[s].eTicketNumber));
                                }
                                subject = subject + " - Ticketed : " + PNRNO;
                            }
                            else
                            {
                                subject = subject + " - BOOKING ONLY ";
                            }
                        }
                        else
                        {
                            subject = subject + " - BOOKING ONLY ";
                        }
                        // Template placeholders are replaced with the first passenger's name, the
                        // contact centre name, the attachment text resource and the company name.
                        string sbody = objSetting.Body.ToString();
                        sbody = sbody.Replace("#UserName#", sbodyusername);
                        sbody = sbody.Replace("#BookingContactName#", objBookingContactContactCenter.Name);
                        sbody = sbody.Replace("#body#", TalviNex.Resources.GetResourceString("Common.attachment"));
                        sbody = sbody.Replace("#CompanyName#", PortalSettingsBL.PortalSettings_User("").CompanyName);
                        var attachment = new System.Net.Mail.Attachment[1];
                        string strPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/PDF").Replace("~", "").Replace("/", "\\");
                        var path = strPath + "\\" + objAirSearch.SearchId + "_" + objAirResult.NewBookingId + ".pdf";
                        if (System.IO.File.Exists(path))
                        {
                            attachment[0] = new System.Net.Mail.Attachment(path);
                            attachment[0].Name = "AirBookingDetails.pdf";
                        }

                        string paymentdetails = "";

                        if (!string.IsNullOrEmpty(objAirResult.PG_CreditCardNo))
                        {
                            paymentdetails = "<tr><td>";

                            paymentdetails = paymentdetails + "<b>CC No : </b>" + objAirResult.PG_CreditCardNo + "&nbsp;&nbsp;&nbsp;";
                            paymentdetails = paymentdetails + "<b>RRN : </b>" + objAirResult.PG_ReceiptNo + "&nbsp;&nbsp;&nbsp;";
                            paymentdetails = paymentdetails + "<b>Transaction ID : </b>" + objAirResult.PG_TransactionNo + "&nbsp;&nbsp;&nbsp;";
                            paymentdetails = paymentdetails + "<b>Amount : </b>" + objAirResult.PG_Amount + "&nbsp;&nbsp;&nbsp;";

                            paymentdetails += "</td></tr>";
                        }


                        if (objAirResult.Is_UCCF_Supported)
                        {
                            if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.CreditCard>(En_Session.Air_UCCF.ToString()) != null)
                            {
                                paymentdetails += "<tr><td>";

                                TalviNex.SabreWebservices.CreditCard objCreditCard = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.CreditCard>(En_Session.Air_UCCF.ToString());

                                paymentdetails = paymentdetails + "<b>UCCF CC No : </b>" + objCreditCard.CardNumber.Substring(0, 6) + " xxxxxx " + objCreditCard.CardNumber.Substring(12) + "&nbsp;&nbsp;";
                                paymentdetails = paymentdetails + "<b>UCCF Approval Code : </b>" + objCreditCard.ApprovalCode + "&nbsp;&nbsp;&nbsp;";
                                paymentdetails = paymentdetails + "<b>UCCF CC Type : </b>" + objCreditCard.Card_VenderCode + "&nbsp;&nbsp;&nbsp;";
                                paymentdetails = paymentdetails + "<b>UCCF Amount : </b>" + objCreditCard.Amount + "&nbsp;&nbsp;&nbsp;";

                                paymentdetails += "</td></tr>";
                            }
                        }

                        BookingContact objBookingContactIssuanceCenter = CommonBL.Get_BookingContact((int)En_BookingContactType.IssuanceCenter);
                        subject = objBookingContactIssuanceCenter.Name + " " + subject;
                        int Temprary_Supplier1 = 0;
                        bool IsApprovalProcess = false;
                        if (HttpContext.Session.GetString(En_Session.TemprarySupplier1.ToString()) != null)
                        {
                            Temprary_Supplier1 = Convert.ToInt32(HttpContext.Session.GetString(En_Session.TemprarySupplier1.ToString()));
                            IsApprovalProcess = CorporateBL.FetchById(Temprary_Supplier1).IsApprovalProcess.GetValueOrDefault();
                        }

                        // For NoPayment under a user group, results that allow LPO get the next
                        // generated LPO number on the booking, or "1" when none comes back. A TR
                        // request marks the master PNR and clears the trip-planner, itinerary and
                        // master PNR carts.
                        if (objPassengerDetails.PaymentType == En_PaymentType.NoPayment && CommonBL.IsUsergroup())
                        {
                            if (objAirResult.IsAllowLPO)
                            {
                                MELTAFEN.Models.BookMaster obj = BookingBL.Fetch_By_BookingId(objAirResult.NewBookingId);
                                long? LPONumber = new long?(0);
                                if (Temprary_Supplier1 > 0)
                                {
                                    LPONumber = CommonListsBL.AutoGeneratedNextLPONo(Temprary_Supplier1);
                                }
                                else { LPONumber = CommonListsBL.AutoGeneratedNextLPONo(Temprary_Supplier1); }

                                if (LPONumber is not null)
                                {
                                    obj.LPO_Number = Convert.ToString(LPONumber);
                                }
                                else
                                {
                                    obj.LPO_Number = "1";
                                }
                                BookingBL.UpdateBookingMaster(obj);
                            }
                            if (objAirSearch.IsTRRequest)
                            {
                                ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.Itnerary_ItineraryCart.ToString());
                                VALDEDOR.BookingBL.UpdateIsTRRequest(objItineraryCart.MasterPNRNo);

                                SessionHelper.SetObjectAsJson(En_Session.TripPlanner_TripPlannerGoTo.ToString(), null);
                                SessionHelper.SetObjectAsJson(En_Session.Itnerary_ItineraryCart.ToString(), null);
                                SessionHelper.SetObjectAsJson(En_Session.MasterPNR_Cart.ToString(), null);
                            }

                        }
                        UserGroup objUG = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.User_Group_Details.ToString());
                        // Outside TR requests, NoPayment sends the booking email. Paid bookings
                        // send the sales slip and the service voucher.
                        if (!objAirSearch.IsTRRequest)
                        {

                            if (objUG.GroupType != "CRT" || objUG.GroupType != "CRC")
                            {
                                string paxName = "";
                                string displayId = "";
                                paxName = objPassengerDetails.PassengerDetails.FirstOrDefault().FirstName + " " + objPassengerDetails.PassengerDetails.FirstOrDefault().LastName;
                                displayId = objAirSearch.SearchId + "_" + objAirResult.NewBookingId;
                                string actualEmailId = "";
                                actualEmailId = string.Join(",", emailIds.Where(l => !string.IsNullOrEmpty(l)).Select(l => l));
                                string airlineEmail = "";
                                if (!string.IsNullOrEmpty(objPassengerDetails.CRVoucherNo))
                                {
                                    // With voucher payment, the approver of the voucher's detail
                                    // row supplies airlineEmail for the service voucher; a null
                                    // approver becomes user id 0.
                                    int? AuthorizedBy = CRVoucherBL.FetchDetailById(Convert.ToInt32(objPassengerDetails.CRVoucherNo)).Approval_By;
                                    int CreatedByUserId = AuthorizedBy.GetValueOrDefault();
                                    airlineEmail = UsersBL.FetchUserByUserId(CreatedByUserId).Email ?? "";
                                }
                                if (objPassengerDetails.PaymentType == En_PaymentType.NoPayment)
                                {
                                    CommonBL.BookingToEmail(paxName, displayId, En_STP_Module.Flight, actualEmailId);
                                }
                                else
                                {
                                    CommonBL.SalesSlipToEmail(paxName, displayId, En_STP_Module.Flight, null);
                                    CommonBL.ServiceVoucherToEmail(paxName, displayId, En_STP_Module.Flight, actualEmailId, airlineEmail, null);
                                }
                            }
                        }
                        if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.User_Group_Details.ToString()) != null)
                        {
                            UserGroup objugdsGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.User_Group_Details.ToString());
                            MELTAFEN.Models.BookMaster objBookingMaster = BookingBL.Fetch_By_BookingId(objAirResult.NewBookingId);
                            MELTAFEN.Models.vw_Users objUserDetailsList = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.User_Details.ToString());
                            if (objugdsGroup != null && objUserDetailsList != null && objBookingMaster != null)
                            {
                                // Corporate bookings under an approval process with a trip-planner
                                // order update that order's ticket numbers and reload it. Errors
                                // there are ignored.
                                if (objBookingMaster.CorporateId > 0)
                                {
                                    MELTAFEN.Models.Corporate objCorporate = CorporateBL.FetchById((int)objBookingMaster.CorporateId);
                                    if (objCorporate != null)
                                    {
                                        if (objCorporate.IsApprovalProcess == true)
                                        {
                                            int UserId = objBookingMaster.Travellerid.GetValueOrDefault();
                                            int? staffid = null;
                                            int BookingID = objBookingMaster.BookingId;
                                            if (objugdsGroup.GroupType == "CRC")
                                            {
                                                staffid = objBookingMaster.UserId.GetValueOrDefault();
                                            }
                                            if (objBookingMaster.RefOrderNo > 0)
                                            {
                                                BookingID = System.Convert.ToInt32(objBookingMaster.RefOrderNo.GetValueOrDefault());
                                                UserId = objUserDetailsList.UserId;
                                            }

                                            if (OrderNo > 0)
                                            {
                                                try
                                                {
                                                    CommonBL.UpdateTicketNo_ForTripPlanner(OrderNo, En_BookingType.Manual.ToString());
                                                    OrderApproveBL.GetTripPlanner(OrderNo, true);
                                                }
                                                catch (Exception)
                                                {
                                                }



                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The gross-tax texts set by the AddGrossTax actions and the order detail
                        // number are cleared so they do not carry into the next booking.
                        HttpContext.Session.Remove(En_Session.OrderDetailNo.ToString());
                        this.HttpContext.Session.Remove("amount");
                        this.HttpContext.Session.Remove("grosstaxamount");
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    string errormsg = ex.InnerException == null ? objAirResult.Supplier + " : " + System.Convert.ToString(ex.Message) :
                       objAirResult.Supplier + " : " + System.Convert.ToString(ex.InnerException.Message);
                    errormsg += " {SalesSlipEmail}";
                    VALDEDOR.ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.Email, errormsg, true, ex);
                }
                // redisplayStatus is "true" exactly when emails were skipped for a missing ticket
                // number.
                TicketSaleMsg = (!(emailStatus)).ToString().ToLower();
                return Json(new { result = result, htmlString = SendSms, redisplayStatus = TicketSaleMsg });
                #endregion
            }
            catch (Exception ex)
            {
                // The outer catch frees an allocated session token, builds a role-dependent
                // message and returns it as result.
                if (sessionSabre != null)
                {
                    SessionAllocateWS.UpdateSessionState(sessionSabre.SecurityToken, false, "");
                }
                result = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Duplication, System.Reflection.MethodBase.GetCurrentMethod(), ex, ""), true);
                VALDEDOR.ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.StackTrace, result + "{RnTIssueTicket}", true);
                return Json(new { result = result, htmlString = SendSms });
            }
        }
    }
}
