/*
 * Reads and writes feedback rows through the STPEntities context. Every method creates its own
 * context in a using block, runs one query or one save, and disposes it, so calls share no state
 * and returned entities outlive the context that loaded them. Add and Edit stamp the signed-in
 * user's name and the local server time before saving. Every method except the grid one passes
 * errors to Log.Error with the method name and then rethrows them with a bare throw, so callers
 * still get the original exception and stack trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System.Data;
using System.Data.OleDb;

namespace VALDEDOR.CMS
{
    public class FeedbackBAL
    {
        /// <summary>
        /// Fetch Feedback By Id
        /// </summary>
        /// <param name="FeedbackId"></param>
        /// <returns></returns>
        public MELTAFEN.Models.Cms_Feedback FetchFeedbackById(int FeedbackId)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    var objFeedback = new MELTAFEN.Models.Cms_Feedback();
                    // SingleOrDefault yields null when no row has this id and throws when more
                    // than one does; that throw is logged and rethrown below.
                    return _context.Cms_Feedback.Where(c => c.FeedbackId == FeedbackId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchFeedbackById FeedbackId: {FeedbackId} CMS.FeedbackBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Fetch All Feedback
        /// </summary>
        /// <returns></returns>
        public List<MELTAFEN.Models.Cms_Feedback> FetchAllFeedback(MELTAFEN.Models.Cms_Feedback objFeedback)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // Loads the whole table into memory with no filter or paging.
                    return _context.Cms_Feedback.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAllFeedback CMS.FeedbackBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Add Feedback
        /// </summary>
        /// <param name="objFeedback"></param>
        public void Add(MELTAFEN.Models.Cms_Feedback objFeedback)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // The creation stamps are set here, so any values the caller put in CreatedBy
                    // or CreatedOn are overwritten.
                    objFeedback.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objFeedback.CreatedOn = System.DateTime.Now;
                    _context.Cms_Feedback.Add(objFeedback);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.FeedbackBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Edit Feedback
        /// </summary>
        /// <param name="objFeedback"></param>
        public void Edit(MELTAFEN.Models.Cms_Feedback objFeedback)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    objFeedback.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objFeedback.ModifiedOn = System.DateTime.Now;
                    // Update marks every property of the entity as modified, so the object must
                    // carry all column values, including the key and the creation stamps; whatever
                    // it holds is written back as it stands.
                    _context.Cms_Feedback.Update(objFeedback);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.FeedbackBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Delete Feedback
        /// </summary>
        /// <param name="objFeedback"></param>
        /// <param name="FeedbackId"></param>
        public void Delete(MELTAFEN.Models.Cms_Feedback objFeedback, int FeedbackId)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // The row is chosen only by FeedbackId and reloaded through this context,
                    // replacing whatever object was passed in; Single throws when no row matches,
                    // which lands in the catch and is rethrown.
                    objFeedback = _context.Cms_Feedback.Single(c => c.FeedbackId == FeedbackId);
                    _context.Cms_Feedback.Attach(objFeedback);
                    _context.Cms_Feedback.Remove(objFeedback);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Delete CMS.FeedbackBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Fetch Feedback To Grid
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public JsonResult FetchFeedbackData(GridSettings grid)
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                int total;
                // GridCommonSettings returns the rows to show and sets total, which feeds the
                // records and pages values below.
                var data = _context.Cms_Feedback.AsQueryable().GridCommonSettings(grid, out total);
                // pages rounds up: 45 records with a PageSize of 10 gives 4.5, so 5 pages;
                // PageSize must be above zero for this to be a page count.
                return new JsonResult(new
                {
                    pages = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = (from host in data
                            select new
                            {
                                // A null Name is sent as an empty string and the other fields pass
                                // through as stored; ToArray runs the projection before the using
                                // block disposes the context.
                                host.FeedbackId, Name = host.Name==null? "": host.Name, host.Email, host.Experience, host.CreatedOn, host.Suggestion
                            }).ToArray()
                });
            }
        }
    }
}
