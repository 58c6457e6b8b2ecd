/*
 * Keeps process-wide settings for web service calls: login details, a session error text, a config
 * list and version strings for each service. All fields are public, non-readonly statics, so every
 * request shares them and any code can reassign them. Nothing here sets the two login fields, so
 * they stay null until something assigns them.
 */
using System.Collections.Generic;
using TalviNex;
using STPSessionHelper;
using MELTAFEN.Models;

namespace TalviNex
{
    public class SabreStaticData
    {
        public static WS_Details SABRE_LOGINDETAILS;

        public static string SessionError = "Invalid or Expired binary security token";
        public static List<Config> GTA_LOGINDETAILS;
    }

    /// <summary>
    /// Holds version strings as raw text, never parsed. The formats differ, and
    /// PassengerDetailsService is not in dotted-number form.
    /// </summary>
    public static class SabreServiceVersions
    {
        public static string BargainFinderMaxRQService = "1.8.2";
        public static string OTA_AirLowFareSearchRQService = "1.13.1";
        public static string OTA_AirLowFareSearchRQServicenew = "2.3.0";
        public static string EnhancedSeatMapRQService = "3.0.0";
        public static string IMAP_AirSeatMapRQService = "2.0.0";
        public static string OTA_AirRulesLLSRQService = "2.2.0";
        public static string EndTransactionRQService = "2.2.0";
        public static string PassengerDetailsService = "OTA_2007A.TsabreXML1.2.1";
        public static string DesignatePrinterService = "2.0.2";
        public static string AirTicketService = "1.9.1";
        public static string VoidTicketService = "2.0.2";
        public static string ChangeAAAService = "2.0.3";
        public static string SabreCommandLLSRQ = "2.6.1";
        public static string SpecialService = "2.0.0";
        public static string OTA_CancelService = "2.0.3";
        public static string AirTicketLLSRQ = "2.14.0";
        public static string HotelPropertyDescriptionLLSRQ = "2.0.1";
    }
}
