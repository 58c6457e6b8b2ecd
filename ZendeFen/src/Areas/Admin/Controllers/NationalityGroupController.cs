/*
 * Backs the admin screens for nationality groups, which are named sets of countries. The edit form
 * gets a sorted country list and, for an existing group, the group's stored countries. Countries
 * are stored as one comma-joined string with each code wrapped in dollar signs. Saving builds that
 * string and loading splits and unwraps it. A group ID of 0 (or none, when loading) means a new
 * group. Deleting is refused while a visa service fee still points at the group.
 */
namespace ZendeFen.Areas.Admin.Controllers
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using VALDEDOR;
    using VALDEDOR.Visa;
    using MELTAFEN.Models;
    using TalviNex;
    using TalviNex.AdminModel;
    using ZendeFen.Areas.Admin.Classes;
    using Microsoft.AspNetCore.Http;
    using System;
    using System.Linq;
    [Area("Admin")]
    public class NationalityGroupController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();

        }

        /// <summary>
        /// Hands the grid paging settings and both filter values to the business layer, which
        /// builds the JSON result itself.
        /// </summary>
        public JsonResult GetNationalityGroupgrid(GridSettings grid, string AppliedTo, string CustomerId)
        {
            return NationalityGroupBL.FetchGridData(grid, AppliedTo, CustomerId);
        }
        public ActionResult ManageNationalityGroupMaster(int? GroupId)
        {
            // The country list is sorted by display text and filled on both the new-group and edit
            // paths.
            ViewBag.CountryList = VisaServiceBL.GetCountryList().OrderBy(x => x.Text).ToList();
            // A missing or zero ID opens an empty form for creating a group.
            if (GroupId == null || GroupId == 0)
            {
                ViewBag.GroupId = GroupId;
                NationalityGroupModel obj = new NationalityGroupModel();
                return View("ManageNationalityGroupMaster", obj);
            }

            NationalityGroup item = NationalityGroupBL.FetchById(Convert.ToInt32(GroupId));
            NationalityGroupModel groupModel = new NationalityGroupModel();

            if (!string.IsNullOrEmpty(item.Nationality))
            {
                string[] narray = item.Nationality.Split(new Char[] { ',' });
                // Reverses the save format: the stored "$IN$,$PK$" splits into "$IN$" and "$PK$",
                // which become the selected values "IN" and "PK".
                groupModel.Nationality = narray.Select(s => s.Replace("$", "")).ToArray();
            }
            groupModel.GroupID = item.GroupID;
            groupModel.GroupName = item.GroupName;
            ViewBag.GroupId = item.GroupID;
            // Unlike the model's array, this keeps the raw stored string, dollar signs included.
            ViewBag.SelectedSourceCountryValues = item.Nationality;
            return View("ManageNationalityGroupMaster", groupModel);
        }

        [HttpPost]
        public ActionResult SaveNationalityGroupMaster(NationalityGroupModel group)
        {
            try
            {
                MELTAFEN.Models.NationalityGroup item = new MELTAFEN.Models.NationalityGroup();
                item.GroupID = group.GroupID;
                item.GroupName = group.GroupName;

              
                // Wraps each selected value in dollar signs before joining, so ["IN","PK"] is
                // stored as "$IN$,$PK$". No selection stores null.
                item.Nationality = group.Nationality != null ? string.Join(',', group.Nationality.Select(x => "$" + x + "$")) : null;


                // A zero ID comes from a new-group form, so the row is inserted; any other ID
                // updates that group.
                if (group.GroupID == 0)
                {
                    NationalityGroupBL.Insert(item);
                
                }
                else
                {
                    NationalityGroupBL.Update(item);
                }

                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                ViewBag.ErrorMessage = ex.Message;
                // On failure the form is shown again with the posted values and the exception
                // text.
                return View("ManageNationalityGroupMaster", group);
            }
        }
        public string DeleteNationalityGroupMaster(int groupid)
        {
            try
            {
                MELTAFEN.Models.VisaServicefee item = new MELTAFEN.Models.VisaServicefee();
                item = VisaServiceBL.FetchByNationalityGroupid(groupid);

                // The group is deleted only when no visa service fee references it. The caller
                // gets "true" on success, or a message otherwise.
                if (item == null)
                {
                    VALDEDOR.NationalityGroupBL.Delete(groupid);
                    return "true";

                  
                }
                else
                {
                    return "this group is used in Visa Service fee";
                }
               
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
    }
}
