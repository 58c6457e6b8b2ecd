using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    /// <summary>
    /// The UDID value pairs of a corporate (table DynamicUDIDMaster): a value of the UDID (parent
    /// attribute) and the value of the UDID set (child attribute) that goes with it.
    /// </summary>
    public static class UDIDMasterBL
    {
        public static List<DynamicUDIDMaster> FetchAll()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.DynamicUDIDMaster.OrderBy(u => u.RuleId).ToList();
            }
        }

        public static DynamicUDIDMaster FetchById(int RuleId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.DynamicUDIDMaster.Where(u => u.RuleId == RuleId).SingleOrDefault();
            }
        }

        /// <summary>
        /// The first pair that uses the attribute as its UDID or its UDID set; null when none does.
        /// </summary>
        public static DynamicUDIDMaster FetchByUDID(int AttributeId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.DynamicUDIDMaster.Where(u => u.UDID == AttributeId || u.UDIDSET == AttributeId).FirstOrDefault();
            }
        }

        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                var data = db.DynamicUDIDMaster.OrderByDescending(u => u.RuleId).AsQueryable();
                int totalRecords;
                var allData = data.GridCommonSettings(grid, out totalRecords);
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = allData.Select(host => new
                    {
                        host.RuleId,
                        host.Corporate,
                        host.UDID,
                        host.UDIDCaption,
                        host.UDIDValue,
                        host.UDIDSET,
                        host.UDIDSetCaption,
                        host.UDIDSETValue,
                        host.IsActive
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// True when another pair (not RuleId) of the corporate has the same UDID and UDID value
        /// and the same UDID set and value, compared without case or outer blanks. For a UDID set
        /// of caption type ConditionalTextBox the set value is not compared: one pair per parent
        /// value.
        /// </summary>
        public static bool Exists(List<QCAttribute> qcAttributes, List<DynamicUDIDMaster> UDIDs, string Corporate, int UDID, string UDIDValue, int UDIDSET, string UDIDSETValue, int RuleId = 0)
        {
            bool conditionalTextBox = qcAttributes.Any(q => q.AttributeId == UDIDSET && q.CaptionType == "ConditionalTextBox");
            return UDIDs.Any(u => u.RuleId != RuleId
                && u.Corporate == Corporate
                && (u.UDID ?? 0) == UDID
                && Same(u.UDIDValue, UDIDValue)
                && (u.UDIDSET ?? 0) == UDIDSET
                && (conditionalTextBox || Same(u.UDIDSETValue, UDIDSETValue)));
        }

        private static bool Same(string a, string b) =>
            string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        public static void Insert(DynamicUDIDMaster UDID)
        {
            using (STPEntities db = new STPEntities())
            {
                db.DynamicUDIDMaster.Add(UDID);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Stores the pair over the one with its RuleId; the creation details stay as stored.
        /// </summary>
        public static void Update(DynamicUDIDMaster UDID)
        {
            using (STPEntities db = new STPEntities())
            {
                var stored = db.DynamicUDIDMaster.Where(u => u.RuleId == UDID.RuleId).SingleOrDefault();
                if (stored == null)
                {
                    return;
                }
                stored.Corporate = UDID.Corporate;
                stored.UDID = UDID.UDID;
                stored.UDIDCaption = UDID.UDIDCaption;
                stored.UDIDValue = UDID.UDIDValue;
                stored.UDIDSET = UDID.UDIDSET;
                stored.UDIDSetCaption = UDID.UDIDSetCaption;
                stored.UDIDSETValue = UDID.UDIDSETValue;
                stored.IsActive = UDID.IsActive ?? stored.IsActive;
                stored.ModifiedBy = UDID.ModifiedBy;
                stored.ModifiedOn = UDID.ModifiedOn ?? DateTime.Now;
                stored.ModifiedIPAddress = UDID.ModifiedIPAddress;
                db.SaveChanges();
            }
        }

        public static void ChangeActivationStatus(bool Status, int RuleId)
        {
            using (STPEntities db = new STPEntities())
            {
                db.ExecuteStoreCommand("update DynamicUDIDMaster set IsActive={0} where RuleId={1}", new object[] { Status, RuleId });
            }
        }

        public static void Delete(int RuleId)
        {
            using (STPEntities db = new STPEntities())
            {
                var stored = db.DynamicUDIDMaster.Where(u => u.RuleId == RuleId).SingleOrDefault();
                if (stored != null)
                {
                    db.DynamicUDIDMaster.Remove(stored);
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Imported pairs: a pair that Exists would find stored (same corporate, UDID and values;
        /// for a ConditionalTextBox set any set value) updates that one; any other is added.
        /// </summary>
        public static void InsertOrUpdateBulkUDIDMaster(List<DynamicUDIDMaster> udidMasterList)
        {
            using (STPEntities db = new STPEntities())
            {
                var stored = db.DynamicUDIDMaster.ToList();
                var conditionalTextBoxes = db.QCAttribute.Where(q => q.CaptionType == "ConditionalTextBox").Select(q => q.AttributeId).ToList();
                foreach (var item in udidMasterList)
                {
                    var match = stored.FirstOrDefault(u => u.Corporate == item.Corporate && u.UDID == item.UDID && Same(u.UDIDValue, item.UDIDValue) && u.UDIDSET == item.UDIDSET
                        && (conditionalTextBoxes.Contains(item.UDIDSET ?? 0) || Same(u.UDIDSETValue, item.UDIDSETValue)));
                    if (match != null)
                    {
                        match.UDIDSETValue = item.UDIDSETValue;
                        match.UDIDCaption = item.UDIDCaption ?? match.UDIDCaption;
                        match.UDIDSetCaption = item.UDIDSetCaption ?? match.UDIDSetCaption;
                        match.IsActive = item.IsActive ?? match.IsActive;
                        match.ModifiedOn = DateTime.Now;
                    }
                    else
                    {
                        item.CreatedOn = item.CreatedOn ?? DateTime.Now;
                        db.DynamicUDIDMaster.Add(item);
                        stored.Add(item);
                    }
                }
                db.SaveChanges();
            }
        }
    }
}
