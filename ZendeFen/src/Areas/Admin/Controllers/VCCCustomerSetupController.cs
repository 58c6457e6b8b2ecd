/*
 * Serves the admin screens for VCC customer setup records: a grid listing, a create/edit form,
 * saving, toggling active status, deleting, and building checkbox HTML for the "applied to"
 * choices. The edit form fills ViewBag with five lookup lists and copies the stored record into a
 * view model, decrypting the card number and security code. Saving reverses that mapping: it
 * encrypts those two fields, joins the applied-to selections into a comma-separated string, and
 * then inserts or updates depending on whether the id is zero. The status and delete actions
 * report back with a plain string rather than a view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using ZendeFen.Areas.Admin.Classes;
using TalviNex.AdminModel;
using TalviNex;
using MELTAFEN.Models;
using VALDEDOR;
using VALDEDOR.DynamicDropdown;
using ZentaVik;

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// Every action here sits in the Admin area and inherits whatever AdminBaseController applies
    /// to its derived controllers.
    /// </summary>
    [Area("Admin")]
    public class VCCCustomerSetupController : AdminBaseController
    {
        #region VCC Customer Setup Index
        /// <summary>
        /// Renders only the page shell; the grid rows come from GetVCCCustomerSetupData in a
        /// separate request.
        /// </summary>
        public IActionResult Index()
        {
            return View();
        }
        #endregion

        #region Get VCC Customer Setup Data on Grid

        /// <summary>
        /// Hands the grid settings straight to VCCCustomerSetupBL.FetchGridData, which builds the
        /// whole JsonResult.
        /// </summary>
        public JsonResult GetVCCCustomerSetupData(GridSettings grid)
        {
            return VCCCustomerSetupBL.FetchGridData(grid);
        }
        #endregion

        #region Manage VCC Customer Setup
        /// <summary>
        /// An Id of 0 opens an empty form for a new record; any other Id loads that stored record
        /// for editing.
        /// </summary>
        public ActionResult ManageVCCCustomerSetup(int Id)
        {
            // SaveVCCCustomerSetup reloads these same five lookup lists when validation fails, so
            // a list added here must also be added there.
            ViewBag.Corporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();
            ViewBag.subAgency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();
            ViewBag.CorporateAgencyGroup = CorporateAgencyGroupBL.GetCorporateAgencySelectList();
            ViewBag.PaymentVia = DynamicDropdownBL.FetChDropdownValueByName(En_DropdownType.PAYMENT_VIA.ToString());
            ViewBag.Supplier = VALDEDOR.Supplier.SupplierBL.FetchVCCSupportedSuppliers();
            VCCCustomerSetupModel VCCCustomerSetupData;
            if(Id == 0)
            {
                VCCCustomerSetupData = new VCCCustomerSetupModel();
                return View("ManageVCCCustomerSetup", VCCCustomerSetupData);
            }
            else
            {
                // Copies the stored entity field by field into the view model the form binds to.
                var VCCCustomerDetail = VCCCustomerSetupBL.FetchById(Id);

                VCCCustomerSetupData = new VCCCustomerSetupModel();
                VCCCustomerSetupData.VCCCustomerId = VCCCustomerDetail.VCCCustomerId;
                VCCCustomerSetupData.AppliedTo = VCCCustomerDetail.AppliedTo;
                VCCCustomerSetupData.AppliedToList = VCCCustomerDetail.AppliedToList;
                // A missing CustomerGroupID or SupplierId becomes 0, because the view model holds
                // plain ints for these dropdowns.
                VCCCustomerSetupData.CustomerGroupID = VCCCustomerDetail.CustomerGroupID ?? 0;
                VCCCustomerSetupData.PaymentVia = VCCCustomerDetail.PaymentVia;
                VCCCustomerSetupData.SupplierId = VCCCustomerDetail.SupplierId ?? 0;
                // Convert.ToBoolean turns the stored flag into a plain bool for the checkbox, and
                // a null value becomes false.
                VCCCustomerSetupData.IsActive = Convert.ToBoolean(VCCCustomerDetail.IsActive);
                VCCCustomerSetupData.CreatedBy = VCCCustomerDetail.CreatedBy;
                VCCCustomerSetupData.CreatedOn = VCCCustomerDetail.CreatedOn;
                VCCCustomerSetupData.ModifiedBy = VCCCustomerDetail.ModifiedBy;
                VCCCustomerSetupData.ModifiedOn = VCCCustomerDetail.ModifiedOn;
                VCCCustomerSetupData.CreatedIPAddress = VCCCustomerDetail.CreatedIPAddress;
                VCCCustomerSetupData.ModifiedIPAddress = VCCCustomerDetail.ModifiedIPAddress;
                VCCCustomerSetupData.CustomerId = VCCCustomerDetail.CustomerId;
                VCCCustomerSetupData.CardExpiryDate = VCCCustomerDetail.CardExpiryDate;
                VCCCustomerSetupData.CardVendor = VCCCustomerDetail.CardVendor;
                VCCCustomerSetupData.CardProvider = VCCCustomerDetail.CardProvider;

                // The card number and security code are stored as AES-encrypted text. Each is
                // trimmed and decrypted only when it is non-blank, so an empty stored value leaves
                // the form field unset.
                if (!string.IsNullOrWhiteSpace(VCCCustomerDetail.CardNo))
                {
                    VCCCustomerSetupData.CardNo = Encryptions.Decrypt_AESString(VCCCustomerDetail.CardNo.Trim());
                }
                if (!String.IsNullOrWhiteSpace(VCCCustomerDetail.CardSecurityCode))
                {
                    VCCCustomerSetupData.CardSecurityCode = Encryptions.Decrypt_AESString(VCCCustomerDetail.CardSecurityCode.Trim());
                }
                return View("ManageVCCCustomerSetup", VCCCustomerSetupData);
            }
           
        }
        #endregion

        #region Save VCC Customer Setup Data
        [HttpPost]
        public ActionResult SaveVCCCustomerSetup(VCCCustomerSetupModel objVCCCustomerSetup)
        {
            // When validation fails, the lookup lists are rebuilt and the form is shown again with
            // the posted values, so the user's input is kept.
            if (!ModelState.IsValid)
            {
                ViewBag.Corporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();
                ViewBag.subAgency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();
                ViewBag.CorporateAgencyGroup = CorporateAgencyGroupBL.GetCorporateAgencySelectList();
                ViewBag.PaymentVia = DynamicDropdownBL.FetChDropdownValueByName(En_DropdownType.PAYMENT_VIA.ToString());
                ViewBag.Supplier = VALDEDOR.Supplier.SupplierBL.FetchVCCSupportedSuppliers();

                return View("ManageVCCCustomerSetup", objVCCCustomerSetup);
            }
            else
            {
                // Maps the posted view model onto the persistence entity. The card fields get
                // special handling below.
                VCCCustomerSetupMaster objVCCCustomerSetupModel = new VCCCustomerSetupMaster();
                objVCCCustomerSetupModel.VCCCustomerId = objVCCCustomerSetup.VCCCustomerId;
                objVCCCustomerSetupModel.AppliedTo = objVCCCustomerSetup.AppliedTo;
                objVCCCustomerSetupModel.CustomerGroupID = objVCCCustomerSetup.CustomerGroupID;
                objVCCCustomerSetupModel.PaymentVia = objVCCCustomerSetup.PaymentVia;
                objVCCCustomerSetupModel.SupplierId = objVCCCustomerSetup.SupplierId;
                objVCCCustomerSetupModel.IsActive = objVCCCustomerSetup.IsActive;
                objVCCCustomerSetupModel.CreatedBy = objVCCCustomerSetup.CreatedBy;
                objVCCCustomerSetupModel.CreatedOn = objVCCCustomerSetup.CreatedOn;
                objVCCCustomerSetupModel.ModifiedBy = objVCCCustomerSetup.ModifiedBy;
                objVCCCustomerSetupModel.ModifiedOn = objVCCCustomerSetup.ModifiedOn;
                objVCCCustomerSetupModel.CreatedIPAddress = objVCCCustomerSetup.CreatedIPAddress;
                objVCCCustomerSetupModel.ModifiedIPAddress = objVCCCustomerSetup.ModifiedIPAddress;
                objVCCCustomerSetupModel.CustomerId = objVCCCustomerSetup.CustomerId;
                
                // The card number and security code are trimmed and then encrypted. A blank entry
                // is stored as null, so clearing either field on edit removes its saved value.
                if (!string.IsNullOrWhiteSpace(objVCCCustomerSetup.CardNo))
                    objVCCCustomerSetupModel.CardNo = Encryptions.Encrypt_AESString(objVCCCustomerSetup.CardNo.Trim());
                else
                    objVCCCustomerSetupModel.CardNo = null;

                if (!string.IsNullOrWhiteSpace(objVCCCustomerSetup.CardSecurityCode))
                    objVCCCustomerSetupModel.CardSecurityCode = Encryptions.Encrypt_AESString(objVCCCustomerSetup.CardSecurityCode.Trim());
                else
                    objVCCCustomerSetupModel.CardSecurityCode = null;

                objVCCCustomerSetupModel.CardExpiryDate = objVCCCustomerSetup.CardExpiryDate;
                objVCCCustomerSetupModel.CardVendor = objVCCCustomerSetup.CardVendor;
                objVCCCustomerSetupModel.CardProvider = objVCCCustomerSetup.CardProvider;
                objVCCCustomerSetupModel.ModifiedIPAddress = objVCCCustomerSetup.ModifiedIPAddress;
                // Joins the multi-select into one string: selections "3" and "7" become "3,7". A
                // null selection stays null.
                objVCCCustomerSetupModel.AppliedToList = objVCCCustomerSetup.AppliedToList != null ? String.Join(",", objVCCCustomerSetup.AppliedToList) : null;

                try
                {
                    // A VCCCustomerId of 0 means the record is new and is inserted; any other id
                    // updates that row. TempData carries the success message across the redirect
                    // to Index.
                    if (objVCCCustomerSetupModel.VCCCustomerId == 0)
                    {
                        VCCCustomerSetupBL.Insert(objVCCCustomerSetupModel);
                        TempData["successmsg"] = "VCC Customer Setup is added successfully.";
                    }
                    else
                    {
                        VCCCustomerSetupBL.Update(objVCCCustomerSetupModel);
                        TempData["successmsg"] = "VCC Customer Setup is updated successfully.";
                    }
                }
                catch (Exception)
                {
                    // The empty key attaches the error to the model as a whole rather than to one
                    // field, and the form is redisplayed with the posted values.
                    ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                    return View("ManageVCCCustomerSetup", objVCCCustomerSetup);
                }
                return RedirectToAction("Index");
            }
        }
        #endregion

        #region VCC Customer Setup Status
        /// <summary>
        /// Returns the string "true" on success; on failure it returns the exception's message text
        /// instead of throwing.
        /// </summary>
        public string ChangeVCCCustomerActivationStatus(bool Status, int Id)
        {
            try
            {
                VCCCustomerSetupBL.ChangeActivationStatus(Status, Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region Delete VCC Customer Setup
        /// <summary>
        /// Uses the same result convention as the status toggle: "true" on success, otherwise the
        /// exception's message.
        /// </summary>
        public string DeleteVCCCustomerSetup(int Id)
        {
            try
            {
                VCCCustomerSetupBL.Delete(Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region Checkbox List
        /// <summary>
        /// Both checkbox endpoints forward to GetCheckBoxes, passing a null rule type and setting
        /// only one of the two selectors.
        /// </summary>
        public string SelectedAppliedList(string AppliedType, int? VCCCustomerId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, null, Applied_Type: AppliedType);
        }
        public string SelectedBrandList(string SelectedBrand, int? VCCCustomerId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, null, Brand: SelectedBrand);
        }

        /// <summary>
        /// The checks run in order, and the first match wins. Corporate gives the corporate list.
        /// SubAgency and AgencyGroup both give the sub-agency list. A Brand value of exactly
        /// "BrandName" gives the active brands. Selectdata goes unchanged to the matching helper
        /// along with the fetched list. For example, Applied_Type "AgencyGroup" returns
        /// GetSubAgencyList called with "subagencycheckbox".
        /// </summary>
        public string GetCheckBoxes(string Selectdata, En_Air_ServiceRuleTypes? type, string Applied_Type = "", string Brand = "")
        {
            string chkBoxList;
            if (Applied_Type == En_ServiceFeeType_Applied_Type.Corporate.ToString())
            {
                var Corporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();
                chkBoxList = ZendeFen.Classes.Helper.GetCorporateList("corporatecheckbox", Corporate, null, Selectdata);
                return chkBoxList;
            }
            if (Applied_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString() || Applied_Type == En_ServiceFeeType_Applied_Type.AgencyGroup.ToString())
            {
                var subAgency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();
                chkBoxList = ZendeFen.Classes.Helper.GetSubAgencyList("subagencycheckbox", subAgency, null, Selectdata);
                return chkBoxList;
            }
            if (Brand == "BrandName")
            {
                var Brandlist = BrandMasterBL.FetchAllActiveBrand();
                chkBoxList = ZendeFen.Classes.Helper.GetBrandList("brandcheckbox", Brandlist, null, Selectdata);
                return chkBoxList;
            }
            // Returns null when neither selector matches a known value, including when both are
            // left at their empty-string defaults.
            return null;
        }
        #endregion
    }
}
