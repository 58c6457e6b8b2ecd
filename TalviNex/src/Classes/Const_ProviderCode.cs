/*
 * Maps each supplier or airline identifier to the web path of its logo, not to a code: every value
 * is a root-relative path under /Content naming a .png file. The constants are static by
 * definition and read by class name, and their text is copied into each calling assembly at
 * compile time, so a changed path reaches callers only after they are rebuilt. Several identifiers
 * share one image file, two image folders are used, and the Site segment is cased two ways;
 * comments below mark where.
 */
namespace TalviNex.Classes
{
    /// <summary>
    /// No constructor is declared, so C# supplies a public parameterless one; an instance holds
    /// nothing, since every member is a constant.
    /// </summary>
    public class Const_ProviderCode
    {
        /// <summary>
        /// Sabre and SabreNDC both resolve to 1S.png, so replacing that file changes both logos at
        /// once.
        /// </summary>
        public const string Sabre = "/Content/Site/LORRADEX/images/1S.png";
        public const string TBO = "/Content/Site/LORRADEX/images/TB.png";
        public const string Flybaghdad = "/Content/Site/LORRADEX/images/Flybaghdad.png";
        /// <summary>
        /// TravelPort and TravelPortNDC share 1G.png, so on screen the two cannot be told apart by
        /// logo.
        /// </summary>
        public const string TravelPort = "/Content/Site/LORRADEX/images/1G.png";
        public const string FlyDubai = "/Content/Site/LORRADEX/images/FZ.png";
        /// <summary>
        /// This entry and the E5, 3L and 3O entries below each point to their own file.
        /// </summary>
        public const string AirArebia = "/Content/Site/LORRADEX/images/G9.png";
        public const string AirArebiaE5 = "/Content/Site/LORRADEX/images/E5.png";
        public const string AirArebia3L = "/Content/Site/LORRADEX/images/3L.png";
        public const string AirArebia3O = "/Content/Site/LORRADEX/images/3O.png";
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot start with a digit; the
        /// file name itself still begins with 24x7.
        /// </summary>
        public const string _24x7 = "/Content/Site/LORRADEX/images/24x7.png";
        public const string ViaCom = "/Content/Site/LORRADEX/images/ViaCom.png";
        public const string TravelFusion = "/Content/Site/LORRADEX/images/TF.png";
        public const string Amadeus = "/Content/Site/LORRADEX/images/AMD.png";
        public const string FlyaDeal = "/Content/Site/LORRADEX/images/FlyaDeal.png";
        public const string URAirlines = "/Content/Site/LORRADEX/images/URAirlines.png";
        public const string FlyEgypt = "/Content/Site/LORRADEX/images/FlyEgypt.png";
        /// <summary>
        /// File names here are short codes that do not repeat the constant names, so trace a
        /// constant's image by its value, not its name.
        /// </summary>
        public const string DOTW = "/Content/Site/LORRADEX/images/DW.png";
        public const string GTA = "/Content/Site/LORRADEX/images/GT.png";
        public const string LOH = "/Content/Site/LORRADEX/images/LH.png";
        public const string GTE = "/Content/Site/LORRADEX/images/GTE.png";
        /// <summary>
        /// ELP and SBR hold the identical path EL.png, so both display the same image.
        /// </summary>
        public const string ELP = "/Content/Site/LORRADEX/images/EL.png";
        public const string SBR = "/Content/Site/LORRADEX/images/EL.png";
        public const string WTS = "/Content/Site/LORRADEX/images/WT.png";
        public const string AXA = "/Content/Site/LORRADEX/images/AX.png";
        public const string Marhaba = "/Content/Site/LORRADEX/images/MB.png";
        public const string Yalago = "/Content/Site/LORRADEX/images/YL.png";
        public const string AirIndiaExpress = "/Content/Site/LORRADEX/images/IX.png";
        public const string Almenix = "/Content/Site/LORRADEX/images/Almenix.png";
        public const string HotelBeds = "/Content/Site/LORRADEX/images/HB.png";
        public const string TeamAmerica = "/Content/Site/LORRADEX/images/TA.png";
        public const string HooJooZat = "/Content/Site/LORRADEX/images/Hoojoo.png";
        public const string Booking = "/Content/Site/LORRADEX/images/bk.png";
        public const string Restel = "/Content/Site/LORRADEX/images/RS.png";
        public const string W2M = "/Content/Site/LORRADEX/images/WM.png";
        /// <summary>
        /// Irix here and IRIX further down are separate constants, allowed because C# identifiers
        /// are case-sensitive; they point to Ir.png and IRIX.png, and IrixHotel adds a third file.
        /// </summary>
        public const string Irix = "/Content/Site/LORRADEX/images/Ir.png";
        public const string Iraq = "/Content/Site/LORRADEX/images/Iraqi_airways.png";
        public const string OBVATO = "/Content/Site/LORRADEX/images/OBVATOSupplier.png";
        /// <summary>
        /// Manual, Hotelmanual, RatesPro and DWT read from imagescustomize instead of images, so
        /// their files live in a different folder from every other logo.
        /// </summary>
        public const string Manual = "/Content/site/LORRADEX/imagescustomize/favicon.png";
        public const string Pobeda = "/Content/Site/LORRADEX/images/Pobeda.png";
        public const string Kiwi = "/Content/Site/LORRADEX/images/Kiwi.png";
        /// <summary>
        /// NDC, AmadeusNDC, SQNDC, TKNDC and VerteilNDC each have their own file, while SabreNDC
        /// and TravelPortNDC reuse their parent's image.
        /// </summary>
        public const string NDC = "/Content/Site/LORRADEX/images/NDC.png";
        public const string Goldmedal = "/Content/Site/LORRADEX/images/GM.png";
        public const string Hotelmanual = "/Content/site/LORRADEX/imagescustomize/Hotelmanual.png";
        public const string RatesPro = "/Content/site/LORRADEX/imagescustomize/RP.png";
        public const string DWT = "/Content/site/LORRADEX/imagescustomize/DWT.png";
        /// <summary>
        /// OBVATO flight and hotel logos are separate files.
        /// </summary>
        public const string OBVATOHotel = "/Content/Site/LORRADEX/images/OBVATOHotelSupplier.png";
        public const string TravelGateX = "/Content/Site/LORRADEX/images/TGX.png";
        /// <summary>
        /// From here on most paths spell site in lowercase while earlier ones use Site; the two
        /// reach one folder only where the server matches paths case-insensitively.
        /// </summary>
        public const string AmadeusQuick = "/Content/site/LORRADEX/images/AMDQ.png";
        public const string Pegasus = "/Content/site/LORRADEX/images/Pegasus.png";
        public const string Ukraine = "/Content/site/LORRADEX/images/ukraine.png";
        public const string Emirates = "/Content/site/LORRADEX/images/emirates.png";
        public const string Jambojet = "/Content/site/LORRADEX/images/Jambojet.png";
        public const string Flynas = "/Content/site/LORRADEX/images/Flynas.png";
        public const string GoFirst = "/Content/site/LORRADEX/images/gofirst.png";
        public const string Indigo = "/Content/site/LORRADEX/images/indigo.png";
        public const string Aljazeera = "/Content/site/LORRADEX/images/Aljazeera.png";
        public const string AirSial = "/Content/site/LORRADEX/images/airsial.png";
        public const string BraveVo = "/Content/site/LORRADEX/images/bravevo.png";
        public const string IRIX = "/Content/site/LORRADEX/images/IRIX.png";
        /// <summary>
        /// MultireisenFlight and MultireisenHotel use separate files, like the two OBVATO entries.
        /// </summary>
        public const string MultireisenFlight = "/Content/site/LORRADEX/images/MultireisenFlight.png";
        public const string Myanmar = "/Content/site/LORRADEX/images/Myanmar.png";
        public const string SereneAir = "/Content/site/LORRADEX/images/SereneAir.png";
        public const string Spicejet = "/Content/site/LORRADEX/images/Spicejet.png";
        public const string MultireisenHotel = "/Content/site/LORRADEX/images/MultireisenHotel.png";
        public const string IrixHotel = "/Content/site/LORRADEX/images/IrixHotel.png";
        public const string Kplus = "/Content/site/LORRADEX/images/Kplus.png";
        public const string RezLive = "/Content/site/LORRADEX/images/rz.png";
        public const string AmadeusNDC = "/Content/site/LORRADEX/images/AmadeusNDC.png";
        public const string FlyJinnah = "/Content/site/LORRADEX/images/FJ.png";
        public const string Ariana = "/Content/site/LORRADEX/images/Ariana.png";
        public const string Expedia = "/Content/site/LORRADEX/images/EX.png";
        public const string DidaTravel = "/Content/site/LORRADEX/images/Dida.png";
        public const string ITrip = "/Content/site/LORRADEX/images/ITrip.png";
        public const string Hotelaat = "/Content/site/LORRADEX/images/Hotelaat.png";

