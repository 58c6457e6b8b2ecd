/*
 * Maintains card records with their charge and payment gateway through a grid feed, delete, an
 * add/edit form, save, and a name lookup by id. The form loader and the save action apply the same
 * normalisation: the "--Select--" placeholder becomes an empty gateway, and Is_Payfort is forced
 * on for one specific gateway value. Because both places apply it, they must be changed together.
 * Failures are reported either through TempData with a redirect to Index or as a returned string.
 */
using VALDEDOR;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class CardMasterController : AdminBaseController
    {
        // GET: Admin/CardMaster
        public ActionResult Index()
        {
            return View();
        }

        public JsonResult FetchGridData(GridSettings grid)
        {
            return CardMasterBL.FetchGridData(grid);
        }
        public string DeleteCard(int CardId)
        {
            try
            {
                // Returns whatever string the business layer produces, or the exception message on
                // failure.
                return CardMasterBL.Delete(CardId);

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #region Manage Card
        /// <summary>
        /// This method is for managing card
        /// </summary>
        /// <returns></returns>
        public ActionResult ManageCard(int CardId)
        {
            try
            {
                // Any id above zero loads an existing card; zero or negative ids open an empty
                // form for a new card.
                if (CardId > 0)
                {
                    //Edit Card
                    var objInfo = CardMasterBL.FetchCardMasterById(CardId);
                    CardMaster _obj = new CardMaster();
                    ViewBag.Id = CardId;
                    _obj.CardId = CardId;
                    _obj.CardName = objInfo.CardName;
                    // Charges are rounded to two places by formatting and parsing back, so 12.346
                    // becomes "12.35" and then 12.35.
                    _obj.CardCharges = Convert.ToDecimal(Convert.ToDecimal(objInfo.CardCharges).ToString("0.00"));
                    _obj.PaymentGateWay = (objInfo.PaymentGateWay == "--Select--" ? "" : objInfo.PaymentGateWay);
                    // For that gateway Is_Payfort is forced true; otherwise the stored flag is
                    // kept.
                    if (_obj.PaymentGateWay == "Payfort MV2") _obj.Is_Payfort = true;
                    else _obj.Is_Payfort = objInfo.Is_Payfort;
                    return PartialView("ManageCard", _obj);
                }
                else
                {
                    //Add Card
                    CardMaster _obj = new CardMaster();
                    return PartialView("ManageCard", _obj);
                }

            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("Index", "CardMaster");
            }
        }

        /// <summary>
        /// This method is for saving card
        /// </summary>
        /// <param name="objcard"></param>
        /// <returns></returns>
        public ActionResult SaveCard(CardMaster objcard)
        {
            try
            {
                // Nothing is saved when the name or charge is missing, yet the action still
                // redirects to Index without any message.
                if (objcard.CardName != null && objcard.CardCharges != null)
                {   
                    objcard.PaymentGateWay= (objcard.PaymentGateWay == "--Select--" ? "" : objcard.PaymentGateWay);
                    if (objcard.PaymentGateWay == "Payfort MV2") objcard.Is_Payfort = true;
                    // A CardId of 0 inserts a new card; any other id updates the existing one.
                    if (objcard.CardId == 0)
                    {
                        CardMasterBL.Insert(objcard);
                        TempData["successmsg"] = "Card Deatils Successfully Added";
                    }
                    else
                    {
                        CardMasterBL.Update(objcard);
                        TempData["successmsg"] = "Card Deatils Successfully Updated";
                    }
                }
                return RedirectToAction("Index", "CardMaster");
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("Index", "CardMaster");
            }
        }

        /// <summary>
        /// This method is for fetching card detail based on Cardid
        /// </summary>
        /// <param name="CardId"></param>
        /// <returns></returns>
        public string FetchCardDetailById(int CardId)
        {
            var objcard = CardMasterBL.FetchCardMasterById(CardId);
            if (objcard != null)
            {
                return objcard.CardName;
            }
            // An unknown id yields an empty string rather than null.
            return "";
        }

            #endregion

        }
    }
