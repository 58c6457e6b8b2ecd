/*
 * Reads the QC attribute values posted with a flight booking form and keeps them as a list in
 * session, adding new dropdown values to the UDID master along the way. QCCheckAttributeSave
 * writes that list under En_Session.QcAttribute, QCCheckAttributeAtBooking reads it back to decide
 * whether booking may continue, and QCCheckAttributeCancel removes it, so Save must run before the
 * booking check. The remaining actions check access to an order or master PNR and store agent fee
 * or net remit results in session before rendering ticketing partial views.
 */
#region Namespaces
using System;
using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using TalviNex.TripPlanner;
using STPSessionHelper;
using ZentaVik;
using TalviNex.QCAttributeModel;
using ZendeFen.Classes;
using System.Collections.Generic;
using System.Text.Json;
using System.Linq;
using VALDEDOR.Air;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Hosting;
using System.Reflection;
using BAL = VALDEDOR;
#endregion

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Builds one QCAttributeViewModel per attribute from the posted fields and stores the list
        /// in session, returning "Success" or the exception message. Master rows may be updated or
        /// inserted during the loop, so a later exception returns the message and leaves the
        /// session unchanged, but database changes made before it remain.
        /// </summary>
        public string QCCheckAttributeSave(Microsoft.AspNetCore.Http.IFormCollection fc)
        {
            string result = "";

            try
            {
                List<QCAttributeViewModel> AttributeList=new List<QCAttributeViewModel>();
                QCAttributeViewModel objQCAttributeViewModel = new QCAttributeViewModel();                
                string refId = "";

                // Keys have the form qcchk_<Field>_<AttributeId>, such as qcchk_Name_12. Only
                // fields with this prefix are read in the loop; the NewValue and parent Value
                // fields are looked up directly in fc.
                var formValues = fc.Keys
                 .Where(k => k.StartsWith("qcchk_"))
                 .ToDictionary(k => k, k => fc[k]);

                // Fetched once before the loop and reused by every lookup and by the Exists check
                // below.
                var AttributeMasterList = BAL.QCAttributeMasterBL.FetchAll();
                var DynamicUDIDMasterList = BAL.UDIDMasterBL.FetchAll(); 

                // Fields are collected into the current view model in the order the keys are
                // enumerated, so the Id key must come before the other fields of its attribute.
                // For example, qcchk_Id_x=12, qcchk_Name_12=Dept, qcchk_Type_12=Dropdown,
                // qcchk_IsMandatory_12=True and then qcchk_Value_12=A1 produce one record: Id 12,
                // mandatory, CaptionValue A1.
                foreach (var kvp in formValues)
                {
                    // Access each key-value pair in the form                   

                    if (kvp.Key.Split('_')[1] == "Id")
                    {
                        // A non-numeric value throws a FormatException, which the catch turns into
                        // the returned message. The continue skips the record-closing step at the
                        // bottom, so the later fields of this attribute can attach to this model.
                        objQCAttributeViewModel.AttributeId =Convert.ToInt32(kvp.Value.ToString());
                        continue;
                    }
                    else if (kvp.Key.Split('_')[1] == "Name" && objQCAttributeViewModel.AttributeId>0)
                    {
                        // The suffix after the second underscore must equal the current
                        // AttributeId. A key with no third part throws IndexOutOfRangeException.
                        if (kvp.Key.Split('_')[2] == objQCAttributeViewModel.AttributeId.ToString())
                        {
                            objQCAttributeViewModel.CaptionName = kvp.Value;
                            continue;
                        }
                    }
                    else if (kvp.Key.Split('_')[1] == "Type" && objQCAttributeViewModel.AttributeId > 0)
                    {
                        if (kvp.Key.Split('_')[2] == objQCAttributeViewModel.AttributeId.ToString())
                        {
                            objQCAttributeViewModel.CaptionType = kvp.Value;
                            continue;
                        }
                    }
                    else if (kvp.Key.Split('_')[1] == "IsMandatory" && objQCAttributeViewModel.AttributeId > 0)
                    {
                        if (kvp.Key.Split('_')[2] == objQCAttributeViewModel.AttributeId.ToString())
                        {
                            // Only the exact text "True" sets the flag. "true" or any other value
                            // leaves it false.
                            objQCAttributeViewModel.IsMandatory = kvp.Value == "True" ? true : false;
                            continue;
                        }
                    }
                    else if (kvp.Key.Split('_')[1] == "GDSUdid" && objQCAttributeViewModel.AttributeId > 0)
                    {
                        if (kvp.Key.Split('_')[2] == objQCAttributeViewModel.AttributeId.ToString())
                        {
                            objQCAttributeViewModel.GDSUdid = kvp.Value;
                            continue;
                        }
                    }
                    else if (kvp.Key.Split('_')[1] == "Value" && objQCAttributeViewModel.AttributeId > 0)
                    {
                        if (kvp.Key.Split('_')[2] == objQCAttributeViewModel.AttributeId.ToString())
                        {
                            // This starts as the posted selection. It is replaced below by the
                            // typed new value when one is present, and CaptionValue is taken from
                            // whichever value is left.
                            var selectedValue = kvp.Value.ToString();


                            #region Dependent Dropdown Save/Update

                            // For a DependentDropdown attribute that allows new entries, this
                            // block renames an existing master row to the current selection. The
                            // row is matched by the parent attribute's chosen value.
                            var _objmainQCAttribute = AttributeMasterList.Where(x => x.AttributeId == objQCAttributeViewModel.AttributeId).FirstOrDefault();

                            if(_objmainQCAttribute != null)
                            {
                                if(_objmainQCAttribute.CaptionType == En_QC_CaptionType.DependentDropdown.ToString())
                                {
                                    if (_objmainQCAttribute.AllowNewEntry == true)
                                    {
                                                                               
                                        var selectedDependentUDIDValue = (string)null;

                                        // Convert.ToInt32 of a null DependentUDID gives 0. In that
                                        // case no parent is read and the parent value stays null,
                                        // so only rows with a null UDIDValue match.
                                        if (Convert.ToInt32(_objmainQCAttribute.DependentUDID) > 0)
                                        {
                                            var SelectedDependentUDIDKey = "qcchk_Value_" + _objmainQCAttribute.DependentUDID.ToString().Trim();
                                            if (fc.ContainsKey(SelectedDependentUDIDKey) && !string.IsNullOrWhiteSpace(fc[SelectedDependentUDIDKey]))
                                            {
                                                selectedDependentUDIDValue = fc[SelectedDependentUDIDKey];
                                            }
                                        }

                                        // This finds the existing row for this corporate, parent
                                        // UDID, parent value and attribute whose stored value
                                        // differs from the selection. If one exists and no row
                                        // already holds the selection, it is overwritten with the
                                        // new selection rather than adding a second row.
                                        var _objUDID = DynamicUDIDMasterList.Where(u =>
                                   u.Corporate == _objmainQCAttribute.CorporateId.ToString() &&
                                   u.UDID == _objmainQCAttribute.DependentUDID && u.UDIDSET == _objmainQCAttribute.AttributeId &&
                                   u.UDIDValue == selectedDependentUDIDValue && u.UDIDSETValue != selectedValue).FirstOrDefault();

                                        if (_objUDID != null && !DynamicUDIDMasterList.Any(u =>
                                   u.Corporate == _objmainQCAttribute.CorporateId.ToString() &&
                                   u.UDID == _objmainQCAttribute.DependentUDID && u.UDIDSET == _objmainQCAttribute.AttributeId &&
                                   u.UDIDValue == selectedDependentUDIDValue && u.UDIDSETValue == selectedValue))
                                        {
                                            _objUDID.UDIDSETValue = selectedValue;
                                            BAL.UDIDMasterBL.Update(_objUDID);
                                        }
                                    }
                                }
                                
                            }


                            #endregion

                            #region New Value Save/Update

                            // A non-blank qcchk_NewValue_<id> field holds text the user typed.
                            // That text becomes the selected value and may be added to the master.
                            var NewValueKey = "qcchk_NewValue_" +  objQCAttributeViewModel.AttributeId.ToString().Trim();

                            if (fc.ContainsKey(NewValueKey) && !string.IsNullOrWhiteSpace(fc[NewValueKey]))
                            {
                                selectedValue = fc[NewValueKey];

                                var _objQCAttribute = AttributeMasterList.Where(x => x.AttributeId == objQCAttributeViewModel.AttributeId).FirstOrDefault();

                                if (_objQCAttribute != null)
                                {
                                    #region Get DependentValue
                                    var DependentValue = (string)null;


                                    // The parent selection is read only for plain Dropdown
                                    // attributes with a positive DependentUDID. For other caption
                                    // types DependentValue stays null when it is passed to Exists
                                    // and Insert.
                                    if (Convert.ToInt32(_objQCAttribute.DependentUDID) > 0)
                                    {
                                        if(_objQCAttribute.CaptionType == En_QC_CaptionType.Dropdown.ToString())
                                        {
                                            var SelectedDependentUDIDKey = "qcchk_Value_" + _objQCAttribute.DependentUDID.ToString().Trim();

                                            if (fc.ContainsKey(SelectedDependentUDIDKey) && !string.IsNullOrWhiteSpace(fc[SelectedDependentUDIDKey]))
                                            {
                                                DependentValue = fc[SelectedDependentUDIDKey];
                                            }
                                        }
                                        
                                    }
                                    #endregion

                                    // Inserts only when Exists reports no matching master row for
                                    // this corporate, parent UDID, parent value, attribute and
                                    // value. Submitting the same new value again therefore does
                                    // not add a duplicate.
                                    if (!BAL.UDIDMasterBL.Exists(AttributeMasterList, DynamicUDIDMasterList, _objQCAttribute.CorporateId.ToString(), _objQCAttribute.DependentUDID.GetValueOrDefault(), DependentValue, _objQCAttribute?.AttributeId ?? 0, selectedValue))
                                    {
                                        if (_objQCAttribute.CaptionType == En_QC_CaptionType.DependentDropdown.ToString() || _objQCAttribute.CaptionType == En_QC_CaptionType.Dropdown.ToString())
                                        {


                                            // The new row links the parent UDID and its selected
                                            // value to this attribute and the typed value, and it
                                            // is stored as active.
                                            DynamicUDIDMaster objUDID = new DynamicUDIDMaster();

                                            objUDID.UDID = _objQCAttribute.DependentUDID;
                                            objUDID.UDIDValue = DependentValue;
                                            objUDID.UDIDSET = _objQCAttribute.AttributeId;
                                            objUDID.UDIDSETValue = selectedValue;
                                            objUDID.Corporate = _objQCAttribute.CorporateId.ToString();
                                            objUDID.IsActive = true;
                                            BAL.UDIDMasterBL.Insert(objUDID);
                                        }
                                    }
                                }

                            }
                            #endregion

                            

                            // The first comma-separated item becomes the caption. "true" maps to
                            // "Yes", "false" maps to "No", and any other text is kept as it is.
                            // For example, "true,false" becomes "Yes".
                            if(kvp.Value.ToString().Split(',').Length>0)
                            {
                                if (objQCAttributeViewModel.CaptionType == "CheckBox")
                                {
                                    // A mandatory checkbox is recorded as "Yes" whatever was
                                    // posted.
                                    if (objQCAttributeViewModel.IsMandatory)
                                    {
                                        objQCAttributeViewModel.CaptionValue = "Yes";
                                    }
                                    else
                                    {
                                        objQCAttributeViewModel.CaptionValue = selectedValue.Split(',')[0] == "true" ? "Yes" : selectedValue.Split(',')[0] == "false" ? "No" : selectedValue.Split(',')[0];
                                    }
                                }
                                else
                                {
                                    objQCAttributeViewModel.CaptionValue = selectedValue.Split(',')[0] == "true" ? "Yes" : selectedValue.Split(',')[0] == "false" ? "No" : selectedValue.Split(',')[0];
                                }
                                
                            }
                        }
                    }

                    // Every key that reaches this point while an AttributeId is set closes the
                    // current record. This happens on the Value key, and also on a field key whose
                    // suffix does not match the id. After that a fresh model starts, and keys seen
                    // with no id only reset it.
                    if(objQCAttributeViewModel.AttributeId > 0)
                    {
                        objQCAttributeViewModel.QueueNo = refId;
                        AttributeList.Add(objQCAttributeViewModel);
                        objQCAttributeViewModel = new QCAttributeViewModel();                        
                    }
                    else
                    {
                        objQCAttributeViewModel = new QCAttributeViewModel();
                    }
                    
                }

                // Overwrites any list saved earlier in this session with the list just built.
                // QCCheckAttributeAtBooking reads this list back.
                SessionHelper.SetObjectAsJson(En_Session.QcAttribute.ToString(), AttributeList);
                result = "Success";
                
               
                return result;
            }
            catch (Exception ex)
            {
                // Callers get the exception text instead of "Success". Nothing is written to
                // session in that case.
                return ex.Message;
            }
        }

        /// <summary>
        /// Returns "true" unless some saved attribute whose master BookingType is "BookOnly" has a
        /// null or empty CaptionValue, in which case it returns "false". Any exception, such as a
        /// missing session list or an id that the master lookup cannot resolve, returns its message
        /// instead.
        /// </summary>
        public string QCCheckAttributeAtBooking()
        {
            string Iscontinue = "true";

            try
            {

                List<QCAttributeViewModel> AttributeList = SessionHelper.GetObjectFromJson<List<QCAttributeViewModel>>(En_Session.QcAttribute.ToString());
                QCAttributeViewModel objQCAttributeViewModel = new QCAttributeViewModel();

                foreach (var item in AttributeList)
                {
                    var _objQCAttribute=new QCAttribute();
                    // Each saved attribute is looked up by id, so the BookingType comes from the
                    // current master row and not from the session.
                    _objQCAttribute = BAL.QCAttributeMasterBL.FetchById((int)item.AttributeId);
                    if (_objQCAttribute.BookingType == "BookOnly")
                    {
                        if (item.CaptionValue == null || item.CaptionValue == "")
                        {
                            Iscontinue = "false";
                            // Stops at the first BookOnly attribute left empty, because one such
                            // attribute is enough to block the booking.
                            break;
                        }
                    }
                }

                

                return Iscontinue;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Removing the session list means that a later QCCheckAttributeAtBooking call no longer
        /// sees the saved values.
        /// </summary>
        public string QCCheckAttributeCancel()
        {
            //session remove
            HttpContext.Session.Remove(En_Session.QcAttribute.ToString());
            return "Success";
        }

        /// <summary>
        /// Returns JSON holding the authorisation result string for the order. When that result is
        /// Self or Subagent, a cart carrying the order number is stored in session. Any other
        /// result is returned without changing the session.
        /// </summary>
        public ActionResult ViewOrder(int OrderNo)
        {
            string srno = "";
            string errorMessageRoleWise = "";
            try
            {
                TRRequestCart objRequestCart = new TRRequestCart();

                srno = BookingBL.Is_LoggedInUser_Authorized_ForOrder(OrderNo);
                if (srno.ToString() == En_BookingType.Self.ToString())
                {
                    objRequestCart.OrderNo = OrderNo;
                    SessionHelper.SetObjectAsJson(En_Session.CartSession.ToString(), objRequestCart);
                }
                if (srno.ToString() == En_BookingType.Subagent.ToString())
                {
                    objRequestCart.OrderNo = OrderNo;
                    SessionHelper.SetObjectAsJson(En_Session.CartSession.ToString(), objRequestCart);
                }
                return Json(new
                {
                    srno = srno,
                    errorMessageRoleWise = errorMessageRoleWise
                });
            }
            catch (Exception ex)
            {
                // Any failure, including from the authorisation lookup, gives an empty srno
                // together with a fixed message.
                srno = "";
                errorMessageRoleWise = "Such TR No doesn't exists Or Some problem occurred while retrieve TR No.";
                return Json(new
                {
                    srno = srno,
                    errorMessageRoleWise = errorMessageRoleWise
                });
            }
        }
        /// <summary>
        /// Returns "Success" or a role-specific error message. The stored PNR session entry is
        /// cleared first, so it is empty whichever result is returned.
        /// </summary>
        public string ViewMasterPNR(string MasterPNR)
        {
            string result = "";
            try
            {
                // The text is parsed as a 32-bit integer. Values outside int range or non-numeric
                // text throw, and the catch returns the error message.
                long masterpnr = Convert.ToInt32(MasterPNR);
                SessionHelper.SetObjectAsJson(En_Session.GetPNR.ToString(), null);

                // Access is refused only when a user group is in session, the user is neither dev
                // admin nor superadmin, and the user is not authorised for this master PNR.
                if ((SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LogUserGroup.ToString()) != null) && (!CommonBL.Is_DevAdmin()) && (!CommonBL.Is_Superadmin()) && (!BookingBL.Is_LoggedInUser_Authorized_ForMasterPNR(masterpnr)))
                {
                    result = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Unknown, MethodBase.GetCurrentMethod(), new Exception("Such Master PNR doesn't exists or Not accessible for logged in user")), true);
                    return result;
                }

                result = "Success";
                return result;
            }
            catch (Exception ex)
            {
                result = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Unknown, MethodBase.GetCurrentMethod(), new Exception("Such Master PNR doesn't exists Or Some problem occurred while retrieve PNR.")), true);
                return result;
            }
        }

        /// <summary>
        /// Stores the recalculated PNR-level agent fee result in session, along with the posted
        /// amount text. Exceptions are swallowed, so the _PNR partial is rendered in every case.
        /// </summary>
        public ActionResult AddAgentFeeINPNR(decimal AgentFee, string Opration, string txtdata)
        {
            AirResult airResult = new AirResult();
            try
            {

                airResult = AirSubAgentFeeBL.CalculateAgentFeeLevelPNR(AgentFee, Opration);
                SessionHelper.SetObjectAsJson(En_Session.SesA6357.ToString(), airResult);
                HttpContext.Session.SetString("amount", txtdata);
            }
            catch (Exception ex)
            {
            }
            return RenderPartialView("PNR", "_PNR");
        }

        /// <summary>
        /// Fills ViewBag with the printer number, PCC_AAA, passenger name numbers, price quote keys
        /// and card details, then stores the fee result in session. Any exception is swallowed, and
        /// the partial renders with whatever ViewBag entries were set before the failure.
        /// </summary>
        public ActionResult AddAgentFeeINPNRATM(decimal AgentFee, string Opration, string txtdata)
        {
            PNR_info airResult = new PNR_info();
            try
            {
                string printerNumber;
                string pccaaa = "";
                TicketingBL.PrinterNoAndPCC_AAA(out printerNumber, out pccaaa);
                ViewBag.PCC_AAA = pccaaa;
                ViewBag.PrinterNumber = printerNumber;

                Dictionary<string, string> Pax_NameNumberList = PNRInfoBL.Fetch_Pax_NameNumberList();
                Dictionary<string, string> PQ_List = PNRInfoBL.Fetch_PQList(true);
                ViewBag.NameNumber = JsonSerializer.Serialize(Pax_NameNumberList.Values);
                ViewBag.Passangerlist = Pax_NameNumberList;
                ViewBag.PQNo = JsonSerializer.Serialize(PQ_List.Keys);
                ViewBag.QuoteList = PQ_List;



                // The agent fee is calculated first and VAT is applied to that result. The
                // combined result replaces the GetPNR session entry.
                airResult = AirSubAgentFeeBL.CalculateAgentFeeLevelPNRATM(AgentFee, Opration);
                airResult = AirServiceRuleBL.AirResult_ApplyVatInRNT(airResult);
                SessionHelper.SetObjectAsJson(En_Session.GetPNR.ToString(), airResult);
                HttpContext.Session.SetString("amount", txtdata);
                ViewBag.CardMasterList = CommonBL.GetCardDetails();
            }
            catch (Exception ex)
            {
            }
            return RenderPartialView("PartialTicketing", "_LoadPQList");
        }
        /// <summary>
        /// Loads the same passenger and price quote ViewBag data as the ATM fee action, then passes
        /// the amount and price quote key to GetCalculateNetRemitAmount. PQ defaults to an empty
        /// string, and exceptions are swallowed before the _LoadPQList partial is rendered.
        /// </summary>
        public ActionResult CalculateNetRemitAmount(decimal NRAmount, string PQ = "" )
        {
            PNR_info airResult = new PNR_info();
            try
            {
                Dictionary<string, string> Pax_NameNumberList = PNRInfoBL.Fetch_Pax_NameNumberList();
                Dictionary<string, string> PQ_List = PNRInfoBL.Fetch_PQList(true);
                ViewBag.NameNumber = JsonSerializer.Serialize(Pax_NameNumberList.Values);
                ViewBag.Passangerlist = Pax_NameNumberList;
                ViewBag.PQNo = JsonSerializer.Serialize(PQ_List.Keys);
                ViewBag.QuoteList = PQ_List;
                GetCalculateNetRemitAmount(NRAmount, PQ);
            }
            catch (Exception ex)
            {
            }
            return RenderPartialView("PartialTicketing", "_LoadPQList");
        }
    }
}