        public const string Paximum = "/Content/site/LORRADEX/images/PM.png";
        public const string TouraBooking = "/Content/site/LORRADEX/images/TouraBooking.png";
        public const string BilletBank = "/Content/site/LORRADEX/images/BilletBank.png";
        public const string SalamAir = "/Content/site/LORRADEX/images/SalamAir.png";
        public const string Bondai = "/Content/site/LORRADEX/images/BD.png";
        public const string AkasaAir = "/Content/site/LORRADEX/images/AkasaAir.png";
        public const string Tripathon = "/Content/site/LORRADEX/images/TR.png";
        public const string RateHawk = "/Content/site/LORRADEX/images/RH.png";
        public const string USBangla = "/Content/site/LORRADEX/images/USBangla.png";
        public const string HotelRack = "/Content/site/LORRADEX/images/HR.png";
        public const string BadrAir = "/Content/site/LORRADEX/images/BadrAir.png";
        public const string MystiFly = "/Content/site/LORRADEX/images/MystiFly.png";
        public const string Sbravetec = "/Content/site/LORRADEX/images/ST.png";
        public const string FitsAir = "/Content/site/LORRADEX/images/FitsAir.png";
        /// <summary>
        /// ChamWings and FlyErbil switch back to capital Site, so both spellings stay mixed through
        /// to the end of the class.
        /// </summary>
        public const string ChamWings = "/Content/Site/LORRADEX/images/ChamWings.png";
        public const string KamAir = "/Content/site/LORRADEX/images/KamAir.png";
        public const string PIAHITIT = "/Content/site/LORRADEX/images/PIAHITIT.png";
        public const string AegeanAir = "/Content/site/LORRADEX/images/AegeanAir.png";

