/*
 * Static data-access helpers for approval-process records, used for grid paging, single and full
 * fetches, insert, update, delete, user-name autocomplete, a per-corporate dropdown and a display
 * list. Each method opens its own STPEntities context in a using block and disposes it before
 * returning, so callers get entities that the context no longer tracks. Delete depends on this: it
 * loads the row through FetchApprovalProcessById in one context and removes it in another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Mvc;
using TalviNex;

namespace VALDEDOR.Users
{
    public static class ApprovalProcessBL
    {
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities entity = new STPEntities())
            {
                int records;
                // The extension returns the filtered page as a query and writes the count used
                // below for the paging totals into records.
                var queryData = entity.ApprovalProcess.AsQueryable().GridCommonSettings<ApprovalProcess>(grid, out records);

                // TotalPages rounds up a partial page, so 45 records at page size 10 gives
                // Ceiling(4.5) = 5. ToArray runs the query here, while the context is still open.
                var data = new
                {
                    TotalPages = (int)Math.Ceiling((double)records / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = records,
                    Records = queryData.ToArray(),
                };

                return new JsonResult(data);
            }
        }

        public static List<ApprovalProcess> FetchAll()
        {
            using (STPEntities entity = new STPEntities())
            {
                // Returns every approval process with no corporate filter;
                // FetchApprovalProcessForDropDown is the per-corporate variant.
                return entity.ApprovalProcess.ToList();
            }
        }

        public static ApprovalProcess FetchApprovalProcessById(int ApprovalProcessId)
        {
            using (STPEntities entity = new STPEntities())
            {
                // SingleOrDefault throws when more than one row has the same id.
                return entity.ApprovalProcess.Where(f => f.ApprovalProcessId == ApprovalProcessId).SingleOrDefault();
            }
        }
       

        public static List<TripType_ServiceRule> FetchApprovalProcessTripTypeList(int ApprovalProcessId)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Gives an empty list, not null, when the process has no linked rules.
                return entity.TripType_ServiceRule.Where(c => c.ApprovalProcessId == ApprovalProcessId).ToList();
            }
        }

        public static void Delete(int ApprovalProcessId)
        {
            // The entity is loaded in one context and attached to a new one to be removed; an id
            // that is not found is ignored.
            ApprovalProcess objApprovalProcess = FetchApprovalProcessById(ApprovalProcessId);
            if (objApprovalProcess != null)
            {
                using (STPEntities entity = new STPEntities())
                {
                    // Attach is required because the entity was loaded by a context that is
                    // already disposed; Remove on an entity this context does not track would have
                    // nothing to delete.
                    entity.ApprovalProcess.Attach(objApprovalProcess);
                    entity.ApprovalProcess.Remove(objApprovalProcess);
                    entity.SaveChanges();
                }
            }
        }

        public static void Insert(ApprovalProcess objApprovalProcess)
        {
            using (STPEntities entity = new STPEntities())
            {
                entity.ApprovalProcess.Add(objApprovalProcess);
                entity.SaveChanges();
            }
        }

        public static void Update(ApprovalProcess objApprovalProcess)
        {
            using (STPEntities entity = new STPEntities())
            {
                // A null argument is ignored without error, though a context has already been
                // created.
                if (objApprovalProcess != null)
                {
                    // Update marks every property as modified, so the whole row is overwritten
                    // from the passed object.
                    entity.ApprovalProcess.Update(objApprovalProcess);
                    entity.SaveChanges();
                }
            }
        }

        public static JsonResult FetchCorporateUserForAutocomplete(string term, int Corporateid)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Rows with cid 0 are included for every corporate alongside the given corporate's
                // own users. An empty term matches every name.
                var beforeParse = entity.Vw_CRA_UserList.Where(X => X.Name.Contains(term) && (X.cid == 0 || X.cid == Corporateid)).Select(c => c.Name);
                // ToList runs the query before the using block disposes the context, so the
                // JsonResult holds plain strings.
                return new JsonResult(beforeParse.ToList());
            }

        }

        public static List<ApprovalProcess> FetchApprovalProcessForDropDown(int Cid)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Sorted by name so the dropdown lists processes alphabetically.
                return entity.ApprovalProcess.Where(c => c.CorporateId == Cid).OrderBy(c => c.ApprovalProcessName).ToList();

            }
        }

        public static List<ApprovalProcessRow<int,string, string, string>> FetchApprovalProcess()
        {
            // Type is cast to ApprovalProcessType and ToString gives the member name, or the plain
            // number when no member has that value.
            using (STPEntities entity = new STPEntities())
            {
                // All processes are loaded into memory first, and the mapping below runs inside
                // the same using block so the per-row Corporate queries still have an open
                // context.
                var host= entity.ApprovalProcess.ToList();

                // Corporate names are looked up with one query per process. A missing corporate
                // throws NullReferenceException on Name, and a null Type gives an empty string.
                return host.Select(data => new ApprovalProcessRow<int, string, string, int?>
                {
                    ApprovalProcessId = data.ApprovalProcessId,
                    ApprovalProcessName = data.ApprovalProcessName,
                    Corporate = entity.Corporate.Where(x => x.CorporateId == data.CorporateId).FirstOrDefault().Name,
                    Type = data.Type
                }).Select(data => new ApprovalProcessRow<int, string, string, string>(data.ApprovalProcessId, data.ApprovalProcessName, data.Corporate, data.Type.HasValue ? ((ApprovalProcessType)data.Type.Value).ToString() : string.Empty)).ToList();
            }
        }
    }
}
