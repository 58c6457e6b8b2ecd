using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class Topdestination
    {
        public string Title { get; set; }
        public string Destinationid { get; set; }
        public string DestinationIsFeatured { get; set; }
        public string Description { get; set; }
        public string Imageid { get; set; }
        public string ImageIsVisible { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
        public string ImageTypeId { get; set; }
    }
}
