/*
 * Saves VCC request rows, opening a fresh STPEntities context on each call. One method adds a new
 * request stamped with the current local time and hands back its id. The other later copies the
 * issued card's fields onto that stored row, so a request must already be saved before its card
 * details can be written.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Linq;

namespace VALDEDOR.VCC
{
    public static partial class VCCRequestBL
    {
        /// <summary>Stores a new VCC request (created now) and returns its id.</summary>
        public static int AutoInsertVCCRequestMaster(VCCRequestMaster objVCCRequestMaster)
        {
            using (STPEntities context = new STPEntities())
            {
                objVCCRequestMaster.CreatedOn = DateTime.Now;
                context.VCCRequestMaster.Add(objVCCRequestMaster);
                context.SaveChanges();
                // The id is read after SaveChanges, so it is the value the row has once the insert
                // ran. InsertVCCRequestMaster relies on this same object carrying the id back to
                // its caller.
                return objVCCRequestMaster.VCCRequestId;
            }
        }

        /// <summary>Writes the card the service issued (number, security code, expiry, vendor, provider, purchase id) onto the stored request.</summary>
        public static void UpdateCardDetailsInVCCRequestMaster(VCCRequestMaster objVCCRequestMaster)
        {
            using (STPEntities context = new STPEntities())
            {
                // Single throws when no row, or more than one, has this id, so the update stops
                // before anything is saved. Only the six card fields below are copied, and every
                // other stored column keeps its value.
                VCCRequestMaster stored = context.VCCRequestMaster.Where(t => t.VCCRequestId == objVCCRequestMaster.VCCRequestId).Single();
                stored.CardNo = objVCCRequestMaster.CardNo;
                stored.CardSecurityCode = objVCCRequestMaster.CardSecurityCode;
                stored.CardExpiryDate = objVCCRequestMaster.CardExpiryDate;
                stored.CardVendor = objVCCRequestMaster.CardVendor;
                stored.CardProvider = objVCCRequestMaster.CardProvider;
                stored.PurchaseRequestId = objVCCRequestMaster.PurchaseRequestId;
                context.SaveChanges();
            }
        }
    }
}
