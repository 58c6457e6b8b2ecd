/*
 * Serves the admin screens for CMS pages: a grid listing, a create/edit form, delete and an
 * activation toggle, with storage done through PagesBAL. The POST of ManagePages lower-cases the
 * key name and trims its trailing hyphens before checking it. It then rejects a new page whose
 * name is already used in the same language, and swaps a clashing key for one from NextFreeKey
 * before saving. Status text travels in TempData, and the form's dropdown lists go into ViewBag
 * again on each path that re-renders it.
 */
#nullable disable
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.CMS;
using VALDEDOR.DynamicDropdown;
using TalviNex;
using MELTAFEN.Models;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class PagesController : AdminBaseController
    {
        #region Actions

        public ActionResult Index()
        {
            return View("Index");
        }

        public JsonResult GetPagesData(GridSettings grid)
        {
            return new PagesBAL().FetchPagesData(grid);
        }

        public ActionResult ManagePages(int pageid = 0)
        {
            ViewBag.PageNameList = DynamicDropdownBL.FetChDropdownValueByName(En_DropdownType.PageName.ToString());
            ViewBag.Language = new PagesBAL().FetchLanguage();

            Cms_Pages objpage = new Cms_Pages();
            if (pageid == 0)
            {
                // New pages start inactive and must be switched on separately.
                objpage.IsActive = false;
            }
            else
            {
                objpage = new PagesBAL().FetchById(pageid);
                objpage.PageName = objpage.PageName;
            }
            return View("ManagePages", objpage);
        }

        [HttpPost]
        public ActionResult ManagePages(Cms_Pages objpage)
        {
            try
            {
                Cms_Pages objnamecheck = new Cms_Pages();
                objnamecheck.LanguageId = objpage.LanguageId;


                if (objpage.KeyName != null)
                {
                    // For example "About-Us--" becomes "about-us"; only trailing hyphens go,
                    // leading ones stay.
                    objpage.KeyName = objpage.KeyName.ToLower();
                    objpage.KeyName = objpage.KeyName.TrimEnd(new Char[] { '-' });
                }

                objnamecheck.PageName = objpage.PageName;
                // This counts other pages, in any language, whose key contains the new key as a
                // substring, so "about" also counts "about-team". A null key makes Contains throw,
                // which lands in the catch.
                var _keyname = new PagesBAL().SelectAll().Where(c => c.KeyName.Contains(objpage.KeyName) && c.PageId != objpage.PageId).Count();
                // Name clashes are counted only within the same language, so one page name can
                // exist once per language.
                var _success = new PagesBAL().SelectAll().Where(c => c.PageName == objpage.PageName && c.PageId != objpage.PageId && c.LanguageId==  objpage.LanguageId).Count();

                if (objpage.PageId == 0)
                {
                    if (_success == 0)
                    {
                        if (_keyname != 0)
                        {
                            // The count sets the start number handed on: a count of 1 passes 1,
                            // while a count of 3 passes 4.
                            if (_keyname == 1)
                            {
                                objpage.KeyName = NextFreeKey(objpage.KeyName, _keyname, objpage.PageId);
                            }
                            else
                            {
                                objpage.KeyName = NextFreeKey(objpage.KeyName, _keyname + 1, objpage.PageId);
                            }
                        }

                        new PagesBAL().Add(objpage);
                        TempData["successmsg"] = "Page is added successfully.";
                    }
                    else
                    {
                        TempData["errormsg"] = "Page Name already exists.";

                        // ViewBag does not survive the request, so the lists are loaded again
                        // before the form is shown with the posted values.
                        ViewBag.PageNameList = DynamicDropdownBL.FetChDropdownValueByName(En_DropdownType.PageName.ToString());
                        ViewBag.Language = new PagesBAL().FetchLanguage();

                        return View(objpage);

                    }
                }
                else
                {
                    // Edits skip the page-name check and only adjust the key.
                    if (_keyname != 0)
                    {
                        if (_keyname == 1)
                        {
                            objpage.KeyName = NextFreeKey(objpage.KeyName, _keyname, objpage.PageId);
                        }
                        else
                        {
                            objpage.KeyName = NextFreeKey(objpage.KeyName, _keyname + 1, objpage.PageId);
                        }
                    }
                    new PagesBAL().Edit(objpage);
                    TempData["successmsg"] = "Page is updated successfully.";
                }

                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;

                ViewBag.PageNameList = DynamicDropdownBL.FetChDropdownValueByName(En_DropdownType.PageName.ToString());
                ViewBag.Language = new PagesBAL().FetchLanguage();

                return View(objpage);
            }
        }

        /// <summary>
        /// Returns "true" on success or the exception message, which callers must treat as failure.
        /// </summary>
        public string DeletePages(int pageid)
        {
            try
            {
                new PagesBAL().Delete(pageid);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Loads the whole page, changes only IsActive and saves it all back, answering "true" or
        /// "false".
        /// </summary>
        public string ChangePagesActivation(int pageid, bool status)
        {
            try
            {
                Cms_Pages objLMS = new PagesBAL().FetchById(pageid);
                objLMS.IsActive = status;
                new PagesBAL().Edit(objLMS);

                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        public JsonResult Is_Key_Available(string keyname, int pageid)
        {
            return new PagesBAL().Is_Key_Available(keyname, pageid);
        }

        /// <summary>
        /// Hands the shared helper the key, the start number and the keys of every page except this
        /// one, so the page's own key never counts as taken.
        /// </summary>
        private string NextFreeKey(string keyName, int start, int pageId)
        {
            return ZendeFen.Classes.CommonHelper.NextFreeKey(keyName, new PagesBAL().SelectAll().Where(c => c.PageId != pageId).Select(c => c.KeyName).ToList(), start);
        }


        #endregion
    }
}
