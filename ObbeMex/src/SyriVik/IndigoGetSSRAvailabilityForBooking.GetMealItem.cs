using System.Linq;
using TalviNex;

namespace ObbeMex.SyriVik
{
    public partial class IndigoGetSSRAvailabilityForBooking
    {
        /// <summary>The meal's name for an SSR code from the meal list (English), or "NA" when the code is no meal.</summary>
        public static string GetMealItem(string SSRCode)
        {
            var meal = (OBVATOStaticData.MealDatas ?? new System.Collections.Generic.List<MELTAFEN.Models.MealData>())
                .FirstOrDefault(m => m.MealCode == SSRCode && m.LanguageId == OBVATOStaticData.ST_Language_English_Id);
            return meal == null ? "NA" : meal.MealName;
        }
    }
}
