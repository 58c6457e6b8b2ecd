namespace TalviNex.DynamicPackage
{
    /// <summary>
    /// A service of a package the traveller selected: which service and of what type.
    /// </summary>
    public class ServiceInformationSelectionDetails
    {
        public int PackageServiceId { get; set; }
        public string ServiceType { get; set; }
    }
}
