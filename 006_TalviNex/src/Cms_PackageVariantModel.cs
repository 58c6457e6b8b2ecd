using System;
using System.Collections.Generic;

namespace TalviNex
{
    public class Cms_PackageVariantModel
    {
        public int PackageServiceId { get; set; }
        public int DummyPackageServiceId { get; set; }
        public int PackageId { get; set; }
        public string ServiceType { get; set; }
        public int ServiceDays { get; set; }
        public int TemplateId { get; set; }
        public string TemplateName { get; set; }
        public decimal TotalCost { get; set; }
        public int Nights { get; set; }
        public bool IsIncluded { get; set; }
        public string PackageVariantId { get; set; }
        public string DummyPackageVariantId { get; set; }
        public string PackageVariantName { get; set; }
        public int AdultCount { get; set; }
        public int ChildCount { get; set; }
        public int InfantCount { get; set; }
        public decimal TotalPrice { get; set; }
        public int PackageOperationDaysId { get; set; }
        public int DummyPackageOperationDaysId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Days { get; set; }
        public int PackageID { get; set; }
        public bool OperationDaysIsActive { get; set; }
        public int? SelectedHotelId { get; set; }
        public int? SelectedServiceId { get; set; }
        public int? SelectedTemplateId { get; set; }
        public string[] PODDays { get; set; }
        public int Width { get; set; }
        public bool IsActive { get; set; }
    }
}
