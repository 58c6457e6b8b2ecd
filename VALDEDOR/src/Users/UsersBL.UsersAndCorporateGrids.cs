/*
 * User lookups and grid feeds for admin and corporate traveler screens, read through short-lived
 * STPEntities contexts. Lookups either take explicit inputs or read the signed-in user's identity
 * from session, either as a serialized vw_Users or as a UserId string. That identity decides which
 * rows come back. The grid methods pass a filtered query through GridCommonSettings, which returns
 * one array of rows and reports a record count, and wrap the result in the JSON shape the grid
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using System.ComponentModel;
using System.Data;
using STPSessionHelper;
using ZentaVik;
using static TalviNex.LinqExtensions;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {
        /// <summary>
        /// Finds the domain User whose linked ASP.NET identity has the given user name, matching
        /// User.UserUniqueId as a string against AspNetUsers.Id.
        /// </summary>
        public static User FetchUserByUserName(string UserName)
        {
            User objUser = new User();

            using (STPEntities ctx = new STPEntities())
            {
                int UserTypeId = FetchUserTypeIdByName(TalviNex.En_CustomerTypes.Admin);
                // FirstOrDefault replaces the placeholder created above, so the caller gets null,
                // not an empty User, when no identity matches.
                objUser = (from a in ctx.User
                           join b in ctx.AspNetUsers on a.UserUniqueId.ToString() equals b.Id
                           where b.UserName == UserName
                           select a).FirstOrDefault();
            }
            return objUser;
        }

        /// <summary>
        /// Turns the customer type into its numeric type id first, then returns every User carrying
        /// that id.
        /// </summary>
        public static List<User> FetchUsers(TalviNex.En_CustomerTypes CustomerType)
        {
           

            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                int UserTypeId = FetchUserTypeIdByName(CustomerType);

                return (from c in ctx.User where c.UserTypeId == UserTypeId select c).ToList();
            }
        }


        /// <summary>
        /// Returns the users the signed-in session user may pick from, chosen by that user's
        /// GroupType, with DisplayName filled in for each.
        /// </summary>
        public static List<User> FetchUsersByRole()
        {
            List<User> Users = new List<User>();
            int UserTypeId = 0;
            MELTAFEN.Models.vw_Users CurrentUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(TalviNex.En_Session.UserSession.ToString());
            int Bid = 0;
            int UserId = 0;

            // With no session user, Bid and UserId stay 0 and every GroupType test below fails, so
            // the final branch runs with UserId 0.
            if(CurrentUser!= null)
            {
                // Convert.ToInt32 turns a null branch into 0, which later skips the branch filter.
                Bid = Convert.ToInt32(CurrentUser.Branchid);
                UserId = Convert.ToInt32(CurrentUser.UserId);
            }

            
            
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                List<UserGroup> Uids =new List<UserGroup>();
                

                // TAM users see everyone in groups of type TAC, SAC or SAA.
                if (CurrentUser?.GroupType == "TAM")
                {
                    Uids = FetchUserTypeIdByUserGroup(CurrentUser.GroupType.ToString());
                    string[] lstGrpType = { "TAC", "SAC", "SAA" };
                    var usrGrp =(from g in ctx.UserGroup where lstGrpType.Contains(g.GroupType) select g.Usergroupid).ToList() ;



                    // Users without a group are mapped to 0 so the nullable column can be tested
                    // against the id list.
                    Users = (from c in ctx.User where usrGrp.Contains(c.UserGroupid ?? 0) select c).ToList();

                    if (Bid > 0)
                    {
                        // The branch filter runs in memory on the list already loaded, only when
                        // the session user has a branch.
                        Users = (Users.Where(c => (Bid.Equals(c.Branchid)))).ToList();
                    }
                }
                else if (CurrentUser?.GroupType == "CRC")
                {
                    Uids = FetchUserTypeIdByUserGroup(CurrentUser.GroupType.ToString());
                    // Takes the first group's id, or the default value when the lookup returns no
                    // groups, and compares it with UserTypeId rather than UserGroupid.
                    var UgIds = Uids.Select(c => c.Usergroupid).FirstOrDefault();
                    Users = (from c in ctx.User where c.UserTypeId == UgIds select c).ToList();
                    // Narrows the result to users of the session user's own corporate.
                    Users = (Users.Where(c => (CurrentUser.CorporateId.Equals(c.CorporateId)))).ToList();
                }
                else if (CurrentUser?.GroupType == "SAA")
                {
                    UserTypeId = FetchUserTypeIdByName(TalviNex.En_CustomerTypes.Consultant);
                    // SAA users see all consultants plus themselves, then only those sharing their
                    // sub-agency.
                    Users = (from c in ctx.User where c.UserTypeId == UserTypeId || c.UserId == UserId select c).ToList();
                    Users = (Users.Where(c => (CurrentUser.SubAgencyId.Equals(c.SubAgencyId)))).ToList();
                }
                else
                {
                    // Any other group type sees only its own record.
                    Users = (from c in ctx.User where c.UserId == UserId select c).ToList();
                }
                if (Users!=null && Users.Count>0)
                {
                    foreach (var user in Users)
                    {
                        // DisplayName joins first name and consultant id: first name F with
                        // ConsultantID 7 gives "F - 7"; without an id it is just the first name.
                        if(!string.IsNullOrEmpty(user.ConsultantID))
                        {
                            user.DisplayName = user.FirstName + " - " + user.ConsultantID.ToString();                         
                        }
                        else 
                        {
                            user.DisplayName=user.FirstName ;
                        }

                    }
                }
            }


            return Users;
        }

        /// <summary>
        /// Builds one page of admin users for the grid from vw_Users.
        /// </summary>
        public static JsonResult FetchGridData_CorporateAdmin(TalviNex.GridSettings grid)
        {
            int total;

            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                int UserTypeId = FetchUserTypeIdByName(TalviNex.En_CustomerTypes.Admin);

                // GridCommonSettings receives the grid settings and the admin-only query, returns
                // the selected rows as an array and sets total to the record count.
                MELTAFEN.Models.vw_Users[] vwUsers = (from c in ctx.vw_Users where c.UserTypeId == UserTypeId select c).AsQueryable().GridCommonSettings<MELTAFEN.Models.vw_Users>(grid, out total);

                // The page count is the record count divided by page size, rounded up: 45 records
                // at 20 per page gives 3.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)total / (double)grid.PageSize),
                    grid.PageIndex,
                    records = total,
                    rows =
                    (from host in vwUsers
                     select new
                     {
                         // Phone2 and MobileNumber are both filled from Phone here.
                         host.UserId,

                         host.UserName,

                         host.Email,

                         host.UserUniqueId,

                         host.UserTypeId,
                         host.CorporateId,
                         host.SubAgencyId,


                         host.FirstName,

                         host.LastName,

                         host.DisplayName,

                         host.Country_Dial_Code,

                         host.Area_Dial_Code,

                         host.Phone,

                         Phone2 = host.Phone,

                         host.CountryCode,

                         MobileNumber = host.Phone,

                         host.IsApproved





                     }).ToArray()
                });
            }
        }

        /// <summary>
        /// Lists corporate travelers, English rows only, for every corporate linked to the
        /// signed-in user.
        /// </summary>
        public static List<vw_CorporateTraveler> FetchCorporateTraveler()
        {
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                int UserTypeId = FetchUserTypeIdByName(TalviNex.En_CustomerTypes.Admin);
                // The user id comes from session as a string; when it is missing or not numeric,
                // this line throws instead of returning an empty list.
                int userId = int.Parse(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()).ToString());
               // The Corporate_User_Link subquery stays inside the query, so the corporate filter
               // runs in the database rather than over loaded rows.
               return (from c in ctx.vw_CorporateTraveler where c.LanguageId == TalviNex.OBVATOStaticData.ST_Language_English_Id && c.CityLanguageId == TalviNex.OBVATOStaticData.ST_Language_English_Id
                       && ctx.Corporate_User_Link.Where(x => x.UserId == userId).Select(y => y.CorporateId).Contains(c.CorporateId.Value)
                       select c).ToList();
            }
        }

        /// <summary>
        /// Same filter as FetchCorporateTraveler, but paged for the grid.
        /// </summary>
        public static JsonResult FetchGridData_CorporateTraveler(TalviNex.GridSettings grid)
        {
            int total;

            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                int UserTypeId = FetchUserTypeIdByName(TalviNex.En_CustomerTypes.Admin);
                int userId = int.Parse(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()).ToString());
                MELTAFEN.Models.vw_CorporateTraveler[] vw = (from c in ctx.vw_CorporateTraveler
                                                                 where c.LanguageId == TalviNex.OBVATOStaticData.ST_Language_English_Id && c.CityLanguageId == TalviNex.OBVATOStaticData.ST_Language_English_Id
                                                                 && ctx.Corporate_User_Link.Where(x => x.UserId == userId).Select(y => y.CorporateId).Contains(c.CorporateId.Value)
                                                                 select c).AsQueryable().GridCommonSettings<MELTAFEN.Models.vw_CorporateTraveler>(grid, out total);

                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((float)total / (float)grid.PageSize),
                    grid.PageIndex,
                    records = total,
                    rows =
                    (from host in vw
                     select new
                     {
                         // Unlike the admin grid, Phone2, MobileNumber and CompanyName come
                         // straight from the view.
                         host.UserId,

                         host.UserName,

                         host.Email,

                         host.UserUniqueId,

                         host.UserTypeId,
                         host.CorporateId,

                         host.FirstName,

                         host.LastName,

                         host.DisplayName,

                         host.Country_Dial_Code,

                         host.Area_Dial_Code,

                         host.Phone,

                         host.Phone2,

                         host.CountryCode,

                         host.MobileNumber,

                         host.IsApproved,
                         host.CompanyName

                     }).ToArray()
                });
            }
        }
    }
}
