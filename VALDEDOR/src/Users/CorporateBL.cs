using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Users
{
    public partial class CorporateBL
    {
        /// <summary>
        /// Fetch the corporate by CorporateId; null when there is none.
        /// </summary>
        public static Corporate FetchById(int? CorporateId)
        {
            using (var db = new STPEntities())
            {
                return db.Corporate.Where(c => c.CorporateId == CorporateId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch the corporate by CorporateId with its Branch loaded; null when there is none.
        /// </summary>
        public static Corporate FetchCorporateBranchById(int CorporateId)
        {
            using (var db = new STPEntities())
            {
                return db.Corporate.Include(c => c.Branch).Where(c => c.CorporateId == CorporateId).FirstOrDefault();
            }
        }

        /// <summary>
        /// The corporate whose GL account number the caller reads.
        /// </summary>
        public static Corporate GetGLAccountNo(int CorporateId)
        {
            return FetchById(CorporateId);
        }

        /// <summary>
        /// The corporates (view rows in the current language).
        /// </summary>
        public static List<vw_Corporate> FetchCorporateList()
        {
            int languageid = CommonBL.GetLanguageId();
            using (var db = new STPEntities())
            {
                return db.vw_Corporate.Where(c => c.LanguageId == languageid).ToList();
            }
        }

        /// <summary>
        /// The corporate's view row in the current language; null when there is none.
        /// </summary>
        public static vw_Corporate FetchselectedCorporate(int CorporateId)
        {
            int languageid = CommonBL.GetLanguageId();
            using (var db = new STPEntities())
            {
                return db.vw_Corporate.Where(c => c.CorporateId == CorporateId && c.LanguageId == languageid).FirstOrDefault();
            }
        }

        /// <summary>
        /// The corporate's view row (as read for an autocomplete pick); null when there is none.
        /// </summary>
        public static vw_Corporate FetchCorporateListAutocompleteById(int CorporateId)
        {
            return FetchselectedCorporate(CorporateId);
        }

        /// <summary>
        /// The CorporateId of the corporate with this company name; 0 when there is none.
        /// </summary>
        public static int FetchCorporateIdByName(string CompanyName)
        {
            using (var db = new STPEntities())
            {
                return db.vw_Corporate.Where(c => c.CompanyName == CompanyName).Select(c => c.CorporateId).FirstOrDefault();
            }
        }

        /// <summary>
        /// The corporate's company name in the current language; null when there is none.
        /// </summary>
        public static string GetCorporateName(int? CorporateId)
        {
            return FetchselectedCorporate(CorporateId ?? 0)?.CompanyName;
        }

        /// <summary>
        /// The corporates (view rows in the current language) the user is linked to.
        /// </summary>
        public static List<vw_Corporate> FetchCorporateListByUserId(int UserId)
        {
            int languageid = CommonBL.GetLanguageId();
            using (var db = new STPEntities())
            {
                var corporateIds = db.Corporate_User_Link.Where(x => x.UserId == UserId).Select(x => x.CorporateId).ToList();
                return db.vw_Corporate.Where(c => c.LanguageId == languageid && corporateIds.Contains(c.CorporateId)).ToList();
            }
        }

        /// <summary>
        /// The corporates of a comma-separated id list, in the English view: one entry per id in
        /// the list's order, null for an id that has no row.
        /// </summary>
        public static List<vw_Corporate> FetchCorprateByIdList(string CorporateIdList)
        {
            List<int> ids = CorporateIdList.Split(',').ToList().ConvertAll(Convert.ToInt32);
            List<vw_Corporate> list = new List<vw_Corporate>();
            using (var db = new STPEntities())
            {
                foreach (int id in ids)
                {
                    list.Add(db.vw_Corporate.Where(c => c.CorporateId == id && c.LanguageId == TalviNex.OBVATOStaticData.ST_Language_English_Id).SingleOrDefault());
                }
            }
            return list;
        }

        /// <summary>
        /// Fetch the corporate office by CorporateOfficeId; null when there is none.
        /// </summary>
        public static CorporateOffice FetchCorporateOfficeByCorporateOfficeId(int CorporateOfficeId)
        {
            using (var db = new STPEntities())
            {
                return db.CorporateOffice.Where(c => c.CorporateOfficeId == CorporateOfficeId).FirstOrDefault();
            }
        }
    }
}
