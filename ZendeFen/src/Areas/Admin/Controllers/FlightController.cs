/*
 * Admin screens and AJAX endpoints for airline deal codes: a listing page, grid data, an add/edit
 * form, saving, a read-only detail view, checkbox HTML, deletion and status switches. The edit
 * form loads an Air_DealCode and copies it into the AirDealCode view model, turning stored codes
 * into display text. SaveDealCode reverses that mapping: it pulls codes out of the last
 * parentheses, stores lists in the "#a#,#b#" form, and parses dd/MM/yyyy dates. Actions that
 * return a string send "true" on success, or otherwise a validation text or the caught exception's
 * message, for the client script to show.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using VALDEDOR.Air;
using VALDEDOR.MultiSupplier;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Areas.Admin.Models;
using ZendeFen.Classes;
using ZendeFen.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using VALDEDOR.Users;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public partial class FlightController : AdminBaseController
    {
        #region Deal Code
        /// <summary>
        /// Loads the sub-agency and corporate lists into ViewBag so the list page can filter deal
        /// codes by who they apply to.
        /// </summary>
        public ActionResult ManageDealCode()
        {
            ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = CorporateBL.FetchCorporateList();
            return View("AirDealCode/ManageDealCode");
        }

        /// <summary>
        /// Passes the grid's paging and sort settings and the optional applied-to filter to the
        /// business layer, which builds the JSON result itself.
        /// </summary>
        public JsonResult GetDealCodeData(TalviNex.GridSettings grid, string AppliedTo, string CustomerId)
        {
            return AirDealCodeBL.FetchGridData(grid, AppliedTo, CustomerId);


        }
        /// <summary>
        /// Builds the add/edit partial; a DealcodeId of 0 gives a blank form, and any other id
        /// loads that record and maps it field by field into the form model.
        /// </summary>
        public ActionResult AddUpdateDealcode(int DealcodeId)
        {
            List<string> supplierList = new List<string>();

            // These are the suppliers this page allows. The ToString
            // names must match the names that GetActiveSupplier returns, or the Contains filter
            // drops them.
            supplierList.Add(TalviNex.En_FlightSupplier.FlyDubai.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Sabre.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Amadeus.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.TravelPort.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Spicejet.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.AirIndiaExpress.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Kplus.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Indigo.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Flynas.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.AkasaAir.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Emirates.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.TravelPortNDC.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Jazeera.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.SabreNDC.ToString());
            supplierList.Add(TalviNex.En_FlightSupplier.Bookingagora.ToString());

            // Only suppliers that are both active for the Flight service and on the list above
            // reach the dropdown.
            var SupplierlistAll = VALDEDOR.ConfigSettingBL.GetActiveSupplier("Flight");

            ViewBag.Supplier = SupplierlistAll.Where(s => supplierList.Contains(s));

            // The supplier ViewBag is filled before this early return so the blank add form also
            // gets the dropdown.
            if (DealcodeId == 0)
                return PartialView("AirDealCode/_AddDealCode", new TalviNex.AdminModel.AirDealCode());

            Air_DealCode objdealcode = AirDealCodeBL.FetchAirDealCodeById(DealcodeId);

            if (objdealcode.AirlineCodeList != null)
                ViewBag.SelectedValues = objdealcode.AirlineCodeList;

            ViewBag.DealCodeId = DealcodeId;

            TalviNex.AdminModel.AirDealCode objdc = new TalviNex.AdminModel.AirDealCode();
            objdc.DealcodeId = objdealcode.DealCodeId;
            objdc.DealCode = objdealcode.DealCode;
            objdc.DealCodeType = objdealcode.DealcodeType;
            // Convert.ToBoolean turns a null flag into false, so records with unset flags show as
            // unchecked.
            objdc.IsActive = Convert.ToBoolean(objdealcode.IsActive);
            objdc.IsOnlyPCCChange = Convert.ToBoolean(objdealcode.OnlyPCCChange);
            objdc.IsDefault = Convert.ToBoolean(objdealcode.IsDefault);
            objdc.ServiceRuleName = objdealcode.ServiceRuleName;
            objdc.AirlineCodeList = AirlinesBL.FetchbyCode(objdealcode.AirlineCodeList);

            // Customer-group rules keep a single id in CustomerGroupID rather than a list;
            // wrapping it, e.g. 7 becomes "#7#", gives FetchClientName the same #-delimited shape
            // it gets for the other applied-to types.
            if (objdealcode.AppliedTo_Type == Convert.ToString(En_ServiceFeeType_Applied_Type.CUSTOMER_GROUP))
            {
                objdealcode.AppliedTo_List = "#" + objdealcode.CustomerGroupID.ToString() + "#";
            }
            objdc.AppliedTo_List = UsersBL.FetchClientName(objdealcode.AppliedTo_Type, objdealcode.AppliedTo_List);

            // Set after the name lookup, which reads the raw type and list from the stored record
            // rather than from objdc.
            objdc.AppliedTo_Type = objdealcode.AppliedTo_Type;
            objdc.TripTypeRuleId_List = objdealcode.TripTypeRuleId_List;

            objdc.IsSECDeal = objdealcode.IsSECDeal.GetValueOrDefault(default(Boolean));

            // A missing date becomes DateTime.MinValue, whose short date is compared as text to
            // "01/01/0001" and sent as null so the date field stays empty; the result depends on
            // the current culture's short date format.
            objdc.SaleDateFrom = Convert.ToDateTime(objdealcode.SaleDateFrom).ToShortDateString() == "01/01/0001" ? null : Convert.ToDateTime(objdealcode.SaleDateFrom).ToShortDateString();
            objdc.SaleDateTo = Convert.ToDateTime(objdealcode.SaleDateTo).ToShortDateString() == "01/01/0001" ? null : Convert.ToDateTime(objdealcode.SaleDateTo).ToShortDateString();
            objdc.TravelDateFrom = Convert.ToDateTime(objdealcode.TravelDateFrom).ToShortDateString() == "01/01/0001" ? null : Convert.ToDateTime(objdealcode.TravelDateFrom).ToShortDateString();
            objdc.TravelDateTo = Convert.ToDateTime(objdealcode.TravelDateTo).ToShortDateString() == "01/01/0001" ? null : Convert.ToDateTime(objdealcode.TravelDateTo).ToShortDateString();

            objdc.ExcludeInSearch = Convert.ToBoolean(objdealcode.ExcludeInSearch);


            // Stored origin and destination are bare codes; length picks the lookup: 3 letters is
            // an airport code resolved by FetchLocation, 2 letters is a country code, and any
            // other length leaves the field empty.
            string origin = "";
            string destination = "";
            if (objdealcode.Source != null)
            {
                if (objdealcode.Source.Length == 3)
                {
                    origin = VALDEDOR.Air.AirportBL.FetchLocation(objdealcode.Source);
                }
                else if (objdealcode.Source.Length == 2)
                {
                    origin = VALDEDOR.Air.AirportBL.fatchcountrybyCode(objdealcode.Source);
                }
            }
            if (objdealcode.Destination != null)
            {
                if (objdealcode.Destination.Length == 3)
                {
                    destination = VALDEDOR.Air.AirportBL.FetchLocation(objdealcode.Destination);
                }
                else if (objdealcode.Destination.Length == 2)
                {
                    destination = VALDEDOR.Air.AirportBL.fatchcountrybyCode(objdealcode.Destination);
                }
            }
            objdc.Source = origin;
            objdc.Destination = destination;
            objdc.Segmenttype = objdealcode.SegmentType;
            objdc.PCC = objdealcode.PCC;
            objdc.PCCCurrency = objdealcode.PCCCurrency;
            objdc.BranchCode = objdealcode.BranchCode;
            // The multi-supplier dropdown is built only when a supplier is saved, since its
            // options depend on that supplier.
            if (!string.IsNullOrEmpty(objdealcode.Supplier))
            {
                List<SelectListItem> MultiSupplierList = new List<SelectListItem>();
                List<MultiSupplierMaster> MultiSupplier = VALDEDOR.MultiSupplier.MultiSupplierBL.ActivatedMultiSupplierMastersFromSupplier(objdealcode.Supplier);
                foreach (MultiSupplierMaster MultiSupplierItem in MultiSupplier)
                    MultiSupplierList.Add(new SelectListItem { Value = Convert.ToString(MultiSupplierItem.id), Text = MultiSupplierItem.DisplaySupplierName });
                ViewBag.MultiSupplier = MultiSupplierList;
                if (objdealcode.MultiSupplierId.HasValue)
                    objdc.MultiSupplierId = objdealcode.MultiSupplierId.GetValueOrDefault();
            }
            if (!string.IsNullOrEmpty(objdealcode.Remark))
            {
                objdc.Remark = objdealcode.Remark;
            }
            // A null priority shows as 0.
            objdc.Priority = objdealcode.Priority.HasValue ? objdealcode.Priority.Value : 0;


            if (objdealcode.TripTypeRuleId_List != null)
                ViewBag.SelectedTripType = objdealcode.TripTypeRuleId_List;

            // Strips the # wrappers for the client script, e.g. "#12#,#15#" becomes "12,15".
            if (objdealcode.AppliedTo_List != null)
                ViewBag.AppliedTo_List = objdealcode.AppliedTo_List.Replace("#", "").Trim();




            objdc.Supplier = objdealcode.Supplier;
            if (objdealcode.CouponCode != null)
            {
              
                    ViewBag.SelectedCouponCodeValues = objdealcode.CouponCode;
            }
            return PartialView("AirDealCode/_AddDealCode", objdc);

        }
        /// <summary>
        /// Maps the posted form back into an Air_DealCode, inserting when DealcodeId is 0 and
        /// updating otherwise; any exception, including a bad date or a malformed list entry, is
        /// caught and its message returned in place of "true".
        /// </summary>
        public string SaveDealCode(TalviNex.AdminModel.AirDealCode objdealcode, List<string> triptypecheckbox)
        {
            try
            {

                Air_DealCode objdlc = new Air_DealCode();

                // Checked before any mapping, so a missing supplier returns this text and writes
                // nothing.
                if(objdealcode.Supplier=="" || objdealcode.Supplier==null)
                {
                    return "Please select Supplier";
                }
                objdlc.Supplier = objdealcode.Supplier;
                objdlc.MultiSupplierId = objdealcode.MultiSupplierId;
                objdlc.IsSECDeal = objdealcode.IsSECDeal;

                objdlc.DealCodeId = objdealcode.DealcodeId;
                objdlc.IsActive = objdealcode.IsActive;
                objdlc.DealCode = objdealcode.DealCode;
                objdlc.IsDefault = objdealcode.IsDefault;
                objdlc.DealcodeType = objdealcode.DealCodeType;
                objdlc.ExcludeInSearch = objdealcode.ExcludeInSearch;

                // For these providers, the deal code type is always overwritten with AAA,
                // whatever the form sent.
                if (objdealcode.Supplier == TalviNex.En_Provider.Kplus.ToString())
                {
                    objdlc.DealcodeType = TalviNex.En_DealCodeType.AAA.ToString();
                }
                if (objdealcode.Supplier == TalviNex.En_Provider.Bookingagora.ToString())
                {
                    objdlc.DealcodeType = TalviNex.En_DealCodeType.AAA.ToString();
                }
                objdlc.Source = objdealcode.Source;
                objdlc.Destination = objdealcode.Destination;
                // The form sends display text such as "Dubai (DXB)"; start is the index after the
                // last "(", here 7, and end is the last ")", here 10, so Substring(7, 3) stores
                // "DXB".
                if (objdlc.Source != null)
                {
                    var start = objdlc.Source.LastIndexOf("(") + 1;


                    var end = objdlc.Source.LastIndexOf(")");

                    // With no "(" LastIndexOf gives -1, so start is 0 and the typed text is stored
                    // unchanged.
                    if (start > 0)
                    {
                        var source = objdlc.Source.Substring(start, end - start);
                        objdlc.Source = source;
                    }
                }
                if (objdlc.Destination != null)
                {
                    var start = objdlc.Destination.LastIndexOf("(") + 1;


                    var end = objdlc.Destination.LastIndexOf(")");
                    if (start > 0)
                    {
                        var destination = objdlc.Destination.Substring(start, end - start);
                        objdlc.Destination = destination;
                    }
                }
                if (objdealcode.CouponCode != null)
                {
                    objdlc.CouponCode = objdealcode.CouponCode;
                }

                objdlc.SegmentType = objdealcode.Segmenttype;
                objdlc.PCC = objdealcode.PCC;
                objdlc.PCCCurrency = objdealcode.PCCCurrency;
                objdlc.BranchCode = objdealcode.BranchCode;
                objdlc.Remark = objdealcode.Remark;
                // Priority is narrowed to short to match the stored column type.
                objdlc.Priority = (short)objdealcode.Priority;
                // Saved deal codes are always tagged with the "Airlines" rule name, whatever the
                // form holds.
                objdlc.ServiceRuleName = "Airlines";


                // Takes three characters from the first "(" and drops the bracket, e.g. "Emirates
                // (EK)" yields "(EK" and then "EK".
                if (objdealcode.AirlineCodeList != null)
                    objdlc.AirlineCodeList = objdealcode.AirlineCodeList.Substring(objdealcode.AirlineCodeList.IndexOf("("), 3).Replace("(", "");


                objdlc.AppliedTo_Type = objdealcode.AppliedTo_Type;
                if (objdealcode.AppliedTo_List != null)
                {
                    List<string> AppliedTo = new List<string>();
                    // Each entry has the form prefix_id; the part after the first underscore is
                    // kept, e.g. "c_12,c_15" gives 12 and 15. Empty entries from stray commas are
                    // skipped, and an entry with no underscore throws and reaches the catch.
                    var Applied_Type = objdealcode.AppliedTo_List.Split(',');

                    foreach (var Name in Applied_Type.ToArray())
                    {
                        if (Name != "")
                        {
                            AppliedTo.Add(Name.Split('_')[1]);
                        }
                    }
                    // For customer groups only the first id is kept, in CustomerGroupID, and
                    // AppliedTo_List is left unset; other types store the ids joined as
                    // "#12#,#15#".
                    if (objdlc.AppliedTo_Type == Convert.ToString(En_ServiceFeeType_Applied_Type.CUSTOMER_GROUP))
                    {
                        if (AppliedTo.Count > 0)
                            objdlc.CustomerGroupID = Convert.ToInt32(AppliedTo[0]);
                    }
                    else
                    {
                        objdlc.AppliedTo_List = "#" + String.Join("#,#", AppliedTo) + "#";
                    }
                }

                // Checked trip types are stored in the same #-wrapped form, e.g. ["1","3"] becomes
                // "#1#,#3#"; with none checked the field stays unset.
                if (triptypecheckbox != null && triptypecheckbox.ToArray().Length != 0)
                    objdlc.TripTypeRuleId_List = "#" + String.Join("#,#", triptypecheckbox) + "#";

                // The "01/01/0001" text is treated like null, matching what the edit form shows
                // for a missing date.
                if (objdealcode.SaleDateFrom == "01/01/0001" || objdealcode.SaleDateFrom == null)
                    objdlc.SaleDateFrom = null;
                else
                {
                    DateTime salefrom = new DateTime();
                    // Parsed in the fixed day/month/year layout, so a value such as 05/03 followed
                    // by a year is read as 5 March; any other layout throws and the catch returns
                    // the message.
                    salefrom = DateTime.ParseExact(objdealcode.SaleDateFrom, "dd/MM/yyyy", null);
                    objdlc.SaleDateFrom = salefrom;
                }
                if (objdealcode.SaleDateTo == "01/01/0001" || objdealcode.SaleDateTo == null)
                    objdlc.SaleDateTo = null;
                else
                {
                    DateTime saleto = new DateTime();
                    saleto = DateTime.ParseExact(objdealcode.SaleDateTo, "dd/MM/yyyy", null);
                    objdlc.SaleDateTo = saleto;
                }
                if (objdealcode.TravelDateFrom == "01/01/0001" || objdealcode.TravelDateFrom == null)
                    objdlc.TravelDateFrom = null;
                else
                {
                    DateTime travelfrom = new DateTime();

                    travelfrom = DateTime.ParseExact(objdealcode.TravelDateFrom, "dd/MM/yyyy", null);
                    objdlc.TravelDateFrom = travelfrom;
                }

                if (objdealcode.TravelDateTo == "01/01/0001" || objdealcode.TravelDateTo == null)
                    objdlc.TravelDateTo = null;
                else
                {
                    DateTime travelto = new DateTime();

                    travelto = DateTime.ParseExact(objdealcode.TravelDateTo, "dd/MM/yyyy", null);
                    objdlc.TravelDateTo = travelto;
                }


                // DealcodeId 0 marks a new record, the same value the add form starts with.
                if (objdealcode.DealcodeId == 0)
                {
                    AirDealCodeBL.Insert(objdlc);
                    return "true";
                }
                else
                {
                    AirDealCodeBL.Update(objdlc);
                    return "true";
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }

        }

        /// <summary>
        /// Returns the detail partial for a rule: an empty model when ServiceId is 0 and no list
        /// was sent, or the stored record when an id and both strings are present. Other
        /// combinations return null. A null ServiceId fails the first test and passes the second,
        /// and Convert.ToInt32 then turns it into 0.
        /// </summary>
        public ActionResult SelectedDealCode(string SelectedRule, int? ServiceId, string SelectedList)
        {
            if (ServiceId == 0 && SelectedRule != null && SelectedList == null)
            {
                return PartialView("AirDealCode/_SelectedDealCode", new TalviNex.AdminModel.ServiceRule());
            }
            if (ServiceId != 0 && SelectedRule != null && SelectedList != null)
            {
                // The selected rule and list go into ViewBag so the partial can show them beside
                // the record.
                ViewBag.Selected = SelectedRule;
                ViewBag.SelectedList = SelectedList;
                Air_DealCode objdealcode = AirDealCodeBL.FetchAirDealCodeById(Convert.ToInt32(ServiceId));
                TalviNex.AdminModel.AirDealCode objdc = new TalviNex.AdminModel.AirDealCode();
                objdc.DealcodeId = objdealcode.DealCodeId;
                objdc.DealCode = objdealcode.DealCode;
                objdc.ServiceRuleName = objdealcode.ServiceRuleName;
                objdc.AppliedTo_Type = objdealcode.AppliedTo_Type;
                // Unlike the edit form, codes and lists are passed raw here, still in their
                // #-wrapped stored form.
                objdc.AirlineCodeList = objdealcode.AirlineCodeList;
                objdc.AppliedTo_List = objdealcode.AppliedTo_List;


                objdc.IsActive = Convert.ToBoolean(objdealcode.IsActive);
                objdc.IsDefault = Convert.ToBoolean(objdealcode.IsDefault);
                objdc.TripTypeRuleId_List = objdealcode.TripTypeRuleId_List;

                objdc.Supplier = objdealcode.Supplier;
                objdc.ExcludeInSearch = Convert.ToBoolean(objdealcode.ExcludeInSearch);

                objdc.IsSECDeal = objdealcode.IsSECDeal.GetValueOrDefault(default(Boolean));
                return PartialView("AirDealCode/_SelectedDealCode", objdc);
            }
            return null;
        }

        /// <summary>
        /// Returns checkbox HTML for the popup. When type is given, only AIRLINES produces output
        /// and Applied_Type is ignored; other types fall through to null. When type is null,
        /// Applied_Type picks the corporate or sub-agency list.
        /// </summary>
        public string GetDCCheckBoxes(string Selectdata, En_Air_ServiceRuleTypes? type, string countryCode, string Applied_Type = "")
        {
            if (type != null)
            {
                if (type == En_Air_ServiceRuleTypes.AIRLINES)
                {
                    // Selectdata marks which airlines start checked; without it every box is
                    // unchecked.
                    if (Selectdata != null)
                        return ZendeFen.Classes.Helper.GetCheckBoxList("airlinescheckbox", null, null, null, null, null, null, AirlinesBL.FetchAirlinesList(), AirlinesBL.GetSelectedAirLinesList(Selectdata));
                    else
                        return ZendeFen.Classes.Helper.GetCheckBoxList("airlinescheckbox", null, null, null, null, null, null, AirlinesBL.FetchAirlinesList(), null);
                }
            }
            else if (Applied_Type == Convert.ToString(En_ServiceFeeType_Applied_Type.CORPORATE))
            {
                var objcorporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();
                // Selectdata is passed to the helper so saved corporates start checked.
                return ZendeFen.Classes.Helper.GetCorporateCheckBoxList("corporatecheckbox", objcorporate, null, Selectdata);
            }
            else if (Applied_Type == Convert.ToString(En_ServiceFeeType_Applied_Type.SUB_AGENCY))
            {
                var objsubagency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();
                // Same pattern for sub-agencies, with Selectdata marking the saved ones.
                return ZendeFen.Classes.Helper.GetSubAgencyCheckBoxList("subagencycheckbox", objsubagency, Selectdata);
            }
            // Also reached when type is null and Applied_Type matches neither corporate nor
            // sub-agency, such as the default empty string.
            return null;
        }



        /// <summary>
        /// Deletes the record by id and reports "true"; any failure in the business layer is
        /// returned as its message.
        /// </summary>
        public string DeleteDealCode(int DealcodeId)
        {
            try
            {
                AirDealCodeBL.Delete(DealcodeId);
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }

        }
        /// <summary>
        /// OperationStatus chooses which flag of the deal code Status is written to; the work is
        /// done in the business layer, and this action only turns the outcome into "true" or the
        /// exception message.
        /// </summary>
        public string ChangeAirDealCodeActivation_Includeaction(En_Air_DealCodestatus OperationStatus, bool Status, int DealCodeId)
        {
            try
            {
                AirDealCodeBL.ChangeAirDealCodeActivation_Includeaction(OperationStatus, Status, DealCodeId);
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
