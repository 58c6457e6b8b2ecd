/*
 * Describes one package variant by its ids, name, adult, child and infant counts, total price and
 * owning package id, all stored as given.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public class Cms_PackageVariantModel
    {
        public int PackageVariantId { get; set; }
        public int DummyPackageVariantId { get; set; }
        public string PackageVariantName { get; set; }
        public int AdultCount { get; set; }
        public int ChildCount { get; set; }
        public int InfantCount { get; set; }
        public decimal TotalPrice { get; set; }
        public int PackageId { get; set; }
    }
}
