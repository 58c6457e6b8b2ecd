/*
 * Holds the application's fixed strings in one place: folder paths where service request and
 * response logs, uploads, static data and documents are kept, web paths for images and logos,
 * payment-gateway redirect URLs, and the names of settings keys. Entries starting with "~/" use
 * the ASP.NET notation for a path relative to the application root, so they must be resolved
 * before a file is opened. Entries starting with "/" are already paths relative to the site root.
 * Many entries share a parent folder, and some have exactly the same value, so keep that in mind
 * before moving or renaming a folder.
 */
namespace TalviNex.Classes
{
    /// <summary>
    /// Every member is a public const string. The compiler copies each value into every assembly
    /// that reads it, so changing a value only takes effect after those callers are rebuilt. The
    /// class has no instance state, so creating an instance serves no purpose.
    /// </summary>
    public class Constants
    {

        /// <summary>
        /// Both values are bare folder names with no separators or "~" prefix, so whoever uses them
        /// has to join them with path separators.
        /// </summary>
        public const string wwwrootPath = "wwwroot";
        public const string WebpFolder = "webp";
        /// <summary>
        /// Ends with a trailing slash, so a file name can be appended straight onto it. The two
        /// constants below it repeat this folder text in full instead of reusing this constant, so
        /// changing this value does not move them.
        /// </summary>
        public const string AirlinesImagePath = "/ImgAirlines/";
        public const string GetMultipleAirlinesImage = "/ImgAirlines/multiple-airlines.png";
        public const string GetNoAirlinesImage = "/ImgAirlines/noimage.gif";
        /// <summary>
        /// The log folders follow the pattern "~/ServiceRQRS/&lt;name&gt;", so all request and
        /// response logs sit under one shared root. Relocating that root means editing each of
        /// these entries and also the root entries STFS_PathAttach and SabreSessionLogsPath.
        /// </summary>
        public const string MyLogsPath = "~/ServiceRQRS/MyLogs";
        public const string SystemLogs = "~/ServiceRQRS/SystemLogs";
        public const string MyRalvanexErrorLogs = "~/ServiceRQRS/RalvanexErrorLogs";
        public const string HotelRQRS_Path = "~/ServiceRQRS/Hotel";
        public const string DOTWRQRS_Path = "~/ServiceRQRS/DOTW";
        public const string TravelPortRQRS_Path = "~/ServiceRQRS/TravelPort";
        public const string AkbarRQRS_Path = "~/ServiceRQRS/Akbar";
        public const string TuneProtect = "~/ServiceRQRS/TuneProtect";
        public const string IBOSS_Path = "~/ServiceRQRS/IBOSS";
        public const string STFS_Path = "~/ServiceRQRS/STFS";
        public const string Etravel_Path = "~/ServiceRQRS/Etravel";
        public const string Traacs_Path = "~/ServiceRQRS/Traacs";
        public const string Catalyst_Path = "~/ServiceRQRS/Catalyst";
        /// <summary>
        /// This is the shared "~/ServiceRQRS/" root itself, with a trailing slash, rather than a
        /// folder for one service. A name appended to it lands directly under the log root.
        /// </summary>
        public const string STFS_PathAttach = "~/ServiceRQRS/";
        public const string SabreRQRS_Path = "~/ServiceRQRS/Sabre";
        /// <summary>
        /// This constant and the three after it have the same value. Logs written through any of
        /// the four end up in one folder, and changing one of them does not change the others.
        /// </summary>
        public const string AirArebiaRQRS_Path = "~/ServiceRQRS/AirArabia";
        public const string AirArebia3LRQRS_Path = "~/ServiceRQRS/AirArabia";
        public const string AirArebia3ORQRS_Path = "~/ServiceRQRS/AirArabia";
        public const string AirArebiaE5RQRS_Path = "~/ServiceRQRS/AirArabia";
        /// <summary>
        /// Static data goes under "~/Uploads/&lt;name&gt;_StaticData", which is kept apart from the
        /// ServiceRQRS log tree.
        /// </summary>
        public const string DotwStaticData_Path = "~/Uploads/DOTW_StaticData";
        public const string _24x7StaticData_Path = "~/Uploads/24x7_StaticData";
        public const string KplusRQRS_Path = "~/ServiceRQRS/Kplus";
        public const string _ViaComStaticData_Path = "~/Uploads/ViaCom_StaticData";
        public const string AlmenixRQRS_Path = "~/ServiceRQRS/Almenix";
        public const string GTARQRS_Path = "~/ServiceRQRS/GTA";
        public const string EBOOSRQRS_Path = "~/ServiceRQRS/EBOOS";
        public const string GTAStaticData_Path = "~/Uploads/GTA_StaticData";
        /// <summary>
        /// This folder sits directly under the application root, outside both ServiceRQRS and
        /// Uploads.
        /// </summary>
        public const string GTA_CDN_Certi_Path = "~/GTA_CDN_Certi_File";
        public const string FlyDubaiRQRS_Path = "~/ServiceRQRS/FlyDubai";
        public const string AirIndiaExpressRQRS_Path = "~/ServiceRQRS/AirIndiaExpress";
        public const string TBORQRS_Path = "~/ServiceRQRS/TBO";
        public const string AmadeusRQRS_Path = "~/ServiceRQRS/Amadeus";
        public const string VisaDocument_Path = "~/VisaDocuments";
        public const string SampleFile_Path = "~/SampleFile";
        public const string VisaSampleFile_Path = "~/SampleFile/VisaDocuments";
        public const string Visa_Path = "~/VisaDownload";
        public const string VisaPostedApplication = "~/VisaPostedApplication";
        public const string VisaZip_Path = "~/VisaDocuments/temp";
        public const string VisaRntDownload_Path = "~/VisaDownload/Rnttemp";
        public const string CorporateTraveler_Path = "~/CorporateTraveler/File";
        public const string AlmenixSupplierLocation_Path = "~/Uploads/AlmenixSupplierLocation";
        public const string PobedaSupplierLocation_Path = "~/Uploads/PobedaSupplierLocation";
        /// <summary>
        /// Has exactly the same value as Config_Path further down. The two are separate constants,
        /// so editing one leaves the other pointing at the old folder.
        /// </summary>
        public const string ConfigData_Path = "~/Uploads/Config";
        public const string SupplierWiseLocationData_Path = "~/Uploads/SupplierWiseLocation";
        public const string LOHRQRS_Path = "~/ServiceRQRS/LOH";
        public const string LOHStaticData_Path = "~/Uploads/LOH_StaticData";
        public const string GTERQRS_Path = "~/ServiceRQRS/GTE";
        public const string GTEStaticData_Path = "~/Uploads/GTE_StaticData";
        public const string W2MRQRS_Path = "~/ServiceRQRS/W2M";
        public const string W2MStaticData_Path = "~/Uploads/W2M_StaticData";
        public const string IrixRQRS_Path = "~/ServiceRQRS/Irix";
        public const string IrixStaticData_Path = "~/Uploads/Irix_StaticData";
        public const string RatesProRQRS_Path = "~/ServiceRQRS/RatesPro";
        public const string RatesProStaticData_Path = "~/Uploads/RatesPro_StaticData";
        public const string DWTRQRS_Path = "~/ServiceRQRS/DWT";
        public const string DWTStaticData_Path = "~/Uploads/DWT_StaticData";
        public const string STPHotelRQRS_Path = "~/ServiceRQRS/STPHotel";
        public const string STBEVisaRQRS_Path = "~/ServiceRQRS/STBEVisa";
        public const string STPHotelStaticData_Path = "~/Uploads/STPHotel_StaticData";
        public const string TravelGateXRQRS_Path = "~/ServiceRQRS/TravelGateX";
        public const string TravelGateXStaticData_Path = "~/Uploads/TravelGateX_StaticData";
        public const string MultireisenHotelRQRS_Path = "~/ServiceRQRS/MultireisenHotel";
        public const string IrixHotel_HotelRQRS_Path = "~/ServiceRQRS/IrixHotel";
        public const string RezLive_HotelRQRS_Path = "~/ServiceRQRS/RezLive";
        public const string Expedia_HotelRQRS_Path = "~/ServiceRQRS/Expedia";
        public const string DidaTravel_HotelRQRS_Path = "~/ServiceRQRS/DidaTravel";
        public const string MeetGreetRQRS_Path = "~/ServiceRQRS/Marhaba";
        public const string AXARQRS_Path       = "~/ServiceRQRS/AXA";
        public const string WTSRQRS_Path = "~/ServiceRQRS/WTS";
        public const string ELPRQRS_Path = "~/ServiceRQRS/ELP";
        /// <summary>
        /// Has the same value as SabreRQRS_Path above, so both names resolve to one log folder.
        /// </summary>
        public const string SBRRQRS_Path = "~/ServiceRQRS/Sabre";
        public const string _24x7RQRS_Path = "~/ServiceRQRS/24x7";
        public const string AIGRQRS_Path = "~/ServiceRQRS/AIG";
        public const string YalagoRQRS_Path = "~/ServiceRQRS/Yalago";
        public const string ViaComRQRS_Path = "~/ServiceRQRS/ViaCom";
        public const string AmadeusQuickRQRS_Path = "~/ServiceRQRS/AmadeusQuick";
        public const string PegasusRQRS_Path = "~/ServiceRQRS/Pegasus";
        public const string JambojetRQRS_Path = "~/ServiceRQRS/Jambojet";
        public const string FlynasRQRS_Path = "~/ServiceRQRS/Flynas";
        public const string GoFirstRQRS_Path = "~/ServiceRQRS/GoFirst";
        public const string IndigoRQRS_Path = "~/ServiceRQRS/Indigo";
        public const string JazeeraRQRS_Path = "~/ServiceRQRS/Jazeera";
        public const string AirSialRQRS_Path = "~/ServiceRQRS/AirSial";
        public const string BraveVoRQRS_Path = "~/ServiceRQRS/BraveVo";
        /// <summary>
        /// Differs from IrixRQRS_Path only in letter case. On a case-sensitive file system the two
        /// are different folders. On a file system that ignores case, such as the Windows default,
        /// they are the same folder.
        /// </summary>
        public const string IRIXRQRS_Path = "~/ServiceRQRS/IRIX";
        public const string MultireisenFlightRQRS_Path = "~/ServiceRQRS/MultireisenFlight";
        public const string UkraineRQRS_Path = "~/ServiceRQRS/Ukraine";
        public const string MyanmarRQRS_Path = "~/ServiceRQRS/Myanmar";
        public const string SereneAirRQRS_Path = "~/ServiceRQRS/SereneAir";
        public const string SpicejetRQRS_Path = "~/ServiceRQRS/Spicejet";
        public const string ArianaRQRS_Path = "~/ServiceRQRS/Ariana";
        public const string ApisoRQRS_Path = "~/ServiceRQRS/Apiso";
        public const string LoyaltyRewardRQRS_Path = "~/ServiceRQRS/LoyaltyReward";
        public const string HoelBedsRQRS_Path = "~/ServiceRQRS/HotelBeds";
        public const string HotelBeds_StatticDataPath = "~/Uploads/HotelBeds_StaticData";
        public const string Ins_WIS_RQRS_Path = "~/ServiceRQRS/WIS";
        public const string Ins_GIG_RQRS_Path = "~/ServiceRQRS/GIG";
        public const string VCC = "~/ServiceRQRS/VCC";
        public const string TeamAmericaRQRS_Path = "~/ServiceRQRS/TeamAmerica";
        public const string HooJooZatRQRS_Path = "~/ServiceRQRS/HooJooZat";
        public const string HooJooZat_Path = "~/Uploads/HooJooZat_StaticData";
        public const string InsurancePDF_Path = "~/InsurancePDF";
        public const string TravelFusionRQRS_Path = "~/ServiceRQRS/TravelFusion";
        public const string PDF_Path = "~/PDF";
        public const string QuotationPrint_Path = "~/QuotationPrint";
        public const string Quotation_Path = "~/Quotation";
        public const string QuotationDoc_Path = "~/QuotationDocument";
        public const string LPOAttachment_Path = "~/LPOAttachment";
        public const string Itinerary_MasterPNRTransections_Path = "~/Itinerary/MasterPNRTransections";
        public const string Itinerary_MasterPNR_Path = "~/Itinerary/MasterPNR";
        public const string Sales_Slip = "~/SalesSlips";
        public const string TRRequest_Path = "~/TRRequest";
        public const string HotelCityJsFile_Path = "~/Scripts/Data";
        public const string PackageDocument_Path = "~/PackageDocument";
        public const string ServiceVourchers_Path = "~/ServiceVourchers";
        public const string TravellerDocument_Path = "~/PackageDocument/TravellersDocument";
        public const string PackageThumbImage_Path = "/PackageDocument/PackageThumbImage";
        /// <summary>
        /// Logos are stored in three size folders, Small, Medium and Large, under one folder per
        /// owner type. These paths have no "~", so they can be used directly as site-relative URLs.
        /// </summary>
        public const string GetLargeUploadCustomerLogoPath = "/Uploads/CustomerLogo/Large";
        public const string GetMediumUploadCustomerLogoPath = "/Uploads/CustomerLogo/Medium";
        public const string GetSmallUploadCustomerLogoPath = "/Uploads/CustomerLogo/Small";
        public const string GetSmallUploadCorporatLogoPath = "/Uploads/CorporateLogo/Small";
        public const string GetMediumUploadCorporateLogoPath = "/Uploads/CorporateLogo/Medium";
        public const string GetLargeUploadCorporateLogoPath = "/Uploads/CorporateLogo/Large";
        public const string GetSmallUploadSubAgencyLogoPath = "/Uploads/SubAgencyLogo/Small";
        public const string GetMediumUploadSubAgencyLogoPath = "/Uploads/SubAgencyLogo/Medium";
        public const string GetLargeUploadSubAgencyLogoPath = "/Uploads/SubAgencyLogo/Large";
        public const string Config_Path = "~/Uploads/Config";
        public const string ConfigDownload_Path = "~/ServiceRQRS/Config";
        public const string GetSmallUploadCompanyLogoPath = "/Uploads/CompanyLogo/Small";
        public const string GetMediumUploadCompanyLogoPath = "/Uploads/CompanyLogo/Medium";
        public const string GetLargeUploadCompanyLogoPath = "/Uploads/CompanyLogo/Large";

