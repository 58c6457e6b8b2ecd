/*
 * Process-wide settings and lookup data live in public static fields of one static class, so every
 * caller shares the same instances for the life of the application. Field initializers set the
 * scalar values (language ids, currency, date formats, supplier name strings, Meet & Greet code
 * arrays and the provider code map) when the type is first used. The credentials, configuration
 * dictionary, lookup lists and DataSet start null and hold data only after other code assigns
 * them. No field is readonly or const, so any code can overwrite a value and every later reader
 * sees the change.
 */
using MELTAFEN.Models;
using System.Collections.Generic;

namespace TalviNex
{
    public static class OBVATOStaticData
    {
        /// <summary>
        /// No initializer, so this stays null until outside code assigns it.
        /// </summary>
        public static WS_Details Credentials;
        public static TalviNex.Comman.EmailConfiguration EmailConfiguration;
        public static int val = 101;
        /// <summary>
        /// Language ids run 1 through 6 in the order listed. They are plain ints, and nothing in
        /// this class ties them to an enum or a table row.
        /// </summary>
        public static int ST_Language_English_Id = 1;
        public static int ST_Language_Arabic_Id = 2;
        public static int ST_Language_Chinese_Id = 3;
        public static int ST_Language_Italian_Id = 4;
        public static int ST_Language_Spanish_Id = 5;
        public static int ST_Language_Kurdish_Id = 6;
        /// <summary>
        /// ST_Currency and Currency_Default hold the same text but are separate fields, so
        /// reassigning one leaves the other unchanged.
        /// </summary>
        public static string ST_Currency = "AED";
        public static string ST_DeveloperUser = "DevAdmin";
        /// <summary>
        /// The four formats lay out the same date differently. DOTW puts the year first with
        /// dashes, WTS puts the year first with slashes, TBO puts the day first and HooJooZat puts
        /// the month first. In these patterns "MM" is month and "mm" would be minutes, so letter
        /// case matters when editing them.
        /// </summary>
        public static string ST_DOTW_DateFormat = "yyyy-MM-dd";
        public static string ST_WTS_DateFormat = "yyyy/MM/dd";
        public static string ST_TBO_DateFormat = "dd/MM/yyyy";
        public static string ST_HooJooZat_DateFormat = "MM/dd/yyyy";
        public static string ST_DOTW_AED_Currency = "366";
        public static string ST_Sabre_CERT_ModeURL = "https://sws-crt.cert.sabre.com";
        public static string OBVATO_CodeVersion = "TTS027";

        /// <summary>
        /// Auto-property that defaults to false. Nothing in this class sets it, so it holds only
        /// what outside code writes to it.
        /// </summary>
        public static bool IsInitialized { get; set; }
        /// <summary>
        /// Starts null, unlike ObvatoConfig below, which is created as an empty list and can be
        /// enumerated without a null check before anything is loaded.
        /// </summary>
        public static List<Config> GtaCredentials;
        /// <summary>
        /// Null until set. If a default Dictionary is assigned, string keys are compared
        /// case-sensitively, so keys that differ only in case are separate entries.
        /// </summary>
        public static Dictionary<string, string> CommonConfig { get; set; }
        public static List<vw_PortalSettings> ST_PORTAL_SETTINGS;
        public static List<Config> ObvatoConfig = new List<Config>();
        public static List<TalviNex.SabreWebservices.MultiSupplierInfo> MultiSupplierInfo;
        public static List<CurrencyMaster> ObvatoCurrencyMaster;
        public static List<sp_GetManualSearchDetails_Result> ObvatoManualSearchDetails;
        public static List<TalviNex.Users.ActiveSession> ST_ActiveSessions;
        /// <summary>
        /// A single CurrencyMaster held separately from the ObvatoCurrencyMaster list. Replacing
        /// one does not update the other.
        /// </summary>
        public static CurrencyMaster ConversionRate;
        public static En_STP_Module STPModule;

