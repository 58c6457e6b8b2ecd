/*
 * Plain holder for a company's id, name and type. CompanyId is the only value type and defaults to
 * 0.
 */
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class Usp_GetCompanyNameResult
    {
        public string CompanyName { get; set; }

        public int CompanyId { get; set; }

        public string CompanyType { get; set; }
    }
}
