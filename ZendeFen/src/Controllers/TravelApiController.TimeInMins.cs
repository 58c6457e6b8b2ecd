/*
 * Turns a duration string into whole minutes by adding up every number-and-unit pair it finds,
 * ignoring case and any text between pairs.
 */
using System.Text.RegularExpressions;

namespace ZendeFen.Controllers
{
    public partial class TravelApiController
    {
        /// <summary>A leg's duration text ("2h 35m", days as "1d") in minutes.</summary>
        private static int TimeInMins(string Duration)
        {
            int minutes = 0;
            foreach (Match part in Regex.Matches(Duration ?? "", @"(\d+)\s*([dhm])", RegexOptions.IgnoreCase))
            {
                int value = int.Parse(part.Groups[1].Value);
                string unit = part.Groups[2].Value.ToLower();
                // Days count 1440 and hours 60, so "1d 2h 5m" gives 1440 + 120 + 5 = 1565. Null or
                // text without a match gives 0.
                minutes += unit == "d" ? value * 1440 : unit == "h" ? value * 60 : value;
            }
            return minutes;
        }
    }
}
