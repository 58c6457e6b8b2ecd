/*
 * Reads meal records from MealData, always filtered by language. FetchAll is fixed to language id
 * 1, while the other methods use the current language from CommonBL.GetLanguageId.
 */
using MELTAFEN.Models;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Air
{
    public static class MealBL
    {
        public static List<MealData> FetchAll()
        {
            using (var _db = new MELTAFEN.Data.STPEntities())
            {
                int _langId = 1;
                return _db.MealData.Where(c => c.LanguageId == _langId).OrderBy(c => c.MealName).ToList();
            }
        }

        public static List<MealData> FetchAllMeal()
        {
            using (var _db = new MELTAFEN.Data.STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();
                return _db.MealData.Where(c => c.LanguageId == _langId).OrderBy(c => c.MealName).ToList();
            }
        }

        /// <summary>
        /// Returns the stored spelling of a meal name in the current language, compared
        /// case-insensitively. It returns an empty string when no meal matches.
        /// </summary>
        public static string checkMealName(string MealName)
        {
            using (var _db = new MELTAFEN.Data.STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();
                var _data = _db.MealData.Where(c => c.LanguageId == _langId && c.MealName.ToLower() == MealName.ToLower()).FirstOrDefault();
                if (_data == null)
                {
                    return "";
                }
                else
                {
                    return _data.MealName;
                }
            }
        }
        /// <summary>
        /// Looks up a meal by code the same way, ignoring case, and returns its name. It returns an
        /// empty string when the code is unknown in the current language.
        /// </summary>
        public static string GetMealNameByMealCode(string MealCode)
        {
            using (var _db = new MELTAFEN.Data.STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();
                var _data = _db.MealData.Where(c => c.LanguageId == _langId && c.MealCode.ToLower() == MealCode.ToLower()).FirstOrDefault();
                if (_data == null)
                {
                    return "";
                }
                else
                {
                    return _data.MealName;
                }
            }
        }
    }
}
