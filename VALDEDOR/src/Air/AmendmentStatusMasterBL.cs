/*
 * Persists rows of AmendmentStatusMaster, opening a new STPEntities context for each call. Insert
 * and Update first stamp the row with the current user name, the local time and the client IP
 * through Stamp, then save. Delete looks the row up by id and does nothing when it is absent.
 * FetchById hands the read over to AmendmentStatusBL.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Linq;

namespace VALDEDOR.Air
{
    /// <summary>
    /// Adds, changes and removes the amendment types of table AmendmentStatusMaster.
    /// </summary>
    public static class AmendmentStatusMasterBL
    {
        public static AmendmentStatusMaster FetchById(int AmendmentID)
        {
            return AmendmentStatusBL.fetchAmendmentStatusMasterbyID(AmendmentID);
        }

        public static void Insert(AmendmentStatusMaster objAmendmentStatus)
        {
            using (var _db = new STPEntities())
            {
                // Stamp runs before Add so the audit fields are part of the saved insert.
                Stamp(objAmendmentStatus);
                _db.AmendmentStatusMaster.Add(objAmendmentStatus);
                _db.SaveChanges();
            }
        }

        public static void Update(AmendmentStatusMaster objAmendmentStatus)
        {
            using (var _db = new STPEntities())
            {
                // Update stamps the passed object itself, so the caller's instance also carries
                // the new audit values afterwards.
                Stamp(objAmendmentStatus);
                _db.AmendmentStatusMaster.Update(objAmendmentStatus);
                _db.SaveChanges();
            }
        }

        public static void Delete(int AmendmentID)
        {
            using (var _db = new STPEntities())
            {
                // SingleOrDefault throws if more than one row shares the id; a missing id leaves
                // the table unchanged and SaveChanges is skipped.
                var amendment = _db.AmendmentStatusMaster.SingleOrDefault(a => a.AmendmentID == AmendmentID);
                if (amendment != null)
                {
                    _db.AmendmentStatusMaster.Remove(amendment);
                    _db.SaveChanges();
                }
            }
        }

        private static void Stamp(AmendmentStatusMaster objAmendmentStatus)
        {
            // The audit values are the current request's user name, the local clock (DateTime.Now,
            // not UTC) and Utility.GetClientIPAddress.
            objAmendmentStatus.Modifyby = HttpContextHelper.Current.User.Identity.Name;
            objAmendmentStatus.ModifyOn = DateTime.Now;
            objAmendmentStatus.ModifyIP = Utility.GetClientIPAddress();
        }
    }
}
