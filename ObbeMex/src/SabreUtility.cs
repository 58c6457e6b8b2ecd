using System;
using System.Globalization;

namespace ObbeMex
{
    /// <summary>Sabre-style date and cabin conversions used by the air adapters.</summary>
    public class SabreUtility
    {
        /// <summary>
        /// The portal's cabin label for a cabin code (Y, S/W, C, J, F, P) or cabin name (ECONOMY,
        /// PREMIUM ECONOMY, BUSINESS, FIRST, ...). Anything else is returned as given.
        /// </summary>
        public static string GetFareClass_String(string FareClass)
        {
            if (string.IsNullOrWhiteSpace(FareClass))
            {
                return FareClass;
            }
            switch (FareClass.Trim().ToUpperInvariant().Replace("_", " "))
            {
                case "Y":
                case "ECONOMY":
                case "ECONOMY CLASS":
                    return TalviNex.Classes.Constants_AirFareClass.Economy;
                case "S":
                case "W":
                case "PREMIUM ECONOMY":
                case "PREMIUMECONOMY":
                    return TalviNex.Classes.Constants_AirFareClass.Premium_Economy;
                case "C":
                case "BUSINESS":
                case "BUSINESS CLASS":
                    return TalviNex.Classes.Constants_AirFareClass.Business;
                case "J":
                case "PREMIUM BUSINESS":
                    return TalviNex.Classes.Constants_AirFareClass.Premium_Business;
                case "F":
                case "FIRST":
                case "FIRST CLASS":
                    return TalviNex.Classes.Constants_AirFareClass.First;
                case "P":
                case "PREMIUM FIRST":
                    return TalviNex.Classes.Constants_AirFareClass.Premium_First;
                default:
                    return FareClass;
            }
        }

        /// <summary>A Sabre date-time text ("2024-05-01T10:30:00", with or without seconds or offset) as a DateTime.</summary>
        public static DateTime ToDateTime(string SabreDateTime)
        {
            return DateTime.Parse(SabreDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        /// <summary>The DateTime as Sabre and OTA requests write it: "yyyy-MM-ddTHH:mm:ss".</summary>
        public static string ToSabreDateTime(DateTime Date)
        {
            return Date.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
