/*
 * Provides static data access for operations statement records, opening a new STPEntities context
 * in each method and disposing it before returning, so no entity stays tracked between calls.
 * Reads and writes log failures and rethrow them. Delete gets its record through FetchById and
 * then attaches that detached result to a fresh context to remove it. FetchGridData builds a paged
 * JSON payload from approval levels, narrowed to the current user's linked corporates when the
 * session account type is CRC.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Text;

namespace VALDEDOR.PolicyOperations
{
    public static class OperationsStatementBL
    {
        public static List<OperationsStatement> FetchAll()
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.OperationsStatement.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll OperationsStatementBL", ex);
                throw;
            }
        }
        public static OperationsStatement FetchById(int OperationId)
        {
            try
            {
                using (STPEntities cont = new STPEntities())
                {
                    // SingleOrDefault returns null when no row has this OperationId and throws
                    // when more than one does; that exception is logged and rethrown below.
                    return cont.OperationsStatement.Where<OperationsStatement>(l => l.OperationId == OperationId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchById OperationId " + OperationId + " OperationsStatementBL", ex);
                throw;
            }
        }
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities context = new STPEntities())
            {
                var ApprovalLevels = context.ApprovalLevel.OrderBy(c => c.ApprovalLevelName).AsQueryable();
                // A missing Account_Type session value is treated as an empty string, so only a
                // value equal to CRC in any letter case, such as crc, turns on the corporate
                // filter.
                if ((STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.Account_Type.ToString()) == null ? "" : STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.Account_Type.ToString()).ToString().ToUpper()) == "CRC")
                {
                    int UserId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserID.ToString()));
                    List<Int32> lstCorp = context.Corporate_User_Link.Where(u => u.UserId == UserId).Select(c => c.CorporateId).ToList();
                    // Keeps only approval levels whose CorporateId is among the corporates linked
                    // to the user; the IDs are gathered into a list first, so the filter compares
                    // against a fixed set.
                    ApprovalLevels = ApprovalLevels.Where(c => lstCorp.Contains(c.CorporateId.Value)).AsQueryable();
                }
                int totalRecords;
                // GridCommonSettings returns the rows to show for the grid's settings and reports
                // through totalRecords the count used for the page total.
                var Result = ApprovalLevels.GridCommonSettings(grid, out totalRecords);
                // The page count rounds up, so 45 records with a PageSize of 20 give 3 pages.
                // CompanyName is looked up per row through CorporateBL only when IsMainAgency is
                // null or false; main agencies get an empty string.
                var JsonData = new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,

                    rows = (Result.Select((host) => new
                    {
                        LevelId = host.LevelId,
                        LevelNo = host.LevelNo,
                        ApprovalLevelName = host.ApprovalLevelName,
                        CompanyName = host.IsMainAgency == null || host.IsMainAgency == false ? VALDEDOR.Users.CorporateBL.FetchselectedCorporate(host.CorporateId.Value).CompanyName : "",
                        AllowLPO = host.AllowLPO,
                        AllowHigherApproval = host.AllowHigherApproval,
                        AllowSamelevelApproval = host.AllowSamelevelApproval


                    }).ToArray())

                };
                return new JsonResult(JsonData);
            }
        }
        /// <summary>
        /// Copies the incoming fields onto a new record and then adds that
        /// object to the context. Any exception is logged and rethrown.
        /// </summary>
        public static void Add(OperationsStatement objOperations)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Only these eight fields are taken from the argument; StatementId is left to
                    // the new object and the store, and the caller's instance is not the one
                    // added.
                    OperationsStatement objOW = new OperationsStatement();
                    objOW.OperationId = objOperations.OperationId;
                    objOW.Attribute = objOperations.Attribute;
                    objOW.Operation = objOperations.Operation;
                    objOW.AttributeValue = objOperations.AttributeValue;
                    objOW.TripType = objOperations.TripType;
                    objOW.AirLine = objOperations.AirLine;
                    objOW.TravelClass = objOperations.TravelClass;
                    objOW.Destination = objOperations.Destination;
                    context.OperationsStatement.Add(objOW);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add OperationsStatementBL", ex);
                throw;
            }
        }
        public static void Edit(OperationsStatement objOperations)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // The target is found by StatementId; if none matches, objOW is null and the
                    // first assignment throws, which the catch logs and rethrows.
                    OperationsStatement objOW = context.OperationsStatement.Where(l => l.StatementId == objOperations.StatementId).SingleOrDefault();
                    objOW.OperationId = objOperations.OperationId;
                    objOW.Attribute = objOperations.Attribute;
                    objOW.Operation = objOperations.Operation;
                    objOW.AttributeValue = objOperations.AttributeValue;
                    objOW.TripType = objOperations.TripType;
                    objOW.AirLine = objOperations.AirLine;
                    objOW.TravelClass = objOperations.TravelClass;
                    objOW.Destination = objOperations.Destination;
                    // Update marks every property modified, so all fields are written even if only
                    // some changed.
                    context.OperationsStatement.Update(objOW);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit OperationsStatementBL", ex);
                throw;
            }
        }
        public static void Delete(int LavelId)
        {
            // The lookup is by OperationId through FetchById, whose context is already disposed,
            // so the loaded entity is detached.
            OperationsStatement OW = FetchById(LavelId);
            if (OW != null)
            {
                using (STPEntities context = new STPEntities())
                {
                    // Attaching makes this context track the detached entity, so Remove can mark
                    // it deleted and SaveChanges issues the delete; nothing happens when no record
                    // matched.
                    context.OperationsStatement.Attach(OW);
                    context.OperationsStatement.Remove(OW);
                    context.SaveChanges();
                }
            }
        }
    }
}
