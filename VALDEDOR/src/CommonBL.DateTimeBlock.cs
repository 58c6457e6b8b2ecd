using System;
using System.Globalization;
using ObbeMex;

namespace VALDEDOR
{
    public static partial class CommonBL
    {
        /// <summary>
        /// True while card payment is blocked: the time now lies between the settings
        /// PaymentBlock_FromDateTime and PaymentBlock_ToDateTime (both set, any date-time text the
        /// invariant culture reads). The payment step then offers no credit card.
        /// </summary>
        public static bool DateTimeBlock()
        {
            DateTime from, to;
            if (!DateTime.TryParse(Shared.Value("PaymentBlock_FromDateTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out from)
                || !DateTime.TryParse(Shared.Value("PaymentBlock_ToDateTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out to))
            {
                return false;
            }
            DateTime now = DateTime.Now;
            return now >= from && now <= to;
        }
    }
}
