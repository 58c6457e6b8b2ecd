/*
 * Reads and updates rows of the EmailTemplates table, each call opening and disposing its own
 * STPEntities context. Single-template lookups use AsNoTracking, so the entities they return are
 * detached. EditEmailTemplate builds on that by loading through FetchById and then attaching the
 * result to a second context before saving. FetchGridData shapes a page of templates into an
 * anonymous object for a JSON grid. The fetch and edit methods log failures with Log.Error and
 * rethrow, while the grid and HTML-flag methods let exceptions propagate without logging.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;

namespace VALDEDOR
{
    public static class EmailTemplatesBL
    {
        /// <summary>
        /// Materialises every template in one query, with no filtering or paging.
        /// </summary>
        public static List<EmailTemplates> FetchAll()
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return db.EmailTemplates.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll EmailTemplatesBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns null when no row has the id. SingleOrDefault throws if more than one row
        /// matches.
        /// </summary>
        public static EmailTemplates FetchById(int EmailTemplateId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return db.EmailTemplates.Where(t => t.EmailTemplateId == EmailTemplateId).AsNoTracking().SingleOrDefault(); ;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchById EmailTemplateId: " + EmailTemplateId + " EmailTemplatesBL", ex);
                throw;
            }
        }

        /// <summary>
        /// When several rows share an EmailType, FirstOrDefault returns whichever the database
        /// yields first, because no ordering is applied. It returns null when none match, and
        /// callers such as ErrorLogBL.LogError then fail on the null.
        /// </summary>
        public static EmailTemplates FetchByEmailType(string EmailType)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return db.EmailTemplates.Where(t => t.EmailType == EmailType).AsNoTracking().FirstOrDefault(); ;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchByEmailType EmailType: " + EmailType + " EmailTemplatesBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Ordering by EmailTemplateId before paging gives pages a stable order.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid)
        {

            using (STPEntities db = new STPEntities())
            {
                int totalRecordCount;
                //Sorting, Searching and Paging carried out here..
                EmailTemplates[] EmailTemplates = db.EmailTemplates.OrderBy(c => c.EmailTemplateId).AsQueryable().GridCommonSettings(grid, out totalRecordCount);
                // NumberOfPages rounds up, so 45 records with a PageSize of 10 gives Ceiling(4.5)
                // = 5 pages.
                var JsonDataResult = new
                {
                    NumberOfPages = (int)Math.Ceiling((double)totalRecordCount / (double)grid.PageSize),
                    CurrentPageIndex = grid.PageIndex,
                    TotalRecordCount = totalRecordCount,
                    rows = (from host in EmailTemplates
                            select new
                            {
                                // Only these five columns reach the client. PredefinedTags and
                                // ReceipientMail are left out of grid rows.
                                host.EmailTemplateId,
                                host.EmailType,
                                host.Subject,
                                host.Body,
                                host.IsHtml
                            }).ToArray()
                };
                return new JsonResult(JsonDataResult);

            }

        }

        /// <summary>
        /// Copies Body, Subject, PredefinedTags, ReceipientMail and IsHtml from the argument onto
        /// the stored row. EmailType and the id keep their stored values.
        /// </summary>
        public static void EditEmailTemplate(EmailTemplates objEmailTemplates)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // FetchById runs in its own context and returns an untracked entity. An
                    // unknown id yields null, so the Attach below fails, and the error is logged
                    // and rethrown.
                    EmailTemplates Templates = FetchById(objEmailTemplates.EmailTemplateId);

                    db.EmailTemplates.Attach(Templates);


                    Templates.Body = objEmailTemplates.Body;
                    Templates.Subject = objEmailTemplates.Subject;
                    Templates.PredefinedTags = objEmailTemplates.PredefinedTags;
                    Templates.ReceipientMail = objEmailTemplates.ReceipientMail;
                    Templates.IsHtml = objEmailTemplates.IsHtml;
                    // Update marks the attached entity as modified, so SaveChanges writes every
                    // mapped column of the row.
                    db.EmailTemplates.Update(Templates);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in EditEmailTemplate EmailTemplatesBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Writes IsHtml as 1 or 0 directly through a store command, bypassing the change tracker.
        /// There is no try/catch, so database errors reach the caller unlogged.
        /// </summary>
        public static void ChangeTempalteHtmlStatus(bool Status, int templateId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (Status == true)
                {
                    db.ExecuteStoreCommand("update EmailTemplates set IsHtml=1 where EmailTemplateId='" + templateId + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update EmailTemplates set IsHtml=0 where EmailTemplateId='" + templateId + "'");
                }
                db.SaveChanges();
            }
        }

    }

}
