/*
 * Controller actions and helpers for the traveller-details step of the insurance booking flow.
 * They read the current search request and quotation from session JSON and check each passenger's
 * age against supplier-specific ranges, tagging each one with a passenger type. They also copy the
 * chosen product, lead passenger and contact data onto the stored search record, and serve terms,
 * payment, verification and agent-fee views. Most methods depend on the InsSearchRQ session entry
 * set by earlier steps. Passenger lists are expected in a fixed order: adults, then children,
 * seniors and infants, sized by the counts in that session object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex;
using System.Data;
using VALDEDOR;
using VALDEDOR.Insurance;
using TalviNex.Insurance;
using ObbeMex;
using static ZentaVik.Utility;
using Utility = ZentaVik.Utility;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using ZendeFen.Classes;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using System.Collections.Concurrent;
using Newtonsoft.Json;

namespace ZendeFen.Areas.Insurance.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Groups a key, a date and an HTML fragment as one value; it has no behaviour of its own.
        /// </summary>
        public class HtmlDivClass
        {
            public string keyPNRNo { get; set; }
            public DateTime keyDate { get; set; }
            public string HtmlString { get; set; }
        }

        /// <summary>
        /// Updates the SearchDetails row matching the session search id with the travel date, a
        /// product summary, supplier, lead passenger, contact data and price, then saves. Nothing
        /// is written when there is no session search, its id is not positive, or no row matches.
        /// PassengerDetails must hold at least one entry because the lead passenger is read from
        /// index 0.
        /// </summary>
        public void addTravellerSearchDetails(TalviNex.Insurance.PassengerDetailsRequest objPassengerDetailsRequest)
        {
            try
            {
                // Both values come from session JSON written by earlier steps; the quotation may
                // be null, and each use below checks for that.
                Ins_Search_RQ objIns_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                Ins_Product_Quotation objIns_Product_Quotation = SessionHelper.GetObjectFromJson<Ins_Product_Quotation>(En_Session.objTuneQuoteDetails.ToString());
                if (objIns_Search_RQ != null && objIns_Search_RQ.SearchId > 0)
                {
                    using (var _db = new MELTAFEN.Data.STPEntities())
                    {
                        // FirstOrDefault returns null when no row matches, which skips the whole
                        // update without an error.
                        var objtrav = _db.SearchDetails.Where(c => c.SearchId == objIns_Search_RQ.SearchId).FirstOrDefault();
                        if (objtrav != null)
                        {
                            // Only the date part is stored, so the time of day in DepartureDate is
                            // dropped.
                            objtrav.TravelDate = objIns_Search_RQ.DepartureDate.Date;

                            string productType = "";
                            // For a TuneProtect search whose quotation group is "Upsell", the
                            // summary starts with the upsell product text; every other case uses
                            // the selected product's Product value.
                            if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.TuneProtect.ToString() && objIns_Product_Quotation != null && objIns_Product_Quotation.GroupName == "Upsell")
                            {
                                if (objIns_Search_RQ.SelectedProduct != null)
                                {
                                    productType = productType + objIns_Search_RQ.SelectedProduct.UpsellProduct;
                                }
                            }
                            else
                            {
                                if (objIns_Search_RQ.SelectedProduct != null)
                                {
                                    productType = productType + objIns_Search_RQ.SelectedProduct.Product.ToString();
                                }
                            }
                            // The summary is built by concatenation. A product rendering as "P",
                            // DurationId 7 and cover "W" give "P7 Days -W". With no quotation the
                            // result is "P Days -W", and with no selected product it stays empty
                            // or holds only the duration.
                            if (objIns_Product_Quotation != null)
                            {
                                productType = productType + objIns_Product_Quotation.DurationId.ToString();
                            }
                            if (objIns_Search_RQ.SelectedProduct != null)
                            {
                                productType = productType + " Days -" + objIns_Search_RQ.SelectedProduct.AreaOfCover.ToString();
                            }
                            objtrav.BookingDetail = productType;
                            if (objIns_Product_Quotation != null)
                            {
                                objtrav.Supplier = objIns_Product_Quotation.Service_Provider.ToString();
                            }


                            // With three passengers named first "Ann Lee", the stored text is "Ann
                            // Lee +2"; with one passenger no suffix is added.
                            var totalpax = objPassengerDetailsRequest.PassengerDetails.Count;
                            objtrav.PaxDetail = objPassengerDetailsRequest.PassengerDetails[0].FirstName + " " +
                                        objPassengerDetailsRequest.PassengerDetails[0].SurName + (totalpax > 1 ? " +" + (totalpax - 1).ToString() : "");
                            // Empty email or phone values leave the previously stored contact
                            // fields unchanged instead of clearing them.
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.Email))
                            {
                                objtrav.PG_PaxEmailAddress = objPassengerDetailsRequest.Email;
                            }
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.Phone_PhoneNumber))
                            {
                                objtrav.PG_PaxContactNo = objPassengerDetailsRequest.Phone_PhoneNumber;
                            }
                            objtrav.Amount = objIns_Search_RQ.SelectedProduct.NetPrice;
                            _db.SearchDetails.Update(objtrav);
                            _db.SaveChanges();
                        }
                    }

                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, so callers see database and session errors as
                // they occurred.
                throw;
            }
        }

        /// <summary>
        /// Returns "Success" when every passenger's age fits its group's range for the active
        /// supplier; otherwise it returns a localized error message. As a side effect it sets each
        /// checked passenger's Type to Adult, Child, Senior or Infant. Groups are checked in order,
        /// and a failing group stops the following groups from running.
        /// </summary>
        public string ValidateTravellersDetails(TalviNex.Insurance.PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // Starting ranges, used when no supplier block below replaces them; ages are compared
            // in whole years unless noted.
            bool blnValidate = true;
            string strErrorMessage = "Success";
            int minAdultAge = 16;
            int maxAdultAge = 64;
            int maxChildAge = 16;
            int minChildAge = 0;
            int minSeniorAge = 64;
            int maxSeniorAge = 69;
            int minInfantAge = 0;
            int maxInfantAge = 2;

            bool isAxa = false;
            bool isAig = false;
            bool isIsa = false;
            bool isBB = false;
            bool isTune = false;
            bool isWIS = false;
            bool isGIG = false;
            bool isOriental = false;



            Ins_Search_RQ objIns_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            // With a supplier in the session search, exactly one flag is set from the else-if
            // chain. Supplier names that match none of these leave every flag false, so the
            // starting ranges apply.
            if (objIns_Search_RQ != null && !string.IsNullOrEmpty(objIns_Search_RQ.Supplier))
            {
                if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.TuneProtect.ToString())
                {
                    isTune = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.AXA.ToString())
                {
                    isAxa = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.AIG.ToString())
                {
                    isAig = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.ISA.ToString())
                {
                    isIsa = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.IxdalinTakaful.ToString())
                {
                    isBB = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.WIS.ToString())
                {
                    isWIS = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.GIG.ToString())
                {
                    isGIG = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.Oriental.ToString())
                {
                    isOriental = true;
                }
            }
            else
            {
                // Without a session supplier, every supplier whose "_IsActive" setting is "1" gets
                // its flag, so several flags can be true at once.
                if (Convert.ToString(Shared.Value("TuneProtect_IsActive")) == "1")
                    isTune = true;
                if (Convert.ToString(Shared.Value("IxdalinTakaful_IsActive")) == "1")
                    isBB = true;
                if (Convert.ToString(Shared.Value("AXA_IsActive")) == "1")
                    isAxa = true;
                if (Convert.ToString(Shared.Value("AIG_IsActive")) == "1")
                    isAig = true;
                if (Convert.ToString(Shared.Value("ISA_IsActive")) == "1")
                    isIsa = true;
                if (Convert.ToString(Shared.Value("WIS_IsActive")) == "1")
                    isWIS = true;
                if (Convert.ToString(Shared.Value("GIG_IsActive")) == "1")
                    isGIG = true;
                if (Convert.ToString(Shared.Value("Oriental_IsActive")) == "1")
                    isOriental = true;
            }


            // The supplier blocks run in a fixed order and each overwrites the ranges, so the last
            // active flag wins. For example, with both TuneProtect and WIS active, the adult range
            // ends as 17 to 65 from the WIS block. isTune stays true, however, so the loops still
            // take the TuneProtect branches.
            if (isAxa)
            {
                minAdultAge = 16;
                maxAdultAge = 64;
                maxChildAge = 16;
                minSeniorAge = 64;
                maxSeniorAge = 69;
            }

            if (isAig)
            {
                minAdultAge = 18;
                maxAdultAge = 69;
                maxChildAge = 17;
                // For AIG alone, the lower child bound is compared with the value DaysDiffrence
                // returns, not with the age in years; see the child loop condition.
                minChildAge = 90;
                minSeniorAge = 70;
                maxSeniorAge = 74;
            }

            // ISA ranges come from settings through Convert.ToInt32, so a missing or non-numeric
            // value fails here; the child minimum is not changed.
            if (isIsa)
            {
                minAdultAge = Convert.ToInt32(Shared.Value("ISA_AdultMinAge"));
                maxAdultAge = Convert.ToInt32(Shared.Value("ISA_AdultMaxAge"));
                maxChildAge = Convert.ToInt32(Shared.Value("ISA_ChildMaxAge"));

                maxSeniorAge = Convert.ToInt32(Shared.Value("ISA_SeniorMaxAge"));
                minSeniorAge = Convert.ToInt32(Shared.Value("ISA_SeniorMinAge"));
            }

            if (isBB)
            {
                minAdultAge = 13;
                maxAdultAge = 65;
                maxChildAge = 12;
                minChildAge = 0;
            }

            if (isTune)
            {
                minAdultAge = Convert.ToInt32(Shared.Value("TuneProtect_AdultMinAge"));
                maxAdultAge = Convert.ToInt32(Shared.Value("TuneProtect_AdultMaxAge"));
                maxChildAge = Convert.ToInt32(Shared.Value("TuneProtect_ChildMaxAge"));
                minChildAge = Convert.ToInt32(Shared.Value("TuneProtect_ChildMinAge"));
                minInfantAge = 0;
                maxInfantAge = 2;

                // Senior bounds use TryParse, so a missing or invalid setting falls back to 95 and
                // 76 instead of throwing; the other TuneProtect values use Convert and have no
                // fallback.
                if (!int.TryParse(Shared.Value("TuneProtect_SeniorMaxAge"), out maxSeniorAge))
                    maxSeniorAge = 95;
                if (!int.TryParse(Shared.Value("TuneProtect_SeniorMinAge"), out minSeniorAge))
                    minSeniorAge = 76;
            }

            if (isWIS)
            {
                minAdultAge = 17;
                maxAdultAge = 65;
                maxChildAge = 16;
                minChildAge = 0;
                minSeniorAge = 66;
                maxSeniorAge = 75;
            }

            if (isGIG)
            {
                minAdultAge = 17;
                maxAdultAge = 65;
                maxChildAge = 16;
                minChildAge = 3;
                minSeniorAge = 66;
                maxSeniorAge = 69;
            }

            if (isOriental)
            {
                minAdultAge = 19;
                maxAdultAge = 70;
                maxChildAge = 18;
                minChildAge = 0;
                minSeniorAge = 71;
                maxSeniorAge = 79;
            }



            // An empty string when the setting is absent. The WIS adult message is chosen only
            // when the search destination differs from this value.
            var Region = string.IsNullOrEmpty(Shared.Value("WIS_Region")) == true ? "" : Shared.Value("WIS_Region");
            // Adults occupy indexes 0 to NumberOfAdult - 1. With 2 adults, 1 child, 1 senior and 1
            // infant, the indexes are 0–1, 2, 3 and 4.
            for (var i = 0; i < objIns_Search_RQ.NumberOfAdult; i++)
            {
                var age = Utility.DateTimeUtil.YearsDifference(DateTime.Now, objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth);

                if (isTune)
                {
                    // The quotation is re-read from session for each passenger. When both upsell
                    // bounds are present they replace the adult range for this and every later
                    // adult.
                    Ins_Product_Quotation objIns_Product_Quotation = SessionHelper.GetObjectFromJson<Ins_Product_Quotation>(En_Session.objTuneQuoteDetails.ToString());
                    if (!string.IsNullOrEmpty(objIns_Product_Quotation.UpsellMinage) && !string.IsNullOrEmpty(objIns_Product_Quotation.UpsellMaxage))
                    {
                        minAdultAge = Convert.ToInt32(objIns_Product_Quotation.UpsellMinage);
                        maxAdultAge = Convert.ToInt32(objIns_Product_Quotation.UpsellMaxage);

                    }
                    // This branch has no break, so all adults are checked and typed. A later
                    // failure overwrites the message, while a later pass does not clear
                    // blnValidate.
                    if (age > maxAdultAge || age < minAdultAge)
                    {
                        blnValidate = false;
                        strErrorMessage = Resources.GetResourceString("Ins.Error.TuneProtectAdultAge", true, UIType.B2C.ToString());
                    }
                }
                else if (age > maxAdultAge || age < minAdultAge)
                {
                    // For the other suppliers, the first out-of-range adult ends the loop. That
                    // adult and any after it keep their incoming Type.
                    blnValidate = false;
                    if (isIsa)
                    {
                        strErrorMessage = Resources.GetResourceString("Ins.Error.IsaAdultAge", true, UIType.B2C.ToString());
                        break;
                    }
                    else if (isWIS && objIns_Search_RQ.Destination != Region)
                    {
                        strErrorMessage = Resources.GetResourceString("Ins.Error.WisAdultAge", true, UIType.B2C.ToString());
                        break;
                    }
                    else if (isOriental)
                    {
                        strErrorMessage = Resources.GetResourceString("Ins.Error.OrientalAdultAge", true, UIType.B2C.ToString());
                        break;
                    }
                    else if (isWIS)
                    {

                        break;
                    }
                    else
                    {
                        strErrorMessage = Resources.GetResourceString("Ins.Error.AdultAge");
                        break;
                    }
                }

                objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.Adult;
            }

            // Children, seniors and infants are checked only if every earlier group passed.
            if (blnValidate)
            {
                // Children follow the adults, from NumberOfAdult up to NumberOfAdult +
                // NumberOfChildren - 1.
                for (var i = objIns_Search_RQ.NumberOfAdult; i < (objIns_Search_RQ.NumberOfAdult + objIns_Search_RQ.NumberOfChildren); i++)
                {
                    var age = Utility.DateTimeUtil.YearsDifference(DateTime.Now, objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth);

                    int month = Utility.DateTimeUtil.DaysDiffrence(objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth, DateTime.Now);
                    if (isTune)
                    {
                        Ins_Product_Quotation objIns_Product_Quotation = SessionHelper.GetObjectFromJson<Ins_Product_Quotation>(En_Session.objTuneQuoteDetails.ToString());
                        if (!string.IsNullOrEmpty(objIns_Product_Quotation.UpsellMinage) && !string.IsNullOrEmpty(objIns_Product_Quotation.UpsellMaxage))
                        {
                            minChildAge = Convert.ToInt32(objIns_Product_Quotation.UpsellMinage);
                            maxChildAge = Convert.ToInt32(objIns_Product_Quotation.UpsellMaxage);

                        }
                        // When upsell bounds exist, TuneProtect children are checked against them
                        // instead of the child range, and the new values stay in place for the
                        // remaining children.
                        if (age > maxChildAge || age < minChildAge)
                        {
                            blnValidate = false;
                            strErrorMessage = Resources.GetResourceString("Ins.Error.TuneProtectChildAge", true, UIType.B2C.ToString());
                        }
                    }
                    else if (age > maxChildAge || (isAig && !isGIG ? month : age) < minChildAge)
                    {
                        blnValidate = false;
                        if (isIsa)
                        {
                            strErrorMessage = Resources.GetResourceString("Ins.Error.IsaYoungerAge", true, UIType.B2C.ToString());
                            break;

                        }
                        else if (isWIS)
                        {
                            strErrorMessage = Resources.GetResourceString("Ins.Error.WisChildAge", true, UIType.B2C.ToString());
                            break;

                        }
                        else if (isGIG)
                        {
                            strErrorMessage = Resources.GetResourceString("Ins.Error.GIGChildAge", true, UIType.B2C.ToString());
                            break;
                        }
                        else if (isOriental)
                        {
                            strErrorMessage = Resources.GetResourceString("Ins.Error.OrientalChildAge", true, UIType.B2C.ToString());
                            break;
                        }
                        else
                        {
                            // The #Age# token becomes maxChildAge, for example "16" with the
                            // starting values. If the DaysDiffrence value is at least minChildAge,
                            // this upper-bound message is kept; otherwise the minimum-age message
                            // replaces it.
                            strErrorMessage = Resources.GetResourceString("Ins.Error.YoungerAge").Replace("#Age#", maxChildAge.ToString());

                            if (month >= minChildAge)
                                break;
                            else
                            {
                                strErrorMessage = Resources.GetResourceString("Ins.Error.MinYoungerAge", true, UIType.B2C.ToString());
                                break;
                            }
                        }


                    }

                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.Child;
                }
            }

            if (blnValidate)
            {
                // Seniors follow the children. The range is inclusive, so with the starting values
                // an age of 64 fits both the adult and senior ranges, and a passenger's group
                // comes only from their position in the list.
                for (var i = (objIns_Search_RQ.NumberOfAdult + objIns_Search_RQ.NumberOfChildren); i < (objIns_Search_RQ.NumberOfAdult + objIns_Search_RQ.NumberOfChildren + objIns_Search_RQ.NumberOfSenior); i++)
                {
                    var age = Utility.DateTimeUtil.YearsDifference(DateTime.Now, objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth);

                    if (isTune)
                    {
                        Ins_Product_Quotation objIns_Product_Quotation = SessionHelper.GetObjectFromJson<Ins_Product_Quotation>(En_Session.objTuneQuoteDetails.ToString());
                        if (!string.IsNullOrEmpty(objIns_Product_Quotation.UpsellMinage) && !string.IsNullOrEmpty(objIns_Product_Quotation.UpsellMaxage))
                        {
                            minSeniorAge = Convert.ToInt32(objIns_Product_Quotation.UpsellMinage);
                            maxSeniorAge = Convert.ToInt32(objIns_Product_Quotation.UpsellMaxage);

                        }
                        // Like the other TuneProtect branches, this one does not break; every
                        // senior is typed and the last failure sets the message.
                        if (age < minSeniorAge || age > maxSeniorAge)
                        {
                            blnValidate = false;
                            strErrorMessage = Resources.GetResourceString("Ins.Error.TuneProtectSeniorAge", true, UIType.B2C.ToString());
                        }
                    }
                    else if (age < minSeniorAge || age > maxSeniorAge)
                    {
                        blnValidate = false;
                        if (isIsa)
                        {
                            strErrorMessage = Resources.GetResourceString("Ins.Error.IsaSeniorAge", true, UIType.B2C.ToString());
                            break;
                        }
                        else if (isWIS)
                        {
                            strErrorMessage = Resources.GetResourceString("Ins.Error.WisSeniorAge", true, UIType.B2C.ToString());
                            break;
                        }
                        else
                        {
                            strErrorMessage = Resources.GetResourceString("Ins.Error.SeniorAge");
                            break;
                        }
                    }

                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.Senior;
                }
            }

            if (blnValidate)
            {
                // Infants are last, starting at the sum of the adult, child and senior counts.
                for (var i = (objIns_Search_RQ.NumberOfAdult + objIns_Search_RQ.NumberOfChildren + objIns_Search_RQ.NumberOfSenior); i < (objIns_Search_RQ.NumberOfAdult + objIns_Search_RQ.NumberOfChildren + objIns_Search_RQ.NumberOfSenior + objIns_Search_RQ.NumberOfInfants); i++)
                {

                    var age = Utility.DateTimeUtil.YearsDifference(DateTime.Now, objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth);

                    if (isTune)
                    {

                        // For TuneProtect, infants travelling with at least one adult or child are
                        // typed without any age check. The age range applies only when an infant
                        // has no adult or child in the booking.
                        if (objIns_Search_RQ.NumberOfAdult > 0 || objIns_Search_RQ.NumberOfChildren > 0)
                        {
                            objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.Infant;
                            continue;
                        }
                        else
                        {
                            Ins_Product_Quotation objIns_Product_Quotation = SessionHelper.GetObjectFromJson<Ins_Product_Quotation>(En_Session.objTuneQuoteDetails.ToString());
                            if (!string.IsNullOrEmpty(objIns_Product_Quotation.UpsellMinage) && !string.IsNullOrEmpty(objIns_Product_Quotation.UpsellMaxage))
                            {
                                minInfantAge = Convert.ToInt32(objIns_Product_Quotation.UpsellMinage);
                                maxInfantAge = Convert.ToInt32(objIns_Product_Quotation.UpsellMaxage);

                            }
                            if (age > maxInfantAge || age < minInfantAge)
                            {
                                blnValidate = false;
                                strErrorMessage = Resources.GetResourceString("Ins.Error.TuneProtectInfantAge", true, UIType.B2C.ToString());
                            }
                        }


                    }
                    else if (age < minInfantAge || age > maxInfantAge)
                    {
                        blnValidate = false;
                        strErrorMessage = Resources.GetResourceString("Ins.Error.InfantAge", true, UIType.B2C.ToString());
                        break;
                    }

                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.Infant;
                }
            }

            // Callers can treat any value other than "Success" as a failure message ready to show.
            return strErrorMessage;
        }

        /// <summary>
        /// Returns Credit minus the selected product's net price. Credit is always zero here, so a
        /// net price of 150 gives -150. The result depends only on the session search; CustomerId
        /// does not affect it.
        /// </summary>
        public decimal CheckForCredit(int CustomerId)
        {
            decimal Credit = 0;
            Credit = 0;
            Ins_Search_RQ objIns_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            // Convert.ToDecimal throws if there is no session search or selected product, because
            // both are dereferenced here.
            decimal NetAmount = Convert.ToDecimal(objIns_Search_RQ.SelectedProduct.NetPrice);

            return Credit - NetAmount;
        }

        public string Terms()
        {
            // Returns the insurance terms text from the portal settings loaded with an empty key.
            return PortalSettingsBL.PortalSettings_User("").Ins_Terms;
        }

        public ActionResult Payment()
        {
            // The view bag is filled before rendering so the payment partial has its data.
            FillTravelViewBagData();
            return RenderPartialView("Travellers", "_Payment");
        }

        public ActionResult MobileTerms()
        {
            // Same terms text as Terms, but rendered as a full view under Travellers/_Terms.
            return RenderView("Travellers", "_Terms", PortalSettingsBL.PortalSettings_User("").Ins_Terms);

        }

        public ActionResult VerificationPopup()
        {
            return PartialView("Travellers/_MobileVerification");
        }

        /// <summary>
        /// Applies an agent fee through SubAgentFeeBL.AgentFeeInTravellers using the given
        /// operation. It stores the raw txtdata text under the "amount" session key, then saves the
        /// returned search request back to session so later steps read the updated prices.
        /// </summary>
        public ActionResult AddSubAgentFee(decimal AgentFee, string Opration, string txtdata)
        {
            Ins_Search_RQ objIns_Search_RQ = new Ins_Search_RQ();
            try
            {
                objIns_Search_RQ = SubAgentFeeBL.AgentFeeInTravellers(AgentFee, Opration);
                if (!string.IsNullOrEmpty(txtdata))
                {
                    // Skipped for null or empty text, so an earlier "amount" value stays in
                    // session in that case.
                    HttpContext.Session.SetString("amount", txtdata.ToString());
                }

            }
            catch (Exception)
            {

            }
            // This runs whether or not the business call succeeded, so the session always holds
            // the object left in objIns_Search_RQ after the try block.
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objIns_Search_RQ);

            return RenderPartialView("Travellers", "_AddSubAgentFee");
        }

        public string FetchUserByBookingId(int BookingId)
        {
            // Returns the booking's passenger details as a JSON string through Newtonsoft
            // serialization.
            var result = BookingBL.FetchBooking_PaxDetails(BookingId);
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Builds dropdown items for the country calling-code picker in the current language. Each
        /// item shows "Name (code)" and uses the ISD code as its value.
        /// </summary>
        public List<SelectListItem> GetCountryIsd_Code()
        {
            int LanguageId = CommonBL.GetLanguageId();
            List<SelectListItem> Binds = new List<SelectListItem>();
            using (var _db = new MELTAFEN.Data.STPEntities())
            {
                // Sorting by the same composed text as the display means the list appears
                // alphabetically by country name, with the code only breaking ties. Two countries
                // sharing a code yield items with the same Value.
                Binds = _db.Country.Where(s => s.LanguageId == LanguageId).OrderBy(x => x.CountryName + " " + "(" + x.ISD_Code + ")").Select(x => new SelectListItem()
                { Text = x.CountryName + " " + "(" + x.ISD_Code + ")", Value = x.ISD_Code }).ToList(); ;
                return Binds;
            }

        }

    }
}
