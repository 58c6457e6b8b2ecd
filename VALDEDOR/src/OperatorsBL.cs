/*
 * Manages chat operators in LCSK_Operators for the admin screen, each method opening and disposing
 * its own STPEntities context. Lookups by id come in two kinds: FetchUserById and Delete use
 * SingleOrDefault or FirstOrDefault and tolerate a missing id, while Edit and the two status
 * switches use Single and throw InvalidOperationException when the id is not found.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using System;
using System.Linq;

namespace VALDEDOR
{
    /// <summary>
    /// Static data-access helpers for chat operators (LCSK_Operators); each call uses its own short-lived context.
    /// </summary>
    public static class OperatorsBL
    {
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                int totalRecords;
                // The query built here runs only when the Rows projection below calls ToArray,
                // which is why that call has to stay inside the using block.
                var _objmaster = _dbSTP.LCSK_Operators.AsQueryable().GridCommonSettings(grid, out totalRecords);
                // Pages round up: 41 operators at 20 per page give 3 pages.
                var pageCount = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize);
                return new JsonResult(new
                {
                    Total = pageCount,
                    Page = grid.PageIndex,
                    Records = totalRecords,
                    Rows = (from host in _objmaster
                            select new
                            {
                                // The key goes out under the lower-case name id, while the other
                                // columns keep their property names.
                                id = host.Id,
                                host.Username,
                                host.DisplayName,
                                host.IsActive,
                                host.IsOnline
                            }).ToArray()
                });
            }
        }

        public static LCSK_Operators FetchUserById(Guid Id)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                return _dbSTP.LCSK_Operators.Where(c => c.Id == Id).SingleOrDefault();
            }
        }

        public static void Add(OperatorsModel obj)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                // The key is a new Guid made here; a new operator starts active, and IsOnline is
                // not set, so it keeps its default.
                _dbSTP.LCSK_Operators.Add(new LCSK_Operators
                {
                    Id = Guid.NewGuid(),
                    Username = obj.UserName,
                    DisplayName = obj.DisplayName,
                    Password = obj.Password,
                    IsActive = true
                });
                _dbSTP.SaveChanges();
            }
        }

        public static void Edit(OperatorsModel obj)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                // All three fields are overwritten on every call, so a blank value in the model is
                // stored blank; IsActive and IsOnline keep their stored values.
                LCSK_Operators Operator = _dbSTP.LCSK_Operators.Single(c => c.Id == obj.Id);
                Operator.Username = obj.UserName;
                Operator.DisplayName = obj.DisplayName;
                Operator.Password = obj.Password;
                _dbSTP.SaveChanges();
            }
        }

        /// <summary>
        /// True when no operator has this user name yet.
        /// </summary>
        public static bool? IsUserName_Available(string UserName)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                // Never returns null despite the nullable type: true means the name is free, false
                // that some operator already has it.
                return !_dbSTP.LCSK_Operators.Any(c => c.Username == UserName);
            }
        }

        public static void Delete(Guid Id)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                LCSK_Operators Operator = _dbSTP.LCSK_Operators.FirstOrDefault(c => c.Id == Id);
                if (Operator != null)
                {
                    _dbSTP.LCSK_Operators.Remove(Operator);
                    _dbSTP.SaveChanges();
                }
            }
        }

        public static void ChangeActiveStatus(Guid Id, bool Status)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                LCSK_Operators Operator = _dbSTP.LCSK_Operators.Single(c => c.Id == Id);
                Operator.IsActive = Status;
                _dbSTP.SaveChanges();
            }
        }

        public static void ChangeOnlineStatus(bool Status, Guid Id)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                LCSK_Operators Operator = _dbSTP.LCSK_Operators.Single(c => c.Id == Id);
                Operator.IsOnline = Status;
                _dbSTP.SaveChanges();
            }
        }
    }
}
