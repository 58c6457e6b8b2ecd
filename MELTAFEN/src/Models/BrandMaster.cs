/*
 * Holds a brand's name, logo, domain and landing view; Active is nullable, so null differs from
 * false.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public class BrandMaster
    {
        public int BrandId { get; set; }
        public string BrandName { get; set; }
        public string LogoName { get; set; }
        public bool? Active { get; set; }
        public string BrandingType { get; set; }
        public string DomainName { get; set; }
        public string LandingView { get; set; }
    }
}
