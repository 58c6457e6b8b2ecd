/*
 * Plain holder for a service category: id, name, service type, country, city, supplier, VAT rate,
 * entry type, sector and the other-type fields.
 */
using System;

namespace TalviNex.AdminModel
{
    public class ServiceCategoryModel
    {
        public int ServiceCategoryId { get; set; }
        public string ServiceCategory { get; set; }
        public string ServiceType { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string Supplier { get; set; }
        /// <summary>
        /// Nullable, so a category may have no VAT rate set.
        /// </summary>
        public decimal? VATRate { get; set; }
        public string EntryType { get; set; }
        public string Sector { get; set; }
        public string OtherServiceType { get; set; }
        public string OtherType { get; set; }
    }
}
