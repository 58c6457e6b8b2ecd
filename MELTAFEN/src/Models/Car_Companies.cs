/*
 * Lists a car company's name and code per language, with Alphabet text and a virtual Language
 * reference beside LanguageId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public class Car_Companies
    {
        public short CarCompanyid { get; set; }
        public string Alphabet { get; set; }
        public int LanguageId { get; set; }
        public string CompnayName { get; set; }
        public string CompanyCode { get; set; }

        public virtual Language Language { get; set; }
    }
}
