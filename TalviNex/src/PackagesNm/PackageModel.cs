using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.PackagesNm
{
    /// <summary>
    /// PackageModel
    /// </summary>
    public class PackageModel
    {
        /// <summary>
        /// Gets or sets the package identifier.
        /// </summary>
        /// <value>
        /// The package identifier.
        /// </value>
        public int PackageId { get; set; }
        /// <summary>
        /// Gets or sets the name of the package.
        /// </summary>
        /// <value>
        /// The name of the package.
        /// </value>
        [Required]
        public string PackageName { get; set; }
        /// <summary>
        /// Gets or sets from date.
        /// </summary>
        /// <value>
        /// The from date.
        /// </value>
        [Required]
        public DateTime? FromDate { get; set; }
        /// <summary>
        /// Gets or sets to date.
        /// </summary>
        /// <value>
        /// To date.
        /// </value>
        [Required]
        public DateTime? ToDate { get; set; }
        /// <summary>
        /// Gets or sets the maximum pax.
        /// </summary>
        /// <value>
        /// The maximum pax.
        /// </value>
        [Required]
        public int MaxPax { get; set; }
        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        /// <value>
        /// The destination.
        /// </value>
        public string Destination { get; set; }
        /// <summary>
        /// Gets or sets the type of the package.
        /// </summary>
        /// <value>
        /// The type of the package.
        /// </value>
        public string PackageType { get; set; }
        /// <summary>
        /// Gets or sets the short description.
        /// </summary>
        /// <value>
        /// The short description.
        /// </value>
        public string ShortDescription { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the thumb image.
        /// </summary>
        /// <value>
        /// The thumb image.
        /// </value>
        public string ThumbImage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is per night.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is per night; otherwise, <c>false</c>.
        /// </value>
        public bool IsPerNight { get; set; }
    }

    /// <summary>
    /// Package_Search_Result
    /// </summary>
    public class Package_Search_Result
    {
        /// <summary>
        /// Gets or sets the package identifier.
        /// </summary>
        /// <value>
        /// The package identifier.
        /// </value>
        public int PackageId { get; set; }
        /// <summary>
        /// Gets or sets the name of the package.
        /// </summary>
        /// <value>
        /// The name of the package.
        /// </value>
        public string PackageName { get; set; }
        /// <summary>
        /// Gets or sets from date.
        /// </summary>
        /// <value>
        /// The from date.
        /// </value>
        public DateTime FromDate { get; set; }
        /// <summary>
        /// Gets or sets to date.
        /// </summary>
        /// <value>
        /// To date.
        /// </value>
        public DateTime ToDate { get; set; }
        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        public double Duration { get; set; }
        /// <summary>
        /// Gets or sets the maximum pax.
        /// </summary>
        /// <value>
        /// The maximum pax.
        /// </value>
        public int MaxPax { get; set; }
        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        /// <value>
        /// The destination.
        /// </value>
        public string Destination { get; set; }
        /// <summary>
        /// Gets or sets the type of the package.
        /// </summary>
        /// <value>
        /// The type of the package.
        /// </value>
        public string PackageType { get; set; }
        /// <summary>
        /// Gets or sets the package details.
        /// </summary>
        /// <value>
        /// The package details.
        /// </value>
        public string PackageDetails { get; set; }
        /// <summary>
        /// Gets or sets the short description.
        /// </summary>
        /// <value>
        /// The short description.
        /// </value>
        public string ShortDescription { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the thumb image.
        /// </summary>
        /// <value>
        /// The thumb image.
        /// </value>
        public string ThumbImage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is per night.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is per night; otherwise, <c>false</c>.
        /// </value>
        public bool IsPerNight { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is date occupied.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is date occupied; otherwise, <c>false</c>.
        /// </value>
        public bool IsDateOccupy { get; set; }
        /// <summary>
        /// Gets or sets the total price.
        /// </summary>
        /// <value>
        /// The total price.
        /// </value>
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// Gets or sets the original total price.
        /// </summary>
        /// <value>
        /// The original total price.
        /// </value>
        public decimal OriginalTotalPrice { get; set; }
        /// <summary>
        /// Gets or sets the service fee.
        /// </summary>
        /// <value>
        /// The service fee.
        /// </value>
        public decimal ServiceFee { get; set; }
        /// <summary>
        /// Gets or sets the net price.
        /// </summary>
        /// <value>
        /// The net price.
        /// </value>
        public decimal NetPrice { get; set; }
        /// <summary>
        /// Gets or sets the original net price.
        /// </summary>
        /// <value>
        /// The original net price.
        /// </value>
        public decimal OriginalNetPrice { get; set; }
        /// <summary>
        /// Gets or sets the sub agent fee.
        /// </summary>
        /// <value>
        /// The sub agent fee.
        /// </value>
        public decimal SubAgentFee { get; set; }
        /// <summary>
        /// Gets or sets the original service fee.
        /// </summary>
        /// <value>
        /// The original service fee.
        /// </value>
        public decimal OriginalServiceFee { get; set; }
        /// <summary>
        /// Gets or sets the original sub agent fee.
        /// </summary>
        /// <value>
        /// The original sub agent fee.
        /// </value>
        public decimal OriginalSubAgentFee { get; set; }
    }

    /// <summary>
    /// Package_ServiceDetail_Result
    /// </summary>
    public class Package_ServiceDetail_Result
    {
        /// <summary>
        /// Gets or sets the package detail.
        /// </summary>
        /// <value>
        /// The package detail.
        /// </value>
        public Package_Search_Result PackageDetail { get; set; }
        /// <summary>
        /// Gets or sets the service list.
        /// </summary>
        /// <value>
        /// The service list.
        /// </value>
        public System.Collections.Generic.List<ServiceDetail> ServiceList { get; set; }
    }

    /// <summary>
    /// ServiceDetail
    /// </summary>
    [Serializable]
    public partial class ServiceDetail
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
        public string ServiceName { get; set; }
        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public decimal Amount { get; set; }
        /// <summary>
        /// Gets or sets the package service description.
        /// </summary>
        /// <value>
        /// The package service description.
        /// </value>
        public string PackageServiceDescription { get; set; }
        /// <summary>
        /// Gets or sets the service price criteria.
        /// </summary>
        /// <value>
        /// The service price criteria.
        /// </value>
        public System.Collections.Generic.List<ServicePriceCriteria> ServicePriceCriteria { get; set; }
        /// <summary>
        /// Gets or sets the pax identifier.
        /// </summary>
        /// <value>
        /// The pax identifier.
        /// </value>
        public int PaxId { get; set; }

    }

    /// <summary>
    /// ServicePriceCriteria
    /// </summary>
    [Serializable]
    public partial class ServicePriceCriteria
    {
        /// <summary>
        /// Gets or sets the service price identifier.
        /// </summary>
        /// <value>
        /// The service price identifier.
        /// </value>
        public int ServicePriceId { get; set; }
        /// <summary>
        /// Gets or sets the service item identifier.
        /// </summary>
        /// <value>
        /// The service item identifier.
        /// </value>
        public int ServiceItemId { get; set; }
        /// <summary>
        /// Gets or sets the name of the service item.
        /// </summary>
        /// <value>
        /// The name of the service item.
        /// </value>
        public string ServiceItemName { get; set; }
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
        /// Gets or sets the original amount.
        /// </summary>
        /// <value>
        /// The original amount.
        /// </value>
        public decimal OriginalAmount { get; set; }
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
        /// <summary>
        /// Gets or sets the name of the adult pax.
        /// </summary>
        /// <value>
        /// The name of the adult pax.
        /// </value>
        public string AdultPaxName { get; set; }
        /// <summary>
        /// Gets or sets the name of the child pax.
        /// </summary>
        /// <value>
        /// The name of the child pax.
        /// </value>
        public string ChildPaxName { get; set; }
        /// <summary>
        /// Gets or sets the name of the infant pax.
        /// </summary>
        /// <value>
        /// The name of the infant pax.
        /// </value>
        public string InfantPaxName { get; set; }
        /// <summary>
        /// Gets or sets the confirmation pax identifier.
        /// </summary>
        /// <value>
        /// The confirmation pax identifier.
        /// </value>
        public int ConfirmationPaxId { get; set; }

    }
}
