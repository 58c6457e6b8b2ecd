namespace ObbeMex.Air.Cockpit
{
    /// <summary>
    /// Private connect (Cockpit): the refund of the booking Locator and its processing. The call goes through AirSupplierJson (setting Cockpit_URL).
    /// </summary>
    public partial class Cockpit_Void
    {
        /// <summary>The amount the cancellation returns (0 when refused).</summary>
        public static decimal Cockpit_GetRefundInfo(string Locator)
        {
            return System.Convert.ToDecimal(AirSupplierJson.TextFor("Cockpit", "RefundInfo", null, new { Locator }) ?? "0", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Processes the refund of the fare chosen (Flag); true when accepted.</summary>
        public static bool Cockpit_ProcessRefund(int Flag)
        {
            return AirSupplierJson.CallFor("Cockpit", "ProcessRefund", null, new { Flag });
        }
    }
}