        /// <summary>
        /// Branch logos follow the same three-size layout as the other logo groups, but these names
        /// drop the "Get" prefix and use a lowercase "path".
        /// </summary>
        public const string SmallUploadBranchLogopath = "/Uploads/BranchLogo/Small";
        public const string MediumUploadBranchLogopath = "/Uploads/BranchLogo/Medium";
        public const string LargeUploadBranchLogopath = "/Uploads/BranchLogo/Large";

        /// <summary>
        /// All three brand logo paths have the same values as the company logo paths above them, so
        /// brand and company logos share the same folders.
        /// </summary>
        public const string GetSmallUploadBrandLogoPath = "/Uploads/CompanyLogo/Small";
        public const string GetMediumUploadBrandLogoPath = "/Uploads/CompanyLogo/Medium";
        public const string GetLargeUploadBrandLogoPath = "/Uploads/CompanyLogo/Large";
        public const string GetSmallUploadAirlineLogoPath = "/Uploads/CMS_Image/AirlineLogo/Small";
        public const string GetMediumUploadAirlineLogoPath = "/Uploads/CMS_Image/AirlineLogo/Medium";
        /// <summary>
        /// Unlike its Small and Medium siblings, this value ends in the segment "Origin_" rather
        /// than a size folder. Appending a file name directly therefore gives a name that starts
        /// with "Origin_" inside the AirlineLogo folder.
        /// </summary>
        public const string GetLargeUploadAirlineLogoPath = "/Uploads/CMS_Image/AirlineLogo/Origin_";
        /// <summary>
        /// Both icon paths end with a slash, so a file name is appended without adding a separator.
        /// </summary>
        public const string GetUploadSmallIconPath = "/Uploads/CMS_Image/PackageAmenitiesMaster/Small/";
        public const string GetUploadLargeIconPath = "/Uploads/CMS_Image/PackageAmenitiesMaster/Large/";
        /// <summary>
        /// The Small path has the same value as B2CCompLogoPath, and the Medium and Large folders
        /// sit beneath that same folder. Deleting or moving it affects all four constants.
        /// </summary>
        public const string B2CSmallCompLogoPath = "~/Uploads/B2CCompLogo";
        public const string B2CMediumCompLogoPath = "~/Uploads/B2CCompLogo/Medium";
        public const string B2CLargeCompLogoPath = "~/Uploads/B2CCompLogo/Large";
        public const string B2CCompLogoPath = "~/Uploads/B2CCompLogo";
        public const string B2CWallPaperPath = "~/Uploads/WallPaper";
        public const string B2CCSSPath = "~/Content/Site";
        public const string B2CZipTempFolderPath = "~/Content/Site/B2CZipTempFolder";
        public const string B2CCustomizeImagesPath = "~/Content/Site/imagescustomize";
        public const string B2COriginalFilesPath = "~/Content/OriginalFiles";
        /// <summary>
        /// Names the same folder as B2CCustomizeImagesPath, but with "/" instead of "~/". This one
        /// can serve as a URL, while the other needs resolving against the application root.
        /// </summary>
        public const string B2C_Customize_ImagesPath = "/Content/Site/imagescustomize";
        public const string ProfilePath = "/Profiles";
        public const string HotelAmenityPath = "~/Content/Site/HotelAmenity";
        public const string AnnouncementIconPath = "~/Uploads/CkFinder/Announcement";
        public const string ThemePath = "~/Content/Site/Theme";
        public const string AddDestinationPath = "~/Content/Site/AddDestination";
        public const string BannerPath = "/Content/Site/PortalSettingsBannerImage";
        public const string IxdalinLogoPath = "/Content/Site/images";

