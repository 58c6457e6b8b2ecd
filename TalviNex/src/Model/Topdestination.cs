/*
 * Describes a destination and its image: title, ids, featured and visible flags, description,
 * image, link and an optional image type.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class Topdestination
    {
        public string Title { get; set; }
        public int Destinationid { get; set; }
        public bool DestinationIsFeatured { get; set; }
        public string Description { get; set; }
        public int Imageid { get; set; }
        public bool ImageIsVisible { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
        /// <summary>
        /// ImageTypeId is nullable, so null means no image type is recorded.
        /// </summary>
        public int? ImageTypeId { get; set; }
    }
}
