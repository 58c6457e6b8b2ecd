/*
 * Reads, lists, creates, updates, deletes and toggles DefaultSetting rows. Each method opens its
 * own STPEntities context and disposes it before returning, so an entity returned by FetchById is
 * detached. Update and Delete therefore fetch through FetchById and then hand that object to a
 * second, fresh context. FetchGridData narrows rows by the caller's user group before paging them
 * into a grid payload. The two Change methods write a single column through a store command
 * instead of loading an entity.
 */
using MELTAFEN.Models;
using MELTAFEN.Data;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using ZentaVik;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR
{
    public static class DefaultSettingsBL
    {
        #region Grid
        /// <summary>
        /// Starts from every DefaultSetting row and narrows the query only when a group type is
        /// given and the user id is positive. The user is then loaded so that its CorporateId or
        /// SubAgencyId can drive the filter. Group types other than the three tested keep the
        /// unfiltered query. The query is only composed here; it runs inside GridCommonSettings and
        /// the later ToArray, so it must finish before the context is disposed.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid,string UserGroupType, int _UserId)
        {
            using (STPEntities dbTable = new STPEntities())
            {
                var dbFlightDetails = from DefaultSetting in dbTable.DefaultSetting
                                      select DefaultSetting;
                if (UserGroupType != null && _UserId > 0)
                {
                    User userDetail= VALDEDOR.Users.UsersBL.FetchUserById(_UserId);
                    // Corporate groups "CRC" and "CRT" see only rows whose CorporateId equals the
                    // user's CorporateId.
                    if (UserGroupType == "CRC" || UserGroupType == "CRT")
                    {
                        dbFlightDetails = (from def in dbTable.DefaultSetting
                                           where def.CorporateId == userDetail.CorporateId
                                           select def).AsQueryable();
                    }
                    // "SAA" sees only rows for the user's sub-agency. No value can match both
                    // tests, so at most one filter replaces the base query.
                    if (UserGroupType == "SAA")
                    {
                        dbFlightDetails = (from def in dbTable.DefaultSetting
                                           where def.SubAgencyId== userDetail.SubAgencyId
                                           select def).AsQueryable();
                    }
                }
                int totalRecordCount;
                // recs supplies the rendered rows, and totalRecordCount is the full count used for
                // the page total. For example, 45 records with PageSize 20 give Math.Ceiling(2.25)
                // = 3 pages.
                var recs = dbFlightDetails.GridCommonSettings(grid, out totalRecordCount);
                return new JsonResult(
                    new
                    {
                        total = (int)Math.Ceiling((double)totalRecordCount / grid.PageSize),
                        page = grid.PageIndex,
                        records = totalRecordCount,
                        rows = (from host in recs.ToArray()
                                select new
                                {
                                    // The cell array is positional, so its order fixes the column
                                    // order the grid receives. Adding or moving a field shifts
                                    // every later column.
                                    id = host.DefaultSettingId,
                                    cell = new object[]
                                      {
                                            host.DefaultSettingId,
                                            host.UserName,
                                            host.AppliedTo_Type,
                                            host.JourneyType,
                                            host.Airport_FromCity,
                                            host.Airport_ToCity,
                                            host.FareClass,
                                            host.Airline,
                                            host.Is_DirectFlight,
                                            host.Hotel_DestinationCity,
                                            host.Nationality,
                                            host.CountryResidence,
                                            host.IsActive
                                      }
                                }).ToArray()
                    }
                 );
            }

        }
        #endregion
        #region Add
        /// <summary>
        /// SingleOrDefault returns null when no row has this id and throws when more than one does.
        /// The result is detached once the context is disposed.
        /// </summary>
        public static DefaultSetting FetchById(int DefaultSettingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return (from objDefaultSetting in db.DefaultSetting

                        where objDefaultSetting.DefaultSettingId == DefaultSettingId
                        select objDefaultSetting).SingleOrDefault();
            }
        }
        /// <summary>
        /// Loads the whole table into memory in one query, with no filter or ordering.
        /// </summary>
        public static List<DefaultSetting> FetchAll()
        {
            using (STPEntities db = new STPEntities())
            {
                return (from objDefaultSetting in db.DefaultSetting
                        select objDefaultSetting).ToList();
            }
        }
        /// <summary>
        /// Looks up the active setting for a corporate and sub-agency pair. A PolicyGroupId of 0
        /// means "no policy group" and matches rows whose PolicyGroupID is null or 0. Any other
        /// value must match exactly. For example, (5, 0, 0) finds an active row with CorporateId 5,
        /// SubAgencyId 0 and no policy group. FirstOrDefault has no ordering, so if several rows
        /// qualify, which one is returned is not fixed. It returns null when none qualify.
        /// </summary>
        public static DefaultSetting FetchDefaultSettingDetailsBy(int CorporateId, int SubAgencyId, int PolicyGroupId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (PolicyGroupId == 0)
                {
                    return (from objDefaultSetting in db.DefaultSetting
                            where objDefaultSetting.CorporateId == CorporateId
                            && objDefaultSetting.SubAgencyId == SubAgencyId
                            && objDefaultSetting.IsActive == true
                            && (objDefaultSetting.PolicyGroupID == null || objDefaultSetting.PolicyGroupID == 0)
                            select objDefaultSetting).FirstOrDefault();
                }
                else
                {
                    return (from objDefaultSetting in db.DefaultSetting
                            where objDefaultSetting.CorporateId == CorporateId
                            && objDefaultSetting.SubAgencyId == SubAgencyId
                            && objDefaultSetting.IsActive == true
                            && objDefaultSetting.PolicyGroupID == PolicyGroupId
                            select objDefaultSetting).FirstOrDefault();
                    
                }
            }
        }
        
        public static void Insert(DefaultSetting obj_DefaultSetting)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // CreatedDate is always stamped with local server time, replacing any value
                    // the caller set.
                    obj_DefaultSetting.CreatedDate = DateTime.Now;
                    db.DefaultSetting.Add(obj_DefaultSetting);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }
        #endregion
        #region Update
        /// <summary>
        /// Loads the stored row and copies the editable fields onto it. CreatedDate is not among
        /// them, so it keeps its stored value. UserName is derived rather than copied.
        /// </summary>
        public static void Update(DefaultSetting objDefaultSetting)
        {
            using (STPEntities db = new STPEntities())
            {
               
                DefaultSetting objDefaultSettingUpdate = DefaultSettingsBL.FetchById(objDefaultSetting.DefaultSettingId);

                objDefaultSettingUpdate.DefaultSettingId = objDefaultSetting.DefaultSettingId;
                objDefaultSettingUpdate.UserId = objDefaultSetting.UserId;
                objDefaultSettingUpdate.AppliedTo_Type = objDefaultSetting.AppliedTo_Type;
                objDefaultSettingUpdate.CorporateId = objDefaultSetting.CorporateId;
                objDefaultSettingUpdate.SubAgencyId = objDefaultSetting.SubAgencyId;
                // The UserName precedence is "B2C" first, then the corporate's company name, then
                // the sub-agency's name. For example, CorporateId 0 and SubAgencyId 7 yields
                // sub-agency 7's AgencyName. If none of the branches applies, UserName keeps its
                // stored value.
                if (objDefaultSetting.AppliedTo_Type == "B2C")
                {
                    objDefaultSettingUpdate.UserName = "B2C";
                }
                else if (!string.IsNullOrEmpty(objDefaultSetting.CorporateId.ToString()) && objDefaultSetting.CorporateId > 0)
                {
                    vw_Corporate corporate = VALDEDOR.Users.CorporateBL.FetchselectedCorporate(Convert.ToInt32(objDefaultSetting.CorporateId));
                    objDefaultSettingUpdate.UserName = corporate.CompanyName;
                }
                else if (!string.IsNullOrEmpty(objDefaultSetting.SubAgencyId.ToString()) && objDefaultSetting.SubAgencyId > 0)
                {
                    vw_SubAgency subagency = VALDEDOR.Users.SubAgencyBL.FetchByIdFromView(Convert.ToInt32(objDefaultSetting.SubAgencyId));
                    objDefaultSettingUpdate.UserName = subagency.AgencyName;
                }
                objDefaultSettingUpdate.TripTypeId = objDefaultSetting.TripTypeId;
                objDefaultSettingUpdate.JourneyType = objDefaultSetting.JourneyType;
                objDefaultSettingUpdate.Airport_FromCity = objDefaultSetting.Airport_FromCity;
                objDefaultSettingUpdate.Airport_ToCity = objDefaultSetting.Airport_ToCity;
                objDefaultSettingUpdate.FareClass = objDefaultSetting.FareClass;
                objDefaultSettingUpdate.Airline = objDefaultSetting.Airline;
                objDefaultSettingUpdate.Is_DirectFlight = objDefaultSetting.Is_DirectFlight;
                objDefaultSettingUpdate.Hotel_DestinationCity = objDefaultSetting.Hotel_DestinationCity;
                objDefaultSettingUpdate.Nationality = objDefaultSetting.Nationality;
                objDefaultSettingUpdate.CountryResidence = objDefaultSetting.CountryResidence;
                objDefaultSettingUpdate.Ins_DestinationCity = objDefaultSetting.Ins_DestinationCity;
                objDefaultSettingUpdate.MnG_Service = objDefaultSetting.MnG_Service;
                objDefaultSettingUpdate.MnG_Origin = objDefaultSetting.MnG_Origin;
                objDefaultSettingUpdate.MnG_Destination = objDefaultSetting.MnG_Destination;
                objDefaultSettingUpdate.IsActive = objDefaultSetting.IsActive;
                // PerformedDate records the time of this edit, in local server time.
                objDefaultSettingUpdate.PerformedDate = DateTime.Now;

                // The entity came from FetchById's disposed context, so Update attaches it to this
                // context and marks it modified. SaveChanges then writes its columns.
                db.DefaultSetting.Update(objDefaultSettingUpdate);
                db.SaveChanges();
            }
        }
        #endregion
        #region Delete

        /// <summary>
        /// An unknown id is a silent no-op. The row is fetched in one context and removed in
        /// another, so it is attached first so the second context tracks it before removal.
        /// </summary>
        public static void Delete(int DefaultSettingId)
        {
            DefaultSetting objdefset = DefaultSettingsBL.FetchById(DefaultSettingId);
            if (objdefset != null)
            {
                using (STPEntities db = new STPEntities())
                {
                    db.DefaultSetting.Attach(objdefset);
                    db.DefaultSetting.Remove(objdefset);
                    db.SaveChanges();
                }
            }
        }
       
        #endregion
        #region Activate/Deactivate
        /// <summary>
        /// Writes 1 or 0 to IsActive for one row, chosen by Status, without loading the entity
        /// first.
        /// </summary>
        public static void ChangeDefaultSettingActivation(bool Status, int DefaultSettingId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (Status == true)
                {
                    db.ExecuteStoreCommand("update dbo.DefaultSetting set IsActive=1 where DefaultSettingId='" + DefaultSettingId.ToString() + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update dbo.DefaultSetting set IsActive=0 where DefaultSettingId='" + DefaultSettingId.ToString() + "'");
                }
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Same pattern as the activation toggle, but for the Is_DirectFlight column.
        /// </summary>
        public static void ChangeDefaultSettingFlightStatus(bool Status, int DefaultSettingId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (Status == true)
                {
                    db.ExecuteStoreCommand("update dbo.DefaultSetting set Is_DirectFlight=1 where DefaultSettingId='" + DefaultSettingId.ToString() + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update dbo.DefaultSetting set Is_DirectFlight=0 where DefaultSettingId='" + DefaultSettingId.ToString() + "'");
                }
                db.SaveChanges();
            }
        }
        #endregion
    }
}
