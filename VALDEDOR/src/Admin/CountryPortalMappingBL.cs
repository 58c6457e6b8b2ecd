/*
 * Reads and writes CountryPortalMapping rows. Each row links a country code and an agent code to a
 * portal URL, a user id, credentials and an active flag. Every method opens its own STPEntities
 * context and disposes it before returning, so entities handed back are no longer tracked by any
 * context. The grid fetch joins mappings to country names in the session language for paged
 * display. Lookups find a row by id, by country code or by active agent code, and writes stamp
 * audit fields from the current user, clock and client IP before saving.
 */
using MELTAFEN.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using STPSessionHelper;
using ZentaVik;
using TalviNex;
using MELTAFEN.Models;
namespace VALDEDOR.Admin
{
    /// <summary>
    /// Description: This class is has methods related to Country Portal Mapping
    /// </summary>
    public static class CountryPortalMappingBL
    {
        /// <summary>
        /// Builds the joined query and lets GridCommonSettings apply the grid's settings and report
        /// the row total. It then packs the page count, page index, total and current rows into a
        /// JsonResult.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string Id)
        {
            using (STPEntities _stp = new STPEntities())
            {
                // English is the fallback. A session value, when present, overrides it and must
                // parse as an integer, or Convert.ToInt32 throws.
                int? languageId = OBVATOStaticData.ST_Language_English_Id;
                if (HttpContextHelper.Current.Session.GetString(En_Session.CurrentLanguageId.ToString()) != null)
                {
                    languageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CurrentLanguageId.ToString()));
                }
                Hotel.HotelCommonBL.FetchCountry((int)languageId);
                // Left join on both country code and language, so a mapping with no country row in
                // that language is still listed, just without a country name.
                var cpmQ = from cpm in _stp.CountryPortalMapping
                           join c in _stp.Country on new { cpm.CountryCode, LanguageId = (int)languageId } equals new { CountryCode = c.CountryCode, LanguageId = (int)c.LanguageId } into cc
                           from d in cc.DefaultIfEmpty()
                           select new
                           {
                               cpm.Id,
                               cpm.CountryCode,
                               d.CountryName,
                               cpm.URL,
                               cpm.Userid,
                               cpm.CreatedBy,
                               cpm.CreatedOn,
                               cpm.ModifiedBy,
                               cpm.ModifiedOn,
                               cpm.CreatedIPAddress,
                               cpm.ModifiedIPAddress,
                               cpm.AgentCode,
                               cpm.IsActive
                           };
                Int32 totalCount;
                // totalCount is filled by GridCommonSettings through its out parameter, so it is
                // set before the page count below is computed.
                var selector = cpmQ.AsQueryable().GridCommonSettings(grid, out totalCount);
                // Page count rounds up: 45 rows at page size 20 gives 2.25, and the ceiling makes
                // it 3 pages.
                return Result.ToSearch((int)Math.Ceiling((double)totalCount / grid.PageSize), grid.PageIndex, totalCount, selector.ToArray());
            }
        }

        public static CountryPortalMapping FetchById(int Id)
        {
            using (STPEntities _stp = new STPEntities())
            {
                // Returns null when no row has this id; SingleOrDefault throws if more than one
                // row matches.
                return _stp.CountryPortalMapping.Where(x => x.Id == Id).SingleOrDefault();
            }
        }

        public static List<CountryPortalMapping> FetchAll()
        {
            using (STPEntities _stp = new STPEntities())
            {
                return _stp.CountryPortalMapping.ToList();
            }
        }

        public static CountryPortalMapping FetchByCountryCode(string countryCode)
        {
            using (STPEntities _stp = new STPEntities())
            {
                // If several rows share the country code, whichever row the database yields first
                // is returned; null when none match.
                return _stp.CountryPortalMapping.FirstOrDefault(x => x.CountryCode == countryCode);
            }
        }

        public static CountryPortalMapping GetCountryRoute(string agentCode)
        {
            // Null, empty or blank agent codes return null without querying the database.
            if (string.IsNullOrWhiteSpace(agentCode))
                return null;

            using (STPEntities _stp = new STPEntities())
            {
                agentCode = agentCode.Trim();
                // Both sides are lowered, so a trimmed " ab12 " matches a stored "AB12". Only
                // active rows count, and rows with no agent code are skipped.
                return _stp.CountryPortalMapping.FirstOrDefault(x => x.AgentCode != null && x.AgentCode.ToLower() == agentCode.ToLower() && x.IsActive == true);
            }
        }

        public static bool IsValidAgentCode(string agentCode)
        {
            if (string.IsNullOrWhiteSpace(agentCode))
                return false;

            agentCode = agentCode.Trim();

            using (STPEntities _stp = new STPEntities())
            {
                // Unlike GetCountryRoute, the trimmed code is compared without changing case, so
                // whether case matters is left to the database comparison.
                return _stp.CountryPortalMapping.Any(x => x.AgentCode == agentCode && x.IsActive == true);
            }
        }

        public static void Insert(CountryPortalMapping obj)
        {
            try
            {
                // Audit fields are written onto the caller's own object, so the caller sees them
                // after the call returns.
                obj.CreatedOn = DateTime.Now;
                obj.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                obj.CreatedIPAddress = Utility.GetClientIPAddress();

                using (STPEntities _stp = new STPEntities())
                {
                    _stp.CountryPortalMapping.Add(obj);
                    _stp.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static void Update(CountryPortalMapping obj)
        {
            using (STPEntities _stp = new STPEntities())
            {
                // FetchById loads the row in its own, already disposed context. Attaching it here
                // lets the assignments below be tracked and saved by this context. If no row has
                // obj.Id, Operator is null and Attach throws.
                CountryPortalMapping Operator = FetchById(obj.Id);
                _stp.CountryPortalMapping.Attach(Operator);

                // Only these fields come from obj; creation audit fields keep their stored values.
                Operator.CountryCode = obj.CountryCode;
                Operator.AuthKey = obj.AuthKey;
                Operator.AgentCode = obj.AgentCode;
                Operator.URL = obj.URL;
                Operator.Userid = obj.Userid;
                Operator.Password = obj.Password;
                Operator.IsActive = obj.IsActive;

                Operator.ModifiedOn = DateTime.Now;
                Operator.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                Operator.ModifiedIPAddress = Utility.GetClientIPAddress();

                _stp.CountryPortalMapping.Update(Operator);
                _stp.SaveChanges();
            }
        }

        public static void Delete(int Id)
        {
            try
            {
                using (STPEntities _stp = new STPEntities())
                {
                    // A missing id is a no-op: nothing is removed and no error is raised.
                    CountryPortalMapping mapping = _stp.CountryPortalMapping.FirstOrDefault(x => x.Id == Id);
                    if (mapping != null)
                    {
                        _stp.CountryPortalMapping.Remove(mapping);
                        _stp.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the id, then rethrows with throw; so the original exception and stack trace
                // reach the caller.
                Log.Error("Error in Delete CountryPortalMapping: " + Id, ex);
                throw;
            }
        }

        /// <summary>
        /// Compares trimmed, upper-cased agent codes. excludeId lets an edit skip its own row; with
        /// the default 0, all rows are checked unless one has id 0.
        /// </summary>
        public static bool CheckIfCountryMappingExists(string AgentCode, int excludeId = 0)
        {
            using (STPEntities _stp = new STPEntities())
            {
                return _stp.CountryPortalMapping.Any(x => x.AgentCode.ToUpper().Trim() == AgentCode.ToUpper().Trim() &&
                                                           x.Id != excludeId);
            }
        }

        public static void ChangeActivationStatus(Boolean Status, Int32 Id)
        {
            using (STPEntities _stp = new STPEntities())
            {
                // True sets IsActive to 1 and false sets it to 0. Either update is sent as SQL
                // text through ExecuteStoreCommand rather than through a tracked entity.
                if (Status)
                {
                    _stp.ExecuteStoreCommand("update dbo.CountryPortalMapping set IsActive=1 where Id='" + Id.ToString() + "'");
                }
                else
                {
                    _stp.ExecuteStoreCommand("update dbo.CountryPortalMapping set IsActive=0 where Id='" + Id.ToString() + "'");
                }
                _stp.SaveChanges();
            }
        }
    }
}
