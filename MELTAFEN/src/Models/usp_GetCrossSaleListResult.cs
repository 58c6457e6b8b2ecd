/*
 * Holds one cross-sale entry: where it shows, its type, destination, placement, ad kind and
 * content, supplier and link. IsActive is a bool?, so a test of IsActive == true excludes both
 * false and null.
 */
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class usp_GetCrossSaleListResult
    {

        public int CrossSaleId { get; set; }

        public string ConfirmationPage { get; set; }

        public string CrossSaleType { get; set; }

        public string Destination { get; set; }

        public string Location { get; set; }

        public string AdsAfter { get; set; }

        public string AdsType { get; set; }

        public string AdsContent { get; set; }

        public string Supplier { get; set; }

        public string LinkUrl { get; set; }

        public bool? IsActive { get; set; }
    }
}
