/*
 * Holds one package: a name, a nullable date window, pax limits, destination, type, descriptions,
 * a thumbnail image and a per-night flag.
 */
using System;

namespace MELTAFEN.Models
{
    public class Packages
    {
        public int PackageId { get; set; }
        public string PackageName { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int? MaxPax { get; set; }
        public string Destination { get; set; }
        public string PackageType { get; set; }
        public bool? IsActive { get; set; }
        public string ShortDescription { get; set; }
        public string Description { get; set; }
        public string ThumbImage { get; set; }
        /// <summary>
        /// MaxPaxBalance is a separate nullable int beside MaxPax; nothing here recalculates it
        /// from MaxPax.
        /// </summary>
        public int? MaxPaxBalance { get; set; }
        public bool? IsPerNight { get; set; }
    }
}
