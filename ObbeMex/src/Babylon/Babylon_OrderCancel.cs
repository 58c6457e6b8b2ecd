using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Babylon
{
    /// <summary>
    /// Babylon: cancels the reservation ReservationNumber of passenger LastName. The call goes through AirSupplierJson (setting Babylon_URL).
    /// </summary>
    public partial class Babylon_OrderCancel
    {
        /// <summary>"Success" when the airline cancelled it, else "Fail".</summary>
        public static string BabylonOrderCancel(string ReservationNumber, string LastName)
        {
            return AirSupplierJson.CallFor("Babylon", "OrderCancel", null, new { ReservationNumber, LastName }) ? "Success" : "Fail";
        }
    }
}
