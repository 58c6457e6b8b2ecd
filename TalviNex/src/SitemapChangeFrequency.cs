/*
 * Sitemap change frequencies following the sitemap protocol's changefreq values, ordered from
 * Always 0 to Never 6.
 */
namespace TalviNex {
	public enum SitemapChangeFrequency {
		Always = 0,
		Hourly = 1,
		Daily = 2,
		Weekly = 3,
		Monthly = 4,
		Yearly = 5,
		Never = 6
	}

}
