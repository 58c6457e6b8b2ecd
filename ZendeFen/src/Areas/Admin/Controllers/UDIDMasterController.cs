/*
 * Admin MVC controller that keeps UDID master rules, each linking a UDID attribute and value to a
 * UDID-set attribute and value for one corporate, with QC attribute master records supplying the
 * attributes and their captions. The form actions share one rule for the corporate dropdown: they
 * list only corporates that own at least one QC attribute, and they put that list in
 * ViewBag.Corporate before re-rendering ManageUDIDMaster. Saving runs its checks in a fixed order:
 * model validation, then the duplicate check, then the same-attribute check, then insert or update
 * and a redirect. The CSV import stores the upload on disk, reads it back into header-keyed rows
 * and groups them by record key. From each group it builds parent/child rule pairs, removes
 * duplicates, and passes the whole list to a single bulk call.
 */
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using ZendeFen.Controllers;
using VALDEDOR;
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex.AdminModel;
using VALDEDOR.Users;
using ZentaVik;
using System.Reflection.Metadata;
using System.Data;
using System.IO;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using MELTAFEN.Models;
using ObbeMex.Hotel;

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// The controller has no fields; every action calls static BL classes, so the only state is
    /// per-request ViewBag, TempData and ModelState.
    /// </summary>
    [Area("Admin")]
    public class UDIDMasterController : Controller
    {
        /// <summary>
        /// The page itself carries no data; the grid fetches its rows through
        /// GetUDIDMasterGridData.
        /// </summary>
        public IActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// The BL builds the whole JsonResult, so the controller adds no filtering or shaping of
        /// its own.
        /// </summary>
        public JsonResult GetUDIDMasterGridData(GridSettings grid)
        {
            return UDIDMasterBL.FetchGridData(grid);
        }


        /// <summary>
        /// An id of 0 shows an empty form for a new rule; any other id loads that rule for editing.
        /// </summary>
        public ActionResult ManageUDIDMaster(int id = 0)
        {
            var corporateList = CorporateBL.FetchCorporateList();

            var qcAttributes1 = QCAttributeMasterBL.FetchAll();

            var filteredList = new List<dynamic>();

            // Keeps only corporates that own at least one QC attribute, in the order the corporate
            // list returns them. For example, with corporates A, B and C where only A and C have
            // attributes, the dropdown shows A and C.
            foreach (var corp in corporateList)
            {
                if (qcAttributes1.Any(v => v.CorporateId == corp.CorporateId))
                {
                    // The anonymous objects expose just CorporateId and CompanyName, which the
                    // view reads dynamically from ViewBag.
                    filteredList.Add(new
                    {
                        CorporateId = corp.CorporateId,
                        CompanyName = corp.CompanyName
                    });
                }
            }
            ViewBag.Corporate = filteredList;

            if (id == 0)
            {
                var objUDIDMasterModel = new UDIDMasterModel();
                return View("ManageUDIDMaster", objUDIDMasterModel);
            }
            else
            {
                var UDID = UDIDMasterBL.FetchById(id);

                // Audit fields are copied as well, so the edit form posts them back unchanged;
                // SaveUDIDMaster still sets its own Modified values.
                var objUDIDMasterModel = new UDIDMasterModel
                {
                    RuleId = UDID.RuleId,
                    UDID = UDID.UDID,
                    UDIDValue = UDID.UDIDValue,
                    UDIDSET = UDID.UDIDSET,
                    UDIDSETValue = UDID.UDIDSETValue,
                    CreatedBy = UDID.CreatedBy,
                    CreatedOn = UDID.CreatedOn,
                    ModifiedBy = UDID.ModifiedBy,
                    ModifiedOn = UDID.ModifiedOn,
                    CreatedIPAddress = UDID.CreatedIPAddress,
                    ModifiedIPAddress = UDID.ModifiedIPAddress
                };

                // Captions are not read from the stored rule but looked up again in the QC
                // attribute master. A null UDID looks up id 0, and an attribute that is not found
                // leaves an empty caption instead of throwing.
                var udidDetail = QCAttributeMasterBL.FetchById(objUDIDMasterModel.UDID ?? 0);
                objUDIDMasterModel.UDIDCaption = udidDetail?.CaptionName ?? string.Empty;

                var udidSetDetail = QCAttributeMasterBL.FetchById(objUDIDMasterModel.UDIDSET ?? 0);
                objUDIDMasterModel.UDIDSetCaption = udidSetDetail?.CaptionName ?? string.Empty;

                objUDIDMasterModel.Corporate = UDID.Corporate;
                return View("ManageUDIDMaster", objUDIDMasterModel);
            }
        }


        [HttpPost]
        public ActionResult SaveUDIDMaster(UDIDMasterModel objUDIDMasterModel)
        {
            // On invalid input the form is shown again with the dropdown rebuilt, because the view
            // needs ViewBag.Corporate on every render.
            if (!ModelState.IsValid)
            {
                var qcAttributesInvalid = QCAttributeMasterBL.FetchAll();
                // Applies the same corporate filter as ManageUDIDMaster as a single LINQ query,
                // casting to dynamic so the view gets the same shape.
                ViewBag.Corporate = CorporateBL.FetchCorporateList().Where(c => qcAttributesInvalid.Any(v => v.CorporateId == c.CorporateId)).Select(c => (dynamic)new { CorporateId = c.CorporateId, CompanyName = c.CompanyName }).ToList();
                return View("ManageUDIDMaster", objUDIDMasterModel);
            }

             // Both full lists are fetched here and handed to Exists along with the posted values
             // and the RuleId. Because this check comes first, the duplicate message wins when a
             // rule is both a duplicate and uses the same attribute twice.
             var qcAttributes = QCAttributeMasterBL.FetchAll();

            var UDIDs = UDIDMasterBL.FetchAll();

            if (UDIDMasterBL.Exists(qcAttributes, UDIDs, objUDIDMasterModel.Corporate
                , objUDIDMasterModel.UDID ?? 0, objUDIDMasterModel.UDIDValue
                , objUDIDMasterModel.UDIDSET ?? 0, objUDIDMasterModel.UDIDSETValue
                , objUDIDMasterModel.RuleId))
            {
                // The error goes through TempData and the view is returned directly, so the user
                // keeps the posted values on the form.
                TempData["errormsg"] = TalviNex.Resources.GetResourceString("Admin.Error.UDIDalreadyexist", true, "B2B");
                var corporateList = CorporateBL.FetchCorporateList();

                var filteredList = new List<dynamic>();

                foreach (var corp in corporateList)
                {
                    if (qcAttributes.Any(v => v.CorporateId == corp.CorporateId))
                    {
                        filteredList.Add(new
                        {
                            CorporateId = corp.CorporateId,
                            CompanyName = corp.CompanyName
                        });
                    }
                }
                ViewBag.Corporate = filteredList;

                return View("ManageUDIDMaster", objUDIDMasterModel);
            }

            else if ((objUDIDMasterModel.UDID ?? 0) == (objUDIDMasterModel.UDIDSET ?? 0))
            {
                TempData["errormsg"] = TalviNex.Resources.GetResourceString("Admin.Error.UDID&UDIDSetSame", true, "B2B");
                var corporateList = CorporateBL.FetchCorporateList();

                var filteredList = new List<dynamic>();

                foreach (var corp in corporateList)
                {
                    if (qcAttributes.Any(v => v.CorporateId == corp.CorporateId))
                    {
                        filteredList.Add(new
                        {
                            CorporateId = corp.CorporateId,
                            CompanyName = corp.CompanyName
                        });
                    }
                }
                ViewBag.Corporate = filteredList;

                return View("ManageUDIDMaster", objUDIDMasterModel);
            }

            // Only the rule fields come from the posted model; the audit stamps are set below on
            // the server.
            var UDID = new DynamicUDIDMaster
            {
                RuleId = objUDIDMasterModel.RuleId,
                UDID = objUDIDMasterModel.UDID,
                UDIDValue = objUDIDMasterModel.UDIDValue,
                UDIDSET = objUDIDMasterModel.UDIDSET,
                UDIDSETValue = objUDIDMasterModel.UDIDSETValue
            };

            // Captions are looked up again from the submitted ids, with the same null and missing
            // handling as in ManageUDIDMaster.
            var udidDetail = QCAttributeMasterBL.FetchById(objUDIDMasterModel.UDID ?? 0);
            UDID.UDIDCaption = udidDetail?.CaptionName ?? string.Empty;

            var udidSetDetail = QCAttributeMasterBL.FetchById(objUDIDMasterModel.UDIDSET ?? 0);
            UDID.UDIDSetCaption = udidSetDetail?.CaptionName ?? string.Empty;

            // Modified stamps are written for both new and existing rules; only new rules also get
            // Created stamps.
            UDID.ModifiedOn = DateTime.Now;
            UDID.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
            UDID.ModifiedIPAddress = Utility.GetClientIPAddress();
            UDID.Corporate = objUDIDMasterModel.Corporate;

            // A RuleId of 0 means a new rule, matching the id == 0 path of ManageUDIDMaster.
            if (UDID.RuleId == 0)
            {
                UDID.CreatedOn = DateTime.Now;
                UDID.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                UDID.CreatedIPAddress = Utility.GetClientIPAddress();

                // Any save failure becomes a generic model error and the form is shown again, so
                // the exception text never reaches the user.
                try
                {
                    UDIDMasterBL.Insert(UDID);
                    TempData["successmsg"] = "UDID Master record added successfully.";
                }
                catch (Exception)
                {
                    ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                    return View("ManageUDIDMaster", objUDIDMasterModel);
                }
            }
            else
            {
                try
                {
                    UDIDMasterBL.Update(UDID);
                    TempData["successmsg"] = "UDID Master record updated successfully.";
                }
                catch (Exception)
                {
                    ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                    return View("ManageUDIDMaster", objUDIDMasterModel);
                }
            }
            // Redirecting after a successful save means a browser refresh does not post again, and
            // TempData carries the success message across the redirect.
            return RedirectToAction("Index");
        }


        /// <summary>
        /// The result is plain text: "true" on success, otherwise the exception message, so client
        /// script has to compare against the literal string.
        /// </summary>
        public string ChangeUDIDActivationStatus(bool Status, int id)
        {
            try
            {
                UDIDMasterBL.ChangeActivationStatus(Status, id);
                return "true";

            }
            catch (Exception e)
            {
                return e.Message;
            }
           
        }

        /// <summary>
        /// Uses the same "true"-or-message contract as the activation change, but accepts only POST
        /// requests with a valid anti-forgery token.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public string DeleteUDIDMaster(int id)
        {
            try
            {
                UDIDMasterBL.Delete(id);

                return "true";
            }
            catch (Exception e)
            {

                return e.Message;
            }
            
        }

        /// <summary>
        /// Returns Id/Name pairs so the form can fill the UDID dropdown after a corporate is
        /// chosen.
        /// </summary>
        [HttpGet]
        public JsonResult GetUDIDByCorporate(string corporateId)
        {
            var ObjUDIDList = QCAttributeMasterBL.FetchUDIDByCorporate(corporateId);

            return Json(ObjUDIDList.Select(x => new { Id = x.AttributeId, Name = x.CaptionName }));
        }


        /// <summary>
        /// Also returns CaptionType and DependentUDID, which let the client tell the kind of set
        /// attribute and the UDID it depends on.
        /// </summary>
        [HttpGet]
        public JsonResult GetUDIDSetByCorporate(string corporateId)
        {
            var ObjUDIDList = QCAttributeMasterBL.FetchUDIDSetByCorporate(corporateId);

            return Json(ObjUDIDList.Select(x => new { Id = x.AttributeId, Name = x.CaptionName,CaptionType = x.CaptionType, DependentUDID = x.DependentUDID}));
        }

        #region Import UDID

        /// <summary>
        /// Unlike the other filters, this one counts only active QC attributes and skips null
        /// corporate ids. It passes full corporate objects to the view and also supplies a
        /// sub-agency list.
        /// </summary>
        public ActionResult ManageUDIDMaster_Popup()
        {
            ViewBag.SubAgency = SubAgencyBL.FetchSubAgencyList();

            var corporateList = CorporateBL.FetchCorporateList();

            var qcAttributes = QCAttributeMasterBL.FetchAll().Where(v => v.IsActive == true).ToList();

            ViewBag.Corporate = corporateList.Where(c => qcAttributes.Any(v => v.CorporateId.HasValue && v.CorporateId.Value == c.CorporateId)).ToList();

            var model = new ImportUDIDModel();
            return PartialView("_ImportUDIDMaster", model);
        }

        /// <summary>
        /// This variant uses the same corporate filter as the edit form, where inactive attributes
        /// also count, and it supplies no sub-agency list.
        /// </summary>
        public ActionResult ManageUDIDMaster_Popup1()
        {
            var corporateList = CorporateBL.FetchCorporateList();

            var qcAttributes1 = QCAttributeMasterBL.FetchAll();

            var filteredList = new List<dynamic>();

            foreach (var corp in corporateList)
            {
                if (qcAttributes1.Any(v => v.CorporateId == corp.CorporateId))
                {
                    filteredList.Add(new
                    {
                        CorporateId = corp.CorporateId,
                        CompanyName = corp.CompanyName
                    });
                }
            }
            ViewBag.Corporate = filteredList;

            var model = new ImportUDIDModel();
            return PartialView("_ImportUDIDMaster", model);
        }


        public IActionResult ImportUDIDDataFromCSV(string AppliedTo, string CustomerId, IFormFile ResponseDocument)
        {
            try
            {
                // An empty or missing upload is rejected before anything is written to disk.
                if (ResponseDocument == null || ResponseDocument.Length == 0)
                {
                    return BadRequest("No file uploaded.");
                }

                // A GUID name keeps concurrent uploads from overwriting each other; the original
                // extension is kept.
                var uniqueFileName = "Doc_" + Guid.NewGuid().ToString() + Path.GetExtension(ResponseDocument.FileName);
                // The Replace calls turn "~/UDIDFile/File" into "\UDIDFile\File", and the parts
                // are joined by plain concatenation. For example, a content root of "C:\app\"
                // gives "C:\app\wwwroot\UDIDFile\File".
                var folderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot"+ "~/UDIDFile/File".Replace("~", "").Replace("/", "\\");
                var filePath = Path.Combine(folderPath, uniqueFileName);

                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                // The using block closes the written file before the StreamReader below opens the
                // same path.
                using (var fileStream = System.IO.File.Create(filePath))
                {
                    ResponseDocument.CopyTo(fileStream);
                    fileStream.Flush();
                }

                // Both attribute lists are loaded once for the chosen customer, and all matching
                // below runs against these lists.
                var objDefaultUDIDList = QCAttributeMasterBL.FetchUDIDByCorporateForImport(CustomerId);
                var objUDIDSetList = QCAttributeMasterBL.FetchUDIDSetByCorporateForImport(CustomerId);

                List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();

                using (var reader = new StreamReader(filePath))
                {
                    // The first line is the header. Headers are null only when the file has no
                    // lines, because a blank first line gives one empty header instead.
                    var headerLine = reader.ReadLine();
                    var headers = headerLine?.Split(',').Select(h => h.Trim()).ToArray();

                    if (headers == null)
                        return BadRequest("Empty or invalid CSV format");

                    while (!reader.EndOfStream)
                    {
                        var line = reader.ReadLine();

                        // Blank lines are skipped. Splitting ignores quotes, so a value that
                        // contains a comma gives more fields than there are headers and the row is
                        // dropped without an error.
                        if (string.IsNullOrWhiteSpace(line))
                            continue;

                        var values = line.Split(',');

                        if (values.Length != headers.Length)
                            continue;

                        // Case-insensitive keys let "record key" or "UDEF TYPE" headers match; if
                        // two columns share a header, the later one wins.
                        var row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                        for (int i = 0; i < headers.Length; i++)
                        {
                            row[headers[i]] = values[i].Trim();
                        }

                        rows.Add(row);
                    }
                }

                // Each Record Key forms one record, and its rows are separate Udef Type/Udef Data
                // pairs; rows without the column or with an empty key are dropped.
                var groupedByRecordKey = rows.GroupBy(r => r.TryGetValue("Record Key", out var key) ? key : null)
                                            .Where(g => !string.IsNullOrEmpty(g.Key));

                var udidMasterList = new List<DynamicUDIDMaster>();

                foreach (var recordGroup in groupedByRecordKey)
                {
                    // A row is a parent when its Udef Type matches a default UDID by code or
                    // caption, and a child when it matches a UDID-set attribute. One row can be
                    // both.
                    var parentRows = recordGroup.Where(r =>
                        r.TryGetValue("Udef Type", out var udefType) &&
                        objDefaultUDIDList.Any(x => x.UDIDCode.Equals(udefType, StringComparison.OrdinalIgnoreCase)
                                                 || x.CaptionName.Equals(udefType, StringComparison.OrdinalIgnoreCase))).ToList();

                    var childRows = recordGroup.Where(r =>
                        r.TryGetValue("Udef Type", out var udefType) &&
                        objUDIDSetList.Any(x => x.UDIDCode.Equals(udefType, StringComparison.OrdinalIgnoreCase)
                                                 || x.CaptionName.Equals(udefType, StringComparison.OrdinalIgnoreCase))).ToList();

                    foreach (var udidRow in parentRows)
                    {
                        if (udidRow.TryGetValue("Udef Type", out var parentType) &&
                            udidRow.TryGetValue("Udef Data", out var parentValue))
                        {
                            var parentUDID = objDefaultUDIDList.FirstOrDefault(x => x.UDIDCode.Equals(parentType, StringComparison.OrdinalIgnoreCase)
                                                                                      || x.CaptionName.Equals(parentType, StringComparison.OrdinalIgnoreCase));

                            // When parentUDID is null the loop below is empty anyway, because it
                            // filters on the same condition; every matching attribute is visited,
                            // not only the first.
                            if (parentUDID != null)
                            {
                                foreach (var parentUDIDX in objDefaultUDIDList.Where(x => x.UDIDCode.Equals(parentType, StringComparison.OrdinalIgnoreCase)
                                                                                         || x.CaptionName.Equals(parentType, StringComparison.OrdinalIgnoreCase)))
                                {
                                    // A DynamicDropdown parent also becomes a standalone set rule
                                    // that has the parent attribute as UDIDSET and no UDID.
                                    if (parentUDIDX.CaptionType == "DynamicDropdown")
                                    {
                                        udidMasterList.Add(new DynamicUDIDMaster
                                        {
                                            UDIDSET = Convert.ToInt32(parentUDIDX.AttributeId),
                                            UDIDSETValue = parentValue,
                                            Corporate = CustomerId,
                                            IsActive = true
                                        });
                                    }

                                    foreach (var childRow in childRows)
                                    {
                                        if (childRow.TryGetValue("Udef Type", out var childType) &&
                                            childRow.TryGetValue("Udef Data", out var childValue))
                                        {
                                            // Skips pairing a row with itself. For example, a
                                            // parent "Dept"/"Sales" ignores a child "Dept"/"Sales"
                                            // but pairs with "Dept"/"HR".
                                            if (!parentType.Equals(childType, StringComparison.OrdinalIgnoreCase) ||
                                                !parentValue.Equals(childValue, StringComparison.OrdinalIgnoreCase))
                                            {
                                                foreach (var childUDID in objUDIDSetList.Where(x => x.UDIDCode.Equals(childType, StringComparison.OrdinalIgnoreCase)
                                                                                                 || x.CaptionName.Equals(childType, StringComparison.OrdinalIgnoreCase)))
                                                {
                                                    // DynamicDropdown children are added again for every
                                                    // parent row and attribute, which creates repeats
                                                    // that the distinct step below removes.
                                                    if (childUDID.CaptionType == "DynamicDropdown")
                                                    {
                                                        udidMasterList.Add(new DynamicUDIDMaster
                                                        {
                                                            UDIDSET = Convert.ToInt32(childUDID.AttributeId),
                                                            UDIDSETValue = childValue,
                                                            Corporate = CustomerId,
                                                            IsActive = true
                                                        });
                                                    }
                                                    else if (childUDID.DependentUDID == parentUDIDX.AttributeId)
                                                    {
                                                        udidMasterList.Add(new DynamicUDIDMaster
                                                        {
                                                            UDID = Convert.ToInt32(childUDID.DependentUDID),
                                                            UDIDCaption = parentUDIDX.CaptionName,
                                                            UDIDValue = parentValue,
                                                            UDIDSET = Convert.ToInt32(childUDID.AttributeId),
                                                            UDIDSetCaption = childUDID.CaptionName,
                                                            UDIDSETValue = childValue,
                                                            Corporate = CustomerId,
                                                            IsActive = true
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // ConditionalTextBox sets leave UDIDSETValue out of the key, so only one value is
                // kept per corporate, UDID, UDID value and set. For example, set 9 with values "A"
                // then "B" for UDID 7 "Sales " and "sales" keeps only "A". Values are compared
                // trimmed and lower-cased, and each rule costs one attribute lookup in each of the
                // two filters.
                var distinctConditionalTextBox = udidMasterList.Where(x => QCAttributeMasterBL.FetchById(Hotel_Search_WS.ToInt(x.UDIDSET))?.CaptionType == "ConditionalTextBox")
                    .GroupBy(x => new {
                        x.Corporate,
                        x.UDID,
                        UDIDValue = x.UDIDValue?.Trim().ToLower(),
                        x.UDIDSET
                    })
                    .Select(g => g.First());

                // All other sets also include the set value in the key, so distinct values for one
                // UDID are all kept.
                var distinctOtherTextBox = udidMasterList.Where(x => QCAttributeMasterBL.FetchById(Hotel_Search_WS.ToInt(x.UDIDSET))?.CaptionType != "ConditionalTextBox")
                    .GroupBy(x => new {
                        x.Corporate,
                        x.UDID,
                        UDIDValue = x.UDIDValue?.Trim().ToLower(),
                        x.UDIDSET,
                        UDIDSETValue = x.UDIDSETValue?.Trim().ToLower()
                    })
                    .Select(g => g.First());

                // The ConditionalTextBox rules come first in the result, so the order no longer
                // follows the CSV.
                udidMasterList = distinctConditionalTextBox.Concat(distinctOtherTextBox).ToList();

                // The whole list, even an empty one, goes to a single bulk call.
                UDIDMasterBL.InsertOrUpdateBulkUDIDMaster(udidMasterList);

                return Ok("Success");
            }
            catch (Exception ex)
            {
                // Any failure, file I/O included, comes back as BadRequest with the exception
                // text; the stored upload stays in the folder whether the import succeeds or
                // fails.
                return BadRequest("Problem occurred while inserting UDID data. " + ex.Message);
            }
        }


        #endregion
    }
}
