/*
 * Holds a meal code and name, optionally tied to a language.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class MealData
    {
        public int? LanguageId { get; set; }
        public string MealCode { get; set; }
        public string MealName { get; set; }
    }
}
