/*
 * String keys for one airline supplier covering activation, agent ID, URL, a BS64 key, company
 * short name, a target, baggage and penalty keys, a fare rule URL, a BSP setting and currency.
 * Every value reproduces its constant name exactly.
 */
namespace TalviNex.Classes
{
    public class Const_FlyErbil
    {
        public Const_FlyErbil() { }

        public const string FlyErbil_IsActive = "FlyErbil_IsActive";
        public const string FlyErbil_AgentID = "FlyErbil_AgentID";
        public const string FlyErbil_URL = "FlyErbil_URL";
        public const string FlyErbil_BS64 = "FlyErbil_BS64";
        public const string FlyErbil_CompanyShortName = "FlyErbil_CompanyShortName";
        public const string FlyErbil_Target = "FlyErbil_Target";
        /// <summary>
        /// Baggage here and penalty below each come as a domestic and an international key.
        /// </summary>
        public const string FlyErbil_DomesticBaggage = "FlyErbil_DomesticBaggage";
        public const string FlyErbil_InternationalBaggage = "FlyErbil_InternationalBaggage";
        public const string FlyErbil_DomesticPenalty = "FlyErbil_DomesticPenalty";
        public const string FlyErbil_InternationalPenalty = "FlyErbil_InternationalPenalty";
        public const string FlyErbil_FareRuleURL = "FlyErbil_FareRuleURL";
        public const string FlyErbil_BSPSetting = "FlyErbil_BSPSetting";
        public const string FlyErbil_Currency = "FlyErbil_Currency";

    }

}