        /// <summary>
        /// Supplier identifiers are compared as strings, and some values differ from their field
        /// names. TBOCode holds "TBOHotel" and IrixCode holds "Irix", so callers must rely on the
        /// value, not the field name.
        /// </summary>
        public static string DOTWCode = "DOTW";
        public static string GTACode = "GTA";
        public static string LOHCode = "LOH";
        public static string GTECode = "GTE";
        public static string W2MCode = "W2M";
        public static string IrixCode = "Irix";
        public static string WTSCode = "WTS";
        public static string ELPCode = "ELP";
        public static string SABRECode = "Sabre";
        public static string _24x7Code = "_24x7";
        public static string YalagoCode = "Yalago";
        public static string ViaComCode = "ViaCom";
        public static string TBOCode = "TBOHotel";
        public static string MeetGreetCode = "MeetGreet";

        /// <summary>
        /// Counters start at zero and are shared by every caller, so they count across the whole
        /// process rather than per request or per user.
        /// </summary>
        public static int Air_NoOfService_Used = 0;
        public static int Hotel_NoOfService_Used = 0;
        public static int Ins_NoOfService_Used = 0;
        public static int MeetGreet_NoOfService_Used = 0;
        public static int BookingInsurance_NoOfService_Used = 0;
        public static int BookingVisa_NoOfService_Used = 0;
        public static int BookingPG_NoOfService_Used = 0;
        public static int BookingActivites_NoOfService_Used = 0;
        public static int BookingManualService_NoOfService_Used = 0;
        public static List<BookingClass> AirlineBookingClass;
        public static List<MealData> MealDatas;
        public static List<Air_Airlines> ST_AirLine;
        public static List<MELTAFEN.Models.Air_Airport> ST_Airports;

        public static List<Country> ST_Country;

        /// <summary>
        /// Each of these hotel supplier names matches its field name exactly. IrixHotel
        /// ("IrixHotel") and IrixCode ("Irix") are still different strings and will not compare
        /// equal.
        /// </summary>
        public static string TeamAmerica = "TeamAmerica";
        public static string HotelBeds = "HotelBeds";
        public static string HooJooZat = "HooJooZat";
        public static string Iraq = "Iraq";
        public static string ManualBooking_Hotel = "ManualBooking_Hotel";
        public static string Booking = "Booking";
        public static string Restel = "Restel";
        public static string RatesPro = "RatesPro";
        public static string DWT = "DWT";
        public static string OBVATOHotel = "OBVATOHotel";
        public static string TravelGateX = "TravelGateX";
        public static string MultireisenHotel = "MultireisenHotel";
        public static string IrixHotel = "IrixHotel";
        public static string RezLive = "RezLive";
        public static string Expedia = "Expedia";
        public static string DidaTravel = "DidaTravel";
        public static string ITrip = "ITrip";
        public static string Hotelaat = "Hotelaat";
        public static string Bondai = "Bondai";
        public static string Tripathon = "Tripathon";
        public static string RateHawk = "RateHawk";
        public static string HotelRack = "HotelRack";
        public static string Sbravetec = "Sbravetec";
        public static string WithinEarth = "WithinEarth";
        public static string Fly4AllHotel = "Fly4AllHotel";
        public static string TravelPortHotel = "TravelPortHotel";
        public static string RateTiger = "RateTiger";
        public static string Lemonde = "Lemonde";
        public static string GRN = "GRN";
        public static string Almosafer = "Almosafer";
        public static string Ibyta = "Ibyta";

        public static List<SpGetWebServiceSupplierWiseLocationResult> WebServiceSupplierWiseLocation;

        /// <summary>
        /// No initializer, so the DataSet is null until assigned elsewhere.
        /// </summary>
        public static System.Data.DataSet HotelBeds_Master_ds;

