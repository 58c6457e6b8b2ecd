/*
 * Changes and reads the WS_Details settings: ChangeAirSabreServiceUrl rewrites the Sabre service
 * URL, FetchDefault loads the row, and update copies the card payment fee onto it. Each method
 * opens and disposes its own STPEntities context.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using TalviNex;
using ZentaVik;
using MELTAFEN.Data;
using MELTAFEN.Models;
using AdminModel = TalviNex.AdminModel;


namespace VALDEDOR
{
    public static class WS_DetailsBL
    {
        /// <summary>
        /// Reports failure as false rather than throwing. Neither update has a WHERE clause, so
        /// every row changes.
        /// </summary>
        public static bool ChangeAirSabreServiceUrl(bool Is_Cert_Mode)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    if (Is_Cert_Mode)
                    {
                        // EF Core sends {0} to the database as a parameter, not as part of the SQL
                        // text.
                        db.Database.ExecuteSqlRaw("update WS_Details set Sabre_ServiceURL={0}", OBVATOStaticData.ST_Sabre_CERT_ModeURL);
                    }
                    else
                    {
                        db.ExecuteStoreCommand("update WS_Details set Sabre_ServiceURL=''");
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        public static WS_Details FetchDefault()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.WS_Details.SingleOrDefault();
            }
        }

        public static void update(AdminModel.WS_Detail wsModel)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // SingleOrDefault throws if more than one row exists. With no row, wsObj is
                    // null and the assignment below throws; the catch logs that error and rethrows
                    // it with its stack kept.
                    WS_Details wsObj = db.WS_Details.SingleOrDefault();

                    wsObj.Migs_Fees = wsModel.CreditCard_PaymentFees;                    

                    db.SaveChanges();                    
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in update() WS_DetailsBAL", ex);
                throw;
            }
        }
    }
}