        /// <summary>
        /// Site-relative URLs that the user is sent back to after a payment gateway step, one per
        /// product. The two UCCF entries point to a different action name than the
        /// ConfirmationWaiting or ReservationWaiting pages.
        /// </summary>
        public const string PG_Air_RedirectURL = "/Flight/Home/ReservationWaiting";
        public const string PG_Air_UCCF_RedirectURL = "/Flight/Home/Reservation_Redirect_UCCF";
        public const string PG_Hotel_UCCF_RedirectURL = "/Hotel/Home/Reservation_Redirect_UCCF";
        public const string PG_Ins_RedirectURL = "/Insurance/Home/ConfirmationWaiting";
        public const string PG_Hotel_RedirectURL = "/Hotel/Home/ConfirmationWaiting";
        public const string PG_MeetGreet_RedirectURL = "/MeetGreet/Home/ConfirmationWaiting";
        public const string PG_Package_RedirectURL = "/Package/Home/ConfirmationWaiting";
        public const string PG_Visa_RedirectURL = "/Visa/Home/ConfirmationWaiting";
        /// <summary>
        /// The only entry here that is an absolute external URL with a scheme, so it is used as is
        /// and is never resolved against the application.
        /// </summary>
        public const string IpAddress_Block_RedirectURL = "http://www.google.co.in/";
        /// <summary>
        /// This is a view file name with its extension, not a folder path.
        /// </summary>
        public const string PageNotFound = "ErrorPage404.cshtml";
        public const string External_LocationList = "/Home/GetLocationList";

