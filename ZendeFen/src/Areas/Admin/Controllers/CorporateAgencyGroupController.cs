/*
 * Manages corporate/agency groups, each of which bundles a set of corporate ids and sub-agency ids
 * under a name. A group stores each id wrapped in '#' and joins the ids with commas. Saving
 * encodes the form arrays this way, and loading for edit splits the string and strips the '#'
 * again. Saving inserts when GroupID is 0 and updates otherwise. Deleting goes ahead only when no
 * flight service rule or visa service fee refers to the group; otherwise it returns a text
 * message.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using System;
using System.Linq;
using System.Web;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class CorporateAgencyGroupController : AdminBaseController
    {
        // GET: Admin/CorporateAgencyGroup
        public ActionResult Index()
        {
            // Both lists supply the options on the index page.
            ViewBag.subAgency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();
            return View();
        }

        public JsonResult GetCorporateAgencyGroupgrid(GridSettings grid, string AppliedTo, string CustomerId)
        {
            // AppliedTo and CustomerId are passed through unchanged as grid filters.
            return CorporateAgencyGroupBL.FetchGridData(grid, AppliedTo, CustomerId);
        }

        public ActionResult ManageCorporateAgencyGroupMaster(int? GroupId)
        {
            ViewBag.subAgency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();
            // A null GroupId is not equal to 0, so it takes the else branch, where Convert.ToInt32
            // turns the null into 0 for the fetch.
            if (GroupId == 0)
            {
                ViewBag.subAgency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();
                ViewBag.Corporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();
                CorporateAgencyGroupModel model = new CorporateAgencyGroupModel();
                return View("ManageCorporateAgencyGroupMaster", model);
            }
            else
            {
                CorporateAgencyGroup corporateAgencyGroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(GroupId));
                CorporateAgencyGroupModel Modelcorporate = new CorporateAgencyGroupModel();
                Modelcorporate.GroupID = corporateAgencyGroup.GroupID;
                Modelcorporate.GroupName = corporateAgencyGroup.GroupName;
                if (!string.IsNullOrEmpty(corporateAgencyGroup.Corporate))
                {
                    // Decoding example: a stored "#3#,#7#" splits into "#3#" and "#7#", and
                    // stripping the hashes gives ["3","7"].
                    Modelcorporate.Selected_Corporate = (corporateAgencyGroup.Corporate.Split(',').Select(s => s.Replace("#", ""))).ToArray();
                }
                if (!string.IsNullOrEmpty(corporateAgencyGroup.SubAgency))
                {
                    Modelcorporate.SubAgency = (corporateAgencyGroup.SubAgency.Split(',').Select(s => s.Replace("#", ""))).ToArray();
                }
                return View("ManageCorporateAgencyGroupMaster", Modelcorporate);
            }
        }

        [HttpPost]
        public ActionResult SaveCorporateAgencyGroupMaster(CorporateAgencyGroupModel group)
        {
            try
            {
                CorporateAgencyGroup corporateAgencyGroup = new CorporateAgencyGroup()
                {
                    GroupID = group.GroupID,
                    GroupName = group.GroupName,
                    Corporate = group.Selected_Corporate != null ? string.Join(',', group.Selected_Corporate.Select(x => "#" + x + "#")) : null,
                    SubAgency = group.SubAgency != null ? string.Join(',', group.SubAgency.Select(x => "#" + x + "#")) : null
                };
                // GroupID 0 marks a new group; any other value updates the existing row.
                if (group.GroupID == 0)
                {
                    CorporateAgencyGroupBL.Insert(corporateAgencyGroup);
                }
                else
                {
                    CorporateAgencyGroupBL.Update(corporateAgencyGroup);
                }
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                // The exception text is shown on the form, and the posted group is redisplayed as
                // it was entered.
                ViewBag.ErrorMessage = ex.Message;
                return View("ManageCorporateAgencyGroupMaster", group);
            }
        }
        public string DeleteCorporateAgencyGroupMaster(int groupid)
        {
            try
            {
                string errmsg = "";
                Air_ServiceRule objair_servicerule = new Air_ServiceRule();
                // A non-null result from either lookup means the group is still referenced, and
                // the delete is refused.
                objair_servicerule = VALDEDOR.Air.AirServiceRuleBL.FetchByCustomerGroupid(groupid);

                VisaServicefee objVisaservicefee = new VisaServicefee();
                objVisaservicefee = VALDEDOR.Visa.VisaServiceBL.FetchByCustomerGroupid(groupid);

                if (objair_servicerule == null && objVisaservicefee == null)
                {
                    CorporateAgencyGroupBL.Delete(groupid);
                    return "true";
                }
                else
                {
                    // If both lookups find a reference, the visa message is assigned last and is
                    // the one returned.
                    if (objair_servicerule != null)
                    {
                        errmsg = "this group is used in Flight servicefee";
                    }
                    if (objVisaservicefee != null)
                    {
                        errmsg = "this group is used in Visa service fee";
                    }
                    return errmsg;
                }
            }
            catch (Exception ex)
            {
                // As with the refusal messages, errors come back as plain text, so the caller must
                // treat any response other than "true" as a failure.
                return ex.Message.ToString();
            }
        }
    }
}
