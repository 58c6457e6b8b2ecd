/*
 * Manages amendment statuses and booking modification requests stored in the STPEntities database.
 * FetchGridData and ModificationRequest both narrow the AmendmentStatusMaster rows by audience. A
 * null Corporateids or Subagencyids list means the status applies to everyone; otherwise the
 * customer id must appear wrapped in '#' delimiters, and B2C visibility depends on the two B2C
 * flags. ModificationRequest builds the form model whose Statuslist values are AmendmentID
 * strings, and InsertBookingModification later parses the chosen value back into StatusID. The
 * three Change methods each toggle one flag and stamp the modifier name, time and client IP.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.DynamicDropdown;
using VALDEDOR.Visa;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VALDEDOR.Air
{
    public static class AmendmentStatusBL
    {
        /// <summary>
        /// Builds the JSON for a paged grid. AppliedTo chooses the audience filter. Corporate and
        /// SubAgency also need a non-empty CustomerId; without one the query stays unfiltered, as
        /// it does for any other AppliedTo value.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            using (var db = new STPEntities())
            {
                var data = db.AmendmentStatusMaster.AsQueryable();
                if (!String.IsNullOrEmpty(AppliedTo))
                {
                    if (!String.IsNullOrEmpty(CustomerId) && AppliedTo == "Corporate")
                    {
                        // Ids are stored as a '#'-delimited list, so searching for "#12#" matches
                        // "#5#12#" but not "#123#". A null list means the status applies to every
                        // corporate.
                        data = data.Where(d => d.Corporateids == null || d.Corporateids.Contains("#" + CustomerId + "#"));
                    }
                    else if (!String.IsNullOrEmpty(CustomerId) && AppliedTo == "SubAgency")
                    {
                        data = data.Where(d => d.Subagencyids == null || d.Subagencyids.Contains("#" + CustomerId + "#"));
                    }
                    else if (AppliedTo == "B2C")
                    {
                        // B2C shows a status if either login flag is set.
                        data = data.Where(d => d.IsB2CAllowWithLogin == true || d.IsB2CAllowWithoutLogin == true);
                    }
                }
                int cnt;
                // GridCommonSettings applies the grid settings to the query and returns the total
                // matching count through cnt.
                var source = data.GridCommonSettings(grid, out cnt);
                // All amendment types are loaded once and looked up in memory for each row below.
                var AmendmentType = AmendmentTypeBL.FetchAll();
                // TotalPages rounds up, so 45 records with PageSize 10 give 5 pages.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)cnt / grid.PageSize),
                    CurrentPageIndex = grid.PageIndex,
                    totalRecords = cnt,
                    Items = (from host in source
                             select new
                             {
                                 // The AmendmentTypeID property below carries the matching type's
                                 // Name, not its id. It is an empty string when no type matches
                                 // host.AmendmentTypeID.
                                 AmendmentID = host.AmendmentID,
                                 AmendmentTypeID = (AmendmentType.FirstOrDefault(x => x.AmendmentId == host.AmendmentTypeID)?.Name ?? ""),
                                 AmendmentType = host.AmendmentType,
                                 AmendmentDisplayName = host.AmendmentDisplayName,
                                 IsB2CAllowWithLogin = host.IsB2CAllowWithLogin,
                                 IsB2CAllowWithoutLogin = host.IsB2CAllowWithoutLogin,

                                 IsActive = host.IsActive

                             }).ToArray()
                });
            }
        }

        /// <summary>
        /// Builds the modification form model for the current visitor. Session keys decide the
        /// audience: a corporate customer id wins over a sub-agency id. With neither, the visitor
        /// is treated as B2C, split by whether a user session exists. Convert.ToInt32 throws if the
        /// stored id is not numeric.
        /// </summary>
        public static BookingModificationRequest ModificationRequest()
        {
            BookingModificationRequest _objCancelRequest = new BookingModificationRequest();

            string corporateType = string.Empty;
            string Applyid = string.Empty;
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            int CSId = 0;
            string CSType = string.Empty;
            if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_Corporate_CustomerID.ToString()) != null)
            {
                CSId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_Corporate_CustomerID.ToString()));
                CSType = "Corporate";
            }
            else if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_SubAgency_CustomerId.ToString()) != null)
            {
                CSId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_SubAgency_CustomerId.ToString()));
                CSType = "SubAgency";
            }
            var _lstAmendments = new List<SelectListItem>();
            // A stored id of 0 counts as no customer and falls through to the B2C branch.
            if (CSId != 0)
            {
                corporateType = CSType;
                Applyid = CSId.ToString();
            }

            using (STPEntities _db = new STPEntities())
            {
                // Only active statuses are offered. ToList loads the whole table first, so the
                // filters below run in memory.
                var result = _db.AmendmentStatusMaster.ToList().Where(x => x.IsActive == true);
                if (corporateType == "Corporate")
                {
                    // Each option's Value is the AmendmentID as text, which
                    // InsertBookingModification later reads back from Statusname.
                    _lstAmendments = result.Where(x => x.Corporateids == null || x.Corporateids.Contains("#" + Applyid + "#")).Select(x => new SelectListItem() { Value = x.AmendmentID.ToString(), Text = x.AmendmentType }).ToList();
                }
                else if (corporateType == "SubAgency")
                {
                    _lstAmendments = result.Where(x => x.Subagencyids == null || x.Subagencyids.Contains("#" + Applyid + "#")).Select(x => new SelectListItem() { Value = x.AmendmentID.ToString(), Text = x.AmendmentType }).ToList();
                }
                else
                {
                    // Anonymous visitors see statuses allowed without login; signed-in users see
                    // those allowed with login.
                    if (user == null)
                    {
                        _lstAmendments = result.Where(x => x.IsB2CAllowWithoutLogin).Select(x => new SelectListItem() { Value = x.AmendmentID.ToString(), Text = x.AmendmentType }).ToList();
                    }
                    else
                    {
                        _lstAmendments = result.Where(x => x.IsB2CAllowWithLogin).Select(x => new SelectListItem() { Value = x.AmendmentID.ToString(), Text = x.AmendmentType }).ToList();
                    }
                }

            }
            _objCancelRequest.Statuslist = _lstAmendments;

            var ServiceTypelist = DynamicDropdownBL.FetchDropdownValueByNameForVisa(En_DropdownType.Booking_ServiceType.ToString());
            // Service type options display the dropdown's Value text and post its
            // MasterLanguageId.
            _objCancelRequest.ServiceTypelist = ServiceTypelist.Select(s => new SelectListItem
            {
                Text = s.Value,
                Value = s.MasterLanguageId.ToString()
            }).ToList();
            return _objCancelRequest;
        }

        /// <summary>
        /// Returns the status with this id, or null when none exists or the query throws.
        /// </summary>
        public static AmendmentStatusMaster fetchAmendmentStatusMasterbyID(int id)
        {
            using (var db = new STPEntities())
            {
                try
                {

                    return db.AmendmentStatusMaster.Where(x => x.AmendmentID == id).FirstOrDefault();
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Stores an optional attachment, then inserts one BookingModificationRequest row. Because
        /// the extension is lowercased, a ".exe" file in any letter case is not stored, and the row
        /// is still saved with a null AttachmentPath. Exceptions are rethrown unchanged, so a
        /// failed file copy means no row is inserted.
        /// </summary>
        public static void InsertBookingModification(BookingModificationRequest obj, IFormFile AttachmentFile)
        {
            try
            {
                string _fileName = null;
                if (AttachmentFile != null && AttachmentFile.Length > 0)
                {
                    string _extension = Path.GetExtension(AttachmentFile.FileName).ToLower();
                    if (_extension != ".exe")
                    {
                        var _uploads = Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "Uploads", "BookingModification");
                        if (!Directory.Exists(_uploads))
                        {
                            Directory.CreateDirectory(_uploads);
                        }
                        // A new GUID names the stored file, so uploads with the same original name
                        // do not overwrite each other. Only this name, not the folder, goes into
                        // AttachmentPath.
                        _fileName = Guid.NewGuid().ToString() + _extension;
                        using (var fileStream = new FileStream(Path.Combine(_uploads, _fileName), FileMode.Create))
                        {
                            AttachmentFile.CopyTo(fileStream);
                        }
                    }
                }
                // The posted view model is copied into the MELTAFEN.Models entity of the same
                // name.
                MELTAFEN.Models.BookingModificationRequest _objCanc = new MELTAFEN.Models.BookingModificationRequest();
                _objCanc.Ticketno = obj.Ticketno;
                _objCanc.TimeStemp = DateTime.Now;
                _objCanc.Remark = obj.Remark;
                _objCanc.Superpnrno = obj.SuperPnrno.ToString();
                // Statusname holds the selected AmendmentID as text. int.Parse throws on an empty
                // or non-numeric value, and the exception reaches the caller.
                _objCanc.StatusID = int.Parse(obj.Statusname);
                _objCanc.CommentBy = obj.Commentby;
                _objCanc.RequestOwner = obj.RequestOwner;
                _objCanc.AttachmentPath = _fileName;
                _objCanc.ServiceTypeId = obj.ServiceTypeId;
                _objCanc.RequestToId = obj.RequestToId;
                _objCanc.Action = obj.Action;
                using (var _db = new STPEntities())
                {
                    _db.BookingModificationRequest.Add(_objCanc);
                    _db.SaveChanges();
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns all requests for one super PNR: an empty list when none exist, or null if the
        /// query throws.
        /// </summary>
        public static List<MELTAFEN.Models.BookingModificationRequest> BookingModificationBySuperPNR(string Superpnrno)
        {
            List<MELTAFEN.Models.BookingModificationRequest> _lst = null;
            try
            {
                using (var _db = new STPEntities())
                {
                    _lst = _db.BookingModificationRequest.Where(x => x.Superpnrno == Superpnrno).ToList();
                }
            }
            catch
            {
                return null;
            }
            return _lst;

        }

        /// <summary>
        /// Returns the requests whose StatusID equals id, so id is an AmendmentID. Null signals a
        /// query failure; an empty list means no matches.
        /// </summary>
        public static List<MELTAFEN.Models.BookingModificationRequest> GetBookingModificationRequest(int id)
        {
            List<MELTAFEN.Models.BookingModificationRequest> _lst = null;
            try
            {
                using (var _db = new STPEntities())
                {
                    _lst = _db.BookingModificationRequest.Where(x => x.StatusID == id).ToList();
                }
            }
            catch
            {
                return null;
            }
            return _lst;

        }
        /// <summary>
        /// Sets IsActive and the audit fields of one status. SingleOrDefault throws if more than
        /// one row shares the id, and nothing changes when none matches. Inactive statuses drop out
        /// of ModificationRequest's list but still appear in FetchGridData.
        /// </summary>
        public static void ChangeAmendmentActivationStatus(bool Status, int AmendmentID)
        {
            using (var _db = new STPEntities())
            {
                var _CheckForBlockDay = _db.AmendmentStatusMaster.SingleOrDefault(a => a.AmendmentID == AmendmentID);
                if (_CheckForBlockDay != null)
                {
                    _CheckForBlockDay.IsActive = Status;
                    // The modifier name comes from the current request's user identity.
                    _CheckForBlockDay.Modifyby = HttpContextHelper.Current.User.Identity.Name;
                    _CheckForBlockDay.ModifyOn = DateTime.Now;
                    _CheckForBlockDay.ModifyIP = Utility.GetClientIPAddress();
                    _db.AmendmentStatusMaster.Update(_CheckForBlockDay);
                    _db.SaveChanges();
                }
                _db.SaveChanges();
            }
        }

        /// <summary>
        /// Follows the same pattern for the flag ModificationRequest checks for signed-in B2C
        /// users.
        /// </summary>
        public static void ChangeB2CAllowWithLoginStatus(bool Status, int AmendmentID)
        {
            using (var _db = new STPEntities())
            {
                var _CheckForBlockDay = _db.AmendmentStatusMaster.SingleOrDefault(a => a.AmendmentID == AmendmentID);
                if (_CheckForBlockDay != null)
                {
                    _CheckForBlockDay.IsB2CAllowWithLogin = Status;
                    _CheckForBlockDay.Modifyby = HttpContextHelper.Current.User.Identity.Name;
                    _CheckForBlockDay.ModifyOn = DateTime.Now;
                    _CheckForBlockDay.ModifyIP = Utility.GetClientIPAddress();
                    _db.AmendmentStatusMaster.Update(_CheckForBlockDay);
                    _db.SaveChanges();
                }
                _db.SaveChanges();
            }
        }

        /// <summary>
        /// Follows the same pattern for the flag that governs anonymous B2C visitors in
        /// ModificationRequest.
        /// </summary>
        public static void ChangeB2CAllowWithoutLoginStatus(bool Status, int AmendmentID)
        {
            using (var _db = new STPEntities())
            {
                var _CheckForBlockDay = _db.AmendmentStatusMaster.SingleOrDefault(a => a.AmendmentID == AmendmentID);
                if (_CheckForBlockDay != null)
                {
                    _CheckForBlockDay.IsB2CAllowWithoutLogin = Status;
                    _CheckForBlockDay.Modifyby = HttpContextHelper.Current.User.Identity.Name;
                    _CheckForBlockDay.ModifyOn = DateTime.Now;
                    _CheckForBlockDay.ModifyIP = Utility.GetClientIPAddress();
                    _db.AmendmentStatusMaster.Update(_CheckForBlockDay);
                    _db.SaveChanges();
                }
                _db.SaveChanges();
            }
        }
    }

}
