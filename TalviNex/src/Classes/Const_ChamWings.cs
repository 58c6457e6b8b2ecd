/*
 * String keys for one airline supplier: activation, airline code, currency, login pair, endpoint,
 * agent code and host, each value equal to its constant name.
 */
namespace TalviNex.Classes
{
    public class Const_ChamWings
    {
        public Const_ChamWings()
        { }

        public const string ChamWings_IsActive = "ChamWings_IsActive";
        public const string ChamWings_AirLineCode = "ChamWings_AirLineCode";
        public const string ChamWings_Currency = "ChamWings_Currency";
        public const string ChamWings_Password = "ChamWings_Password";
        public const string ChamWings_URL = "ChamWings_URL";
        public const string ChamWings_Username = "ChamWings_Username";
        public const string ChamWings_AgentCode = "ChamWings_AgentCode";
        public const string ChamWings_Host = "ChamWings_Host";
        
        /// <summary>
        /// Baggage is split into one key per cabin name, economy and business, each still spelling
        /// its own identifier.
        /// </summary>
        public const string ChamWings_Economy_Baggage = "ChamWings_Economy_Baggage";
        public const string ChamWings_Business_Baggage = "ChamWings_Business_Baggage";


    }
}
