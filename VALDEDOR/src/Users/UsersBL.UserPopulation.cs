using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex.Users;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {
        #region "UserPopulation"
        /// <summary>
        /// Function for Fetching Members on Auto complete in Corporate
        /// </summary>
        /// <param name="CorporateId"></param>
        /// <param name="term"></param>
        /// <returns></returns>
        public static JsonResult FetchFamilyMemberForAutocomplete(int CorporateId, string term)
        {
            using (var dbContext = new STPEntities())
            {
                // Prefix matches on FirstName sort ahead of matches inside the name. For term
                // "an", "Anna" sorts before "Joanne" because "Anna".IndexOf("an") is 0 under a
                // case-insensitive database collation. Only corporate travellers and travellers of this corporate
                // are returned, and only rows whose FamilyMemberid is null or not positive. At
                // most 10 rows come back.
                var data = dbContext.vw_Users.Where(c => (c.FirstName.Contains(term) || c.LastName.Contains(term)) && (c.UserTypeId == (int)TalviNex.En_CustomerTypes.CorporateTraveler || c.UserTypeId == (int)TalviNex.En_CustomerTypes.Traveler) && c.CorporateId == CorporateId && (c.FamilyMemberid == null || c.FamilyMemberid <= 0)).OrderBy(o => o.FirstName.IndexOf(term) == 0 ? 1 : 2).ThenBy(o => o.FirstName).ThenBy(o => o.LastName).Take(10).ToList();
                return (new JsonResult((from n in data select n).ToList()));
            }
        }
        /// <summary>
        /// This method is to Fetch User Data based on Airline
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Airline"></param>
        /// <returns></returns>
        public static JsonResult FetchUserData(int UserId, string Airline)
        {
            using (var dbContext = new STPEntities())
            {
                UserData userData = new UserData();
                UserDocument userDocument = new UserDocument();
                List<UserDocument> userDoc = dbContext.UserDocument.Where(c => c.UserId == UserId).ToList();
                Config config = ConfigSettingBL.FetchByKeyName("Profile_DefaultDocumentType");
                UserDocument getdoc = null;
                // Document choice falls back in order: the type named by the
                // Profile_DefaultDocumentType setting, then "Passport", then any document the user
                // has. A missing or empty setting skips straight to "Passport".
                if (config != null && !string.IsNullOrEmpty(config.Val))
                {
                    getdoc = userDoc.Where(c => c.DocumentType == config.Val).FirstOrDefault();
                }
                if (getdoc == null)
                {
                    getdoc = userDoc.Where(c => c.DocumentType == "Passport").FirstOrDefault();
                }
                if (getdoc == null)
                {
                    // With no documents at all this is null, and the document fields of userData
                    // stay at their defaults.
                    userDocument = userDoc.FirstOrDefault();
                }
                else
                {
                    userDocument = getdoc;
                }

                // Matches a preference whose AirlineApplicable text contains Airline or whose
                // Airline equals it. AirlineApplicable is matched as a substring, so an Airline
                // value that appears inside a longer entry also matches. Only the first match is
                // used.
                UserPreference userPreference = dbContext.UserPreference.Where(c => c.UserId == UserId && (c.AirlineApplicable.Contains(Airline) || c.Airline == Airline)).FirstOrDefault();

                if (userPreference != null)
                {
                    userData.Airline = userPreference.Airline;
                    userData.FFNo = userPreference.LoyalityProgramNumber;
                }
                if (userDocument != null)
                {
                    userData.DocsNo = userDocument.DocumentNumber;
                    userData.DocsExpDate = userDocument.DocumentExpDate;
                    userData.CountryOfIssue = userDocument.CountryOfIssue;
                }
                return (new JsonResult(userData));
            }
        }

        /// <summary>
        /// This method is to fetched User Preferences by Type
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Type"></param>
        /// <param name="term"></param>
        /// <returns></returns>
        public static JsonResult FetchUserPreferenceByType(int UserId, string Type, string term)
        {
            using (var dbContext = new STPEntities())
            {
                UserPreference userPreference = null;
                // Only "Hotel" narrows the match by HotelChain equal to term. For every other
                // Type, term is ignored and the first preference of that ServiceType is returned,
                // or null.
                if (Type == "Hotel")
                {
                    userPreference = dbContext.UserPreference.Where(c => c.UserId == UserId && c.ServiceType == Type && c.HotelChain == term).FirstOrDefault();
                }
                else
                {
                    userPreference = dbContext.UserPreference.Where(c => c.UserId == UserId && c.ServiceType == Type).FirstOrDefault();
                }
                return (new JsonResult(userPreference));
            }
        }
        /// <summary>
        /// This method is to Fetch Travel Coordinator User for Autocomplete
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public static JsonResult FetchTCUserForAutocomplete(string term)
        {
            using (var dbContext = new STPEntities())
            {
                int UserTypeId = FetchUserTypeIdByName(TalviNex.En_CustomerTypes.TravelCoordinator);

                // Both the names and the term are lowercased, so the match ignores case whatever
                // the collation. There is no limit on the number of rows, and every user of the
                // travel coordinator type whose first, last or display name contains the term is
                // returned.
                return (new JsonResult((from n in dbContext.vw_Users where (n.FirstName.ToLower().Contains(term.ToLower()) || n.LastName.ToLower().Contains(term.ToLower()) || n.DisplayName.ToLower().Contains(term.ToLower())) && n.UserTypeId == UserTypeId select n).ToList()));
            }
        }

        /// <summary>
        /// This method is to Fetch User Data By UserName
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static bool GetUserByUserName(string UserName)
        {
            bool record = new bool();
            using (var dbContext = new STPEntities())
            {
                // SingleOrDefault throws when more than one row has this UserName, so duplicate
                // user names raise an exception instead of returning true.
                var Users = dbContext.vw_Users.Where(c => c.UserName == UserName).SingleOrDefault();

                if (Users != null)
                {
                    record = true;
                }
                return record;
            }
        }
        /// <summary>
        /// This Method is to check Email ID Exit or not
        /// </summary>
        /// <param name="EmailId"></param>
        /// <returns></returns>
        public static bool FetchUserByEmail(string EmailId, int UserId = 0)
        {
            using (var dbContext = new STPEntities())
            {
                List<vw_Users> Users = new List<vw_Users>();
                // When UserId is positive, that user's own row is excluded, so a user who keeps
                // their current email is not reported as a duplicate. With the default of 0, any
                // row holding the email counts.
                if (UserId > 0)
                {
                    Users = dbContext.vw_Users.Where(c => c.Email == EmailId && c.UserId != UserId).ToList();
                }
                else
                {
                    Users = dbContext.vw_Users.Where(c => c.Email == EmailId).ToList();
                }

                if (Users.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public static UsersModel FetchUsersByEmailid(string EmailId)
        {
            using (var dbContext = new STPEntities())
            {
                // When several users share the email, the first row returned by the database is
                // used.
                vw_Users Users = dbContext.vw_Users.FirstOrDefault(u => u.Email == EmailId);

                if (Users == null)
                {
                    return null;
                }
                return new UsersModel
                {
                    UserId = Users.UserId,
                    UserName = Users.UserName,
                    FirstName = Users.FirstName,
                    LastName = Users.LastName,
                    DisplayName = Users.DisplayName,
                    Email = Users.Email,
                    CountryCode = Users.CountryCode,
                    DOB = Users.DOB,
                };
            }
        }
        public static vw_Users FetchUserDetailByEmail(int CorporateId,string EmailId)
        {
            vw_Users Users = new vw_Users();
            using (var dbContext = new STPEntities())
            {
                // Only vw_Users rows with Email equal to EmailId pass the filter, so the ordering
                // on a non-empty Email is always 1 and leaves the rows in database order;
                // FirstOrDefault then picks whichever matching user comes first.
                return (dbContext.vw_Users.Where(c => c.Email == EmailId && c.CorporateId == CorporateId && (c.UserTypeId == (int)TalviNex.En_CustomerTypes.CorporateTraveler || c.UserTypeId == (int)TalviNex.En_CustomerTypes.Traveler) && (c.FamilyMemberid == null || c.FamilyMemberid <= 0)).OrderBy(o => !string.IsNullOrEmpty(o.Email) ? 1 : 2).ToList()).FirstOrDefault();
            }
        }
        /// <summary>
        /// This method checks the code of the given city name
        /// </summary>
        /// <param name="CityName"></param>
        /// <returns></returns>
        public static string FetchCityCodeByName(string CityName)
        {
            using (var dbContext = new STPEntities())
            {
                // Throws when no city has this name, because .CityCode is read from a null result.
                // SingleOrDefault also throws when the name matches more than one row, for example
                // the same name in several languages. CheckCityCodeByName returns "" in the
                // not-found case instead.
                return (dbContext.City.Where(c => c.CityName == CityName).SingleOrDefault()).CityCode;
            }
        }



        /// <summary>
        /// This method fetches the name of the given city code
        /// </summary>
        /// <param name="CityCode"></param>
        /// <returns></returns>
        public static string FetchCityNameByCode(string CityCode)
        {
            int languageid = CommonBL.GetLanguageId();
            using (var dbContext = new STPEntities())
            {
                // The match is limited to the current language from CommonBL.GetLanguageId. An
                // unknown code returns null.
                return (dbContext.City.Where(c => c.CityCode == CityCode && c.LanguageId == languageid).SingleOrDefault())?.CityName;
            }
        }


        /// <summary>
        /// Chek the City then if exit get machine code then return else ""
        /// </summary>
        /// <param name="CityName"></param>
        /// <returns></returns>
        public static string CheckCityCodeByName(string CityName)
        {
            using (var dbContext = new STPEntities())
            {
                // FirstOrDefault takes the first row when a name matches several rows, and returns
                // "" when none match.
                var Actcity = dbContext.City.Where(c => c.CityName == CityName).FirstOrDefault();

                return Actcity == null ? "" : Actcity.CityCode;
            }
        }
        /// <summary>
        /// This method checks the code of the given Country name
        /// </summary>
        /// <param name="CountryName"></param>
        /// <returns></returns>
        public static string FetchCountryCodeByName(string CountryName)
        {
            using (var dbContext = new STPEntities())
            {
                // Same throw behaviour as FetchCityCodeByName. CheckCountryCodeByName is the
                // version that does not throw.
                return (dbContext.Country.Where(c => c.CountryName == CountryName).SingleOrDefault()).CountryCode;
            }

        }



        /// <summary>
        /// This method fetches the name of the given Country code
        /// </summary>
        /// <param name="CountryCode"></param>
        /// <returns></returns>
        public static string FetchCountryNameByCode(string CountryCode)
        {
            int languageid = CommonBL.GetLanguageId();
            using (var dbContext = new STPEntities())
            {
                // The match is limited to the current language. An unknown code returns null.
                return (dbContext.Country.Where(c => c.CountryCode == CountryCode && c.LanguageId == languageid).SingleOrDefault())?.CountryName;
            }

        }

        /// <summary>
        /// Chek the Country then if exit get machine code then return else ""
        /// </summary>
        /// <param name="CountryName"></param>
        /// <returns></returns>
        public static string CheckCountryCodeByName(string CountryName)
        {
            using (var dbContext = new STPEntities())
            {
                var Actcountry = dbContext.Country.Where(c => c.CountryName == CountryName).FirstOrDefault();
                return Actcountry == null ? "" : Actcountry.CountryCode;
            }

        }
        /// <summary>
        /// Fetch Alluser Detail by UserId
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public static vw_UserDetail FetchUserDetailByUserId(int UserId)
        {
            using (var dbContext = new STPEntities())
            {
                // Throws if vw_UserDetail holds more than one row for this UserId.
                return dbContext.vw_UserDetail.SingleOrDefault(c => c.UserId == UserId);
            }
        }
        /// <summary>
        /// Fetch Alluser Detail by CorporateId
        /// </summary>
        /// <param name="CorporateId"></param>
        /// <returns></returns>
        public static List<vw_UserDetail> FetchUserDetailByCorporateId(int CorporateId)
        {
            using (var dbContext = new STPEntities())
            {
                return dbContext.vw_UserDetail.Where(c => c.CorporateId == CorporateId && c.CorporateId.ToString()!= null).ToList();
            }
        }

        /// <summary>
        /// This method is to fetch Detail of all corporates
        /// </summary>
        /// <returns></returns>
        public static List<vw_UserDetail> FetchCorporateDetail()
        {
            using (var dbContext = new STPEntities())
            {
                return dbContext.vw_UserDetail.Where(c => c.CorporateId.ToString()!=null).ToList();
            }
        }
        public static vw_Users FetchUserByGuid(Guid UserGUID)
        {
            using (var dbContext = new STPEntities())
            {
                // Returns null when no user has this unique id.
                return (dbContext.vw_Users.Where(c => c.UserUniqueId == UserGUID).FirstOrDefault());
            }
        }
        public static spGetUserbyEmailandGroupType_Result FetchUserByEmailandGroupType(string Email, string GroupType, string username)
        {
            using (var dbContext = new STPEntities())
            {
                if (!string.IsNullOrEmpty(username))
                {
                    // A null or empty username is always passed to the stored procedure as "".
                    // Only the first result row is returned, or null if there are none.
                    return dbContext.spGetUserbyEmailandGroupType(Email, GroupType, username).ToList().FirstOrDefault();
                }
                else
                {
                    return dbContext.spGetUserbyEmailandGroupType(Email, GroupType, "").ToList().FirstOrDefault();
                }
            }
        }

        public static string FetchLogoPath(int iSubAgencyId)
        {
            using (var dbContext = new STPEntities())
            {
                // Returns null when the sub agency does not exist. Throws if more than one row has
                // this SubAgencyId.
                return (dbContext.SubAgency.Where(c => c.SubAgencyId == iSubAgencyId).Select(c => c.Logo).SingleOrDefault());
            }
        }
        #endregion
    }
}
