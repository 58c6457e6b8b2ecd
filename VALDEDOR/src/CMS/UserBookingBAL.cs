/*
 * Reads and writes CMS booking records, opening a new STPEntities context in each call so that no
 * tracked entities or connections are shared between methods. FetchUserData turns one grid request
 * into a JSON object holding the page count, the page index, the record count and the rows. Add
 * and Edit stamp the name of the current HTTP user and the local time before saving. FetchById and
 * Delete find a row by Uid, and FetchAll reads the whole table. Every method except FetchUserData
 * logs any exception under its own name and rethrows it.
 */
using TalviNex;
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
namespace VALDEDOR.CMS
{
    public class UserBookingBAL
    {
        public JsonResult FetchUserData(GridSettings grid)
        {
            using (STPEntities ctx = new STPEntities())
            {
                int totalrecords;
                // GridCommonSettings returns the query whose rows are read below and passes the
                // overall record count out through totalrecords, which drives the page count.
                var data = ctx.Cms_UserBooking.AsQueryable().GridCommonSettings(grid, out totalrecords);

                // The page count rounds up: 45 records with PageSize 20 gives 2.25, so total is 3.
                // The rows are built with ToArray while the context is still open, because reading
                // them after the using block ends would fail.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalrecords / grid.PageSize),
                    page = grid.PageIndex,
                    records = totalrecords,
                    rows = (from host in data
                            select new
                            {
                                host.Uid,
                                host.PackageName,
                               host.FirstName,
                               host.LastName,
                               host.Address,
                               host.City,
                               host.Country,
                               host.Nationality,
                               host.Infants,
                               host.Child,
                               host.Adult,
                               host.Email,
                               host.Telephone,
                               host.Mobile,
                               host.HotelPreference,
                               host.TravelDate,
                               host.ReturnDate,
                               host.AdditionalRequirements,
                               host.Notes,
                               host.CreatedBy,
                               host.CreatedOn
                            }).ToArray(),
                }
                );
                }
                
        }
        /// <summary>
        /// Overwrites any CreatedBy and CreatedOn the caller set with the signed-in user's name and
        /// the server's local time, then inserts the row.
        /// </summary>
        public void Add(Cms_UserBooking objuser)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    objuser.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    objuser.CreatedOn = System.DateTime.Now;
                    ctx.Cms_UserBooking.Add(objuser);
                    ctx.SaveChanges();
                    
                }
            }
            catch (Exception ex)
            {
                // A bare throw after logging keeps the original exception and its stack trace for
                // the caller.
                Log.Error("Error in Add CMS.UserBookingBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Attach starts tracking objUser and Update marks all of its properties modified, so every
        /// column of the stored row with the same key is written from objUser. This includes
        /// CreatedBy and CreatedOn, so the caller must carry their stored values.
        /// </summary>
        public void Edit(Cms_UserBooking objUser)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    ctx.Cms_UserBooking.Attach(objUser);
                    objUser.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    objUser.ModifiedOn = System.DateTime.Now;
                    ctx.Cms_UserBooking.Update(objUser);
                    ctx.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.UserBookingBAL", ex);
                throw;
            }
        }


        /// <summary>
        /// Returns null when no booking has this Uid. SingleOrDefault throws if more than one does,
        /// and that error is logged with the Uid.
        /// </summary>
        public Cms_UserBooking FetchById(int uid)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    return ctx.Cms_UserBooking.Where(c => c.Uid == uid).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchById UId:" + uid + " CMS.UserBookingBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Loads every booking in one query and turns it into a list before the context is
        /// disposed.
        /// </summary>
        public List<Cms_UserBooking> FetchAll(Cms_UserBooking objUser)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    var data = ctx.Cms_UserBooking;
                    return data.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll CMS.UserBookingBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Only uid decides what is removed, because objPakage is replaced by the row loaded in
        /// this context. Single throws when no row or more than one row matches, and then nothing
        /// is deleted.
        /// </summary>
        public void Delete(Cms_UserBooking objPakage, int uid)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    objPakage = ctx.Cms_UserBooking.Where(c => c.Uid == uid).Single();
                    ctx.Cms_UserBooking.Remove(objPakage);
                    ctx.SaveChanges();
                    
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Delete UId:" + uid + " CMS.UserBookingBAL", ex);
                throw;
            }
        }
    }
}
