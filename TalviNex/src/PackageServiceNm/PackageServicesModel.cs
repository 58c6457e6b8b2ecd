using MELTAFEN.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.PackageServiceNm
{
    /// <summary>
    /// PackageServicesModel
    /// </summary>
    public class PackageServicesModel
    {
        /// <summary>
        /// Gets or sets the service identifier.
        /// </summary>
        /// <value>
        /// The service identifier.
        /// </value>
        public int ServiceId { get; set; }
        /// <summary>
        /// Gets or sets the name of the service.
        /// </summary>
        /// <value>
        /// The name of the service.
        /// </value>
        [Required]
        public string ServiceName { get; set; }
        /// <summary>
        /// Gets or sets the package identifier.
        /// </summary>
        /// <value>
        /// The package identifier.
        /// </value>
        public int PackageId { get; set; }
        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        [Required]
        public decimal Amount { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive { get; set; }
        /// <summary>
        /// The free-text description sits beside the price criteria list, which may be null when
        /// the service has no pricing rules.
        /// </summary>
        public string PackageServiceDescription { get; set; }
        /// <summary>
        /// This list uses the ServicePriceCriteria entity, which is not ServicePriceCriteriaModel
        /// from this file. The entity also carries OriginalAmount and pax names, and the model
        /// carries PackageServiceId.
        /// </summary>
        public List<TalviNex.PackagesNm.ServicePriceCriteria> ServicePriceCriteria { get; set; }

    }

    /// <summary>
    /// ServicePriceCriteriaModel
    /// </summary>
    public class ServicePriceCriteriaModel
    {
        /// <summary>
        /// Gets or sets the service price identifier.
        /// </summary>
        /// <value>
        /// The service price identifier.
        /// </value>
        public int ServicePriceId { get; set; }
        /// <summary>
        /// Gets or sets the package service identifier.
        /// </summary>
        /// <value>
        /// The package service identifier.
        /// </value>
        public int PackageServiceId { get; set; }
        /// <summary>
        /// Gets or sets the service item identifier.
        /// </summary>
        /// <value>
        /// The service item identifier.
        /// </value>
        public int ServiceItemId { get; set; }
        /// <summary>
        /// Gets or sets the adult.
        /// </summary>
        /// <value>
        /// The adult.
        /// </value>
        public int Adult { get; set; }
        /// <summary>
        /// Gets or sets the child.
        /// </summary>
        /// <value>
        /// The child.
        /// </value>
        public int Child { get; set; }
        /// <summary>
        /// Gets or sets the age of the child.
        /// </summary>
        /// <value>
        /// The age of the child.
        /// </value>
        public int ChildAge { get; set; }
        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public decimal Amount { get; set; }
        /// <summary>
        /// Gets or sets the cost.
        /// </summary>
        /// <value>
        /// The cost.
        /// </value>
        public decimal Cost { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [per pax].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [per pax]; otherwise, <c>false</c>.
        /// </value>
        public bool PerPax { get; set; }

    }

    /// <summary>
    /// Cms_Package_ServiceModel
    /// </summary>
    public class Cms_Package_ServiceModel
    {
        /// <summary>
        /// Gets or sets the service identifier.
        /// </summary>
        /// <value>
        /// The service identifier.
        /// </value>
        public int ServiceId { get; set; }
        /// <summary>
        /// Gets or sets the language identifier.
        /// </summary>
        /// <value>
        /// The language identifier.
        /// </value>
        public int LanguageId { get; set; }
        /// <summary>
        /// Gets or sets the service type.
        /// </summary>
        /// <value>
        /// The service type.
        /// </value>
        public string ServiceType { get; set; }
        /// <summary>
        /// Gets or sets the manual supplier.
        /// </summary>
        /// <value>
        /// The manual supplier.
        /// </value>
        public string ManualSupplier { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive { get; set; }
        /// <summary>
        /// This is the destination id as the provider knows it, stored as text, so it is not an
        /// internal key.
        /// </summary>
        public string ProviderDestinationId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the short description.
        /// </summary>
        /// <value>
        /// The short description.
        /// </value>
        public string ShortDescription { get; set; }       
        /// <summary>
        /// Gets or sets the name of the seo friendly.
        /// </summary>
        /// <value>
        /// The name of the seo friendly.
        /// </value>
        public string SeoFriendlyName { get; set; }
        /// <summary>
        /// Gets or sets the meta title.
        /// </summary>
        /// <value>
        /// The meta title.
        /// </value>
        public string MetaTitle { get; set; }
        /// <summary>
        /// Gets or sets the meta keywords.
        /// </summary>
        /// <value>
        /// The meta keywords.
        /// </value>
        public string MetaKeywords { get; set; }
        /// <summary>
        /// Gets or sets the meta descrip.
        /// </summary>
        /// <value>
        /// The meta descrip.
        /// </value>
        public string MetaDescription { get; set; }

        /// <summary>
        /// Gets or sets the star rating.
        /// </summary>
        /// <value>
        /// The star rating.
        /// </value>
        public int StarRating { get; set; }
        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        public string Duration { get; set; }
        /// <summary>
        /// Gets or sets the image path.
        /// </summary>
        /// <value>
        /// The image path.
        /// </value>
        public string ImagePath { get; set; }
        /// <summary>
        /// Gets or sets the image title.
        /// </summary>
        /// <value>
        /// The image title.
        /// </value>
        public string ImageTitle { get; set; }
        /// <summary>
        /// Gets or sets the cancellation policy remark.
        /// </summary>
        /// <value>
        /// The cancellation policy remark.
        /// </value>
        public string CancellationPolicyRemark { get; set; }
        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>
        /// The price.
        /// </value>
        public decimal Price { get; set; }
        /// <summary>
        /// Gets or sets the low price.
        /// </summary>
        /// <value>
        /// The low price.
        /// </value>
        public decimal PackageLowPrice { get; set; }
        /// <summary>
        /// Gets or sets the package service identifier.
        /// </summary>
        /// <value>
        /// The package service identifier.
        /// </value>
        public int PackageServiceId { get; set; }
        /// <summary>
        /// Gets or sets the pricetext.
        /// </summary>
        /// <value>
        /// The pricetext.
        /// </value>
        public string Pricetext { get; set; }
        /// <summary>
        /// Gets or sets the type of the entry.
        /// </summary>
        /// <value>
        /// The type of the entry.
        /// </value>
        public string EntryType { get; set; }
        /// <summary>
        /// Gets or sets the count of the review.
        /// </summary>
        /// <value>
        /// The count of the review.
        /// </value>
        public int ReviewCount { get; set; }
        /// <summary>
        /// Gets or sets the is recommended.
        /// </summary>
        /// <value>
        /// The is recommended.
        /// </value>
        public bool IsRecommended { get; set; }

        /// <summary>
        /// Gets or sets the long description.
        /// </summary>
        /// <value>
        /// The long description.
        /// </value>
        public string LongDescription { get; set; }
        /// <summary>
        /// Gets or sets the name of the tab1.
        /// </summary>
        /// <value>
        /// The name of the tab1.
        /// </value>
        public string Tab1Name { get; set; }
        /// <summary>
        /// Gets or sets the tab1 description.
        /// </summary>
        /// <value>
        /// The tab1 description.
        /// </value>
        public string Tab1Description { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [tab1 is visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tab1 is visible]; otherwise, <c>false</c>.
        /// </value>
        public bool Tab1IsVisible { get; set; }
        /// <summary>
        /// Gets or sets the name of the tab2.
        /// </summary>
        /// <value>
        /// The name of the tab2.
        /// </value>
        public string Tab2Name { get; set; }
        /// <summary>
        /// Gets or sets the tab2 description.
        /// </summary>
        /// <value>
        /// The tab2 description.
        /// </value>
        public string Tab2Description { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [tab2 is visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tab2 is visible]; otherwise, <c>false</c>.
        /// </value>
        public bool Tab2IsVisible { get; set; }
        /// <summary>
        /// Gets or sets the name of the tab3.
        /// </summary>
        /// <value>
        /// The name of the tab3.
        /// </value>
        public string Tab3Name { get; set; }
        /// <summary>
        /// Gets or sets the tab3 description.
        /// </summary>
        /// <value>
        /// The tab3 description.
        /// </value>
        public string Tab3Description { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [tab3 is visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tab3 is visible]; otherwise, <c>false</c>.
        /// </value>
        public bool Tab3IsVisible { get; set; }
        /// <summary>
        /// Gets or sets the name of the tab4.
        /// </summary>
        /// <value>
        /// The name of the tab4.
        /// </value>
        public string Tab4Name { get; set; }
        /// <summary>
        /// Gets or sets the tab4 description.
        /// </summary>
        /// <value>
        /// The tab4 description.
        /// </value>
        public string Tab4Description { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [tab4 is visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tab4 is visible]; otherwise, <c>false</c>.
        /// </value>
        public bool Tab4IsVisible { get; set; }
        /// <summary>
        /// Gets or sets the name of the tab5.
        /// </summary>
        /// <value>
        /// The name of the tab5.
        /// </value>
        public string Tab5Name { get; set; }
        /// <summary>
        /// Gets or sets the tab5 description.
        /// </summary>
        /// <value>
        /// The tab5 description.
        /// </value>
        public string Tab5Description { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [tab5 is visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tab5 is visible]; otherwise, <c>false</c>.
        /// </value>
        public bool Tab5IsVisible { get; set; }

        /// <summary>
        /// Gets or sets the multiple image path.
        /// </summary>
        /// <value>
        /// The multiple image path.
        /// </value>
        public List<string> MultipleImagePath { get; set; }
        /// <summary>
        /// The option list shares its name with its element type, Cms_Package_Service_OptionModel.
        /// Inside this class, that name refers to the property, so the type needs qualifying if it
        /// is used here.
        /// </summary>
        public List<Cms_Package_Service_OptionModel> Cms_Package_Service_OptionModel { get; set; }

    }

    /// <summary>
    /// Cms_Package_Service_OptionModel
    /// </summary>
    public class Cms_Package_Service_OptionModel
    {
        /// <summary>
        /// OptionId carries no Required attribute; a new option binds with 0 until it is stored.
        /// </summary>
        public int OptionId { get; set; }
        /// <summary>
        /// Gets or sets the service identifier.
        /// </summary>
        /// <value>
        /// The service identifier.
        /// </value>
        public int ServiceId { get; set; }
        /// <summary>
        /// Gets or sets the name of the provider option.
        /// </summary>
        /// <value>
        /// The name of the provider option.
        /// </value>
        [Required]
        public string ProviderOptionName { get; set; }
        /// <summary>
        /// Gets or sets the option description.
        /// </summary>
        /// <value>
        /// The option description.
        /// </value>
        [Required]
        public string OptionDescription { get; set; }
        /// <summary>
        /// Gets or sets the cancellation policy.
        /// </summary>
        /// <value>
        /// The cancellation policy.
        /// </value>
        [Required]
        public string CancellationPolicy { get; set; }
        /// <summary>
        /// Gets or sets the Service option is active.
        /// </summary>
        /// <value>
        /// The Service option is active.
        /// </value>
        public bool ServiceOptionIsActive { get; set; }

        /// <summary>
        /// Gets or sets the adult price.
        /// </summary>
        /// <value>
        /// The adult price.
        /// </value>
        [Required]
        public decimal ADTPrice { get; set; }
        /// <summary>
        /// Gets or sets the child price.
        /// </summary>
        /// <value>
        /// The child price.
        /// </value>
        public decimal CHDPrice { get; set; }
        /// <summary>
        /// Gets or sets the infant price.
        /// </summary>
        /// <value>
        /// The infant price.
        /// </value>
        public decimal INFPrice { get; set; }
        /// <summary>
        /// Gets or sets the total price.
        /// </summary>
        /// <value>
        /// The total price.
        /// </value>
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// Gets or sets the dummy option identifier.
        /// </summary>
        /// <value>
        /// The dummy option identifier.
        /// </value>
        public int DummyOptionId { get; set; }
        /// <summary>
        /// Gets or sets the type of the applicable.
        /// </summary>
        /// <value>
        /// The type of the applicable.
        /// </value>
        public string ApplicableType { get; set; }
        /// <summary>
        /// Gets or sets the fixed price.
        /// </summary>
        /// <value>
        /// The fixed price.
        /// </value>
        [Required]
        public decimal FixedPrice { get; set; }
        /// <summary>
        /// Gets or sets the maximum pax.
        /// </summary>
        /// <value>
        /// The maximum pax.
        /// </value>
        public int MaxPax { get; set; }
        /// <summary>
        /// Gets or sets the minimum pax.
        /// </summary>
        /// <value>
        /// The minimum pax.
        /// </value>
        public int MinPax { get; set; }
        /// <summary>
        /// Gets or sets the execution sequence.
        /// </summary>
        /// <value>
        /// The execution sequence.
        /// </value>
        [Range(0, 100, ErrorMessage = "Execution Sequence must be between 0 and 100.")]
        public int ExecutionSequence { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [disable service fee].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [disable service fee]; otherwise, <c>false</c>.
        /// </value>
        public bool DisableServiceFee { get; set; }
    }
}
