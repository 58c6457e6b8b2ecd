using System;
using System.Collections.Generic;
using MELTAFEN.Models;

namespace TalviNex.DynamicPackage
{
    /// <summary>
    /// A package found by the package search (the columns of SP_SearchDynamicPackage) with its
    /// departures, gallery, services, price and the services the traveller selected.
    /// </summary>
    public class PackageResults
    {
        public int PackageId { get; set; }
        public string PackageTitle { get; set; }
        public string NoOfDays { get; set; }
        public Nullable<int> DestinationId { get; set; }
        public string DestinationName { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        public Nullable<decimal> PackageProfit { get; set; }
        public string PackageShortDescription { get; set; }
        public string NoOfNight { get; set; }
        public List<PackageOperationsDateFilter> PackageOperationsDatesList { get; set; }
        public List<Cms_Gallery> PackageGallery { get; set; }
        public List<Cms_PackageServiceDetail> ServiceInformationList { get; set; }
        public PackagePriceVariants PackagePriceVariants { get; set; }
        public List<ServiceResult> ServiceResultList { get; set; }
        public List<ServiceInformationSelectionDetails> SelectionDetails { get; set; }
    }
}