        /// <summary>
        /// Each entry packs a code and a display name into one string, separated by a single comma.
        /// None of the names contains a comma, so splitting on ',' gives exactly two parts:
        /// "DXB_FMG,Family Meet &amp; Greet" yields "DXB_FMG" and "Family Meet &amp; Greet".
        /// </summary>
        public static string[] MeetGreetMendatoryServicesAllow = new string[] {"DXB_GMG,Gold Meet and Greet Services",
                                                                               "DXB_SMG,Silver Meet and Greet Services",
                                                                               "DXB_BMG,Bronze Meet and Greet Services",
                                                                               "DXB_MG_VISA_CAN,Meet & Greet With Visa Cancellation",
                                                                               "DXB_FMG,Family Meet & Greet",
                                                                               "DXB_PAX_TRNS,Passenger Transfer Service",
                                                                               "DXB_PAX_TRNS_TKT,Passenger Transfer Service With Ticket Handover",
                                                                               "DXB_FTRNS,Family Transfer Service",
                                                                               "DXB_PAX_TRNS_BAG,Passenger-Bag Transfer Service",
                                                                               "DXB_FTRNS_BAG_TKT,Family-Bag-Ticket Transfer Service",
                                                                               "DXB_PAX_TRNS_BAG_TKT,Passenger-Bag-Ticket Transfer Service"};

        /// <summary>
        /// Same "code,name" layout as the mandatory list above, with two entries.
        /// </summary>
        public static string[] MeetGreetServicesAllow = new string[] { "DXB_FLR,Flower Services",
                                                                       "DXB_PORT,Porter Services" };

        /// <summary>
        /// A bare code with no comma and no display name, so splitting it on ',' yields one part,
        /// unlike the two lists above.
        /// </summary>
        public static string[] MeetGreetServicesNotAllow = new string[] { "DXB_CHAUFFER" };

        /// <summary>
        /// Bare codes without names. They repeat the first four codes of
        /// MeetGreetMendatoryServicesAllow, so adding a mandatory service there does not add it
        /// here.
        /// </summary>
        public static string[] MeetGreetServicesAllowInServiceRule = new string[] {"DXB_GMG",
                                                                               "DXB_SMG",
                                                                               "DXB_BMG",
                                                                               "DXB_MG_VISA_CAN"};

        public static List<MELTAFEN.Models.VisaDynamicFieldMaster> ST_VisaDynamicFieldMasters;
        public static int TravelConsultantId = 5;

