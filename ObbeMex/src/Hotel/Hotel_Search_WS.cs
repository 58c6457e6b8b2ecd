using System;

namespace ObbeMex.Hotel
{
    public partial class Hotel_Search_WS
    {
        /// <summary>The value as a whole number; null, empty or not a number gives 0.</summary>
        public static int ToInt(object Value)
        {
            return int.TryParse(Convert.ToString(Value), out int result) ? result : 0;
        }

        /// <summary>The value as a decimal; null, empty or not a number gives 0.</summary>
        public static decimal ToDecimal(object Value)
        {
            return decimal.TryParse(Convert.ToString(Value), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal result) ? result : 0;
        }
    }
}
