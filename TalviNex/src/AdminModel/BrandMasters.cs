/*
 * Plain holder for one brand: id, name, logo file name, domain, branding type and a nullable
 * active flag.
 */
using System;

namespace TalviNex.AdminModel
{
    public class BrandMasters
    {
        public int BrandId { get; set; }
        public string BrandName { get; set; }
        public string LogoName { get; set; }
        public string DomainName { get; set; }
        public string BrandingType { get; set; }
        public bool? Active { get; set; }
    }
}
