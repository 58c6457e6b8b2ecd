/*
 * Gathers into one object the data for a single page view: several package lists, blog entries,
 * TopDestinations links, a set of ContentParagraph text blocks, and search request objects for
 * air, hotel, insurance, visa and tour. It holds no logic. Every member is a settable reference
 * and stays null until a caller assigns it.
 */
using MELTAFEN.Models;

namespace ZendeFen.Models;

public class HomePageViewModel
{
    /// <summary>
    /// featurePackage, featureAllPackage and specialPackage share the vw_Packages_Dash row type, so
    /// they are told apart only by which property holds them.
    /// </summary>
    public List<vw_Packages_Dash> featurePackage { get; set; }
    public List<Vw_FetchPackageAmenities> featurePackageIcons { get; set; }
    public List<vw_Packages_Dash> featureAllPackage { get; set; }
    public List<vw_Packages_Dash> specialPackage { get; set; }
    public ContentParagraph cpTopDestPkgs { get; set; }
    public ContentParagraph cpThemePkgs { get; set; }
    public ContentParagraph cpSpecialDeal { get; set; }
    public ContentParagraph cpTopDomesticAirline { get; set; }
    public ContentParagraph cpTopInternationalAirline { get; set; }
    public ContentParagraph cpPopularHotelCities { get; set; }
    /// <summary>
    /// themePackage and tourPackage likewise share one row type.
    /// </summary>
    public List<Sp_FeaturedCategory_Result> themePackage { get; set; }
    public List<Sp_FeaturedCategory_Result> tourPackage { get; set; }
    public List<Sp_FeaturedDestination_Result> topdestPackage { get; set; }
    /// <summary>
    /// These members use the TalviNex request and result types directly rather than local copies.
    /// </summary>
    public TalviNex.SabreWebservices.AirSearch AirSearch { get; set; }
    public TalviNex.SabreWebservices.AirResult AirResult { get; set; }
    public TalviNex.Hotel.Hotel_Search_RQ Hotel_Search_RQ { get; set; }
    public List<TopDestinations> DeepLink { get; set; }
    public ContentParagraph cpContactUs { get; set; }
    public ContentParagraph cpPackageBooking { get; set; }
    public ContentParagraph cpWhyChooseUs { get; set; }
    public TalviNex.Insurance.Ins_Search_RQ Ins_Search_RQ { get; set; }
    public TalviNex.Visa.Visa_Search_RQ Visa_Search_RQ { get; set; }
    public TalviNex.Tour.Tour_Search_RQ Tour_Search_RQ { get; set; }
    public ContentParagraph cpNewsletterDesc { get; set; }
    public ContentParagraph cpMobileApp_Header { get; set; }
    public ContentParagraph cpMobileApp_Desc { get; set; }
    public ContentParagraph cpFeedback { get; set; }
    public List<Vw_Blog> featureAllBlog { get; set; }
}