        /// <summary>
        /// From here on, most values are settings key names rather than paths, and most keys are
        /// spelled the same as their identifiers. DownloadAppsName is an exception, since its key
        /// text differs from its name. Renaming an identifier does not rename the key that is
        /// stored or looked up.
        /// </summary>
        public const string DownloadAppsName = "Android_AppsName";
        public const string MISC_AgentFeeOnBasefare = "MISC_AgentFeeOnBasefare";
        /// <summary>
        /// A site-relative template file path placed among the key names, with no "~" prefix.
        /// </summary>
        public const string Template_Hotel_Voucher = "/Templates/Hotel/Hotel_Voucher.htm";
        public const string DontApply_ServiceFeeforTC = "DontApply_ServiceFeeforTC";
        public const string Active_RoundTrip = "Active_RoundTrip";
        public const string IsLORRADEXActive = "IsLORRADEXActive";
        public const string MISC_PaymentFee = "MISC_PaymentFee";
        public const string MISC_DefaultSortingbyPrefer = "MISC_DefaultSortingbyPrefer";
        public const string MISC_DefaultSortingbyFlightSTOP = "MISC_DefaultSortingbyFlightSTOP";
        public const string MISC_DisableSFforInfant = "MISC_DisableSFforInfant";
        public const string MISC_HideNilBagForSupplier = "MISC_HideNilBagForSupplier";

