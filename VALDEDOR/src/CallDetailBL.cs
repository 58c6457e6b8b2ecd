/*
 * Reads and writes call records through the STPEntities context, opening a new context in each
 * method and disposing it before returning, so no tracked entities are shared between calls.
 * Lookups and recent-call lists use LINQ over CallDetail and the vw_CallDetail view. The dashboard
 * methods build SQL text and run it with ExecuteStoreQuery. Insert and Edit save a whole entity,
 * and they log any failure and then rethrow it. IsUniqueCTI_Id checks whether the rows that carry
 * a CTI id are in the state a given call status expects.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public static class CallDetailBL
    {
        /// <summary>
        /// Get Record CallDetail Master By id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static CallDetail FetchById(Int32 Id)
        {
            using (var db = new STPEntities())
            {
                // SingleOrDefault returns null when no row has this CallId and throws when more
                // than one row has it.
                return db.CallDetail.Where(c => c.CallId == Id).SingleOrDefault();
            }
        }
        /// <summary>
        /// get all 5 record 
        /// </summary>
        /// <returns></returns>
        public static List<vw_CallDetail> FetchLastFiveCall()
        {
            using (var db = new STPEntities())
            {
                // Only calls attended by the user id that CommonBL reports are returned, newest
                // Ringed_On_UTC first, with at most five rows and fewer if the user has fewer
                // calls.
                int _userId = CommonBL.Get_CurrentUserId();
                return db.vw_CallDetail.Where(c => c.AttendBy == _userId).OrderByDescending(c => c.Ringed_On_UTC).Take(5).ToList();
            }
        }
        /// <summary>
        /// get all agent call detail 
        /// </summary>
        /// <returns></returns>
        public static List<vw_CallDetail> FetchCallDetail_ForDashboard(int UserId)
        {
            using (var db = new STPEntities())
            {
                // The date expression gives midnight on the first day of the current month. For
                // example, any day in March keeps calls from 1 March onward, newest first.
                return db.ExecuteStoreQuery<vw_CallDetail>("select * from vw_CallDetail where AttendBy=" + UserId + " and CAST( Ringed_On_UTC as DATE) >= dateadd(MONTH,datediff(MONTH,0,getdate()),0) order by Ringed_On_UTC desc", null).ToList();

            }
        }
        /// <summary>
        /// Fetch Call Detail By Filter type
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="FilterType"></param>
        /// <param name="TravellerId"></param>
        /// <param name="BranchId"></param>
        /// <param name="MangerId"></param>
        /// <returns></returns>
        public static List<vw_CallDetail> FetchCallDetailbyFiltertype(Int32 UserId, string FilterType, int TravellerId, int BranchId, Int32 MangerId)
        {
            using (var db = new STPEntities())
            {
                string query = "";
                bool IsForGroup = false;
                // The traveller id wins over the manager id when both are set. Either one starts
                // an open WHERE that the AttendBy clause below completes. Otherwise the current
                // user's AttendBy filter is used.
                if (TravellerId > 0)
                {
                    query = "select * from vw_CallDetail where ";

                }
                else if (MangerId > 0)
                {
                    query = "select * from vw_CallDetail where ";
                }
                else
                {
                    query = "select * from vw_CallDetail where AttendBy=" + UserId;
                }
                // A branch id alone also marks the query as a group query, but it keeps the UserId
                // AttendBy clause from the else branch above.
                if (TravellerId > 0 || BranchId > 0 || MangerId > 0)
                {
                    IsForGroup = true;
                    if (TravellerId > 0)
                    {
                        query = query + "AttendBy=" + TravellerId;
                    }
                    else if (MangerId > 0)
                    {
                        query = query + "AttendBy=" + MangerId;
                    }
                    if (BranchId > 0)
                    {
                        query = query + "and Branchid =" + BranchId;
                    }



                }
                // Enum.IsDefined throws on a null value, so null or empty filters are passed as a
                // single space, which matches no name. A group query with an unknown filter
                // returns every matching row with no date limit and no ordering.
                if ((!Enum.IsDefined(typeof(En_Dashboard_FilterType), string.IsNullOrEmpty(FilterType) ? " " : FilterType)) && IsForGroup)
                {
                    return db.ExecuteStoreQuery<vw_CallDetail>(query, null).ToList();
                }
                if (FilterType == En_Dashboard_FilterType.Today.ToString())
                {
                    // DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0) is today at midnight, so only
                    // calls rung today are kept.
                    query = query + " and CAST( Ringed_On_UTC as DATE) = DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0) order by Ringed_On_UTC desc";
                    return db.ExecuteStoreQuery<vw_CallDetail>(query, null).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.Weekly.ToString())
                {
                    // The lower bound is the Monday that starts the current Monday-to-Sunday week.
                    // GETDATE() - 1 makes a Sunday count as part of the week before it. The upper
                    // bound is tomorrow at midnight. For example, on a Wednesday the range is
                    // Monday through Wednesday, and on a Sunday it is the previous Monday through
                    // that Sunday.
                    query = query + " and CAST( Ringed_On_UTC as DATE) >=  DATEADD(wk,DATEDIFF(wk,0, GETDATE() -1 ),0)" +
                       "AND CAST( Ringed_On_UTC as DATE) < DATEADD(DAY, DATEDIFF(DAY, -1, GETDATE()), 0) order by Ringed_On_UTC desc";
                    return db.ExecuteStoreQuery<vw_CallDetail>(query, null).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.Monthly.ToString())
                {
                    query = query + "and CAST( Ringed_On_UTC as DATE) >= dateadd(MONTH,datediff(MONTH,0,getdate()),0) order by Ringed_On_UTC desc";
                    return db.ExecuteStoreQuery<vw_CallDetail>(query, null).ToList();
                }
                // A filter that is not Today, Weekly or Monthly on a non-group query reaches here
                // and yields an empty list.
                return new List<vw_CallDetail>();
            }
        }
        /// <summary>
        /// insert 
        /// </summary>
        /// <param name="CallDetail"></param>
        public static void Insert(CallDetail CallDetail)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    db.CallDetail.Add(CallDetail);
                    db.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Insert() CallDetailBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Edit Call Detail 
        /// </summary>
        /// <param name="CallDetail"></param>
        public static void Edit(CallDetail CallDetail)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // Update marks every property of the entity as modified, so all columns are
                    // written from the object passed in.
                    db.CallDetail.Update(CallDetail);
                    db.SaveChanges();
                }
            }

            catch (Exception ex)
            {
                Log.Error("Error in Edit CallDetailBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Unique Ctiid
        /// </summary>
        /// <param name="CTI_Id"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public static bool IsUniqueCTI_Id(string CTI_Id, string Type)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // Convert.ToInt32 turns a null string into 0 and throws for text that is not a
                    // number. The exception is logged and rethrown below.
                    int _CTI_Id = Convert.ToInt32(CTI_Id);
                    // This starts as a non-null object. Any Type other than the three statuses
                    // skips every branch, so the check at the end returns false.
                    CallDetail CallDetail = new CallDetail();
                    if (Type == En_CallStatus.RingOut.ToString())
                    {
                        // For RingOut, the id is unique only when no row has it at all.
                        CallDetail = db.CallDetail.Where(c => c.CTI_Id == _CTI_Id).FirstOrDefault();
                    }
                    else if (Type == En_CallStatus.OnCall.ToString())
                    {
                        // For OnCall, the result is true only when exactly one row with this id
                        // has rung but has no answer time. Zero or two or more such rows give
                        // false.
                        if (db.CallDetail.Where(c => c.CTI_Id == _CTI_Id && c.Ringed_On != null &&
                        c.Answered_On == null && c.Answered_On_UTC == null).ToList().Count == 1)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (Type == En_CallStatus.OffCall.ToString())
                    {
                        // For OffCall, the result is true only when exactly one row with this id
                        // has been answered but has no disconnect time.
                        if (db.CallDetail.Where(c => c.CTI_Id == _CTI_Id && c.Ringed_On != null
                        && c.Answered_On != null && c.DisConnected_On == null && c.DisConnected_On_UTC == null).ToList().Count == 1)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    
                    if (CallDetail == null)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in IsUniqueCTI_Id CTIId:{CTI_Id} and Type: {Type} CallDetailBAL",ex);
                throw;
            }
        }
    }
}
