namespace TalviNex.DynamicPackage
{
    /// <summary>
    /// The price variant of a package that fits the party (or the base price, id 0).
    /// </summary>
    public class PackagePriceVariants
    {
        public int PriceVariantsID { get; set; }
        public string PriceVariantsName { get; set; }
        public decimal PackagePrice { get; set; }
    }
}