        public const string MahanAir = "/Content/site/LORRADEX/images/MahanAir.png";
        public const string SereneAirQuick = "/Content/site/LORRADEX/images/SereneAirQuick.png";
        public const string WithinEarth = "/Content/site/LORRADEX/images/WE.png";
        public const string FlyErbil = "/Content/Site/LORRADEX/images/FlyErbil.png";
        public const string PKFares = "/Content/site/LORRADEX/images/PKFares.png";
        /// <summary>
        /// Same 1G.png path as TravelPort, character for character.
        /// </summary>
        public const string TravelPortNDC = "/Content/Site/LORRADEX/images/1G.png";


        public const string Flytoday = "/Content/Site/LORRADEX/images/Flytoday.png";
        public const string IKGlobal = "/Content/Site/LORRADEX/images/IKGlobal.png";
        public const string Fly4All = "/Content/Site/LORRADEX/images/Fly4All.png";
        public const string OmanAir = "/Content/Site/LORRADEX/images/OmanAir.png";
        public const string CloudFares = "/Content/Site/LORRADEX/images/CloudFares.png";

        public const string Babylon = "/Content/Site/LORRADEX/images/Babylon.png";
        public const string SQNDC = "/Content/Site/LORRADEX/images/SQNDC.png";
        public const string TKNDC = "/Content/Site/LORRADEX/images/TKNDC.png";
        /// <summary>
        /// The hotel entries for Fly4All and TravelPort get their own files, FH.png and TH.png,
        /// distinct from the flight logos.
        /// </summary>
        public const string Fly4AllHotel = "/Content/Site/LORRADEX/images/FH.png";
        public const string TravelPortHotel = "/Content/Site/LORRADEX/images/TH.png";
        public const string Akbar = "/Content/Site/LORRADEX/images/Akbar.png";
        /// <summary>
        /// TBOHotel names the same TB.png as TBO but spells site in lowercase where TBO has Site;
        /// they resolve to one file only on a case-insensitive server.
        /// </summary>
        public const string TBOHotel = "/Content/site/LORRADEX/images/TB.png";
        public const string RateTiger = "/Content/Site/LORRADEX/images/RT.png";
        public const string Lemonde = "/Content/Site/LORRADEX/images/LE.png";
        public const string GRN = "/Content/site/LORRADEX/images/GR.png";
        public const string GTRSystem = "/Content/site/LORRADEX/images/GTRSystem.png";
        /// <summary>
        /// The file name adds a logo suffix instead of shortening the constant name.
        /// </summary>
        public const string VerteilNDC = "/Content/Site/LORRADEX/images/Verteillogo.png";
        public const string CounterMan = "/Content/Site/LORRADEX/images/CounterMan.png";
        public const string CloudFaresTK = "/Content/Site/LORRADEX/images/CloudFaresTK.png";
        public const string Cockpit = "/Content/Site/LORRADEX/images/Cockpit.png";
        /// <summary>
        /// Same 1S.png path as Sabre.
        /// </summary>
        public const string SabreNDC = "/Content/Site/LORRADEX/images/1S.png";
        public const string Bookingagora = "/Content/Site/LORRADEX/images/Bookingagora.png";
        
        public const string Almosafer = "/Content/site/LORRADEX/images/AL.png";
        public const string Ibyta = "/Content/site/LORRADEX/images/IB.png";
        public const string NesmaAirline = "/Content/site/LORRADEX/images/NesmaAirline.png";
    }
}
