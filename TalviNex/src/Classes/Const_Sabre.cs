/*
 * Defines six string constants for one provider, each value repeating its field name. They cover
 * three queue numbers for ticketing read, ticketing move and remark move, plus a BMF code, a
 * radius code and a nearby-airports setting.
 */
namespace TalviNex.Classes
{
    public class Const_Sabre
    {
      public const string Sabre_TicketingReadQueueNo= "Sabre_TicketingReadQueueNo";
      public const string Sabre_TicketingMoveQueueNo = "Sabre_TicketingMoveQueueNo";
      public const string Sabre_RemarkMoveQueueNo = "Sabre_RemarkMoveQueueNo";
      public const string Sabre_BMFCode = "Sabre_BMFCode";
      public const string Sabre_RadiusCode = "Sabre_RadiusCode";
      public const string Sabre_NearbyAirports = "Sabre_NearbyAirports";
 }
}
