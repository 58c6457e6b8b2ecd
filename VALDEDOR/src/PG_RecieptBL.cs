using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR
{
    /// <summary>The payment gateway receipts (PG_Receipt) of the bookings.</summary>
    public static class PG_RecieptBL
    {
        /// <summary>Adds the receipt, stamped with its creation time; returns its new id.</summary>
        public static int Add(PG_Receipt objPG_Receipt)
        {
            using (var db = new STPEntities())
            {
                objPG_Receipt.CreatedOn = DateTime.Now;
                db.PG_Receipt.Add(objPG_Receipt);
                db.SaveChanges();
                return objPG_Receipt.PG_ReceiptId;
            }
        }

        /// <summary>Records the card (UCCF) approval code and amount on the stored receipt; its other fields stay.</summary>
        public static void Update(PG_Receipt objPG_Receipt)
        {
            using (var db = new STPEntities())
            {
                PG_Receipt stored = db.PG_Receipt.Where(r => r.PG_ReceiptId == objPG_Receipt.PG_ReceiptId).FirstOrDefault();
                if (stored != null)
                {
                    stored.UCCF_ApprovalCode = objPG_Receipt.UCCF_ApprovalCode;
                    stored.UCCF_Amount = objPG_Receipt.UCCF_Amount;
                    db.SaveChanges();
                }
            }
        }

        /// <summary>The receipt by id; null when there is none.</summary>
        public static PG_Receipt FetchById(int PG_ReceiptId)
        {
            using (var db = new STPEntities())
            {
                return db.PG_Receipt.Where(r => r.PG_ReceiptId == PG_ReceiptId).FirstOrDefault();
            }
        }

        /// <summary>The latest receipt of the search; null when there is none.</summary>
        public static PG_Receipt FetchLastReceiptBySearchId(int SearchId)
        {
            using (var db = new STPEntities())
            {
                return db.PG_Receipt.Where(r => r.SearchId == SearchId).OrderByDescending(r => r.PG_ReceiptId).FirstOrDefault();
            }
        }
    }
}
