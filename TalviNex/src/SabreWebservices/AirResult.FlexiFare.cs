using System;

namespace TalviNex.SabreWebservices
{
    public partial class AirResult
    {
        /// <summary>
        /// "true" when the supplier offers a flexi fare on the outbound (inbound) leg; the fare
        /// details then show the leg's flexi-fare choice.
        /// </summary>
        public string IsOutBound { get; set; }
        public string IsInBound { get; set; }
    }
}