        /// <summary>
        /// Maps En_Provider member names (via ToString) to short codes, so renaming an enum member
        /// changes its key. The initializer calls Add for each entry, so a repeated key would throw
        /// while the class initializes and make every member unusable. Values are not unique. "TB"
        /// comes from TBO and TouraBooking, "IA" from Iraq and AmadeusNDC, "PF" from AirSial and
        /// PKFares, "FT" from FlyEgypt and Flytoday, and "1S" from Sabre and SabreNDC. A lookup
        /// from code back to provider can therefore match more than one key.
        /// </summary>
        public static Dictionary<string, string> ProviderCode = new Dictionary<string, string>()
        {
                  { En_Provider.Sabre.ToString(),"1S"},
                  { En_Provider.FlyDubai.ToString(),"FZ"},
                  { En_Provider.AirArabia.ToString(),"G9"},
                  { En_Provider.AirArabia3O.ToString(),"3O"},
                  { En_Provider.AirArabia3L.ToString(),"3L"},
                  { En_Provider.AirArabiaE5.ToString(),"E5"},
                  { En_Provider.TBO.ToString(),"TB"},
                  { En_Provider.TravelPort.ToString(),"TP"},
                  { En_Provider.TravelFusion.ToString(),"TF"},
                  { En_Provider.Amadeus.ToString(),"1A"},
                  { En_Provider.Jambojet.ToString(),"JM"},
                  { En_Provider.AirIndiaExpress.ToString(),"IX"},
                  { En_Provider.Almenix.ToString(),"PN"},
                  { En_Provider.Iraq.ToString(),"IA"},
                  { En_Provider.Manual.ToString(),"Manual"},
                  { En_Provider.Pobeda.ToString(),"DP"},
                  { En_Provider.Goldmedal.ToString(),"GM"},
                  { En_Provider.OBVATO.ToString(),"OBVATO"},
                  { En_Provider.Kiwi.ToString(),"KW"},
                  { En_Provider.Flybaghdad.ToString(),"IF"},
                  { En_Provider.NDC.ToString(),"NDC"},
                  { En_Provider.ViaCom.ToString(),"VC"},
                  { En_Provider.AmadeusQuick.ToString(),"AQ"},
                  { En_Provider.FlyaDeal.ToString(),"FD"},
                  { En_Provider.Pegasus.ToString(),"PC"},
                  { En_Provider.Jazeera.ToString(),"J9"},
                  { En_Provider.MultireisenFlight.ToString(),"MR"},
                  { En_Provider.Ukraine.ToString(),"PS"},
                  { En_Provider.IRIX.ToString(),"IR"},
                  { En_Provider.Akbar.ToString(),"AK"},
                  { En_Provider.Flynas.ToString(),"XY"},
                  { En_Provider.Myanmar.ToString(),"8M"},
                  { En_Provider.AirSial.ToString(),"PF"},
                  { En_Provider.Kplus.ToString(),"TK"},
                  { En_Provider.SereneAir.ToString(),"ER"},
                  { En_Provider.Spicejet.ToString(),"SG"},
                  { En_Provider.BraveVo.ToString(),"PA"},
                  { En_Provider.GoFirst.ToString(),"G8"},
                  { En_Provider.Emirates.ToString(),"EK"},
                  { En_Provider.Indigo.ToString(),"6E"},
                  { En_Provider.AmadeusNDC.ToString(),"IA"},
                  { En_Provider.FlyJinnah.ToString(),"9P"},
                  { En_Provider.Ariana.ToString(),"FG"},
                  { En_Provider.URAirlines.ToString(),"UD"},
                  { En_Provider.Paximum.ToString(),"PM"},
                  { En_Provider.TouraBooking.ToString(),"TB"},
                  { En_Provider.BilletBank.ToString(),"BB"},
                  { En_Provider.FlyEgypt.ToString(),"FT"},
                  { En_Provider.SalamAir.ToString(),"OV"},
                  { En_Provider.MahanAir.ToString(),"W5"},
                  { En_Provider.AkasaAir.ToString(),"QP"},
                  { En_Provider.USBangla.ToString(),"BS"},
                  { En_Provider.FitsAir.ToString(),"8D"},
                  { En_Provider.BadrAir.ToString(),"J4"},
                  { En_Provider.SereneAirQuick.ToString(),"QK"},
                  { En_Provider.MystiFly.ToString(),"U2"},
                  { En_Provider.ChamWings.ToString(),"6Q"},
                  { En_Provider.KamAir.ToString(),"RQ"},
                  { En_Provider.PIAHITIT.ToString(),"PK"},
                  { En_Provider.PKFares.ToString(),"PF"},
                  { En_Provider.AegeanAir.ToString(),"A3"},
                  { En_Provider.FlyErbil.ToString(),"HW"},
                  { En_Provider.TravelPortNDC.ToString(),"TN"},
                  { En_Provider.Flytoday.ToString(),"FT"},
                  { En_Provider.IKGlobal.ToString(),"IK"},
                  { En_Provider.Fly4All.ToString(),"F4"},
                  { En_Provider.VerteilNDC.ToString(),"VN"},
                  { En_Provider.OmanAir.ToString(),"WY"},
                  { En_Provider.Babylon.ToString(),"BL"},
                  { En_Provider.CloudFares.ToString(),"CF"},
                  { En_Provider.SQNDC.ToString(),"SQ"},
                  { En_Provider.TKNDC.ToString(),"TC"},
                  { En_Provider.GTRSystem.ToString(),"GT"},
                  { En_Provider.CounterMan.ToString(),"CN"},
                  { En_Provider.CloudFaresTK.ToString(),"CT"},
                  { En_Provider.Cockpit.ToString(),"CC"},
                  { En_Provider.SabreNDC.ToString(),"1S"},
                  { En_Provider.Bookingagora.ToString(),"KB"},
                  { En_Provider.NesmaAirline.ToString(),"NE"}
        };

        public static string Currency_Default = "AED";
        /// <summary>
        /// Used as a multiplier or divisor, a rate of 1 leaves an amount unchanged.
        /// </summary>
        public static decimal DefaultCurrencyRate = 1;
        public static string ItineraryDivStatus = "(CACHE)";
        public static string initialRequest = "";
    }
}
