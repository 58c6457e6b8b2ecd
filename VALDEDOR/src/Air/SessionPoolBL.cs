/*
 * Reads and writes SessionPool rows through STPEntities, with each method opening its own context
 * and disposing it before it returns. No state is shared between calls, so returned entities are
 * not tracked by any live context. Delete depends on this: it loads the row with FetchById, then
 * attaches it to a second context to remove it. Reads return null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Air
{
    public static class SessionPoolBL
    {
        /// <summary>
        /// Fetches the session from sessionpool.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public static SessionPool FetchById(int id)
        {
            using (MELTAFEN.Data.STPEntities LorradexDbContext = new MELTAFEN.Data.STPEntities())
            {
                
                // This is a lookup by SessionPoolId; FirstOrDefault yields null for an unknown id.
                return (from m in LorradexDbContext.SessionPool where m.SessionPoolId == id select m).FirstOrDefault();
            }
        }
        public static SessionPool FetchBySessionId(string SessionId)
        {
            using (MELTAFEN.Data.STPEntities LorradexDbContext = new MELTAFEN.Data.STPEntities())
            {

                // Several rows could share a SessionId; FirstOrDefault then takes one of them,
                // with no ordering applied.
                return (from m in LorradexDbContext.SessionPool where m.SessionId == SessionId select m).FirstOrDefault();
            }
        }
        public static spFindSessionID_Result FetchSession(string Supplier,string Type,string Pcc,string SignIn)
        {
            using (MELTAFEN.Data.STPEntities LorradexDbContext = new MELTAFEN.Data.STPEntities())
            {
                // Passes the four strings to the spFindSessionID mapping and keeps only its first
                // row, or null when it returns none.
                return LorradexDbContext.spFindSessionID(Supplier, Type, Pcc, SignIn).FirstOrDefault();
            }
        }
        public static void Insert(SessionPool objSessionPool)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities LorradexDbContext = new MELTAFEN.Data.STPEntities())
                {
                    LorradexDbContext.SessionPool.Add(objSessionPool);
                    LorradexDbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message, not
                // the original exception type.
                throw new Exception(ex.Message);
            }
        }
        public static void UpdateSessionPool(SessionPool objSessionPool)
        {
            using (MELTAFEN.Data.STPEntities LorradexDbContext = new MELTAFEN.Data.STPEntities())
            {
                SessionPool dbResults = objSessionPool;

                // Update marks the whole entity as modified, so every column is written from the
                // passed object, and its SessionPoolId must name an existing row.
                LorradexDbContext.SessionPool.Update(dbResults);

                LorradexDbContext.SaveChanges();
            }
        }

        public static void UpdateSessionState(string SessionId,bool SessionState)
        {
            using (MELTAFEN.Data.STPEntities LorradexDbContext = new MELTAFEN.Data.STPEntities())
            {
                // Sets Allocate to 1 for true and 0 for false on every row with that SessionId.
                // The placeholders become SQL parameters, and a SessionId with no rows updates
                // nothing without error.
                if (SessionState == true)
                {
                    // The date is passed as a DateTime parameter from DateTime.Now, so the stored value
                    // follows the server's local time zone.
                    LorradexDbContext.Database.ExecuteSqlRaw("update SessionPool set Allocate=1,UpdatedDate={0} where SessionId={1}", DateTime.Now, SessionId);
                }
                else
                {
                    LorradexDbContext.Database.ExecuteSqlRaw("update SessionPool set Allocate=0,UpdatedDate={0} where SessionId={1}", DateTime.Now, SessionId);
                }
                // ExecuteSqlRaw has already run its update by this point.
                LorradexDbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes the session pool entry.
        /// </summary>
        /// <param name="Id">The identifier.</param>
        public static void Delete(int Id)
        {

            SessionPool objSessionPool = FetchById(Id);
            if (objSessionPool != null)
            {
                using (MELTAFEN.Data.STPEntities LorradexDbContext = new MELTAFEN.Data.STPEntities())
                {
                    // Attach makes this new context track the entity loaded by FetchById's
                    // disposed context, and Remove then marks it Deleted for SaveChanges.
                    LorradexDbContext.SessionPool.Attach(objSessionPool);
                    LorradexDbContext.SessionPool.Remove(objSessionPool);
                    LorradexDbContext.SaveChanges();
                }
            }

        }
    }


}
