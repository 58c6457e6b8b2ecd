/*
 * Serves user lists to the UI as JSON: paged grids of sub-agents, sub-agency clients, TCs and
 * travelers, and type-ahead searches that match a term inside display names. Grid methods resolve
 * a user-type id through FetchUserTypeIdByName, filter vw_Users or User, and pass the query to
 * GridCommonSettings, which returns the current page and the total row count used for the paging
 * figures. Search methods build "DisplayName-UserId" strings, optionally narrowed by corporate id
 * (0 means any) or by user group. Each method opens and disposes its own STPEntities context,
 * nested lookups open further contexts, and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Linq.Expressions;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using System.Data.Entity.SqlServer;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {
        /// <summary>
        /// Lists sub-agent users belonging to the signed-in sub-agency admin. The page comes from
        /// GridCommonSettings and the paging totals from its out count; e.g. total 45 with PageSize
        /// 10 gives 4.5, rounded up to TotalPages 5.
        /// </summary>
        public static JsonResult FetchGridData_SubAgent(GridSettings grid)
        {
            using (STPEntities dc = new STPEntities())
            {
                short UserTypeId = FetchUserTypeIdByName(En_CustomerTypes.SubAgent);
                // The admin id is used as the SubAgencyId filter value, so only rows whose
                // SubAgencyId equals it are returned.
                int UserId = SubAgencyBL.FetchCurrentSubAgencyAdminId();

                int total;
                // The filter is applied before GridCommonSettings so the total counts only this
                // sub-agency's sub-agents, not every user.
                var data = dc.vw_Users.Where(c => c.SubAgencyId == UserId && c.UserTypeId == UserTypeId).AsQueryable().GridCommonSettings(grid, out total);
                // The property names below are what the client grid reads, and they differ between
                // these grid methods (EmailId here, Email in the TC grid), so renaming one affects
                // only that grid. Phone is copied into ContactNo, Phone and Mobile.
                return new JsonResult(new
                {
                    TotalPages = (int)(Math.Ceiling((double)total / (double)grid.PageSize)),
                    CurrentPageIndex = grid.PageIndex,
                    TotalRecords = total,
                    Items = data.Select(host => new
                    {
                        id = host.UserId,
                        UserName = host.UserName,
                        EmailId = host.Email,
                        UserUniqueId = host.UserUniqueId,
                        UserTypeID = host.UserTypeId,
                        CorpID = host.CorporateId,
                        FirstName = host.FirstName,
                        LastName = host.LastName,
                        DisplayName = host.DisplayName,
                        Country_Dial_Code = host.Country_Dial_Code,
                        Area_Dial_Code = host.Area_Dial_Code,
                        ContactNo = host.Phone,
                        Phone = host.Phone,
                        CountryCode = host.CountryCode,
                        Mobile = host.Phone,
                        IsApproved = host.IsApproved
                    }).ToArray()
                });

            }

        }

        /// <summary>
        /// Uses the same paging as the sub-agent grid, but reads the User table rather than
        /// vw_Users and returns CompanyName instead of UserName, UserUniqueId and IsApproved.
        /// </summary>
        public static JsonResult FetchGridData_SubAgencyClient(GridSettings grid)
        {
            using (STPEntities dc = new STPEntities())
            {
                short UserTypeId = FetchUserTypeIdByName(En_CustomerTypes.SubAgencyClient);

                Int32 SubAgencyId = SubAgencyBL.FetchCurrentSubAgencyAdminId();

                int total;
                // Include loads each user's UserTypes navigation; the projection below reads only
                // scalar columns.
                var data = dc.User.Include("UserTypes").Where(c => c.SubAgencyId == SubAgencyId && c.UserTypeId == UserTypeId).AsQueryable().GridCommonSettings(grid, out total);
                return new JsonResult(new
                {
                    TotalPages = (int)(Math.Ceiling((double)total / (double)grid.PageSize)),
                    CurrentPageIndex = grid.PageIndex,
                    TotalRecords = total,
                    Items = data.Select(host => new
                    {
                        id = host.UserId,
                        EmailId = host.Email,
                        UserTypeID = host.UserTypeId,
                        FirstName = host.FirstName,
                        LastName = host.LastName,
                        DisplayName = host.DisplayName,
                        CompanyName = host.CompanyName,
                        Country_Dial_Code = host.Country_Dial_Code,
                        Area_Dial_Code = host.Area_Dial_Code,
                        ContactNo = host.Phone,
                        Phone = host.Phone,
                        CountryCode = host.CountryCode,
                        Mobile = host.Phone
                    }).ToArray()
                });

            }

        }

        /// <summary>
        /// Lists every TC user with no sub-agency or corporate filter; its item shape (Email,
        /// UserType, DispName) is shared with the traveler grid.
        /// </summary>
        public static JsonResult FetchGridData_TC(GridSettings grid)
        {
            using (STPEntities dc = new STPEntities())
            {
                short UserTypeId = FetchUserTypeIdByName(En_CustomerTypes.TC);
                int total;
                var data = dc.vw_Users.Where(c => c.UserTypeId == UserTypeId).AsQueryable().GridCommonSettings(grid, out total);
                return new JsonResult(new
                {
                    TotalPages = (int)(Math.Ceiling((double)total / (double)grid.PageSize)),
                    CurrentPageIndex = grid.PageIndex,
                    TotalRecords = total,
                    Items = data.Select(host => new
                    {
                        id = host.UserId,
                        UserName = host.UserName,
                        Email = host.Email,
                        UserUniqueId = host.UserUniqueId,
                        UserType = host.UserTypeId,
                        FirstName = host.FirstName,
                        LastName = host.LastName,
                        DispName = host.DisplayName,
                        Country_Dial_Code = host.Country_Dial_Code,
                        Area_Dial_Code = host.Area_Dial_Code,
                        ContactNo = host.Phone,
                        Phone = host.Phone,
                        CountryCode = host.CountryCode,
                        Mobile = host.Phone,
                        IsApproved = host.IsApproved
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Matches the TC grid except for the user type that is looked up.
        /// </summary>
        public static JsonResult FetchGridData_Traveler(GridSettings grid)
        {
            using (STPEntities dc = new STPEntities())
            {
                short UserTypeId = FetchUserTypeIdByName(En_CustomerTypes.Traveler);
                int total;
                var data = dc.vw_Users.Where(c => c.UserTypeId == UserTypeId).AsQueryable().GridCommonSettings(grid, out total);
                return new JsonResult(new
                {
                    TotalPages = (int)(Math.Ceiling((double)total / (double)grid.PageSize)),
                    CurrentPageIndex = grid.PageIndex,
                    TotalRecords = total,
                    Items = data.Select(host => new
                    {
                        id = host.UserId,
                        UserName = host.UserName,
                        Email = host.Email,
                        UserUniqueId = host.UserUniqueId,
                        UserType = host.UserTypeId,
                        FirstName = host.FirstName,
                        LastName = host.LastName,
                        DispName = host.DisplayName,
                        Country_Dial_Code = host.Country_Dial_Code,
                        Area_Dial_Code = host.Area_Dial_Code,
                        ContactNo = host.Phone,
                        Phone = host.Phone,
                        CountryCode = host.CountryCode,
                        Mobile = host.Phone,
                        IsApproved = host.IsApproved
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Turns the enum member name into a lookup key by lowercasing it and comparing it with
        /// each lowercased UserTypeName, e.g. En_CustomerTypes.Traveler becomes "traveler".
        /// SingleOrDefault throws if two rows match, so names must be unique ignoring case, and a
        /// matching row is expected to exist before UserTypeId is read.
        /// </summary>
        public static short FetchUserTypeIdByName(En_CustomerTypes CustomerType)
        {
            using (STPEntities dc = new STPEntities())
            {

                string _customerType = CustomerType.ToString().ToLower();

                return dc.UserTypes.Where(u => u.UserTypeName.ToLower() == _customerType).SingleOrDefault().UserTypeId;
            }
        }

        public static List<UserGroup> FetchUserTypeIdByUserGroup(string UserGroup)
        {
            using (STPEntities dc = new STPEntities())
            {
                // This is a substring match in which the argument is used as given against the
                // lowercased GroupType, so it must be lowercase to match any letters; e.g. "cr"
                // matches every group type containing those letters.
                return dc.UserGroup.Where(c => c.GroupType.ToLower().Contains(UserGroup)).ToList();
            }
        }

        /// <summary>
        /// Returns the current page of traveler rows from vw_Users as a query; the total count is
        /// computed but not returned.
        /// </summary>
        public static IQueryable<vw_Users> FetchData(GridSettings grid)
        {
            using (STPEntities dc = new STPEntities())
            {
                short UserTypeId = FetchUserTypeIdByName(En_CustomerTypes.Traveler);
                int total;
                return dc.vw_Users.Where(c => c.UserTypeId == UserTypeId).AsQueryable().GridCommonSettings(grid, out total).AsQueryable();
            }
        }


        /// <summary>
        /// Type-ahead search returning strings such as "Ops Desk-42". A crpId of 0 drops the
        /// corporate filter, so all users whose display name contains term are searched.
        /// </summary>
        public static JsonResult FetchUserByCorporate(int crpId, string term)
        {
            using (STPEntities dc = new STPEntities())
            {
                // StringConvert maps to SQL STR, which right-aligns a number in a fixed width
                // (e.g. "        42"), so spaces are removed to leave "42".
                return new JsonResult(dc.vw_Users.Where(u => (u.DisplayName.Contains(term)) && (crpId == 0 ? true : u.CorporateId == crpId)).Select(u => (u.DisplayName + "-" + SqlFunctions.StringConvert((double)u.UserId).Replace(" ", "").Trim())).ToList());

            }
        }

        /// <summary>
        /// Runs the same search as FetchUserByCorporate, limited to CRA or CRT group types; the id
        /// is converted with Convert.ToString rather than StringConvert.
        /// </summary>
        public static JsonResult FetchUserByCorporate_CRA_CRT(int crpId, string term)
        {
            using (STPEntities dc = new STPEntities())
            {
                return new JsonResult(dc.vw_Users.Where(u => (u.DisplayName.Contains(term)) && (crpId == 0 ? true : u.CorporateId == crpId) && (u.GroupType == "CRA" || u.GroupType == "CRT")).Select(u => (u.DisplayName + "-" + Convert.ToString(u.UserId).Replace(" ", "").Trim())).ToList());

            }
        }

        /// <summary>
        /// Follows the same pattern, limited to the CRC group type.
        /// </summary>
        public static JsonResult FetchUserByCorporate_CRC(int crpId, string term)
        {
            using (STPEntities dc = new STPEntities())
            {
                return new JsonResult(dc.vw_Users.Where(u => (u.DisplayName.Contains(term)) && (crpId == 0 ? true : u.CorporateId == crpId) && (u.GroupType == "CRC")).Select(u => (u.DisplayName + "-" + Convert.ToString(u.UserId).Replace(" ", "").Trim())).ToList());

            }
        }

        /// <summary>
        /// Follows the same pattern, limited to CRC or CRT.
        /// </summary>
        public static JsonResult FetchUserByCorporate_CRC_CRT(int crpId, string term)
        {
            using (STPEntities dc = new STPEntities())
            {
                return new JsonResult(dc.vw_Users.Where(u => (u.DisplayName.Contains(term)) && (crpId == 0 ? true : u.CorporateId == crpId) && (u.GroupType == "CRC" || u.GroupType == "CRT")).Select(u => (u.DisplayName + "-" + Convert.ToString(u.UserId).Replace(" ", "").Trim())).ToList());

            }
        }

        /// <summary>
        /// Compares against the numeric value of En_CustomerTypes.CorporateTraveler directly rather
        /// than an id looked up by name, so that value must equal the stored UserTypeId.
        /// </summary>
        public static JsonResult FetchCorporateTravellerUserByCorporate(int crpId, string term)
        {
            using (STPEntities dc = new STPEntities())
            {
                // Same search, narrowed to corporate travellers.
                return new JsonResult(dc.vw_Users.Where(u => (u.DisplayName.Contains(term)) && (crpId == 0 ? true : u.CorporateId == crpId) && (u.UserTypeId == (int)En_CustomerTypes.CorporateTraveler)).Select(u => (u.DisplayName + "-" + SqlFunctions.StringConvert((double)u.UserId).Replace(" ", "").Trim())).ToList());

            }
        }

        /// <summary>
        /// This overload takes no term and returns full list rows whose CorporateId or CorpId
        /// equals crpId; Distinct removes rows that are identical in every column.
        /// </summary>
        public static List<vw_CorporateUserList> FetchUserByCorporate(int crpId)
        {
            using (STPEntities dc = new STPEntities())
            {
                return dc.vw_CorporateUserList.Where(u => u.CorporateId == crpId || u.CorpId == crpId).Distinct().ToList();

            }
        }


        /// <summary>
        /// Searches TC users by display name, again comparing UserTypeId with the enum value;
        /// results are "DisplayName-UserId" with no space stripping.
        /// </summary>
        public static JsonResult FetchUserByTC(string term, string GroupType = null)
        {
            using (STPEntities dc = new STPEntities())
            {
                IQueryable<string> d;
                if (GroupType == "TAC" || GroupType == "TAM")
                {
                    d = dc.vw_Users.Where(u => u.DisplayName.Contains(term) && u.UserTypeId == (int)En_CustomerTypes.TC).Select(u => (u.DisplayName + "-" + Convert.ToString(u.UserId)));
                }
                else
                {
                    d = dc.vw_Users.Where(u => u.DisplayName.Contains(term) && u.UserTypeId == (int)En_CustomerTypes.TC).Select(u => (u.DisplayName + "-" + Convert.ToString(u.UserId)));
                }
                return new JsonResult(d.ToList());
            }
        }


        /// <summary>
        /// Resolves the group id to its GroupType; an unknown id yields an empty string and falls
        /// through to the plain group filter.
        /// </summary>
        public static JsonResult FetchUserByGroupTypeId(string term, Int16 GroupTypeId, int Ids = 0)
        {
            using (STPEntities dc = new STPEntities())
            {
                var _getById = UserGroupBL.FetchUserGroupById(GroupTypeId);
                var GroupType = _getById == null ? "" : _getById.GroupType;
                IQueryable<string> s;
                // For TAC or TAM groups the search widens to users in any TAM group, and Ids is
                // not applied. E.g. if the TAM groups have ids 3 and 9, passing a TAC group id
                // still returns users of groups 3 and 9.
                if (GroupType.ToUpper() == "TAC" || GroupType.ToUpper() == "TAM")
                {
                    var GroupTypeTAM = UserGroupBL.FetchAll().Where(g => g.GroupType.ToUpper() == "TAM").ToList();
                    var lstGroupId = GroupTypeTAM.Select(s => s.Usergroupid).ToList();
                    s = dc.vw_Users.Where(u => u.DisplayName.Contains(term) && lstGroupId.Distinct().Contains((int)u.UserGroupid)).Select(u => (u.DisplayName + "-" + SqlFunctions.StringConvert((double)u.UserId).Replace(" ", "").Trim()));
                }
                else
                {
                    // In every other case, only users of exactly this group are returned,
                    // optionally limited to corporate Ids (0 means any).
                    s = dc.vw_Users.Where(u => (u.DisplayName.Contains(term)) && u.UserGroupid == GroupTypeId && (Ids == 0 ? true : u.CorporateId == Ids)).Select(u => (u.DisplayName + "-" + SqlFunctions.StringConvert((double)u.UserId).Replace(" ", "").Trim()));
                }
                return new JsonResult(s.ToList());
            }
        }



        /// <summary>
        /// Variant of FetchUserByGroupTypeId with an extra case: for CRT or CRA groups, users in
        /// either group type are returned instead of only the given group.
        /// </summary>
        public static JsonResult FetchUserByGroupTypeIdForUser(string term, Int16 GroupTypeId, int Ids = 0)
        {
            using (STPEntities dc = new STPEntities())
            {
                var _getById = UserGroupBL.FetchUserGroupById(GroupTypeId);
                var GroupType = _getById == null ? "" : _getById.GroupType;
                IQueryable<string> s;
                if (GroupType.ToUpper() == "TAC" || GroupType.ToUpper() == "TAM")
                {
                    var GroupTypeTAM = UserGroupBL.FetchAll().Where(g => g.GroupType.ToUpper() == "TAM").ToList();
                    var lstGroupId = GroupTypeTAM.Select(s => s.Usergroupid).ToList();
                    s = dc.vw_Users.Where(u => u.DisplayName.Contains(term) && lstGroupId.Distinct().Contains((int)u.UserGroupid)).Select(u => (u.DisplayName + "-" + Convert.ToString(u.UserId).Replace(" ", "").Trim()));
                }
                else if (GroupType.ToUpper() == "CRT" || GroupType.ToUpper() == "CRA")
                {
                    // Matches on the GroupType text, so any CRA or CRT group qualifies whichever
                    // of those group ids was passed, and Ids still narrows by corporate.
                    s = dc.vw_Users.Where(u => (u.DisplayName.Contains(term)) && (u.GroupType == "CRA" || u.GroupType == "CRT") && (Ids == 0 ? true : u.CorporateId == Ids)).Select(u => (u.DisplayName + "-" + Convert.ToString(u.UserId).Replace(" ", "").Trim()));
                }
                else
                {
                    s = dc.vw_Users.Where(u => (u.DisplayName.Contains(term)) && u.UserGroupid == GroupTypeId && (Ids == 0 ? true : u.CorporateId == Ids)).Select(u => (u.DisplayName + "-" + Convert.ToString(u.UserId).Replace(" ", "").Trim()));
                }
                return new JsonResult(s.ToList());
            }
        }


        /// <summary>
        /// Returns full User rows whose UserTypeId is 5, ordered by display name.
        /// </summary>
        public static List<User> FetchManager()
        {
            using (STPEntities dc = new STPEntities())
            {
                return dc.User.Where(w => w.UserTypeId == 5).OrderBy(c => c.DisplayName).ToList();
            }


        }

    }
}
