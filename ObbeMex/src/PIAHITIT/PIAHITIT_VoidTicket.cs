using TalviNex.SabreWebservices;

namespace ObbeMex.Air.PIAHITIT
{
    /// <summary>
    /// PIA: voids the tickets of the booking read (the session's result); with IsQuote only asks the amount the void returns. The call goes through AirSupplierJson (setting PIAHITIT_URL).
    /// </summary>
    public partial class PIAHITIT_VoidTicket
    {
        /// <summary>The amount returned, null when refused.</summary>
        public static string VoidTicket(bool IsQuote)
        {
            return AirSupplierJson.Text("PIAHITIT", IsQuote ? "VoidQuote" : "VoidTicket", null, null);
        }
    }
}
