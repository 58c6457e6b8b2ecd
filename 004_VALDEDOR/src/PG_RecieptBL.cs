using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;

namespace VALDEDOR
{
    /// <summary>
    /// Receipts of payment gateway transactions (table PG_Receipt).
    /// </summary>
    public static class PG_RecieptBL
    {
        /// <summary>
        /// Adds the receipt and returns its new PG_ReceiptId.
        /// </summary>
        public static int Add(PG_Receipt model)
        {
            using (STPEntities db = new STPEntities())
            {
                if (model.CreatedOn == null)
                    model.CreatedOn = DateTime.Now;
                db.PG_Receipt.Add(model);
                db.SaveChanges();
                return model.PG_ReceiptId;
            }
        }

        /// <summary>
        /// Writes the values the model carries onto the stored receipt with its PG_ReceiptId;
        /// a member left null keeps the stored value.
        /// </summary>
        public static void Update(PG_Receipt model)
        {
            using (STPEntities db = new STPEntities())
            {
                var receipt = db.PG_Receipt.Where(c => c.PG_ReceiptId == model.PG_ReceiptId).FirstOrDefault();
                if (receipt == null)
                {
                    Log.Error("PG_RecieptBL.Update: no PG_Receipt " + model.PG_ReceiptId);
                    return;
                }
                foreach (var property in typeof(PG_Receipt).GetProperties().Where(p => p.Name != nameof(PG_Receipt.PG_ReceiptId)))
                {
                    var value = property.GetValue(model);
                    if (value != null)
                        property.SetValue(receipt, value);
                }
                db.SaveChanges();
            }
        }

        public static PG_Receipt FetchById(int PG_ReceiptId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.PG_Receipt.Where(c => c.PG_ReceiptId == PG_ReceiptId).FirstOrDefault();
            }
        }

        /// <summary>
        /// The latest receipt of the search; null when it has none.
        /// </summary>
        public static PG_Receipt FetchLastReceiptBySearchId(int SearchId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.PG_Receipt.Where(c => c.SearchId == SearchId).OrderByDescending(c => c.PG_ReceiptId).FirstOrDefault();
            }
        }
    }
}
