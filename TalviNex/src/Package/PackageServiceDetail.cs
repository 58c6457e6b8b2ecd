namespace TalviNex.Package
{
    /// <summary>
    /// PackageServiceDetail
    /// </summary>
    public partial class PackageServiceDetail
    {
        /// <summary>
        /// Gets or sets the package service identifier.
        /// </summary>
        /// <value>
        /// The package service identifier.
        /// </value>
        public int PackageServiceId { get; set; }
        /// <summary>
        /// Gets or sets the type of the service.
        /// </summary>
        /// <value>
        /// The type of the service.
        /// </value>
        public string ServiceType { get; set; }
        /// <summary>
        /// Gets or sets the service days.
        /// </summary>
        /// <value>
        /// The service days.
        /// </value>
        public int ServiceDays { get; set; }
        /// <summary>
        /// Gets or sets the template identifier.
        /// </summary>
        /// <value>
        /// The template identifier.
        /// </value>
        public int TemplateId { get; set; }
        /// <summary>
        /// Gets or sets the name of the template.
        /// </summary>
        /// <value>
        /// The name of the template.
        /// </value>
        public string TemplateName { get; set; }
        /// <summary>
        /// Gets or sets the total cost.
        /// </summary>
        /// <value>
        /// The total cost.
        /// </value>
        public decimal TotalCost { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is included.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is included; otherwise, <c>false</c>.
        /// </value>
        public bool IsIncluded { get; set; }

        /// <summary>
        /// This parameterless constructor is kept so that serializers and model binding can create
        /// an empty instance alongside the copy constructor.
        /// </summary>
        public PackageServiceDetail()
        { }
        /// <summary>
        /// This copies the scalar fields one by one, and strings are shared by reference, which is
        /// harmless because they are immutable. A property added to the class must be added here as
        /// well, or copies will lose it silently. A null argument throws NullReferenceException.
        /// </summary>
        public PackageServiceDetail(PackageServiceDetail packageServiceDetail)
        {
            PackageServiceId = packageServiceDetail.PackageServiceId;
            ServiceType = packageServiceDetail.ServiceType;
            ServiceDays = packageServiceDetail.ServiceDays;
            TemplateId = packageServiceDetail.TemplateId;
            TemplateName = packageServiceDetail.TemplateName;
            TotalCost = packageServiceDetail.TotalCost;
            IsIncluded = packageServiceDetail.IsIncluded;
        }
    }
}
