/*
 * Stores and lists newsletter subscriber rows. Every method builds its own STPEntities context in
 * a using block and disposes it before returning, so nothing is shared between calls and returned
 * entities outlive their context. Add sets new rows to unapproved and stamps the creator, Edit
 * stamps the modifier, and EmailIdExit reports whether an address is already stored. All methods
 * except the grid one log errors with identifying details and rethrow them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR.CMS
{
    public class NewsSubscriberBAL
    {
        /// <summary>
        /// Fetch Subscriber By Id
        /// </summary>
        /// <param name="subscriberid"></param>
        /// <returns></returns>
        public MELTAFEN.Models.Cms_NewsLetter FetchSubscriberById(int subscriberid)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    var objFeedback = new MELTAFEN.Models.Cms_NewsLetter();
                    // SingleOrDefault returns null for an unknown id and throws if two rows share
                    // it; the throw is logged and rethrown.
                    return _context.Cms_NewsLetter.Where(c => c.SubscriberId == subscriberid).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchSubscriberById SubscriberId: {subscriberid} CMS.NewsSubscriberBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Fetch All Subscriber
        /// </summary>
        /// <returns></returns>
        public List<MELTAFEN.Models.Cms_NewsLetter> FetchAllSubscriber(MELTAFEN.Models.Cms_NewsLetter objNews)
        {
            try
            {
                var objSubscrbierList = new List<MELTAFEN.Models.Cms_NewsLetter>();
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // The list is filled inside the using block and returned after the context is
                    // gone, which works because ToList has already run the query.
                    objSubscrbierList = _context.Cms_NewsLetter.ToList();
                }
                return objSubscrbierList;
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAllSubscriber CMS.NewsSubscriberBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Add Subscriber
        /// </summary>
        /// <param name="objNews"></param>
        public void Add(MELTAFEN.Models.Cms_NewsLetter objNews)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // Every new subscriber starts with IsApproved set to "No", whatever the caller
                    // passed.
                    objNews.IsApproved = "No";
                    objNews.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objNews.CreatedOn = System.DateTime.Now;
                    _context.Cms_NewsLetter.Add(objNews);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.NewsSubscriberBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Edit Subscriber
        /// </summary>
        /// <param name="objNews"></param>
        public void Edit(MELTAFEN.Models.Cms_NewsLetter objNews)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    objNews.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objNews.ModifiedOn = System.DateTime.Now;
                    // Update marks all properties as modified, so the passed object must include
                    // its key, IsApproved and the creation stamps, or those columns are
                    // overwritten with whatever it holds.
                    _context.Cms_NewsLetter.Update(objNews);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.NewsSubscriberBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Delete Subscriber
        /// </summary>
        /// <param name="objNews"></param>
        /// <param name="subscriberid"></param>
        public void Delete(MELTAFEN.Models.Cms_NewsLetter objNews, int subscriberid)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    // The passed object is replaced by the row loaded by subscriberid; Single
                    // throws when that id does not exist.
                    objNews = _context.Cms_NewsLetter.Single(c => c.SubscriberId == subscriberid);
                    _context.Cms_NewsLetter.Attach(objNews);
                    _context.Cms_NewsLetter.Remove(objNews);
                    _context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete SubscriberId: {subscriberid} CMS.NewsSubscriberBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Fetch Subscriber To Grid
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public JsonResult FetchSubscriberData(GridSettings grid)
        {
            using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
            {
                int total;
                // GridCommonSettings returns the rows to show and sets total; pages rounds up, so
                // 9 records at a PageSize of 4 is 2.25, giving 3 pages.
                var data = _context.Cms_NewsLetter.AsQueryable().GridCommonSettings(grid, out total);
                return new JsonResult(new
                {
                    pages = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = (from host in data
                            select new
                            {
                                // Null name parts become empty strings before being joined with a
                                // space: FirstName "X" with a null LastName gives "X ", and both
                                // null give a single space.
                                host.SubscriberId, FullName = (host.FirstName == null? "":host.FirstName)+ " " + (host.LastName == null? "":host.LastName), host.SubscriberEmail, host.Counrty, host.IsApproved, host.CreatedOn
                            }).ToArray()
                });
            }
        }

        /// <summary>
        /// Check whether the subscriber email already exists
        /// </summary>
        /// <param name="Email"></param>
        /// <returns></returns>
        public bool EmailIdExit(string Email)
        {
            // status stays false unless a match is found, so the method returns true only when
            // some row already holds this exact address.
            bool status = false;
            try
            {
                using (MELTAFEN.Data.STPEntities _context = new MELTAFEN.Data.STPEntities())
                {
                    var objFeedback = new MELTAFEN.Models.Cms_NewsLetter();
                    // FirstOrDefault stops at the first match, so duplicate addresses still give
                    // true instead of throwing as SingleOrDefault would.
                    var value = _context.Cms_NewsLetter.Where(c => c.SubscriberEmail == Email).FirstOrDefault();
                    if(value != null)
                    {
                        status = true;
                    }
                    return status;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in EmailIdExit Email: " + Email + " CMS.NewsSubscriberBAL", ex);
                throw;
            }
        }
    }
}
