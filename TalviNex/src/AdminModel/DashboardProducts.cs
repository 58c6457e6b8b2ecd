/*
 * Plain holder for a dashboard item: title, link, description and publication date, all kept as
 * text.
 */
using System;

namespace TalviNex.AdminModel
{
    public class DashboardProducts
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        public string PublicationDate { get; set; }
    }
}
