/*
 * Holds one meal option: its ids, code and name, plus four FzV3_ string fields. A copy constructor
 * assigns all eight properties from another instance.
 */
using System;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class MealData
    {
        public int MealId { get; set; }
        public int LanguageId { get; set; }
        public string MealCode { get; set; }
        public string MealName { get; set; }

        public string FzV3_Amount { get; set; }
        public string FzV3_OfferID { get; set; }
        public string FzV3_RuleId { get; set; }
        public string FzV3_HashCode { get; set; }

        public MealData() { }
        /// <summary>
        /// Every field is an int or a string, so direct assignment leaves the copy unaffected by
        /// later changes to the source. A null argument throws NullReferenceException.
        /// </summary>
        public MealData(MealData objMealData)
        {
            this.MealId = objMealData.MealId;
            this.LanguageId = objMealData.LanguageId;
            this.MealCode = objMealData.MealCode;
            this.MealName = objMealData.MealName;

            this.FzV3_Amount = objMealData.FzV3_Amount;
            this.FzV3_OfferID = objMealData.FzV3_OfferID;
            this.FzV3_RuleId = objMealData.FzV3_RuleId;
            this.FzV3_HashCode = objMealData.FzV3_HashCode;

        }
    }
}