        public const string WkHtmlToPDF_Path = "~/WkHtmlToPDF";
        /// <summary>
        /// Like STFS_PathAttach, this value is the ServiceRQRS root itself, but without a trailing
        /// slash. A separator must be added before appending a name.
        /// </summary>
        public const string SabreSessionLogsPath = "~/ServiceRQRS";
        public const string PG_Common_RedirectURL = "/PaymentGateway/ConfirmationWaiting";
        public const string PG_Common_TokenRedirectURL = "/PaymentGateway/TokenWaiting";
        public const string LocalResource_Path = "~/Uploads/LocalResource";
        public const string ISA_Path = "~/ServiceRQRS/ISA";
        public const string BookingRQRS_Path = "~/ServiceRQRS/Booking";
        public const string Booking_Path = "~/Uploads/Booking_StaticData";
        public const string RestelRQRS_Path = "~/ServiceRQRS/Restel";
        public const string Restel_Path = "~/Uploads/Restel_StaticData";
        /// <summary>
        /// Same value as RatesProStaticData_Path, so both point at one static-data folder.
        /// </summary>
        public const string RatesPro_Path = "~/Uploads/RatesPro_StaticData";
        public const string IraqRQRS_Path = "~/ServiceRQRS/Iraq";
        public const string RefundProtectRQRS_Path = "~/ServiceRQRS/RefundProtect";
        public const string GoldmedalRQRS_Path = "~/ServiceRQRS/Goldmedal";
        public const string STPRQRS_Path = "~/ServiceRQRS/STP";
        public const string WebServiceRQRS_Path = "~/ServiceRQRS/WebService";
        public const string CarbonEmissionRQRS_Path = "~/ServiceRQRS/CarbonEmission";
        public const string FlybaghdadRQRS_Path = "~/ServiceRQRS/Flybaghdad";
        public const string FlyadealRQRS_Path = "~/ServiceRQRS/Flyadeal";
        public const string URAirlinesRQRS_Path = "~/ServiceRQRS/URAirlines";
        public const string FlyEgyptRQRS_Path = "~/ServiceRQRS/FlyEgypt";
        public const string PobedaRQRS_Path = "~/ServiceRQRS/Pobeda";
        public const string KiwiRQRS_Path = "~/ServiceRQRS/Kiwi";
        public const string NDCRQRS_Path = "~/ServiceRQRS/NDC";
        public const string EmiratesRQRS_Path = "~/ServiceRQRS/Emirates";
        /// <summary>
        /// Same value as PobedaSupplierLocation_Path, so the supplier location data has two names
        /// that resolve to one folder.
        /// </summary>
        public const string PobedaLocation_Path = "~/Uploads/PobedaSupplierLocation";
        public const string SAPRequest = "~/ServiceRQRS/SAPRequest";
        public const string SMSLogs = "~/ServiceRQRS/SMS_Service";
        /// <summary>
        /// Starts with "/" rather than "~/", so unlike most Uploads entries it is already a
        /// site-relative path.
        /// </summary>
        public const string ResellServices = "/Uploads/ResellServices";
        /// <summary>
        /// The following WebSupplier entries build a tree under this folder: per-supplier folders
        /// and then per-stage subfolders such as Search, Booking, BookingPending and
        /// BookingConfirm.
        /// </summary>
        public const string WebSupplier = "/WebSupplier";
        public const string WebSupplier_Flyadeal = "/WebSupplier/Flyadeal";
        public const string WebSupplier_Flyadeal_Search = "/WebSupplier/Flyadeal/Search";
        public const string WebSupplier_Flyadeal_Booking = "/WebSupplier/Flyadeal/Booking";
        public const string WebSupplier_Flyadeal_BookingPending = "/WebSupplier/Flyadeal/BookingPending";
        public const string WebSupplier_Flyadeal_BookingConfirm = "/WebSupplier/Flyadeal/BookingConfirm";
        public const string AASegmentFile = "/Uploads/AASegmentFile";
        public const string WebSupplier_AkasaAir_Search = "/WebSupplier/AkasaAir/Search";
        public const string WebSupplier_MystiFly_Search = "/WebSupplier/MystiFly/Search";
        public const string Credimax_Path = "~/ServiceRQRS/Credimax";
        public const string CyberSource_Path = "~/ServiceRQRS/CyberSource";
        /// <summary>
        /// Ends with a trailing slash, so a receipt file name can be appended directly.
        /// </summary>
        public const string TopupReceipt = "~/TopupReceipt/";
        public const string TessPayment_Path = "~/ServiceRQRS/TessPayment";
        public const string ZainCash_Path = "~/ServiceRQRS/ZainCash";
        public const string AmadeusNDC_Path = "~/ServiceRQRS/AmadeusNDC";
        public const string FlyJinnah_Path = "~/ServiceRQRS/FlyJinnah";
        /// <summary>
        /// Written as a verbatim string with backslash separators and no "~" prefix. It starts at a
        /// drive- or root-relative location rather than at the application root, and joining it
        /// with forward-slash paths mixes separator styles.
        /// </summary>
        public const string Taddy_Path = @"\ServiceRQRS\Tabby";
        public const string Ralvivio_Path = "~/ServiceRQRS/Ralvivio";
        public const string Tabadul_Path = "~/ServiceRQRS/Tabadul"; 
        public const string ITrip_Path = "~/ServiceRQRS/ITrip";
        public const string Hotelaat_Path = "~/ServiceRQRS/Hotelaat";
        public const string PaximumRQRS_Path = "~/ServiceRQRS/Paximum";
        public const string TouraBookingRQRS_Path = "~/ServiceRQRS/TouraBooking";        
        public const string BilletBankRQRS_Path = "~/ServiceRQRS/BilletBank";
        public const string WhatsappRQRS_Path = "~/ServiceRQRS/Whatsapp";
        public const string SalamAirRQRS_Path = "~/ServiceRQRS/SalamAir";
        public const string BondaiRQRS_Path = "~/ServiceRQRS/Bondai";
        public const string MahanAirRQRS_Path = "~/ServiceRQRS/MahanAir";
        public const string AkasaAirRQRS_Path = "~/ServiceRQRS/AkasaAir";
        public const string TripathonRQRS_Path = "~/ServiceRQRS/Tripathon";
        public const string RateHawkRQRS_Path = "~/ServiceRQRS/RateHawk";
        public const string HotelRackRQRS_Path = "~/ServiceRQRS/HotelRack";
        public const string USBanglaRQRS_Path = "~/ServiceRQRS/USBangla";
        public const string OrientalRQRS_Path = "~/ServiceRQRS/Oriental";
        public const string FitsAirRQRS_Path = "~/ServiceRQRS/FitsAir";
        public const string BadrAirRQRS_Path = "~/ServiceRQRS/BadrAir";
        public const string PaymentRequestPDF_Path = "~/PaymentRequestPDF";
        public const string SbravetecRQRS_Path = "~/ServiceRQRS/Sbravetec";
        public const string PayPalRQRS_Path = "~/ServiceRQRS/PayPal";
        public const string MystiFlyRQRS_Path = "~/ServiceRQRS/MystiFly";
        public const string SereneAirQuickRQRS_Path = "~/ServiceRQRS/SereneAirQuick";
        public const string QICRQRS_Path = "~/ServiceRQRS/QIC";
        public const string ChamWingsRQRS_Path = "~/ServiceRQRS/ChamWings";
        public const string KamAirRQRS_Path = "~/ServiceRQRS/KamAir";
        public const string PayTabRQRS_Path = "~/ServiceRQRS/PayTab";
        public const string PIAHITITRQRS_Path = "~/ServiceRQRS/PIAHITIT";
        public const string AegeanAirRQRS_Path = "~/ServiceRQRS/AegeanAir";
        public const string WithinEarthRQRS_Path = "~/ServiceRQRS/WithinEarth";
        public const string PKFaresRQRS_Path = "~/ServiceRQRS/PKFares";
        public const string FlyErbilRQRS_Path = "~/ServiceRQRS/FlyErbil";
        public const string QiCardRQRS_Path = "~/ServiceRQRS/QiCard";
        public const string TravelPortNDCRQRS_Path = "~/ServiceRQRS/TravelPortNDC";
        public const string ZaldarelVMSRQRS_Path = "~/ServiceRQRS/ZaldarelVMS";
        public const string FlytodayRQRS_Path = "~/ServiceRQRS/Flytoday";
        public const string MPGSRQRS_Path = "~/ServiceRQRS/MPGS";
        public const string InfinitoRQRS_Path = "~/ServiceRQRS/Infinito";
        /// <summary>
        /// Sits inside the VisaDocument_Path folder, as does VisaZip_Path. Clearing or moving that
        /// parent folder also affects these subfolders.
        /// </summary>
        public const string VMSDocument_Path = "~/VisaDocuments/VMSDocuments";
        public const string IKGlobalRQRS_Path = "~/ServiceRQRS/IKGlobal";
        public const string Fly4AllRQRS_Path = "~/ServiceRQRS/Fly4All";
        public const string VerteilNDCRQRS_Path = "~/ServiceRQRS/VerteilNDC";
        public const string OmanAirRQRS_Path = "~/ServiceRQRS/OmanAir";
        public const string TBOHotelRQRS_Path = "~/ServiceRQRS/TBOHotel";
        public const string Fly4AllHotelRQRS_Path = "~/ServiceRQRS/Fly4AllHotel";
        public const string BabylonRQRS_Path = "~/ServiceRQRS/Babylon";
        public const string CloudFaresRQRS_Path = "~/ServiceRQRS/CloudFares";
        public const string ServiceFeeReport_Path = "~/Uploads/ServiceFeeReport";        
        public const string SQNDCRQRS_Path = "~/ServiceRQRS/SQNDC";
        public const string TKNDCRQRS_Path = "~/ServiceRQRS/TKNDC";
        public const string BookingModificationAttachment = "~/Uploads/BookingModification";
        public const string RefundRequestAttachment = "~/Uploads/RefundRequest";
        public const string TravelPortHotelRQRS_Path = "~/ServiceRQRS/TravelPortHotel";
        /// <summary>
        /// Despite the RQRS in its name, this value points into Uploads, not the ServiceRQRS log
        /// tree. The value decides where files go.
        /// </summary>
        public const string UmbrellaUserRQRS_Path = "~/Uploads/UmbrellaUser";
        public const string ClearSaleRQRS_Path = "~/ServiceRQRS/ClearSale";
        public const string UmbrellaRQRS_Path = "~/ServiceRQRS/Umbrella";
        /// <summary>
        /// Points at a File subfolder directly under the application root, the same layout used by
        /// CorporateTraveler_Path.
        /// </summary>
        public const string UDIDFileRQRS_Path = "~/UDIDFile/File";
        public const string PayfortRQRS_Path = "~/ServiceRQRS/Payfort";
        public const string CustomerData_Path = "~/Uploads/Customer";
        public const string CustomerSampleFile_Path = "~/SampleFile/Customer";
        public const string RateTigerRQRS_Path = "~/ServiceRQRS/RateTiger";
        public const string LemondeRQRS_Path = "~/ServiceRQRS/Lemonde";
        public const string GRNRQRS_Path = "~/ServiceRQRS/GRN";
        public const string GTRSystem_Path = "~/ServiceRQRS/GTRSystem";
        public const string SECMemIDRQRS_Path = "~/ServiceRQRS/SECMemID";
        public const string CounterManRQRS_Path = "~/ServiceRQRS/CounterMan";
        public const string NeoLeapRQRS_Path = "~/ServiceRQRS/NeoLeap";
        public const string BounzPointRQRS_Path = "~/ServiceRQRS/BounzPoint";
        public const string CloudFaresTKRQRS_Path = "~/ServiceRQRS/CloudFaresTK";
        public const string CockpitRQRS_Path = "~/ServiceRQRS/Cockpit";
        public const string SabreNDCRQRS_Path = "~/ServiceRQRS/SabreNDC";
        public const string BookingagoraRQRS_Path = "~/ServiceRQRS/Bookingagora";
        public const string AlmosaferRQRS_Path = "~/ServiceRQRS/Almosafer";
        public const string IbytaRQRS_Path = "~/ServiceRQRS/Ibyta";
        public const string GeideaRQRS_Path = "~/ServiceRQRS/Geidea";
        public const string RazorPayRQRS_Path = "~/ServiceRQRS/RazorPay";
        public const string UltraMsgRQRS_Path = "~/ServiceRQRS/UltraMsg";
        public const string NesmaAirlineRQRS_Path = "~/ServiceRQRS/NesmaAirline";
        public const string GIATARQRS_Path = "~/ServiceRQRS/GIATA";


    }
}
