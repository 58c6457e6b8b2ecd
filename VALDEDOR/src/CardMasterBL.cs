/*
 * Reads, lists, inserts, updates and deletes card types in the CardMaster table. Each method opens
 * its own STPEntities context and disposes it before returning. FetchGridData shapes a page of
 * rows into the JSON shape the grid reads: a total page count, the current page, the record count,
 * and rows of string cells.
 */
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public class CardMasterBL
    {
        /// <summary>
        /// Fetch All CardType Details
        /// </summary>
        /// <returns></returns>
        public static List<MELTAFEN.Models.CardMaster> FetchAll()
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.CardMaster.OrderBy(c => c.CardName).ToList();
            }
        }

        /// <summary>
        /// Fetch CardMaster By Id
        /// </summary>
        /// <returns></returns>
        public static MELTAFEN.Models.CardMaster FetchCardMasterById(Int32 CardId)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // SingleOrDefault gives null when the id is absent and throws if the id appears on
                // more than one row.
                return db.CardMaster.Where(f => f.CardId == CardId).SingleOrDefault();
            }
        }
        /// <summary>
        ///  Featch grid data for card Master
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static JsonResult FetchGridData(TalviNex.GridSettings grid)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                var objTransfer = db.CardMaster;
                int recordCount;
                // GridCommonSettings reports the record count through the out parameter. The
                // paging sum below uses that count together with the returned rows.
                var query = objTransfer.Select(x => new { x.CardId, x.CardName, x.CardCharges, x.PaymentGateWay, x.Is_Payfort })
                    .GridCommonSettings(grid, out recordCount).ToArray();
                return new JsonResult
                (
                    new
                    {
                        total = (int)Math.Ceiling((double)recordCount / grid.PageSize),
                        page = grid.PageIndex,
                        records = recordCount,
                        rows = query.Select(host => new
                        {
                            cell = new[] { host.CardId.ToString(), host.CardName.ToString(),host.CardCharges.ToString(),host.PaymentGateWay.ToString(),host.Is_Payfort.ToString()}
                        }).ToArray()
                    }
                );
            }
        }
        /// <summary>
        /// Fetch Payfort Card
        /// </summary>
        /// <returns></returns>
        public static List<MELTAFEN.Models.CardMaster> FetchPayFortCard()
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // Only cards flagged Is_Payfort are returned, sorted by name.
                return db.CardMaster.Where(c => c.Is_Payfort==true).OrderBy(c => c.CardName).ToList();
            }
        }

       

        /// <summary>
        /// Delete Card Master
        /// </summary>
        /// <param name="CardId"></param>
        public static string Delete(Int32 CardId)
        {
            // The entity is loaded in a separate context that is already disposed, so it is
            // attached to the new context before Remove can mark it deleted.
            var objCardMaster = FetchCardMasterById(CardId);
            if (objCardMaster != null)
            {
                using (var db = new MELTAFEN.Data.STPEntities())
                {
                    db.CardMaster.Attach(objCardMaster);
                    db.CardMaster.Remove(objCardMaster);
                    db.SaveChanges();
                    return "true";
                }
            }
            else
            {
                // The result is the string "false", not a bool, when no card has this id. Nothing
                // is removed in that case.
                return "false";
            }
        }
        /// <summary>
        /// Save New CardType
        /// </summary>
        /// <param name="objCardMaster"></param>
        public static void Insert(MELTAFEN.Models.CardMaster objCardMaster)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                db.CardMaster.Add(objCardMaster);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Update CardType Details
        /// </summary>
        /// <param name="objCardMaster"></param>
        public static void Update(MELTAFEN.Models.CardMaster objCardMaster)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // A null card is ignored and nothing is saved.
                if (objCardMaster != null)
                {
                    db.CardMaster.Update(objCardMaster);
                    db.SaveChanges();
                }
            }
        }
    }
}
