/*
 * An admin MVC controller for message-detail rules: it lists them in a grid, loads one into an
 * add/edit partial view, and saves, deletes or toggles them, leaving storage to MessagingDetailBL.
 * Stored list fields hold values wrapped as "#a#,#b#". The edit form gets those values unwrapped,
 * and SaveMessagingDetail wraps the posted values again before it inserts or updates. The save,
 * delete and activation actions return the text "true" on success or the exception message
 * otherwise, so the client must check the returned string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Users;
using TalviNex;
using TalviNex.AdminModel;
using MELTAFEN.Models;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    
    public class MessagingDetailController : AdminBaseController
    {      
        #region Methods

        /// <summary>
        /// Fills ViewBag with the sub-agency and corporate lists that the management page needs for
        /// its dropdowns.
        /// </summary>
        public ActionResult ManageMessagingDetail()
        {            
            ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList();            
            ViewBag.Corporate = CorporateBL.FetchCorporateList();            
            return View("ManageMessagingDetail");     
        }

        /// <summary>
        /// Hands the grid's paging and sorting settings and the two filters straight to the
        /// business layer, which builds the JSON response.
        /// </summary>
        public JsonResult GetMessagingDetailData(GridSettings grid,  string AppliedTo,string CustomerId)
        {
            return MessagingDetailBL.FetchGridData(grid, AppliedTo, CustomerId);
        }

        /// <summary>
        /// An id of 0 opens an empty form for adding; any other id loads the stored record and
        /// copies it into the view model.
        /// </summary>
        public ActionResult AddUpdateMessagingDetail(int MessagingDetailId)
        {
            if (MessagingDetailId == 0)
            {                
                return PartialView("_AddMessagingDetail", new Message_Detail());
            }

            var datalst = MessagingDetailBL.FetchMessagingDetailById(MessagingDetailId);
            // ViewBag.SelectedValues is left unset when the record has no airline codes, so the
            // view must allow for that.
            if (datalst.AirlineCodeList != null)
            {
                ViewBag.SelectedValues = datalst.AirlineCodeList;
            }
            ViewBag.MessagingDetailId = MessagingDetailId;

            var _objMessagingDetail = new Message_Detail();
            _objMessagingDetail.MessagingDetailId = datalst.MessagingDetailId;
            _objMessagingDetail.MessageDetail = datalst.MessageDetail;
            _objMessagingDetail.IsActive = Convert.ToBoolean(datalst.IsActive);
            _objMessagingDetail.IsDefault = Convert.ToBoolean(datalst.IsDefault);
            _objMessagingDetail.ServiceRuleName = datalst.ServiceRuleName;
            _objMessagingDetail.AirlineCodeList = datalst.AirlineCodeList;
            // Replaces the stored id list with client names looked up for that applied-to type, so
            // the form shows names rather than raw ids.
            _objMessagingDetail.AppliedTo_List = UsersBL.FetchClientName(datalst.AppliedTo_Type, datalst.AppliedTo_List);
            _objMessagingDetail.AppliedTo_Type = datalst.AppliedTo_Type;
            _objMessagingDetail.TripTypeRuleId_List = datalst.TripTypeRuleId_List;

            _objMessagingDetail.Origin = Convert.ToString(datalst.Origin);
            _objMessagingDetail.Destination = Convert.ToString(datalst.Destination);
            _objMessagingDetail.SegmentType = datalst.SegmentType;            
            // Null dates become DateTime.MinValue and a null priority becomes 0, because the model
            // fields are not nullable.
            _objMessagingDetail.FromDate = datalst.FromDate??default(DateTime);
            _objMessagingDetail.ToDate = datalst.ToDate??default(DateTime);
            _objMessagingDetail.Priority = datalst.Priority??default(int);

            ViewBag.SelectedTripType = datalst.TripTypeRuleId_List;
            if (!string.IsNullOrEmpty(datalst.AppliedTo_List))
            {
                // Strips every '#' from the stored list, so "#12#,#15#" becomes "12,15" for
                // preselection in the view.
                ViewBag.AppliedTo_List = datalst.AppliedTo_List.Replace("#", "").Trim();
            }
            return PartialView("_AddMessagingDetail", _objMessagingDetail);
        }

        public string SaveMessagingDetail(MessagingDetail objMessagingDetail, List<String> triptypecheckbox)
        {
            try
            {
                MessagingDetail datalst = new MessagingDetail();
                datalst.MessagingDetailId = (int)objMessagingDetail.MessagingDetailId;
                datalst.IsActive = objMessagingDetail.IsActive;
                datalst.MessageDetail = objMessagingDetail.MessageDetail;
                datalst.IsDefault = objMessagingDetail.IsDefault;
                // Trailing commas left by the client-side pickers are removed; a null value keeps
                // the new object's default.
                if(objMessagingDetail.Origin != null)
                {
                    datalst.Origin = objMessagingDetail.Origin.TrimEnd(',');
                }
                if (objMessagingDetail.Destination != null)
                {
                    datalst.Destination = objMessagingDetail.Destination.TrimEnd(',');
                }
                datalst.SegmentType = objMessagingDetail.SegmentType;
                datalst.FromDate = objMessagingDetail.FromDate;
                datalst.ToDate = objMessagingDetail.ToDate;
                datalst.Priority = (short)objMessagingDetail.Priority;                
                datalst.ServiceRuleName = objMessagingDetail.ServiceRuleName;                
                if (objMessagingDetail.AirlineCodeList!=null)
                {
                    // Trim(',') removes commas from both ends, so ",AA,BB," is saved as "AA,BB".
                    datalst.AirlineCodeList = objMessagingDetail.AirlineCodeList.Trim(',');
                }
                      
                datalst.AppliedTo_Type = objMessagingDetail.AppliedTo_Type;
                if(objMessagingDetail.AppliedTo_List!=null)
                {
                    var list1 = new List<string>();
                    // Each entry is expected as "prefix_value", and only the part after the first
                    // underscore is kept. Empty entries are skipped, so "C_12,C_15," gives
                    // "#12#,#15#". An entry with no underscore throws, and the catch below returns
                    // its message.
                    var myData = objMessagingDetail.AppliedTo_List.Split(',');
                    for (int i = 0; i < myData.ToArray().Length; i++)
                    {
                        if (myData[i] != "")
                        list1.Add(myData[i].Split('_')[1]);
                    }
                    datalst.AppliedTo_List = "#" + string.Join("#,#", list1) + "#";
                }                
                if (triptypecheckbox != null)
                {
                    // Checked trip types are wrapped the same way, so ["1","3"] becomes "#1#,#3#".
                    // When nothing is posted, the field is saved as an empty string.
                    datalst.TripTypeRuleId_List = "#" + string.Join("#,#", triptypecheckbox) + "#";
                }
                else
                {
                    datalst.TripTypeRuleId_List = "";
                }

                // For Hotel rules the flight-only fields are cleared after they have been copied.
                // This step must stay after those assignments or the cleared values would be
                // overwritten.
                if (objMessagingDetail.ServiceRuleName == "Hotel")
                {
                    datalst.Origin = "";
                    datalst.AirlineCodeList = "";
                    datalst.SegmentType = "";
                }

                // An id of 0 means a new record; any other id updates the existing one.
                if (objMessagingDetail.MessagingDetailId == 0)
                {
                    MessagingDetailBL.Insert(datalst);
                }
                else
                {
                    MessagingDetailBL.Update(datalst);
                }
                return "true";
            }
            catch (Exception ex)
            {
                // The error text is sent back as a normal response body instead of an error
                // status.
                return ex.Message;
            }
        }

        public string DeleteMessagingDetail(int MessagingDetailId)
        {
            try
            {
                MessagingDetailBL.Delete(MessagingDetailId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Passes the operation kind, the new status and the record id to the business layer, which
        /// applies the change.
        /// </summary>
        public string ChangeMessagingDetailActivation_Includeaction( En_Air_DealCodestatus OperationStatus, bool Status, int MessagingDetailId)
        {
            try
            {
                MessagingDetailBL.ChangeMessagingDetailActivation_Includeaction(OperationStatus, Status, MessagingDetailId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #endregion 
    }
}
